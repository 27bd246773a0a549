// Stand-in for NGUI's UITexture: a widget showing a texture in NGUI; here only the UIWidget state.
using UnityEngine;

public class UITexture : UIWidget
{
}
