/*
 * Fills a score row. The first overload writes the score and position only in arcade mode. The
 * second overload sets the level text and stars. updateState does nothing.
 */
using UnityEngine;

public class ItemScore : MonoBehaviour
{
	public UILabel scoreLabel;

	public UILabel score;

	public UILabel levelLabel;

	public UILabel posLabel;

	public int level;

	public UISprite star1;

	public UISprite star2;

	public UISprite star3;

	public bool done;

	public bool doable;

	private void Start()
	{
	}

	public void setValues(int MODE, int pos, string dateValue, int scoreValue)
	{
		if (MODE == ManagerVars.MODE_ARCADE)
		{
			this.scoreLabel.text = TextManager.translate["Score"] + ": ";
			this.score.text = scoreValue.ToString();
			this.posLabel.text = pos + string.Empty;
		}
	}

	public void setValues(int MODE, int level, string t, string d, bool done, bool doable, int scoreValue)
	{
		this.level = level;
		this.levelLabel.text = TextManager.translate["Level"] + ": " + level;
		this.star1.enabled = false;
		this.star2.enabled = false;
		this.star3.enabled = false;
		// Unlike ItemLevel, a score of 0 shows no star here. 1 gives one star, 2 gives two, and 3
		// or more gives three; done is not checked.
		if (scoreValue > 0)
		{
			this.star1.enabled = true;
		}
		if (scoreValue > 1)
		{
			this.star2.enabled = true;
		}
		if (scoreValue > 2)
		{
			this.star3.enabled = true;
		}
	}

	public void updateState(bool ok)
	{
	}

	private void Update()
	{
	}
}
