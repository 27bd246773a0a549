/*
 * Plays soundType once, delay seconds after reset(true). playedSound blocks repeats until the next
 * reset, and reset(false) suppresses the sound.
 */
using UnityEngine;

public class GoodJobStarSound : MonoBehaviour
{
	public float delay;

	public SoundType soundType;

	private float timeStart;

	private bool playedSound;

	private bool toPlay;

	private void Start()
	{
	}

	public void reset(bool toPlay)
	{
		this.timeStart = Timer.getTime();
		this.playedSound = false;
		this.toPlay = toPlay;
	}

	private void Update()
	{
		if (this.toPlay && Timer.getTime() - this.timeStart > this.delay && !this.playedSound)
		{
			SoundManager.instance.playSound(this.soundType);
			this.playedSound = true;
		}
	}
}
