using UnityEngine;

/// <summary>
/// Grows the object from nothing to a scale in 0.3 s with a short bump past it, then holds it at
/// exactly that scale.
/// </summary>
public class BumpScale : MonoBehaviour
{
	private const float DURATION = 0.3f;

	private const float OVERSHOOT = 0.6f;

	private Vector3 scale;

	private float timeStart;

	private bool bumping;

	public void init(Vector3 scale)
	{
		this.scale = scale;
		this.timeStart = Timer.getTime();
		this.bumping = true;
		base.transform.localScale = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Progress t runs 0 to 1 and the factor is t + 0.6 sin(pi t): 0 at the start, about 1.17 at
	/// t = 0.75 and 1 at the end.
	/// </summary>
	private void Update()
	{
		if (!this.bumping)
		{
			return;
		}
		float t = (Timer.getTime() - this.timeStart) / BumpScale.DURATION;
		if (t >= 1f)
		{
			this.bumping = false;
			base.transform.localScale = this.scale;
			return;
		}
		if (t < 0f)
		{
			t = 0f;
		}
		base.transform.localScale = this.scale * (t + BumpScale.OVERSHOOT * Mathf.Sin(Mathf.PI * t));
	}
}
