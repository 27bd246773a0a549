// Stand-in for NGUI's UIAnchor: a plain state holder for the offset relative to the screen; no layout.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
}
