// Stand-in for NGUI's UIDragCamera: a plain state holder for the camera a drag on this object moves.
using UnityEngine;

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}
