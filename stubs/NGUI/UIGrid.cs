// Stand-in for NGUI's UIGrid: lays the active children of its transform out in fixed-size cells.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	public float cellHeight = 200f;

	/// <summary>Cells per row; 0 puts every child in one column.</summary>
	public int maxPerLine = 0;

	/// <summary>When set, the next Update repositions the children and clears it.</summary>
	public bool repositionNow;

	void Update()
	{
		if (this.repositionNow)
		{
			this.repositionNow = false;
			this.Reposition();
		}
	}

	/// <summary>Places active child i at (col * cellWidth, -row * cellHeight, 0).</summary>
	public void Reposition()
	{
		Transform t = this.transform;
		int index = 0;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (!child.gameObject.active)
			{
				continue;
			}
			int col = this.maxPerLine > 0 ? index % this.maxPerLine : 0;
			int row = this.maxPerLine > 0 ? index / this.maxPerLine : index;
			child.localPosition = new Vector3(col * this.cellWidth, -row * this.cellHeight, 0f);
			index++;
		}
	}
}
