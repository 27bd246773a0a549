/*
 * Checks how saved progress, star scores and high scores are merged between PlayerPrefs and the
 * cloud values held by PluginScript. Launch builds the persistent scene, fills cloudValues and
 * runs one frame, during which the first merge happens. A later initCloud call merges again.
 * Progress joins maxWorld, maxLevel and ManagerVars.world with dashes, so the result compares
 * directly with a cloud value.
 */
using UnityEngine;
using Xunit;

public class CloudTests : GameTest
{
	/// <summary>The app starts with these cloud pairs; ManagerVars reads them on its first frame.</summary>
	private static PluginScript Launch(params string[] pairs)
	{
		GameScene s = GameScene.BuildPersistent();
		for (int i = 0; i < pairs.Length; i += 2)
		{
			s.plugin.cloudValues[pairs[i]] = pairs[i + 1];
		}
		Host.Frame();
		return s.plugin;
	}

	private static string Progress()
	{
		return PlayerPrefs.GetInt("maxWorld") + "-" + PlayerPrefs.GetInt("maxLevel") + "-" + ManagerVars.world;
	}

	[Fact]
	public void CloudAheadOfTheDeviceBringsItsProgressAndScores()
	{
		PlayerPrefs.SetInt("maxLevel", 3);
		// The device has no saved maxWorld, so the cloud's world 2 is ahead and 2-4-2 is taken
		// whole. Stars for world 12 use the V2- key.
		Launch("maxWorldAndLevel", "2-4-2", "pack_3_12", "2", "V2-pack_12_5", "3", "HighScore500", "500");
		Assert.Equal("2-4-2", Progress());
		Assert.Equal(2, ManagerVars.getScore(3, 12));
		Assert.Equal(3, ManagerVars.getScore(12, 5));
		Assert.Equal(500, HighScoreManager._instance.GetHighScore()[0].score);
	}

	[Fact]
	public void DeviceKeepsBetterStarsThanALowerOrMalformedCloudValue()
	{
		PlayerPrefs.SetInt("pack_1_2", 3);
		PlayerPrefs.SetInt("pack_2_3", 2);
		// A cloud value of 1 is lower than the saved 3, and x is no number, so both saved star
		// counts stay.
		Launch("pack_1_2", "1", "pack_2_3", "x");
		Assert.Equal(3, ManagerVars.getScore(1, 2));
		Assert.Equal(2, ManagerVars.getScore(2, 3));
	}

	[Fact]
	public void DeviceAheadOfTheCloudKeepsItsProgressAndPushesItBackOnlyFromTheMenu()
	{
		PlayerPrefs.SetInt("maxWorld", 3);
		PlayerPrefs.SetInt("maxLevel", 5);
		PluginScript p = Launch("maxWorldAndLevel", "3-2-3");
		// Without fromMenu, the first-frame merge leaves the cloud value as it was, although the
		// device is ahead.
		Assert.Equal("3-2-3", p.cloudValues["maxWorldAndLevel"]);
		ManagerVars.fromMenu = true;
		p.cloudValues["maxWorldAndLevel"] = "2-9-2";
		// The device's 3-5 beats the cloud's 2-9, so the world counts first. The device keeps its
		// progress and writes 3-5-1 back.
		p.initCloud();
		Assert.Equal("3-5-1", Progress());
		Assert.Equal("3-5-1", p.cloudValues["maxWorldAndLevel"]);
	}

	[Fact]
	public void WorldsAboveTenUseV2KeysAndCloudWorldsPastTheLastAreCapped()
	{
		PlayerPrefs.SetInt("maxWorld", 12);
		PlayerPrefs.SetInt("maxLevel", 5);
		PlayerPrefs.SetInt("lastWorldPlay", 11);
		ManagerVars.fromMenu = true;
		PluginScript p = Launch("V2-maxWorldAndLevel", "12-3-12", "pack_30_1", "3");
		// With maxWorld 12, progress goes only under the V2- key, and its last part is
		// lastWorldPlay's 11.
		Assert.Equal("12-5-11", p.cloudValues["V2-maxWorldAndLevel"]);
		Assert.False(p.cloudValues.ContainsKey("maxWorldAndLevel"));
		// Stars for world 30, past the last world, are not taken.
		Assert.Equal(-1, ManagerVars.getScore(30, 1));
		p.cloudValues["V2-maxWorldAndLevel"] = "30-1-30";
		p.initCloud();
		// A cloud world of 30 is capped to world 22, level 100.
		Assert.Equal("22-100-22", Progress());
	}

	[Fact]
	public void NewHighScoreFromTheCloudIsKeptAndAllLocalScoresAreSentBack()
	{
		PlayerPrefs.SetString("HighScores", "300;2020-01-01;Me\n200;2020-01-01;Me\n");
		PluginScript p = Launch("HighScore300", "300", "HighScore0", "0", "HighScoreX", "abc");
		// Of the cloud's 300 (already local), 0 and abc, none adds a score, so two remain.
		Assert.Equal(2, HighScoreManager._instance.GetHighScore().Count);
		Assert.False(p.cloudValues.ContainsKey("HighScore200"));
		p.cloudValues["HighScore500"] = "500";
		// The first-frame merge did not send HighScore200. This call takes the cloud's 500 as the
		// best and sends the local 200.
		p.initCloud();
		Assert.Equal(500, HighScoreManager._instance.GetHighScore()[0].score);
		Assert.Equal("200", p.cloudValues["HighScore200"]);
	}
}
