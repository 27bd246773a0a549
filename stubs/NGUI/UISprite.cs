// Stand-in for NGUI's UISprite: a plain state holder (atlas and sprite name); no rendering.
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;

	public string spriteName;
}
