/*
 * Checks ScoreLoader's arcade and challenge tabs. Scores builds the persistent objects, a row
 * template under an inactive holder and a ScoreLoader filled by LevelSelectTests.Fill, then runs a
 * frame. The tests call the tab handlers and read the grid rows, the no-score note, and the
 * challenge labels and bar.
 */
using UnityEngine;
using Xunit;

public class ScoresTests : GameTest
{
	[Fact]
	public void TheArcadeListShowsTheTopTenOfMoreSavedScores()
	{
		string saved = "";
		for (int s = 100; s <= 1200; s += 100)
			saved += s + ";2024-01-01;a\n";
		PlayerPrefs.SetString("HighScores", saved);
		ScoreLoader sl = Scores();
		sl.onBtnClickArcade();
		Transform grid = sl.gridArcade.transform;
		// Only the best ten are listed, highest first: row 1 holds 1200 and row 10 holds 300.
		Assert.Equal(10, grid.childCount);
		ItemScore first = grid.GetChild(0).GetComponent<ItemScore>(), last = grid.GetChild(9).GetComponent<ItemScore>();
		Assert.Equal("1 Score: 1200", first.posLabel.text + " " + first.scoreLabel.text + first.score.text);
		Assert.Equal("10 300", last.posLabel.text + " " + last.score.text);
		Assert.False(sl.noScoreYet.activeSelf);
	}

	[Fact]
	public void TheNoScoreNoteShowsOnlyInArcadeWithoutAnyHighScore()
	{
		ScoreLoader sl = Scores();
		sl.onBtnClickArcade();
		Assert.True(sl.noScoreYet.activeSelf);
		Assert.Equal(0, sl.gridArcade.transform.childCount);
		// The note is hidden on the challenge tab even though there is still no arcade score.
		sl.onBtnClickChallenge();
		Assert.False(sl.noScoreYet.activeSelf);
		HighScoreManager._instance.SaveHighScore("a", 50, true);
		sl.onBtnClickArcade();
		Assert.False(sl.noScoreYet.activeSelf);
		Assert.Equal(1, sl.gridArcade.transform.childCount);
	}

	[Fact]
	public void ChallengeCountsStarsOfLevelsReachedAndStretchesTheBar()
	{
		PlayerPrefs.SetInt("maxWorld", 2);
		PlayerPrefs.SetInt("maxLevel", 3);
		PlayerPrefs.SetInt("pack_1_1", 3);
		PlayerPrefs.SetInt("pack_1_2", 0);
		PlayerPrefs.SetInt("pack_2_1", 2);
		PlayerPrefs.SetInt("pack_2_4", 3);
		ScoreLoader sl = Scores();
		sl.bar1FG.transform.localScale = new Vector3(1, 7, 1);
		sl.onBtnClickChallenge();
		// World 1: 3 + 0 + 98 unsaved levels at one star; world 2 up to level 3: 2 + 1 + 1.
		Assert.Equal("105/6600", sl.challengeActualWorldPercent.text);
		Assert.Equal("2/22", sl.challengeActualWorld.text);
		// The bar's x is (1/22 + 0.003) × 400, about 19.39. Its y, set to 7 beforehand, must be
		// kept.
		Assert.Equal((1f / 22 + 0.003f) * 400, sl.bar1FG.transform.localScale.x, 3);
		Assert.Equal(7, sl.bar1FG.transform.localScale.y);
		Assert.True(sl.bar1FG.enabled);
	}

	static ScoreLoader Scores()
	{
		GameScene.BuildPersistent();
		GameObject holder = new GameObject("Prefabs");
		holder.active = false;
		ScoreLoader sl = new GameObject("ScoreLoader").AddComponent<ScoreLoader>();
		sl.itemArcade = LevelSelectTests.Fill(new GameObject("row").AddComponent<ItemScore>()).gameObject;
		sl.itemArcade.transform.parent = holder.transform;
		sl.gridArcade = new GameObject("gridArcade", typeof(UIGrid));
		LevelSelectTests.Fill(sl);
		Host.Frame();
		return sl;
	}
}
