// Stand-in for NGUI's UIPanel: a plain state holder for the clipping rectangle; no rendering.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	/// <summary>Clip rectangle: x, y = centre, z, w = size.</summary>
	public Vector4 clipRange;
}
