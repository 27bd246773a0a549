/*
 * Checks the game HUD: the score and time texts, the star icons that fade and drop at their time
 * limits, the arcade variant and the debug labels. RunTo steps single frames until
 * gameManager.gameDuration reaches a time, so checks land just past exact game times. Arcade saves
 * the given high scores before opening the Game scene in arcade mode.
 */
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	static void RunTo(GameScene s, float t)
	{
		while (s.gameManager.gameDuration < t) Host.Frame();
	}

	[Fact]
	public void HudShowsScoreAndChallengeTime()
	{
		GameScene s = StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		ManagerVars.score = 120;
		Host.RunSeconds(3.5f);
		Assert.Equal("Score:", s.ui.Hud_lblScore.text);
		Assert.Equal("120", s.ui.Hud_Score.text);
		// 3.5 s of play show as the whole second 3.
		Assert.Equal("3", s.ui.Hud_Time.text);
		Assert.True(s.ui.timer.enabled && s.ui.hud_star1.enabled);
		Assert.False(s.ui.Hud_lblTime.enabled);
	}

	[Fact]
	public void StarsFadeBeforeTheirLimitsAndDropAtThem()
	{
		GameScene s = StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		UITexture st2 = s.ui.hud_star2, st3 = s.ui.hud_star3;
		RunTo(s, 25f);
		Assert.Equal(1f, st3.alpha);
		// One second before star 3's limit of 27.36 (the first debug label), its alpha is about
		// half.
		RunTo(s, 26.36f);
		Assert.InRange(st3.alpha, 0.45f, 0.51f);
		Assert.Equal(1f, st2.alpha);
		Assert.Equal(3, ManagerVars.scoreStar);
		// Just past 27.36, star 3 and its particle effect are off, and the star count is 2.
		RunTo(s, 27.37f);
		Assert.False(st3.enabled || s.ui.hud_PSstar3.active);
		Assert.True(st2.enabled);
		Assert.Equal(2, ManagerVars.scoreStar);
		RunTo(s, 30.5f);
		Assert.Equal(1f, st2.alpha);
		// Star 2 does the same one second before and just after its 32.832 limit.
		RunTo(s, 31.832f);
		Assert.InRange(st2.alpha, 0.45f, 0.51f);
		RunTo(s, 32.84f);
		Assert.False(st2.enabled || s.ui.hud_PSstar2.active);
		Assert.True(s.ui.hud_star1.enabled);
		Assert.Equal(1, ManagerVars.scoreStar);
	}

	static GameScene Arcade(params int[] best)
	{
		GameScene s = GameScene.BuildPersistent();
		Host.Frame();
		foreach (int b in best) s.highScores.SaveHighScore("p", b, true);
		ManagerVars.MODE = ManagerVars.MODE_ARCADE;
		s.BuildGame();
		Host.RunFrames(3);
		return s;
	}

	[Fact]
	public void ArcadeShowsTheBestScoreOrZero()
	{
		GameScene s = Arcade(300, 500);
		// At 33 s, past both challenge limits, arcade still keeps 3 stars, and the time slot shows
		// the best of 300 and 500.
		RunTo(s, 33f);
		Assert.Equal("500", s.ui.Hud_Time.text);
		Assert.Equal("Best:", s.ui.Hud_lblTime.text);
		Assert.True(s.ui.Hud_lblTime.enabled);
		Assert.False(s.ui.timer.enabled || s.ui.hud_star3.enabled || s.ui.hud_star3BG.enabled);
		Assert.Equal(3, ManagerVars.scoreStar);
		// Host.Reset clears the first scene and the saved scores, so the second arcade game has no
		// best and shows 0.
		Host.Reset();
		Assert.Equal("0", Arcade().ui.Hud_Time.text);
	}

	[Fact]
	public void DebugOverlayShowsStarTimesAndGameTime()
	{
		GameScene s = StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		Host.RunSeconds(1f);
		// The overlay shows star 3's limit joined by -- to the current game time, then star 2's
		// limit.
		Assert.Equal(new[] { "27.36--" + s.gameManager.gameDuration, "32.832" }, GUI.labels);
	}
}
