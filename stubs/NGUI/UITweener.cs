// Stand-in for NGUI's UITweener: base of the tweens; moves a factor between 0 (from) and 1 (to) over duration seconds.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>Seconds for a full run from one end to the other.</summary>
	public float duration = 1f;

	/// <summary>Position of the tween: 0 = from, 1 = to.</summary>
	public float factor;

	private bool mPlaying;

	private bool mForward = true;

	/// <summary>Stops the tween and puts it back at its start (factor 0, from applied).</summary>
	public void Reset()
	{
		this.mPlaying = false;
		this.factor = 0f;
		this.Apply(this.factor);
	}

	/// <summary>Starts playing from the current factor toward to (forward) or back toward from.</summary>
	public void Play(bool forward)
	{
		this.mForward = forward;
		this.mPlaying = true;
	}

	void Update()
	{
		if (!this.mPlaying)
		{
			return;
		}
		float step = this.duration > 0f ? Time.deltaTime / this.duration : 1f;
		this.factor += this.mForward ? step : -step;
		if (this.factor >= 1f)
		{
			this.factor = 1f;
			this.mPlaying = false;
		}
		else if (this.factor <= 0f)
		{
			this.factor = 0f;
			this.mPlaying = false;
		}
		this.Apply(this.factor);
	}

	/// <summary>Sets the tweened value for the given factor.</summary>
	protected abstract void Apply(float f);
}
