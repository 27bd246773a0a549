/*
 * Start, Update and angle all have empty bodies.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void angle(float angle)
	{
	}
}
