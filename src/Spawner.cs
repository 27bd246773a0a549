using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of inactive copies of one prefab. Copies are handed out and taken back as they are;
/// callers activate and deactivate them.
/// </summary>
public class Spawner
{
	public int preloadNumber;

	public GameObject obj;

	private Queue<GameObject> queue = new Queue<GameObject>();

	public void initialize()
	{
		for (int i = 0; i < this.preloadNumber; i++)
		{
			this.queue.Enqueue(this.create());
		}
	}

	/// <summary>
	/// An empty pool does not fail: it makes a new inactive copy.
	/// </summary>
	public GameObject dequeue()
	{
		if (this.queue.Count > 0)
		{
			return this.queue.Dequeue();
		}
		return this.create();
	}

	public void enqueue(GameObject go)
	{
		this.queue.Enqueue(go);
	}

	private GameObject create()
	{
		GameObject go = (GameObject)Object.Instantiate(this.obj);
		go.SetActiveRecursively(false);
		return go;
	}
}
