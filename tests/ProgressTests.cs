/*
 * Checks the progress saved through ManagerVars and PlayerPrefs. This covers stars per level, the
 * furthest world and level reached, the launch and arcade counters, and the achievements the
 * plugin submits. Launch builds the persistent objects and runs one frame so the plugin is ready.
 * Won sets the world, level and star count, then calls checkNewHighScore.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	private const string ACH = "com.renrivan.game.BubbleShoot.";

	private static PluginScript Launch()
	{
		GameScene s = GameScene.BuildPersistent();
		Host.Frame();
		return s.plugin;
	}

	private static void Won(int world, int level, int stars)
	{
		ManagerVars.world = world;
		ManagerVars.level = level;
		ManagerVars.scoreStar = stars;
		ManagerVars.checkNewHighScore();
	}

	[Fact]
	public void LevelWonInTwoStarTimeSavesTwoStarsAndTheLevelReached()
	{
		StartGame(1, 1, ManagerVars.MODE_CHALLENGE);
		// Thirty seconds falls between level 1's three-star time of 27.36 s and its two-star time
		// of 32.832 s, so two stars are saved.
		Host.RunSeconds(30f);
		ManagerVars.checkNewHighScore();
		Assert.Equal(2, ManagerVars.getScore(1, 1));
		Assert.Equal(1, PlayerPrefs.GetInt("maxLevel"));
	}

	[Fact]
	public void StarsAreKeptOnlyWhenHigherAndAnUnplayedLevelReadsMinusOne()
	{
		Assert.Equal(-1, ManagerVars.getScore(1, 2));
		ManagerVars.setScore(1, 2, 0);
		Assert.Equal(0, ManagerVars.getScore(1, 2));
		// A lower count saved after a higher one is ignored, and 2 stays.
		ManagerVars.setScore(1, 2, 2);
		ManagerVars.setScore(1, 2, 1);
		Assert.Equal(2, ManagerVars.getScore(1, 2));
	}

	[Fact]
	public void ProgressMovesOnlyForwardAndANewWorldFromTheMenuCompletesThePreviousPack()
	{
		PlayerPrefs.SetInt("maxWorld", 1);
		PlayerPrefs.SetInt("maxLevel", 5);
		PluginScript p = Launch();
		// Won(2, 1) reaches world 2 before fromMenu is set, so no Pack1 is earned. From the menu,
		// only Won(3, 1) reaches a new world, which submits Pack2. Earlier worlds and levels, such
		// as Won(2, 50), never move the saved 3-1 back.
		Won(1, 3, 3);
		Won(2, 1, 3);
		ManagerVars.fromMenu = true;
		Won(1, 9, 3);
		Won(2, 4, 3);
		Won(3, 1, 3);
		Won(2, 50, 3);
		Assert.Equal("3-1", PlayerPrefs.GetInt("maxWorld") + "-" + PlayerPrefs.GetInt("maxLevel"));
		Assert.Equal(new[] { ACH + "Pack2" }, p.submittedAchievements);
	}

	[Fact]
	public void CleaningScoresForgetsEveryLevelReachedAndRestartsAtTheFirst()
	{
		Launch();
		Won(1, 3, 2);
		Won(2, 100, 1);
		// Stars of every level go back to -1, and maxWorld, maxLevel and lastWorldPlay go back to
		// 1.
		ManagerVars.cleanAllScores();
		Assert.Equal(-1, ManagerVars.getScore(1, 3));
		Assert.Equal(-1, ManagerVars.getScore(2, 100));
		Assert.Equal("1-1-1", PlayerPrefs.GetInt("maxWorld") + "-" + PlayerPrefs.GetInt("maxLevel") + "-" + PlayerPrefs.GetInt("lastWorldPlay"));
	}

	[Fact]
	public void LaunchCounterStopsAbove10002()
	{
		// Starting at 10001, launching and three increments leave 10003: the counter stops once it
		// is above 10002.
		PlayerPrefs.SetInt("numberOfLaunch", 10001);
		Launch();
		for (int i = 0; i < 3; i++)
		{
			ManagerVars.incrementNumberOfLaunch();
		}
		Assert.Equal(10003, PlayerPrefs.GetInt("numberOfLaunch"));
	}

	[Fact]
	public void ArcadeRunsAreAlwaysCountedButEarnMilestonesOnlyFromTheMenu()
	{
		PluginScript p = Launch();
		// The first run is counted though not from the menu. Runs 2 to 50 are from the menu and
		// earn the milestones at 10 and 50 only.
		ManagerVars.incrementArcadeLaunchedCount();
		ManagerVars.fromMenu = true;
		for (int i = 2; i <= 50; i++)
		{
			ManagerVars.incrementArcadeLaunchedCount();
		}
		Assert.Equal(50, ManagerVars.getArcadeLaunchedCount());
		Assert.Equal(new[] { ACH + "ArcadePlayed10", ACH + "ArcadePlayed50" }, p.submittedAchievements);
	}

	[Fact]
	public void OnlyTheFirstLostChallengeEarnsItsAchievementAndOnlyFromTheMenu()
	{
		PluginScript p = Launch();
		// A first loss outside the menu still saves alreadyLostAChallenge, so a later first loss
		// from the menu finds it set and earns nothing. Only after Host.Reset clears it do two
		// losses from the menu submit ChallengeLost once.
		ManagerVars.lostAChallenge();
		Assert.Equal(1, PlayerPrefs.GetInt("alreadyLostAChallenge"));
		Assert.Empty(p.submittedAchievements);
		ManagerVars.fromMenu = true;
		Host.Reset();
		PlayerPrefs.SetInt("alreadyLostAChallenge", 1);
		p = Launch();
		ManagerVars.lostAChallenge();
		Assert.Empty(p.submittedAchievements);
		Host.Reset();
		p = Launch();
		ManagerVars.lostAChallenge();
		ManagerVars.lostAChallenge();
		Assert.Equal(new[] { ACH + "ChallengeLost" }, p.submittedAchievements);
	}
}
