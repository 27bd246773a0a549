// Stand-in for NGUI's TweenAlpha: tweens the alpha of the UIWidget on the same GameObject.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;

	public float to = 1f;

	protected override void Apply(float f)
	{
		UIWidget widget = this.GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.alpha = this.from + (this.to - this.from) * f;
		}
	}
}
