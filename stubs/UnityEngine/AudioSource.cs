// Stand-in for Unity's AudioSource: nothing is heard; what is played is recorded.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Records plays without sound; PlayDelayed starts at once, unlike Unity's delay.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool loop;

		public bool isPlaying;

		public int playCount;

		public List<AudioClip> oneShots = new List<AudioClip>();

		public void Play()
		{
			this.isPlaying = true;
			this.playCount++;
		}

		public void PlayDelayed(float delay)
		{
			this.Play();
		}

		public void Stop()
		{
			this.isPlaying = false;
		}

		public void PlayOneShot(AudioClip sound)
		{
			this.oneShots.Add(sound);
		}

		internal override void OnCloned()
		{
			this.oneShots = new List<AudioClip>();
		}
	}
}
