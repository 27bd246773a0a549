/*
 * Checks the in-game panels that ManagerUI switches. StartGame builds a level, and Show switches
 * the panel and runs two frames. Result marks the game finished with a win flag and a duration,
 * then shows GoodJob. The tests press keys or click buttons, then read panel activity, labels,
 * stars, the sounds played, the launch counter, rating requests and the scene set for loading.
 */
using UnityEngine;
using Xunit;

public class PanelTests : GameTest
{
	/// <summary>
	/// Two frames pass after the switch before any test reads the panels.
	/// </summary>
	static void Show(GameScene s, ManagerUI.enumPanelToDisplayInGame p)
	{
		s.ui.switchDisplay(p);
		Host.RunFrames(2);
	}

	/// <summary>
	/// win, finished and gameDuration are set before GoodJob is shown. The star test shows the
	/// panel reads the duration again each time it is shown.
	/// </summary>
	static GameScene Result(int mode, bool win, float duration)
	{
		GameScene s = StartGame(1, 1, mode);
		ManagerVars.win = win;
		s.gameManager.finished = true;
		s.gameManager.gameDuration = duration;
		Show(s, ManagerUI.enumPanelToDisplayInGame.GoodJob);
		return s;
	}

	static string Text(GameObject go)
	{
		return go.GetComponent<UILabel>().text;
	}

	[Fact]
	public void PauseButtonStopsTheClockAndEscapeResumesIt()
	{
		GameScene s = StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		Host.RunSeconds(1f);
		Host.Click(s.ui.pause.gameObject);
		Host.RunFrames(2);
		Assert.True(s.ui.UIPause.activeSelf);
		Assert.False(s.ui.UIHud.activeSelf);
		// These are captured while paused. After two paused seconds the game duration and Timer
		// must not have moved, while Time.time has.
		float d = s.gameManager.gameDuration, t = Timer.getTime(), now = Time.time;
		Host.RunSeconds(2f);
		Assert.Equal(d, s.gameManager.gameDuration);
		Assert.Equal(t, Timer.getTime());
		Assert.True(Time.time > now + 1.9f);
		Host.PressKey(KeyCode.Escape);
		Host.RunSeconds(1f);
		Assert.True(s.ui.UIHud.activeSelf);
		Assert.False(s.ui.UIPause.activeSelf);
		// One second after Escape resumes, the duration must have grown by one second, give or
		// take 0.05.
		Assert.InRange(s.gameManager.gameDuration, d + 0.95f, d + 1.05f);
	}

