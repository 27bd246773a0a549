// Stand-in for NGUI's TweenScale: tweens the local scale of its transform.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);

	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void Apply(float f)
	{
		this.transform.localScale = new Vector3(
			this.from.x + (this.to.x - this.from.x) * f,
			this.from.y + (this.to.y - this.from.y) * f,
			this.from.z + (this.to.z - this.from.z) * f);
	}
}
