/*
 * Checks the floating labels and effects that ManagerUI places: points, awesome and combo labels,
 * the HudPointsCurve motion, pooled particle effects, the shooting warning countdown and the lives
 * grid. Labels become children of hudTransform, so a test picks each one with GetChild right after
 * adding it. Reuse is shown by adding more labels until the first object is active again.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LabelTests : GameTest
{
	[Fact]
	public void PointsLabelIsPlacedGrowsFadesAndGoesBackToItsPoolAtTheScore()
	{
		ManagerUI ui = StartGame(1, 1, 0).ui;
		ui.addPointsLabel(new Vector3(3f, 4f, 0f));
		GameObject p = ui.hudTransform.GetChild(0).gameObject;
		// The label starts at the world point given.
		Assert.Equal(new Vector3(3f, 4f, 0f), p.transform.position);
		Host.RunSeconds(0.3f);
		// After 0.3 s it has grown past scale 28 and faded to between 0.6 and 0.8.
		Assert.True(p.transform.localScale.x > 28f);
		Assert.InRange(p.GetComponent<UILabel>().alpha, 0.6f, 0.8f);
		Host.RunSeconds(0.5f);
		// By 0.8 s it is inactive and back within 1 of its parent's origin.
		Assert.False(p.activeSelf);
		Assert.True(p.transform.localPosition.magnitude < 1f);
		// Within 20 more labels, the pool hands this object out again.
		for (int i = 0; i < 20; i++)
		{
			ui.addPointsLabel(Vector3.zero);
		}
		Assert.True(p.activeSelf);
	}

	[Fact]
	public void AwesomeSitsMidScreenComboFollowsTheGameCameraEachBackToItsOwnPool()
	{
		GameScene s = StartGame(1, 1, 0);
		ManagerUI ui = s.ui;
		ui.positionScore = new Vector3(0f, 9f, 0f); // the score counter at the top of the HUD
		s.gameManager.cameraGame.transform.position = new Vector3(1f, 0f, -10f);
		Application.systemLanguage = SystemLanguage.Chinese;
		ui.addAwesomeLabel(new Vector3(5f, 5f, 0f), "TryAgain");
		ui.addPointsComboLabel(new Vector3(3f, 4f, 0f), "HighScore");
		GameObject a = ui.hudTransform.GetChild(0).gameObject, c = ui.hudTransform.GetChild(1).gameObject;
		// The awesome label goes to the origin, whatever point is given.
		Assert.Equal(Vector3.zero, a.transform.position);
		// The combo label is shifted by the camera's x offset: 3 - 1 = 2.
		Assert.Equal(new Vector3(2f, 4f, 0f), c.transform.position);
		Assert.Equal(30.8f, c.transform.localScale.x, 3);
		// With the system language set to Chinese, the keys still give English texts.
		Assert.Equal("Try again", a.GetComponent<UILabel>().text);
		Assert.Equal("Best", c.GetComponent<UILabel>().text);
		Host.RunSeconds(2f);
		Assert.False(a.activeSelf || c.activeSelf);
		for (int i = 0; i < 5; i++)
		{
			ui.addAwesomeLabel(Vector3.zero, "");
			ui.addPointsComboLabel(Vector3.zero, "");
		}
		Assert.True(a.activeSelf && c.activeSelf);
	}

	[Fact]
	public void LabelThatNeverReachesTheScoreGoesBackAfterTenSeconds()
	{
		ManagerUI ui = StartGame(1, 1, 0).ui;
		ui.addPointsLabel(new Vector3(3f, 4f, 0f));
		GameObject p = ui.hudTransform.GetChild(0).gameObject;
		// Only the ten-second limit removes the label: it is active at 9.8 s and gone by 10.4 s.
		Time.deltaTime = 0.2f; // 5 fps: each pull overshoots the score
		try
		{
			Host.RunSeconds(9.8f);
			Assert.True(p.activeSelf);
			Host.RunSeconds(0.6f);
			Assert.False(p.activeSelf);
		}
		finally
		{
			// deltaTime is static, so the default 0.02 is put back even when an assert fails;
			// otherwise later tests would run at 5 fps.
			Time.deltaTime = 0.02f;
		}
	}

	[Fact]
	public void HudPointsCurveFadesToHalfShrinksAndIsPulledToTheScore()
	{
		ManagerUI ui = StartGame(1, 1, 0).ui;
		ui.positionScore = new Vector3(0f, 9f, 0f);
		HudPointsCurve h = new GameObject("curve", typeof(UILabel)).AddComponent<HudPointsCurve>();
		h.init(2f, 4f, -6f, "+10");
		Assert.Equal(2.2f, h.transform.localScale.x, 3);
		Host.RunSeconds(0.2f);
		// 0.2 s after init, starting from scale 2.2, the label is at x 4.
		Assert.Equal(4f, h.transform.position.x, 3);
		Host.RunSeconds(5f);
		Assert.Equal(0.5f, h.GetComponent<UILabel>().alpha, 3);
		Assert.Equal(0.15f, h.transform.localScale.y, 3);
		// After 5.2 s it has settled at half alpha and scale 0.15 on y, within 0.5 of
		// positionScore.
		Assert.True((h.transform.position - ui.positionScore).magnitude <= 0.5f);
	}

	[Fact]
	public void RowMulticolourAndBombEffectsComeFromTheirPoolsToTheCentre()
	{
		ManagerUI ui = StartGame(1, 1, 0).ui;
		Vector3 v = new Vector3(1f, 2f, 0f);
		ui.addRowEffect(v);
		ui.addMultiColorEffect(v);
		ui.addBombEffect(v);
		List<string> found = new List<string>();
		foreach (ParticleSystem e in Object.FindObjectsOfType<ParticleSystem>())
		{
			// Only effects placed at v are kept, in the order FindObjectsOfType returns them, so
			// the assertion also checks that order.
			if (e.transform.position.Equals(v))
			{
				found.Add(e.name);
			}
		}
		Assert.Equal(new[] { "rowEffect(Clone)", "multiColorEffect(Clone)", "bombEffect(Clone)" }, found);
	}

	[Fact]
	public void WarningCountsDownWholeSecondsOfGameTimeThenLetsShootingResume()
	{
		GameScene s = StartGame(1, 1, 0);
		s.gameManager.delayShootWarning = true;
		s.ui.addWarningDelay(3f);
		UILabel label = Object.FindObjectsOfType<WarningScript>()[0].label;
		// Five paused seconds do not advance the countdown, which follows game time.
		s.gameManager.pause();
		Host.RunSeconds(5f);
		s.gameManager.unPause();
		string seen = "";
		int frames = 0;
		// The loop stops when the label object is destroyed, which makes its bool test false, or
		// after 500 frames.
		for (; label && frames < 500; frames++)
		{
			if (!seen.EndsWith(label.text))
			{
				seen += label.text;
			}
			Host.Frame();
		}
		// Each whole second shows once: 3, 2, 1. The three seconds take about 150 frames of 0.02
		// s.
		Assert.Equal("321", seen);
		Assert.InRange(frames, 149, 152);
		Assert.False(s.gameManager.delayShootWarning);
	}

	[Fact]
	public void LivesShowOneSpritePerLife()
	{
		UIGrid grid = StartGame(1, 1, 0).ui.gridLife;
		ManagerUI.instance.setLife(3);
		// Removing a life takes a frame to show in the grid, while adding one shows at once.
		Host.Frame();
		ManagerUI.instance.setLife(2);
		Host.Frame();
		Assert.Equal(2, grid.transform.childCount);
		ManagerUI.instance.addLife();
		Assert.Equal(3, grid.transform.childCount);
		ManagerUI.instance.removeLife();
		Host.Frame();
		Assert.Equal(2, grid.transform.childCount);
	}
}
