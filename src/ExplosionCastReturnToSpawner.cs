/*
 * Every 0.5 seconds, checks whether this particle system and its children are still alive. Once
 * they are not, it returns the object to SpawnerBubbles and stops checking.
 */
using System.Collections;
using UnityEngine;

public class ExplosionCastReturnToSpawner : MonoBehaviour
{
	public bool OnlyDeactivate;

	private void Start()
	{
		base.StartCoroutine("CheckIfAlive");
	}

	private IEnumerator CheckIfAlive()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.5f);
			if (!base.GetComponent<ParticleSystem>().IsAlive(true))
			{
				SpawnerBubbles.instance.enqueueExplosionCast(base.gameObject);
				break;
			}
		}
	}
}
