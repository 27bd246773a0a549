/*
 * Fills a level-selection tile: click target, text, stars, and a background chosen from done and
 * doable. updateState sets the monkey sprite to half alpha when not ok.
 */
using UnityEngine;

public class ItemLevel : MonoBehaviour
{
	public UILabel label_level;

	public GameObject monkey;

	public GameObject locked;

	public int level;

	public UISprite bg;

	public UITexture star1;

	public UITexture star2;

	public UITexture star3;

	public UIAtlas atl1;

	public UIAtlas atl2;

	public bool done;

	public bool doable;

	private void Start()
	{
	}

	public void setValues(int level, string t, string d, bool done, bool doable, int score)
	{
		base.GetComponent<UIButtonMessage>().target = PackSelectorCamera.instance.gameObject;
		this.level = level;
		this.label_level.text = t;
		monkey.GetComponent<UISprite>().alpha = 1f;
		this.done = done;
		this.doable = doable;
		this.star1.enabled = false;
		this.star2.enabled = false;
		this.star3.enabled = false;
		// Stars appear only on done levels. A score of 0 or 1 gives one star, 2 gives two, and 3
		// or more gives three; a negative score gives none.
		if (score >= 0 && done)
		{
			this.star1.enabled = true;
		}
		if (score > 1 && done)
		{
			this.star2.enabled = true;
		}
		if (score > 2 && done)
		{
			this.star3.enabled = true;
		}
		// Doable but not done uses atl1 with "actual_bg", any done level uses atl2, and everything
		// else uses atl1 with "locked_bg".
		if (doable && !done)
		{
			this.bg.atlas = this.atl1;
			this.bg.spriteName = "actual_bg";
		}
		else if (done)
		{
			this.bg.atlas = this.atl2;
			this.bg.spriteName = "achieved_bg";
		}
		else
		{
			this.bg.atlas = this.atl1;
			this.bg.spriteName = "locked_bg";
		}
	}

	public void updateState(bool ok)
	{
		if (ok)
		{
			monkey.GetComponent<UISprite>().alpha = 1f;
		}
		else
		{
			monkey.GetComponent<UISprite>().alpha = 0.5f;
		}
	}

	private void Update()
	{
	}
}
