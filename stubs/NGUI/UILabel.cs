// Stand-in for NGUI's UILabel: a plain state holder (text and font); no rendering.
using UnityEngine;

public class UILabel : UIWidget
{
	public string text;

	public UIFont font;
}
