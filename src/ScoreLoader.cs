/*
 * Drives a score screen that switches between an arcade high-score list and a challenge progress
 * panel. Start registers the first instance as the static instance and builds the arcade rows, and
 * the two button handlers call changeModeTo, which toggles titles, fonts, colors, grids and
 * backgrounds for the chosen mode. Arcade mode destroys the grid's children, rebuilds up to ten
 * rows from HighScoreManager and asks the UIGrid to lay them out again. Challenge mode fills
 * labels and a progress bar from the world and level counters in ManagerVars.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreLoader : MonoBehaviour {

	public GameObject itemChallenge;
	public GameObject itemArcade;
	public GameObject gridChallenge;
	public GameObject gridArcade;
	public GameObject menuManager;
	public GameObject bgArcade;
	public GameObject bgChallenge;
	public UISprite bg;
	public bool isLoaded;
	/// <summary>
	/// Backing field for instance; Start fills it only while it is null, so the first ScoreLoader
	/// to start keeps it.
	/// </summary>
	static ScoreLoader _instance;
	public UILabel challengeActualWorldPercent;
	public UILabel challengeActualWorld;
	public UILabel challengeOverAll;
	public UILabel challengeActualWorldPercentLabel;
	public UILabel challengeActualWorldLabel;
	public UILabel challengeOverAllLabel;

	public GameObject buttonArcade;
	public GameObject buttonChallenge;
	public UISlicedSprite UIbuttonArcade;
	public UISlicedSprite UIbuttonChallenge;
	public UILabel UILabelChallenge;
	public UILabel UILabelArcade;
	public UILabel buttonArcadeLabel;
	public UISlicedSprite bar1FG;
	public UISlicedSprite bar1BG;
	public UITexture stars;
	
	public UILabel UILabelArcadeTitle;
	public UILabel UILabelChallengeTitle;
	public UIFont fontGreen;
	public UIFont fontWhite;
	public GameObject noScoreYet;
	
	/// <summary>
	/// Holds the rows made by loadItemArcade and is replaced with a new empty list before each
	/// rebuild.
	/// </summary>
	private List<GameObject> listArcade;
	public static ScoreLoader instance
	{
		set{_instance=value;}
		get{return _instance;}
	}
	private int worldStats;

	// Use this for initialization
	void Start () 
	{
		if(_instance==null)
		{
			_instance=this;
		}
		init();
	}
	public void init()
	{
		listArcade=new List<GameObject>();
		loadItemArcade();
		// loadItemArcade sets isLoaded to false on entry, and only init sets it back to true.
		isLoaded=true;
		if(Application.systemLanguage==SystemLanguage.Russian)
		{
			buttonArcadeLabel.transform.localScale=new Vector3(30f,30f,1f);
		}
	}
	public void cleanItems()
	{
		// Walks the children from last to first, so detaching one does not shift the indices still
		// to visit. Each child is unparented before Destroy because Destroy only takes effect
		// later in the frame, and the grid should stop counting it at once.
		for(int i=gridArcade.transform.GetChildCount()-1;i>=0;i--)
		{
			GameObject go=gridArcade.transform.GetChild(i).gameObject;
			gridArcade.transform.GetChild(i).parent=null;
			go.SetActiveRecursively(false);
			Destroy(go);
		}
	}

	public void changeModeTo(int MODE)
	{
		// Both titles are hidden first so only the chosen mode's title ends up shown; a MODE
		// matching neither constant leaves both hidden and changes nothing else.
		UILabelArcadeTitle.enabled=false;
		UILabelChallengeTitle.enabled=false;
		if(MODE==ManagerVars.MODE_ARCADE)
		{
			// Old rows are cleared before rebuilding, so switching to arcade again does not stack
			// duplicate rows.
			cleanItems();
			listArcade=new List<GameObject>();
			loadItemArcade();
			UILabelArcadeTitle.enabled=true;
			challengeActualWorldPercent.enabled=false;
			challengeActualWorld.enabled=false;
			challengeOverAll.enabled=false;
			challengeActualWorldPercentLabel.enabled=false;
			challengeActualWorldLabel.enabled=false;
			challengeOverAllLabel.enabled=false;
			UIbuttonArcade.color=Color.green;
			UIbuttonChallenge.color=Color.white;
			UILabelChallenge.font=fontWhite;
			UILabelArcade.font=fontGreen;
			bar1FG.enabled=false;
			bar1BG.enabled=false;
			stars.enabled=false;
			UILabelArcade.enabled=true;
			gridArcade.SetActiveRecursively(true);
			gridChallenge.SetActiveRecursively(false);
			gridArcade.GetComponent<UIGrid>().repositionNow=true;
			bgArcade.SetActiveRecursively(true);
			bgChallenge.SetActiveRecursively(false);
			setScaleArcade();
			UIbuttonArcade.GetComponentInChildren<UISlicedSprite>().color=Color.green;
			UIbuttonChallenge.GetComponentInChildren<UISlicedSprite>().color=new Color(1f,1f,1f,1f);
			// The placeholder shows only when HighScoreManager returns an empty list.
			if(HighScoreManager._instance.GetHighScore().Count==0)
			{
				noScoreYet.SetActiveRecursively(true);
			}
			else
			{
				noScoreYet.SetActiveRecursively(false);
			}
		}
		else if(MODE==ManagerVars.MODE_CHALLENGE)
		{
			UIbuttonArcade.color=Color.white;
			UIbuttonChallenge.color=Color.green;
			UILabelChallenge.font=fontGreen;
			UILabelArcade.font=fontWhite;
			UILabelChallengeTitle.enabled=true;
			challengeActualWorldPercent.enabled=true;
			challengeActualWorld.enabled=true;
			challengeOverAll.enabled=false;
			challengeActualWorldPercentLabel.enabled=true;
			challengeActualWorldLabel.enabled=true;
			challengeOverAllLabel.enabled=true;
			bar1BG.enabled=true;
			bar1FG.enabled=true;
			stars.enabled=true;
			updateChallengeScores();
			noScoreYet.SetActiveRecursively(false);
			gridArcade.SetActiveRecursively(false);
			bgArcade.SetActiveRecursively(false);
			bgChallenge.SetActiveRecursively(true);
			setScaleChallenge();
			UIbuttonChallenge.GetComponentInChildren<UISlicedSprite>().color=Color.green;
			UIbuttonArcade.GetComponentInChildren<UISlicedSprite>().color=new Color(1f,1f,1f,1f);
		}
	}
	public void setScaleArcade()
	{
		for(int i=0;i<gridArcade.transform.GetChildCount();i++)
		{
			gridArcade.transform.GetChild(i).localScale=new Vector3(1f,1f,1f);
		}
	}
	public void setScaleChallenge()
	{
		for(int i=0;i<gridChallenge.transform.GetChildCount();i++)
		{
			gridChallenge.transform.GetChild(i).localScale=new Vector3(1f,1f,1f);
		}
	}
	public void loadItemArcade()
	{
		isLoaded=false;

		int i=1;
		// i is the 1-based rank handed to ItemScore; the loop breaks when i reaches 11, so at most
		// ten rows are built, in the order GetHighScore returns them.
		foreach(ScoreTop st in HighScoreManager._instance.GetHighScore())
		{
			if(i==11)
			{
				break;
			}
			GameObject go=Instantiate(itemArcade, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			go.transform.localScale=new Vector3(1f,1f,1f);
			go.GetComponent<ItemScore>().setValues(ManagerVars.MODE_ARCADE,i,st.date,st.score);
			listArcade.Add(go);
			go.transform.parent=gridArcade.transform;
			if(Application.systemLanguage==SystemLanguage.Russian)
			{
				go.GetComponent<ItemScore>().scoreLabel.transform.localScale=new Vector3(40f,40f,1f);
			}
			i++;
		}
	}
	public void repoItems()
	{
		gridArcade.GetComponent<UIGrid>().repositionNow=true;
	}
	void updateChallengeScores()
	{

		challengeActualWorld.text = ManagerVars.maxWorld+"/"+ManagerVars.nbWorld;
		// The total assumes 100 levels per world at 3 stars each; with nbWorld 5 it reads out of
		// 1500.
		challengeActualWorldPercent.text = getStarsWon()+"/"+(ManagerVars.nbWorld*100*3);

		// Finished worlds count as (maxWorld-1)/nbWorld and the current level adds maxLevel/1000;
		// maxWorld 3, nbWorld 5, maxLevel 40 gives 0.4+0.04, shown as 44%.
		challengeOverAll.text = (((float)(ManagerVars.maxWorld-1)/ManagerVars.nbWorld)+(ManagerVars.maxLevel/1000f))*100f+"%";
		// The same fraction times 400 becomes the bar's x scale, so 0.44 gives 176 while y and z
		// are kept.
		bar1FG.transform.localScale=new Vector3((((float)(ManagerVars.maxWorld-1)/ManagerVars.nbWorld)+(ManagerVars.maxLevel/1000f))*400f,bar1FG.transform.localScale.y,bar1FG.transform.localScale.z);
		
	}
	private int getStarsWon()
	{
		int total=0;
		for(int w=1;w<=ManagerVars.maxWorld;w++)
		{
			// Earlier worlds are scanned over levels 1 to 100 and the current world only up to
			// maxLevel; maxWorld 2 and maxLevel 3 gives 103 levels.
			for(int lvl=1;lvl<=(w==ManagerVars.maxWorld?ManagerVars.maxLevel:100);lvl++)
			{
				int stars=ManagerVars.getScore(w,lvl);
				// A negative score still adds one star instead of subtracting.
				if(stars>=0)
				{
					total+=stars;
				}
				else
				{
					total++;
				}
			}	
		}
		return total;
	}
	private int getStarsCouldHaveBeenWon()
	{
		int total=0;
		// Uses the same level range as getStarsWon at 3 stars each, so maxWorld 2 and maxLevel 3
		// gives 309.
		for(int w=1;w<=ManagerVars.maxWorld;w++)
		{
			for(int lvl=1;lvl<=(w==ManagerVars.maxWorld?ManagerVars.maxLevel:100);lvl++)
			{
				total+=3;
			}	
		}
		return total;
	}
	// Update is called once per frame
	void Update () 
	{
	}
	public void onBtnClickChallenge()
	{
		changeModeTo(ManagerVars.MODE_CHALLENGE);
	}
	public void onBtnClickArcade()
	{
		changeModeTo(ManagerVars.MODE_ARCADE);
	}

}
