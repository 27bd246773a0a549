/*
 * Drives the bubbles of a challenge game at world 1, level 1 through launch flight, wall bounces,
 * the grow-in of a cast bubble, falling off screen, the cast wobble and the infection effect. Each
 * test opens the level with StartGame. It then calls BubbleScript's methods directly or runs Host
 * frames, and checks positions, scales and active flags. Laid finds the bubbles already set in the
 * grid. Pool reuse is shown by dequeuing until the same object comes back.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BubbleTests : GameTest
{
	[Fact]
	public void LaunchedBubbleSpeedsUpToItsCapAndBouncesOnceOffEachWall()
	{
		StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		BubbleScript b = SpawnerBubbles.instance.dequeue(0).GetComponent<BubbleScript>();
		b.launch(true);
		b.setAngle(0f);

		// Flying right at angle 0, the first half-second covers 37.5 and the second 60 (97.5 -
		// 37.5), so the speed grows between steps.
		b.continuousPhysicUpdate(0.5f);
		Assert.Equal(37.5f, b.transform.position.x, 3);
		b.continuousPhysicUpdate(0.5f);
		Assert.Equal(97.5f, b.transform.position.x, 3);

		b.transform.position = new Vector3(5f, 0f, 0f);
		b.setAngle(0.5f);
		// Two checks from the same spot past the wall flip the angle once, from 0.5 to π - 0.5;
		// the second check does not flip it back.
		b.checkWallCollision();
		b.checkWallCollision();
		Assert.Equal(Mathf.PI - 0.5f, b.angle, 4);
		// From the other side, at -5, the angle π - 0.5 turns back to 0.5.
		b.transform.position = new Vector3(-5f, 0f, 0f);
		b.checkWallCollision();
		Assert.Equal(0.5f, b.angle, 4);
	}

	[Fact]
	public void GrowingBubbleComesFromInFrontOfItsSlot()
	{
		GameScene scene = StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		Transform t = scene.gameManager.createBubbleAndCast(5, 2, 1, true).transform;
		Vector3 slot = scene.gameManager.getPos(5, 2);

		// At 0.3 s the bubble is already over its slot's x but still between z -8 and -2; by 0.7 s
		// it sits on the slot.
		Host.RunSeconds(0.3f);
		Assert.Equal(slot.x, t.position.x);
		Assert.InRange(t.position.z, -8f, -2f);
		Host.RunSeconds(0.4f);
		Assert.Equal(slot, t.position);
	}

	[Fact]
	public void FallingBubbleGoesBackToThePoolOnceOutOfTheScreen()
	{
		StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		List<BubbleScript> b = Laid();
		// The first two bubbles are put off screen, below and to the right; the last two stay in
		// their slots.
		Vector3[] from = { new Vector3(0f, -16f, 0f), new Vector3(11f, 0f, 0f), b[2].transform.position, b[3].transform.position };
		for (int i = 0; i < 4; i++)
		{
			b[i].fall(false, 0f, false, false, i % 2 == 1);
			b[i].transform.position = from[i];
		}

		// Three frames send only the off-screen pair back to the pool, inactive and disabled,
		// while all four have moved.
		Host.RunFrames(3);
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(i > 1, b[i].gameObject.activeSelf);
			Assert.Equal(i > 1, b[i].enabled);
			Assert.NotEqual(from[i], b[i].transform.position);
		}
		Host.RunSeconds(3f);
		Assert.False(b[2].gameObject.activeSelf);
	}

	[Fact]
	public void CastWobbleReturnsToItsAnchorWhichMovesDownWithTheBubble()
	{
		StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		BubbleScript b = Laid()[0];
		Vector3 start = b.transform.localPosition;

		b.startAnimCast(0.2f, 1f, GameManager.Direction.RIGHT);
		// After 0.1 s the wobble has pushed it right by more than 0.2.
		Host.RunSeconds(0.1f);
		Assert.True(b.transform.localPosition.x > start.x + 0.2f);
		// Moving down during the wobble shifts its anchor, so the bubble settles 0.5 below where
		// it started.
		b.moveDown(0.5f);
		Host.RunSeconds(0.2f);
		Assert.Equal(start + new Vector3(0f, -0.5f, 0f), b.transform.localPosition);
	}

	[Fact]
	public void InfectionEffectGrowsOverTheBubbleThenFadesBackToItsPool()
	{
		StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		BubbleScript row = SpawnerBubbles.instance.dequeue(10).GetComponent<BubbleScript>();
		row.setInfected(true);
		// The bubble from dequeue(10) gets no BumpScale child when infected.
		Assert.Null(row.GetComponentInChildren<BumpScale>());
		BubbleScript b = Laid()[0];
		b.transform.localScale = new Vector3(2f, 2f, 2f);
		b.setInfected(true);
		Transform ball = b.GetComponentInChildren<BumpScale>().transform;
		// The ball's full size is the bubble's scale times 1.1, so 2 × 1.1 = 2.2 on each axis.
		Vector3 full = new Vector3(2f, 2f, 2f) * 1.1f;

		Host.RunSeconds(0.1f);
		Assert.True(ball.localScale.x > 0.5f && ball.localScale.x < 2f);
		Host.RunSeconds(0.3f);
		Assert.Equal(full, ball.localScale);
		// Clearing the infection fades the ball over about a second. Once the ball is inactive, it
		// is detached and set back to full size.
		b.setInfected(false);
		Host.RunSeconds(0.5f);
		Assert.True(ball.gameObject.activeSelf);
		Assert.InRange(ball.localScale.x, 0.8f, 1.5f);
		Host.RunSeconds(0.6f);
		Assert.False(ball.gameObject.activeSelf);
		Assert.Null(ball.parent);
		Assert.Equal(full, ball.localScale);
		// The same ball is handed out again after 14 other dequeues.
		for (int i = 0; i < 14; i++)
		{
			SpawnerBubbles.instance.dequeueEffectPropagationBackBall();
		}
		Assert.Same(ball.gameObject, SpawnerBubbles.instance.dequeueEffectPropagationBackBall());
	}

	private static List<BubbleScript> Laid()
	{
		return new List<BubbleScript>(Object.FindObjectsOfType<BubbleScript>()).FindAll(b => b.casted);
	}
}
