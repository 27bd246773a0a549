/*
 * Shrinks the object linearly to zero over speedFade seconds after init; Update does nothing
 * before init. delete then restores the scale, detaches the object, deactivates it and returns it
 * to the SpawnerBubbles pool.
 */
using UnityEngine;

public class EffectPropagationBackBallFadeOut : MonoBehaviour
{
	private Vector3 baseScale;

	private float timeFade;

	private float speedFade;

	private bool inited;

	private void Start()
	{
	}

	private void Update()
	{
		if (!this.inited)
		{
			return;
		}
		float progress = (Timer.getTime() - this.timeFade) / this.speedFade;
		if (progress < 1f)
		{
			base.transform.localScale = this.baseScale * (1f - progress);
		}
		else
		{
			this.delete();
		}
	}

	public void init(float speedFade)
	{
		this.speedFade = speedFade;
		this.timeFade = Timer.getTime();
		this.inited = true;
		this.baseScale = base.transform.localScale;
	}

	public void delete()
	{
		// Restoring the scale before pooling gives the next user a full-size effect.
		base.transform.localScale = this.baseScale;
		base.transform.parent = null;
		this.inited = false;
		base.gameObject.SetActiveRecursively(false);
		SpawnerBubbles.instance.enqueueEffectPropagationBackBall(base.gameObject);
	}
}
