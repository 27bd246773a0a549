// Stand-in for NGUI's UIFont: a font reference that may point to a replacement font; no glyph data.
using UnityEngine;

public class UIFont : MonoBehaviour
{
	/// <summary>Font used in this one's place (set by the game when it swaps fonts per language).</summary>
	public UIFont replacement;
}
