// Stand-in for NGUI's UITable: stacks the active children of its transform vertically.
using UnityEngine;

public class UITable : MonoBehaviour
{
	/// <summary>Vertical distance between two stacked children (NGUI measures the children; this stand-in does not).</summary>
	public float cellHeight = 200f;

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

	/// <summary>Places active child i at (0, -i * cellHeight, 0).</summary>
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
			child.localPosition = new Vector3(0f, -index * this.cellHeight, 0f);
			index++;
		}
	}
}
