// Stand-in for NGUI's UIWidget: base of all drawable widgets; keeps colour, alpha and depth; no rendering.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	private Color mColor = new Color(1f, 1f, 1f, 1f);

	public int depth;

	/// <summary>Widget tint; white by default.</summary>
	public Color color
	{
		get { return this.mColor; }
		set { this.mColor = value; }
	}

	/// <summary>Opacity; it is the alpha channel of color, so the two always agree.</summary>
	public float alpha
	{
		get { return this.mColor.a; }
		set { this.mColor = new Color(this.mColor.r, this.mColor.g, this.mColor.b, value); }
	}
}
