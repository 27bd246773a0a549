/*
 * Checks SpawnerBubbles' pools after a level has started. Special types 10 to 15 and colour types
 * come out as named clones with their type set. Objects sent back with enqueue are deactivated,
 * detached and handed out again. Particles and colours follow the type. All bubbles share one spin
 * driven by Timer, and an explosion goes back to its pool once it finishes.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PoolTests : GameTest
{
	[Fact]
	public void SpecialBubblesComeFromTheirPoolsTypedAndGoBackForReuse()
	{
		StartGame(1, 2, ManagerVars.MODE_CHALLENGE);
		SpawnerBubbles sp = SpawnerBubbles.instance;
		string[] names = { "bubbleRow", "bubbleMultiColor", "bubbleTimer", "bubbleBomb", "bubbleShadow", "bubbleColony" };
		// names is indexed by t - 10, so type 13 expects bubbleBomb.
		for (int t = 10; t <= 15; t++)
		{
			GameObject go = sp.dequeue(t);
			Assert.Equal(names[t - 10] + "(Clone)", go.name);
			Assert.Equal(t, go.GetComponent<BubbleScript>().type);
		}
		// The level took the other bomb of the two, so the pool is empty now.
		BubbleScript bomb = System.Array.Find(Object.FindObjectsOfType<BubbleScript>(), b => b.type == 13);
		// The bomb is parented under the spawner first, so the test can see enqueue detach it as
		// well as deactivate and disable it.
		bomb.transform.parent = sp.transform;
		sp.enqueue(bomb.gameObject);

		Assert.False(bomb.gameObject.activeSelf);
		Assert.False(bomb.enabled);
		Assert.Null(bomb.transform.parent);
		// The bomb pool was empty, so the bomb just sent back is the next one handed out.
		Assert.Same(bomb.gameObject, sp.dequeue(13));

		// A colour bubble sent back is handed out again once those queued before it are.
		GameObject blue = sp.dequeue(2);
		blue.GetComponent<BubbleScript>().setType(2);
		sp.enqueue(blue);
		List<GameObject> blues = new List<GameObject>();
		// Fifty draws are enough to get past the blues queued before the returned one.
		for (int i = 0; i < 50; i++)
		{
			blues.Add(sp.dequeue(2));
		}
		Assert.Contains(blue, blues);
	}

	[Fact]
	public void ColourBubblesAndParticlesFollowTheirColour()
	{
		// The level of detail is set low before the level starts, so the colour pools are built
		// with the 0-suffixed prefabs.
		ManagerVars.BubbleLODHigh = false;
		StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		SpawnerBubbles sp = SpawnerBubbles.instance;

		Assert.Equal("bubble_Blue0(Clone)", sp.dequeue(2).name);
		Assert.Equal("bubble_Red0(Clone)", sp.dequeue(9).name);
		Assert.Equal("particleBubble_Purple(Clone)", sp.getParticles(5).name);
		Assert.Equal("particleBubble_MultiColor(Clone)", sp.getParticles(11).name);
		Assert.Equal(Color.yellow, SpawnerBubbles.getColor(3));
		Assert.Equal(Color.red, SpawnerBubbles.getColor(12));
		// The colour pools keep the level of detail they were made with; types 8 and 9 read it anew.
		ManagerVars.BubbleLODHigh = true;
		Assert.Equal("bubble_BrownLight0(Clone)", sp.dequeue(7).name);
		Assert.Equal("bubble_Red(Clone)", sp.dequeue(8).name);
	}

	[Fact]
	public void BubblesSpinWithTheGameClock()
	{
		StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		Timer.pause();
		Host.RunFrames(2);
		Quaternion spin = Quaternion.identity;
		// The expected spin is a z angle of Timer's time times 10π degrees. Timer is paused, so
		// that time is fixed across the frames run.
		spin.eulerAngles = new Vector3(0f, 0f, 1f) * Timer.getTime() * (10f * Mathf.PI);
		Assert.Equal(spin, SpawnerBubbles.instance.getRotation(2));
		BubbleScript blue = System.Array.Find(Object.FindObjectsOfType<BubbleScript>(), b => b.type == 2);
		Assert.Equal(spin, blue.transform.localRotation);

		Timer.unPause();
		Host.RunFrames(2);
		Assert.NotEqual(spin, SpawnerBubbles.instance.getRotation(2));
	}

	[Fact]
	public void FinishedExplosionGoesBackToItsPool()
	{
		StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		GameObject ex = SpawnerBubbles.instance.dequeueExplosionCast();

		// The explosion is still active at 0.8 s and has gone back to its pool by 1.6 s.
		Host.RunSeconds(0.8f);
		Assert.True(ex.activeSelf);
		Host.RunSeconds(0.8f);
		Assert.False(ex.activeSelf);
		for (int i = 0; i < 4; i++)
		{
			SpawnerBubbles.instance.dequeueExplosionCast();
		}
		// After four more draws, the fifth draw hands back the same explosion.
		Assert.Same(ex, SpawnerBubbles.instance.dequeueExplosionCast());
	}
}
