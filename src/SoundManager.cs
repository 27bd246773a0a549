using UnityEngine;

/// <summary>
/// Plays the sounds and musics of the game, and keeps silent while the sound setting is off.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	public AudioClip[] sounds;

	public AudioClip[] musics;

	public AudioSource soundSource;

	public AudioSource musicSource;

	private void Awake()
	{
		SoundManager.instance = this;
	}

	public void playSound(SoundType type)
	{
		if (SaveManager.instance.sound)
		{
			this.soundSource.PlayOneShot(this.sounds[(int)type]);
		}
	}

	/// <summary>
	/// Asking for the music already playing leaves it running instead of restarting it.
	/// </summary>
	public void playMusic(MusicType type, bool loop, float delay)
	{
		if (!SaveManager.instance.sound)
		{
			this.musicSource.Stop();
			return;
		}
		AudioClip music = this.musics[(int)type];
		if (this.musicSource.clip == music && this.musicSource.isPlaying)
		{
			return;
		}
		this.musicSource.clip = music;
		this.musicSource.loop = loop;
		this.musicSource.PlayDelayed(delay);
	}
}
