using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The ten best arcade scores, kept in the PlayerPrefs string "HighScores" with one
/// "score;date;name" entry a line, and copied to the cloud as "HighScore&lt;score&gt;" keys.
/// </summary>
public class HighScoreManager : MonoBehaviour
{
	public static HighScoreManager _instance;

	private const string KEY = "HighScores";

	private const int MAX_SCORES = 10;

	private void Awake()
	{
		HighScoreManager._instance = this;
	}

	/// <summary>
	/// Read afresh on every call, best first; equal scores keep the order they were saved in. Lines
	/// that do not parse are skipped.
	/// </summary>
	public List<ScoreTop> GetHighScore()
	{
		List<ScoreTop> scores = new List<ScoreTop>();
		string saved = PlayerPrefs.GetString(HighScoreManager.KEY, string.Empty);
		string[] lines = saved.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < lines.Length; i++)
		{
			// The name comes last and may itself hold ';', so at most 3 parts are split off.
			string[] parts = lines[i].Split(new char[] { ';' }, 3);
			int score;
			if (parts.Length == 3 && int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out score))
			{
				ScoreTop entry = new ScoreTop();
				entry.score = score;
				entry.date = parts[1];
				entry.name = parts[2];
				HighScoreManager.insertSorted(scores, entry);
			}
		}
		return scores;
	}

	public bool existHighScore(int score)
	{
		foreach (ScoreTop entry in this.GetHighScore())
		{
			if (entry.score == score)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Keeps only the ten best. The score goes to the cloud unless withoutCloud, which is the case
	/// for a score that came from the cloud.
	/// </summary>
	public void SaveHighScore(string name, int score, bool withoutCloud)
	{
		List<ScoreTop> scores = this.GetHighScore();
		ScoreTop entry = new ScoreTop();
		entry.score = score;
		entry.date = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		entry.name = name;
		HighScoreManager.insertSorted(scores, entry);
		string saved = string.Empty;
		for (int i = 0; i < scores.Count && i < HighScoreManager.MAX_SCORES; i++)
		{
			saved += scores[i].score.ToString(CultureInfo.InvariantCulture) + ";" + scores[i].date + ";" + scores[i].name + "\n";
		}
		PlayerPrefs.SetString(HighScoreManager.KEY, saved);
		if (!withoutCloud)
		{
			HighScoreManager.saveToCloud(score);
		}
	}

	public void sendAllScoresToCloud()
	{
		foreach (ScoreTop entry in this.GetHighScore())
		{
			HighScoreManager.saveToCloud(entry.score);
		}
	}

	/// <summary>
	/// The key holds no '/', since ManagerVars.onCloudChange reads cloud entries as "key/value".
	/// </summary>
	private static void saveToCloud(int score)
	{
		PluginScript.Instance.saveIntForCloudIOS("HighScore" + score, score);
	}

	/// <summary>
	/// Inserts after every entry that is at least as high, so the list stays best first and ties
	/// keep their order.
	/// </summary>
	private static void insertSorted(List<ScoreTop> scores, ScoreTop entry)
	{
		int index = scores.Count;
		while (index > 0 && scores[index - 1].score < entry.score)
		{
			index--;
		}
		scores.Insert(index, entry);
	}
}
