// Stand-in for NGUI's UISlicedSprite: a UISprite drawn nine-sliced in NGUI; here nothing beyond UISprite.
using UnityEngine;

public class UISlicedSprite : UISprite
{
}
