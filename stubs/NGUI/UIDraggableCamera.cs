// Stand-in for NGUI's UIDraggableCamera: adds up the scroll it is asked for; does not move the camera.
using UnityEngine;

public class UIDraggableCamera : MonoBehaviour
{
	/// <summary>Sum of every delta passed to Scroll.</summary>
	public float scrollAmount;

	public void Scroll(float delta)
	{
		this.scrollAmount += delta;
	}
}