	[Fact]
	public void EscapePausesOnceFromHudAndLeavesForMenuFromResult()
	{
		GameScene s = StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		// From the HUD, Escape only opens the pause panel and loads nothing. From the result
		// panel, it sets Menu and loads the Loading scene.
		Host.PressKey(KeyCode.Escape);
		Host.RunFrames(2);
		Assert.True(s.ui.UIPause.activeSelf);
		Assert.Null(Application.loadedLevelName);
		Show(s, ManagerUI.enumPanelToDisplayInGame.GoodJob);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("Menu", ManagerVars.sceneToLoad);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void ArcadeResultShowsScoreAndArcadeButtons()
	{
		// The score is set before Result, so the arcade panel can show it; challenge-only buttons
		// stay hidden.
		ManagerVars.score = 640;
		ManagerUI ui = Result(ManagerVars.MODE_ARCADE, false, 5f).ui;
		Assert.True(ui.UIGoodJob.activeSelf);
		Assert.False(ui.UIHud.activeSelf);
		Assert.Equal("640", Text(ui.GoodJob_score));
		Assert.Equal("Improve your score!", Text(ui.GoodJob_title));
		Assert.True(ui.GoodJob_Arcade_menuBtn.activeSelf && ui.GoodJob_Arcade_nextBtn.activeSelf);
		Assert.False(ui.GoodJob_nextBtn.activeSelf || ui.GoodJob_menuBtn.activeSelf || ui.GoodJob_restartBtn.activeSelf);
		Assert.Equal(2, ManagerVars.numberOfLaunch);
	}

	[Fact]
	public void WonChallengeShowsStarsByTimeAndPlaysTheirSoundsInTurn()
	{
		GameScene s = Result(ManagerVars.MODE_CHALLENGE, true, 10f);
		ManagerUI ui = s.ui;
		Assert.Equal("Good Job", Text(ui.GoodJob_title));
		Assert.True(ui.GoodJob_nextBtn.activeSelf);
		Assert.False(ui.GoodJob_score.activeSelf || ui.GoodJob_Arcade_nextBtn.activeSelf);
		// oneShots collects each clip played. After a 0.2 s lead, each further half second adds
		// one star's sound in order.
		System.Collections.Generic.List<AudioClip> played = s.sound.soundSource.oneShots;
		string[] heard = { "star1", "star1 star2", "star1 star2 star3" };
		Host.RunSeconds(0.2f);
		for (int i = 0; i < 3; i++)
		{
			Host.RunSeconds(0.5f);
			Assert.Equal(heard[i], string.Join(" ", played.ConvertAll(c => c.name)));
		}
		// Level 1's limits are 27.36 and 32.832 s. 10 s earns all three stars. Exactly the
		// three-star time earns only two, so the limit itself misses. 30 s earns two. Exactly the
		// two-star time, and 40 s, earn one.
		float[] ends = { 10f, s.packManager.resolutionTime3Stars, 30f, s.packManager.resolutionTime2Stars, 40f };
		bool[][] earned = { new[] { true, true }, new[] { true, false }, new[] { true, false }, new[] { false, false }, new[] { false, false } };
		for (int i = 0; i < ends.Length; i++)
		{
			s.gameManager.gameDuration = ends[i];
			Show(s, ManagerUI.enumPanelToDisplayInGame.GoodJob);
			Assert.True(ui.star1.enabled && !ui.star1BG.enabled);
			Assert.Equal(earned[i], new[] { ui.star2.enabled, ui.star3.enabled });
			// Each star background is shown exactly when its star is not.
			Assert.Equal(earned[i], new[] { !ui.star2BG.enabled, !ui.star3BG.enabled });
		}
	}

	[Fact]
	public void LostChallengeShowsTryAgainAndIsNotCounted()
	{
		// With 17 saved and fromMenu set, a win would ask for a rating, as the next test shows. A
		// loss must neither count the launch nor ask.
		PlayerPrefs.SetInt("numberOfLaunch", 17);
		ManagerVars.fromMenu = true;
		GameScene s = Result(ManagerVars.MODE_CHALLENGE, false, 10f);
		Host.RunSeconds(2f);
		Assert.Equal("Try again", Text(s.ui.GoodJob_title));
		Assert.False(s.ui.GoodJob_nextBtn.activeSelf || s.ui.GoodJob_score.activeSelf);
		Assert.False(s.ui.star1.enabled);
		Assert.True(s.ui.star1BG.enabled);
		Assert.Empty(s.sound.soundSource.oneShots);
		Assert.Equal(17, ManagerVars.numberOfLaunch);
		Assert.Equal(0, s.plugin.ask4RateCount);
	}

	[Fact]
	public void RatingIsAskedAtThe18thAndEvery50thLaunchFromMenu()
	{
		GameScene s = Result(ManagerVars.MODE_CHALLENGE, true, 10f);
		// Each win from the menu adds one launch and then asks at 18, 50 and 100. So 16 asks
		// nothing, 17 asks, 18 does not, 49 and 99 ask. The last two runs are not from the menu
		// and ask nothing, yet the count is still saved: 49 becomes 50.
		int[] before = { 16, 17, 18, 49, 99, 17, 49 };
		int[] asked = { 0, 1, 1, 2, 3, 3, 3 };
		for (int i = 0; i < before.Length; i++)
		{
			ManagerVars.fromMenu = i < 5;
			ManagerVars.numberOfLaunch = before[i];
			Show(s, ManagerUI.enumPanelToDisplayInGame.GoodJob);
			Assert.Equal(asked[i], s.plugin.ask4RateCount);
		}
		Assert.Equal(50, PlayerPrefs.GetInt("numberOfLaunch"));
	}

	[Fact]
	public void NextButtonOpensTheNextLevelThroughLoading()
	{
		GameScene s = Result(ManagerVars.MODE_CHALLENGE, true, 10f);
		Host.Click(s.ui.GoodJob_nextBtn);
		Assert.Equal(2, ManagerVars.level);
		Assert.Equal("Game", ManagerVars.sceneToLoad);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelMovesToTheNextWorldAndStopsAtTheLast()
	{
		GameObject next = Result(ManagerVars.MODE_CHALLENGE, true, 10f).ui.GoodJob_nextBtn;
		// Level 99 goes to 100, and level 100 goes on to level 1 of the next world.
		ManagerVars.world = 3;
		ManagerVars.level = 99;
		Host.Click(next);
		Assert.Equal(new[] { 3, 100 }, new[] { ManagerVars.world, ManagerVars.level });
		Host.Click(next);
		Assert.Equal(new[] { 4, 1 }, new[] { ManagerVars.world, ManagerVars.level });
		ManagerVars.world = 22;
		ManagerVars.level = 100;
		ManagerVars.fromMenu = true;
		// At world 22, level 100, both clicks stay put. From the menu they submit the last pack's
		// achievement once and save pack20Done.
		Host.Click(next);
		Host.Click(next);
		Assert.Equal(new[] { 22, 100 }, new[] { ManagerVars.world, ManagerVars.level });
		Assert.Equal(new[] { "com.renrivan.game.BubbleShoot.Pack20" }, PluginScript.Instance.submittedAchievements);
		Assert.Equal(1, PlayerPrefs.GetInt("pack20Done"));
		ManagerVars.pack20Done = false;
		ManagerVars.fromMenu = false;
		// With pack20Done cleared but fromMenu false, no second submission is made.
		Host.Click(next);
		Assert.Single(PluginScript.Instance.submittedAchievements);
	}

	[Fact]
	public void PauseButtonsRestartOrLeaveForMenu()
	{
		GameScene s = StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		Show(s, ManagerUI.enumPanelToDisplayInGame.Pause);
		Transform pause = s.ui.UIPause.transform;
		// Child 1 of the pause panel restarts the current level through Loading. Child 2 leaves
		// for Menu and records a tracking event.
		Host.Click(pause.GetChild(1).gameObject);
		Assert.Equal(new[] { 1, 1 }, new[] { ManagerVars.world, ManagerVars.level });
		Assert.Equal("Game", ManagerVars.sceneToLoad);
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.Click(pause.GetChild(2).gameObject);
		Assert.Equal("Menu", ManagerVars.sceneToLoad);
		Assert.Contains("ingame/returnTomenu/FromPause", s.plugin.tracked);
	}
}
