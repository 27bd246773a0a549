// Stand-in for NGUI's UIDraggablePanel: keeps the last drag amount it was given; no scrolling.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	/// <summary>Last amount passed to SetDragAmount (0..1 on each axis).</summary>
	public Vector2 dragAmount;

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		this.dragAmount = new Vector2(x, y);
	}
}
