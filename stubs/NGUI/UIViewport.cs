// Stand-in for NGUI's UIViewport: a plain state holder for the corner that bounds the camera's view.
using UnityEngine;

public class UIViewport : MonoBehaviour
{
	public Transform bottomRight;
}
