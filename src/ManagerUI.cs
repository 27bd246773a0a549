/*
 * Runs the in-game interface of a Unity scene: the HUD labels, challenge stars, pooled score
 * popups, and the pause and end-of-level panels. Start sets the static instance, fills three label
 * pools, writes the translated captions and calls resetHudStars. On its first Update the class
 * calls switchDisplay(Hud). switchDisplay stores the requested panel in PanelToDisplay and starts
 * a coroutine that hides every panel root and then shows the chosen one. goBack reads
 * PanelToDisplay to decide whether to pause, unpause or load the menu. In challenge mode, Update
 * fades out and drops HUD stars as gameDuration passes the pack's 2-star and 3-star limits, and
 * sendInfoGoodJob awards the end-panel stars from those same limits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ManagerUI:MonoBehaviour
{

	public UISlicedSprite pause;
	public GameObject lineDown;


	public UILabel Hud_lblScore;
	public UILabel Hud_Score;
	public UILabel Hud_lblCoins;
	public UILabel Hud_lblMode;
	public UILabel Hud_Time;
	public UILabel Hud_lblTime;
	public UIPanel pnlBonus;
	int var_nb_bonus = 0;
	public UISprite[] sprites;
	
	public GameObject pointsLabel;
	public GameObject pointsComboLabel;
	public GameObject awesomeLabel;
	public Transform hudTransform;
	
	public UIGrid gridLife;
	public UIGrid gridItems;
	
	public UISprite spriteLife;
	public UISprite spriteItem;
	
	public UIPanel slider;
	public UIPanel panelPause;
	public UIPanel panelGoodJob;
	public UIPanel panelGameOver;
	public UIPanel panelFailChallenge;
	
	public bool pauseLoaded;
	
	public GameObject UIPause;
	public GameObject UIHud;
	public GameObject UIGoodJob;
	public GameObject GoodJob_title;
	public GameObject GoodJob_score;
	public GameObject GoodJob_scoreLabel;
	public GameObject GoodJob_nextBtn;
	public GameObject GoodJob_resumeBtn;
	public GameObject GoodJob_restartBtn;
	public GameObject GoodJob_shareBtn;
	public GameObject GoodJob_menuBtn;
	public GameObject GoodJob_Arcade_menuBtn;
	public GameObject GoodJob_Arcade_nextBtn;
	public GameObject UIBack;
	public GameObject UIPalmes;
	public GameObject countDown;
	
	public Vector3 positionScore;
	
	public UITexture star1;
	public UITexture star2;
	public UITexture star3;
	public UITexture star1BG;
	public UITexture star2BG;
	public UITexture star3BG;
	public GameObject PSstar1;
	public GameObject PSstar2;
	public GameObject PSstar3;
	
	public GameObject star1GO;
	public GameObject star2GO;
	public GameObject star3GO;
	
	/// <summary>
	/// Assigned only in Start, so other scripts reading instance get null until this component has
	/// started.
	/// </summary>
	private static ManagerUI _instance;
	
	public static ManagerUI instance {
		get { return _instance;}
		set { _instance = value; }
	}
	
	
	
	
	public UITexture hud_star1;
	public UITexture hud_star2;
	public UITexture hud_star3;
	public UITexture hud_star1BG;
	public UITexture hud_star2BG;
	public UITexture hud_star3BG;
	
	public GameObject hud_PSstar1;
	public GameObject hud_PSstar2;
	public GameObject hud_PSstar3;
	public UISprite timer;
	
	
	
	public UICamera cameraHUD;
	
	public int VAR_BLINK_TIME=3;
	
	public float VAR_BLINKS_FREQ=0.5f;
	
	public int score;
	
	public enum enumPanelToDisplayInGame
	{
		Hud,
		Pause,
		GoodJob,
	}
	/// <summary>
	/// Holds the last panel requested through switchDisplay, even while the coroutine has not yet
	/// switched the visuals. goBack and onBtnClickMenu branch on it.
	/// </summary>
	public enumPanelToDisplayInGame PanelToDisplay;
	public Spawner pointsSpawner ;
	public Spawner awesomeSpawner;
	public Spawner pointsComboSpawner;
	/// <summary>
	/// True while the 2-star or 3-star time limit has not yet passed. Both are set back to true by
	/// resetHudStars in challenge mode, and Update clears each one once.
	/// </summary>
	public bool star2_ok;
	public bool star3_ok;
	public bool highestScoreArcadeBeaten;
	/// <summary>
	/// Stays -1 until resetHudStars sets it in arcade mode, either from the first high score entry
	/// or to 0.
	/// </summary>
	public int highestScoreArcade=-1;
	private GameObject warning;
	private GameObject rowE;
	private GameObject multiColorE;
	private GameObject bombE;
	
	void Start ()
	{
		
		
		var_nb_bonus=0;
		Hud_Score.text="0";
		instance=this;
		// Replaces whatever array the inspector assigned with ten empty slots.
		sprites=new UISprite[10];
		pauseLoaded=true;
		positionScore=Hud_Score.transform.localPosition;
		
		// Each pool needs preloadNumber and obj set before initialize. The add*Label methods take
		// objects from the pools with dequeue.
		pointsSpawner=new Spawner();
		pointsSpawner.preloadNumber=20;
		pointsSpawner.obj=pointsLabel;
		pointsSpawner.initialize();
		
		
		

		awesomeSpawner=new Spawner();
		awesomeSpawner.preloadNumber=5;
		awesomeSpawner.obj=awesomeLabel;
		awesomeSpawner.initialize();
		
		
		

		pointsComboSpawner=new Spawner();
		pointsComboSpawner.preloadNumber=5;
		pointsComboSpawner.obj=pointsComboLabel;
		pointsComboSpawner.initialize();
		

		Hud_lblScore.text=TextManager.translate["Score"]+":";
		if (Application.systemLanguage == SystemLanguage.Russian) {
			Hud_lblScore.transform.localScale=new Vector3(33,33,1);
		}
		// In challenge mode resetHudStars disables this caption, and Hud_Time shows elapsed
		// seconds instead of the high score.
		Hud_lblTime.text=TextManager.translate["HighScore"]+":";
		
		// Reads ManagerVars.MODE, so the mode must be chosen before this component starts.
		resetHudStars();
				
	}
	
	/// <summary>
	/// Both ad slots are hidden right away. The coroutine shows slot 1 again for the GoodJob and
	/// Pause panels, but not for the HUD.
	/// </summary>
	public void switchDisplay(enumPanelToDisplayInGame PanelToDisplay)
	{
		this.PanelToDisplay=PanelToDisplay;
		StartCoroutine("switchDisplayThread");
		PluginScript.Instance.hidePub(0);
		PluginScript.Instance.hidePub(1);
	}
	
	public void ShowInterstitial(){
		StartCoroutine(ShowIntersitialCo());
	}
	
	/// <summary>
	/// Waits one second of scaled time before showing the interstitial.
	/// </summary>
	IEnumerator ShowIntersitialCo(){
		yield return new WaitForSeconds(1);
		Interstial.Show();
	}
	
	IEnumerator switchDisplayThread()
	{
		// Yielding even a tiny WaitForSeconds puts off the panel change until at least the next
		// frame.
		yield return new WaitForSeconds(0.001f);
	
		// Every panel root and lineDown is turned off first, so only the set enabled by the switch
		// stays visible.
		UIPalmes.SetActiveRecursively(false);
		UIPause.SetActiveRecursively(false);
		UIGoodJob.SetActiveRecursively(false);
		UIHud.SetActiveRecursively(false);
		UIBack.SetActiveRecursively(false);
		
		lineDown.SetActiveRecursively(false);

		switch (PanelToDisplay)
		{
		case enumPanelToDisplayInGame.GoodJob:				
			UIGoodJob.SetActiveRecursively(true);
			UIPalmes.SetActiveRecursively(true);
			sendInfoGoodJob();
			GameManager.instance.trail.active=false;
			GameManager.instance.trail2.active=false;
			
			//show small banner
			PluginScript.Instance.showPub(1,0,0);
			// Counts an end only for a won challenge or any arcade game. The counter goes up
			// before the checks, so with fromMenu set the prompt appears at counts 18, 50, 100,
			// 150 and so on, but not at 36.
			if ((ManagerVars.MODE==ManagerVars.MODE_CHALLENGE && ManagerVars.win) || ManagerVars.MODE==ManagerVars.MODE_ARCADE)
			{	ManagerVars.incrementNumberOfLaunch();
				//Ask for rating after the 18th launch
				if(ManagerVars.fromMenu && ManagerVars.numberOfLaunch == 18)
				{
					PluginScript.Instance.showAsk4Rate();
				}
				else if (ManagerVars.fromMenu && ManagerVars.numberOfLaunch % 50 == 0)
				{
					// We ask every 50 launch
					PluginScript.Instance.showAsk4Rate();
				}
			}
			break;
		case enumPanelToDisplayInGame.Hud:			
			UIHud.SetActiveRecursively(true);
			lineDown.SetActiveRecursively(true);
			hideGameOver();
			// The HUD brings back in-game music, while Pause below switches to menu music.
			SoundManager.instance.playMusic(MusicType.InGame,true,0);
			break;
		case enumPanelToDisplayInGame.Pause:
			UIPalmes.SetActiveRecursively(true);
			UIPause.SetActiveRecursively(true);
			SoundManager.instance.playMusic(MusicType.Menu,true,0);
			GameManager.instance.trail.active=false;
			GameManager.instance.trail2.active=false;
			
			//show small banner
			PluginScript.Instance.showPub(1,0,0);
			break;
		}
	}

	void startGame()
	{
		Hud_Score.text=string.Empty+0;
	}
	
	/// <summary>
	/// Takes a pooled label, parents it under hudTransform, and projects the world position through
	/// the game camera into screen pixels for PointsScript. text is a translation key, not the
	/// shown string.
	/// </summary>
	public void addPointsComboLabel(Vector3 pos,string text)
	{

		GameObject p=pointsComboSpawner.dequeue();
		p.SetActiveRecursively(true);

		Vector3 newPos=new Vector3(pos.x,pos.y,pos.z);
		
		p.active=true;
		p.transform.parent=hudTransform;
		p.transform.localScale=new Vector3(44,44,0);
		Vector3 newP=GameManager.instance.cameraGame.WorldToScreenPoint(newPos);
		p.GetComponent<PointsScript>().setP(newP);
		p.GetComponent<UILabel>().text=TextManager.translate[text];
		
		
	}

	/// <summary>
	/// posScreen is not used. The label is always centered, so on a 1920x1080 screen setP gets
	/// (960, 540, 0).
	/// </summary>
	public void addAwesomeLabel(Vector3 posScreen,string text)
	{
		
		GameObject p=awesomeSpawner.dequeue();
		p.SetActiveRecursively(true);
		
		p.active=true;
		p.transform.parent=hudTransform;
		p.transform.localScale=new Vector3(56,56,0);
		p.GetComponent<PointsScript>().setP(new Vector3(Screen.width/2f,Screen.height/2f,0));
		p.GetComponent<UILabel>().text=TextManager.translate[text];
		
		
	}
	
	/// <summary>
	/// Same projection as the combo label but at scale 28. No text is set here, so the label shows
	/// whatever text the pooled object carries.
	/// </summary>
	public void addPointsLabel(Vector3 pos)
	{
		GameObject p=pointsSpawner.dequeue();

		p.SetActiveRecursively(true);
		
		Vector3 newPos=new Vector3(pos.x,pos.y,pos.z);
		p.transform.parent=hudTransform;
		p.active=true;
		p.transform.localScale=new Vector3(28,28,0);
		Vector3 newP=GameManager.instance.cameraGame.WorldToScreenPoint(newPos);
		p.GetComponent<PointsScript>().setP(newP);
		
		
	}
	
	/// <summary>
	/// Challenge mode rewinds and replays the three HUD star tweens and particle systems, shows the
	/// timer, moves Hud_Time to x offset -0.45 while keeping its y, and starts the round at three
	/// stars. Arcade mode hides the stars and shows the best arcade score instead.
	/// </summary>
	public void resetHudStars()
	{
		if (ManagerVars.MODE==ManagerVars.MODE_CHALLENGE)
		{
			star2_ok=true;
			star3_ok=true;
			hud_star1.GetComponent<TweenAlpha>().Reset();
			hud_star1.GetComponent<TweenScale>().Reset();
			hud_star2.GetComponent<TweenAlpha>().Reset();
			hud_star2.GetComponent<TweenScale>().Reset();
			hud_star3.GetComponent<TweenAlpha>().Reset();
			hud_star3.GetComponent<TweenScale>().Reset();
			
			hud_PSstar1.active=true;
			hud_PSstar2.active=true;
			hud_PSstar3.active=true;
			hud_PSstar1.GetComponent<ParticleSystem>().Clear();
			hud_PSstar2.GetComponent<ParticleSystem>().Clear();
			hud_PSstar3.GetComponent<ParticleSystem>().Clear();
			
			hud_PSstar1.GetComponent<ParticleSystem>().Play();
			hud_PSstar2.GetComponent<ParticleSystem>().Play();
			hud_PSstar3.GetComponent<ParticleSystem>().Play();
			hud_star1.GetComponent<TweenAlpha>().Play(true);
			hud_star1.GetComponent<TweenScale>().Play(true);
			hud_star2.GetComponent<TweenAlpha>().Play(true);
			hud_star2.GetComponent<TweenScale>().Play(true);
			hud_star3.GetComponent<TweenAlpha>().Play(true);
			hud_star3.GetComponent<TweenScale>().Play(true);
			
			hud_star1.enabled=true;
			hud_star2.enabled=true;
			hud_star3.enabled=true;
			
			Hud_lblTime.enabled=false;
			timer.enabled=true;
			Hud_Time.GetComponent<UIAnchor>().relativeOffset=new Vector2(-0.45f,Hud_Time.GetComponent<UIAnchor>().relativeOffset.y);
			ManagerVars.scoreStar=3;
		}
		else
		{
			hud_PSstar1.active=false;
			hud_PSstar2.active=false;
			hud_PSstar3.active=false;
			
			hud_star1.enabled=false;
			hud_star2.enabled=false;
			hud_star3.enabled=false;
			
			hud_star1BG.enabled=false;
			hud_star2BG.enabled=false;
			hud_star3BG.enabled=false;
			
			Hud_lblTime.enabled=true;
			timer.enabled=false;
			
			// The first high score entry becomes the record to beat. When the list's Capacity is
			// 0, the record is 0 and counts as already beaten.
			if (HighScoreManager._instance.GetHighScore().Capacity >0)
			{	
				Hud_Time.text=string.Empty+HighScoreManager._instance.GetHighScore()[0].score;
				highestScoreArcade=HighScoreManager._instance.GetHighScore()[0].score;
				highestScoreArcadeBeaten=false;
			}
			else
			{Hud_Time.text="0";
			highestScoreArcade=0;
				highestScoreArcadeBeaten=true;
			}
			
		}
	}
	
	/// <summary>
	/// One-shot flag used by the first Update to set up the panels.
	/// </summary>
	bool firstTime = true;
	void Update()
	{	
		// back checks GetKeyDown again, which is still true within the same frame, so Escape goes
		// on to goBack.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			back();
		}
		if (firstTime)
		{
			firstTime = false;
			
			// Each panel is activated once and then deactivated, so Unity runs the activation
			// callbacks of its components (Awake, OnEnable) before the panel is first needed.
			UIPalmes.SetActiveRecursively(true);
			UIPause.SetActiveRecursively(true);
			UIGoodJob.SetActiveRecursively(true);
			
			UIHud.SetActiveRecursively(true);
			
			UIBack.SetActiveRecursively(true);
			
			UIPalmes.SetActiveRecursively(false);
			UIPause.SetActiveRecursively(false);
			UIGoodJob.SetActiveRecursively(false);
			UIHud.SetActiveRecursively(false);
			UIBack.SetActiveRecursively(false);
		
			switchDisplay(enumPanelToDisplayInGame.Hud);
		}
		
		// During the last 2 seconds before the 2-star limit, alpha = (limit - duration) * 0.5.
		// With a limit of 30, a duration of 28.5 gives 0.75 and 29 gives 0.5, reaching 0 at the
		// limit.
		if (ManagerVars.MODE==ManagerVars.MODE_CHALLENGE && star2_ok)
		{
			
			if (GameManager.instance.gameDuration>PackManager.instance.resolutionTime2Stars-2)
				hud_star2.alpha=(PackManager.instance.resolutionTime2Stars-GameManager.instance.gameDuration)*0.5f;
		}
		if (ManagerVars.MODE==ManagerVars.MODE_CHALLENGE && star3_ok)
		{
			if (GameManager.instance.gameDuration>PackManager.instance.resolutionTime3Stars-2)
			hud_star3.alpha=(PackManager.instance.resolutionTime3Stars-GameManager.instance.gameDuration)*0.5f;
		}
		// Clearing star2_ok or star3_ok stops both the fade and this removal from running again
		// for the rest of the round.
		if (ManagerVars.MODE==ManagerVars.MODE_CHALLENGE && star2_ok && GameManager.instance.gameDuration>PackManager.instance.resolutionTime2Stars)
		{
			star2_ok=false;
			hud_PSstar2.active=false;
			hud_star2.enabled=false;
			// Losing the 2-star time leaves one star, whatever the 3-star block below does.
			ManagerVars.scoreStar=1;
		}
		// The 3-star limit is the shorter one, so this usually fires first and sets 2. The 2-star
		// check above later lowers it to 1; if both limits pass in one frame, 1 stays.
		if (ManagerVars.MODE==ManagerVars.MODE_CHALLENGE && star3_ok && GameManager.instance.gameDuration>PackManager.instance.resolutionTime3Stars)
		{
			star3_ok=false;
			hud_PSstar3.active=false;
			hud_star3.enabled=false;
			if(star2_ok) ManagerVars.scoreStar=2;
		}
		
		// The cast truncates, so 12.9 seconds since timeStart shows as 12. The label stops
		// updating once the game is finished.
		if (!GameManager.instance.finished && ManagerVars.MODE==ManagerVars.MODE_CHALLENGE)
			Hud_Time.text=string.Empty+(int)(Timer.getTime()-GameManager.instance.timeStart);
		// The score label is rewritten from ManagerVars.score every frame, so a value passed to
		// setScore lasts only until the next Update.
		Hud_Score.text=string.Empty+ManagerVars.score;
	}

	void back()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			goBack();
		}
	}
	
	/// <summary>
	/// The click sound plays only when sound is enabled in the save data. From the HUD this pauses,
	/// from Pause it unpauses, and from GoodJob it loads the Menu scene.
	/// </summary>
	public void goBack()
	{
		//Sound press
		if(SaveManager.instance.sound)
		{
			GetComponent<AudioSource>().Play();
		}
		
		switch(PanelToDisplay)
		{
		case enumPanelToDisplayInGame.Hud:
			ManagerVars.track("ingame/pause");
			GameManager.instance.pause();
			switchDisplay(enumPanelToDisplayInGame.Pause);			
			break;
			
		case enumPanelToDisplayInGame.Pause:
			GameManager.instance.unPause();
			break;
			
		case enumPanelToDisplayInGame.GoodJob:
			ManagerVars.track("ingame/returnTomenu/FromGoodJob");
			ManagerVars.sceneToLoad="Menu";
			ManagerVars.loadNextScene();
			break;
		}
	}
	
	public void setLevel()
	{
	}
	
	/// <summary>
	/// Children are removed from last to first. Destroy takes effect at the end of the frame, so
	/// repositionNow also asks the grid to lay out again later. A _life of 0 or less leaves the
	/// grid empty. Each new icon gets z = 0 before it is parented.
	/// </summary>
	public void setLife(int _life)
	{
		
		for (int i=gridLife.transform.childCount-1;i>=0;i--)
		{
			Destroy(gridLife.transform.GetChild(i).gameObject);
		}
		gridLife.repositionNow=true;
		gridLife.Reposition();
		for (int i=0;i<_life;i++)
		{
			gridLife.repositionNow=true;
			UISprite bonus_item1=Instantiate(spriteLife) as UISprite;
			bonus_item1.transform.position=new Vector3(bonus_item1.transform.position.x,bonus_item1.transform.position.y,0);
			bonus_item1.transform.parent=gridLife.transform;
			
		}
	}
	
	/// <summary>
	/// Adds one life icon without asking the grid to reposition.
	/// </summary>
	public void addLife()
	{
		UISprite bonus_item1=Instantiate(spriteLife) as UISprite;
		bonus_item1.transform.parent=gridLife.transform;
	}
	
	/// <summary>
	/// Removes the first icon, so the grid must hold at least one child.
	/// </summary>
	public void removeLife()
	{
		Destroy(gridLife.transform.GetChild(0).gameObject);
		gridLife.repositionNow=true;
		gridLife.Reposition();
	}
	
	public void setScore(int _score)
	{
		Hud_Score.text=string.Empty+_score;
	}
	
	public void setCoins(int _coins)
	{
	}
	
	
	private void LeaveGame()
	{
		Application.LoadLevel("SceneMenu");
	}
	
	/// <summary>
	/// DestroyImmediate removes children at once, before the Reposition call that follows.
	/// </summary>
	public void removeAll()
	{
		for ( int i=0 ;i < var_nb_bonus;i++ )
		{
			DestroyImmediate(gridItems.transform.GetChild(i).gameObject);
			var_nb_bonus--;
		}
		gridItems.Reposition();
		gridItems.repositionNow=true;
	}
	
	/// <summary>
	/// Button handlers below mostly forward to GameManager. Restart from pause also logs a tracking
	/// event in challenge mode.
	/// </summary>
	public void onBtnClickNext()
	{
		GameManager.instance.nextLevel();
	}
	
	public void onBtnClickRestart()
	{
		GameManager.instance.restart();
	}
	public void onBtnClickScores()
	{
	}
	
	public void onBtnClickUnpause()
	{
		GameManager.instance.unPause();
	}
	
	public void onBtnClickRestartGoodJob()
	{
		
		GameManager.instance.restart();
	}
	
	public void onBtnClickMenu()
	{
		if (PanelToDisplay == enumPanelToDisplayInGame.Pause){
			ManagerVars.track("ingame/returnTomenu/FromPause");
		}
		else if (PanelToDisplay == enumPanelToDisplayInGame.GoodJob){
			ManagerVars.track("ingame/returnTomenu/FromGoodJob");
		}
		ManagerVars.sceneToLoad="Menu";
		ManagerVars.loadNextScene();
	}
	
	public void OnBtnClickRemoveAdsPurchaseWP8()
	{
		Wp8InAppManager.Instance.RequestPurchaseRemoveAds();
	}
	
	/// <summary>
	/// Every end-panel star, background, tween, particle system and star sound is reset first, so
	/// each showing starts clean. The mode branches then enable only what applies.
	/// </summary>
	public void sendInfoGoodJob()
	{
		star1.enabled=false;
		star2.enabled=false;
		star3.enabled=false;
		
		star1BG.enabled=false;
		star2BG.enabled=false;
		star3BG.enabled=false;
		
		star1.GetComponent<TweenAlpha>().Reset();
		star1.GetComponent<TweenScale>().Reset();
		star2.GetComponent<TweenAlpha>().Reset();
		star2.GetComponent<TweenScale>().Reset();
		star3.GetComponent<TweenAlpha>().Reset();
		star3.GetComponent<TweenScale>().Reset();
		
		PSstar1.active=false;
		PSstar2.active=false;
		PSstar3.active=false;
		
		PSstar1.GetComponent<ParticleSystem>().Clear();
		PSstar2.GetComponent<ParticleSystem>().Clear();
		PSstar3.GetComponent<ParticleSystem>().Clear();
		
		GameManager.instance.presse.active=false;
		
		star1GO.GetComponent<GoodJobStarSound>().reset(false);
		star2GO.GetComponent<GoodJobStarSound>().reset(false);
		star3GO.GetComponent<GoodJobStarSound>().reset(false);
		
		if (ManagerVars.MODE==ManagerVars.MODE_ARCADE)
		{
			// Duration is logged in tens of seconds: 47.3 seconds becomes 4.
			int duration=(int)(GameManager.instance.gameDuration/10.0f);
			// The score is bucketed by integer division. 2750 is logged as 2000 under
			// arcade1000mult, 750 as 700 under arcade100mult, and exactly 1000 stays in the 100
			// bucket as 1000.
			if (ManagerVars.score>1000)
			{
				ManagerVars.track("gamefinished/arcade1000mult/"+((ManagerVars.score/1000)*1000)+" /duration"+duration);
			}
			else
			{
				ManagerVars.track("gamefinished/arcade100mult/"+((ManagerVars.score/100)*100)+" /duration"+duration);
			}
			GoodJob_Arcade_menuBtn.SetActiveRecursively(true);
			GoodJob_Arcade_nextBtn.SetActiveRecursively(true);
			GoodJob_nextBtn.SetActiveRecursively(false);
			GoodJob_menuBtn.SetActiveRecursively(false);
			GoodJob_restartBtn.SetActiveRecursively(false);
		
			GoodJob_score.GetComponent<UILabel>().text=string.Empty+ManagerVars.score;
			GoodJob_title.GetComponent<UILabel>().text=TextManager.translate["ImproveYourScore"];
			GoodJob_scoreLabel.GetComponent<UILabel>().text=TextManager.translate["Score"];
		}
		else if (ManagerVars.MODE==ManagerVars.MODE_CHALLENGE)
		{
			star1BG.enabled=true;
			star2BG.enabled=true;
			star3BG.enabled=true;
			
			GoodJob_title.SetActiveRecursively(true);
			GoodJob_Arcade_menuBtn.SetActiveRecursively(false);
			GoodJob_Arcade_nextBtn.SetActiveRecursively(false);
			
			// A win always shows star 1. Stars 2 and 3 need gameDuration strictly below their
			// limits. The background of each earned star is hidden, so backgrounds show only in
			// empty slots.
			if (ManagerVars.win)
			{
				GoodJob_nextBtn.SetActiveRecursively(true);
				int duration=(int)(GameManager.instance.gameDuration/10.0f);
				ManagerVars.track("gamefinished/challenge/win/"+ManagerVars.world+"/"+ManagerVars.level+" /duration"+duration);
				GoodJob_title.GetComponent<UILabel>().text=TextManager.translate["Good Job"];
				GoodJob_score.SetActiveRecursively(false);
				GoodJob_scoreLabel.SetActiveRecursively(false);
				star1BG.enabled=true;
				star2BG.enabled=true;
				star3BG.enabled=true;
				star1.enabled=true;
				star1.GetComponent<TweenScale>().Play(true);
				star1.GetComponent<TweenAlpha>().Play(true);
				PSstar1.active=true;
				star1GO.GetComponent<GoodJobStarSound>().reset(true);
				star1BG.enabled=false;
				if (GameManager.instance.gameDuration<PackManager.instance.resolutionTime2Stars)
				{
					star2.enabled=true;
					star2BG.enabled=false;
					star2GO.GetComponent<GoodJobStarSound>().reset(true);
					star2.GetComponent<TweenAlpha>().Play(true);
					star2.GetComponent<TweenScale>().Play(true);
					PSstar2.active=true;
				}
				if (GameManager.instance.gameDuration<PackManager.instance.resolutionTime3Stars)
				{
					star3GO.GetComponent<GoodJobStarSound>().reset(true);
					star3.enabled=true;
					star3BG.enabled=false;
					star3.GetComponent<TweenAlpha>().Play(true);
					star3.GetComponent<TweenScale>().Play(true);
					PSstar3.active=true;
				}
			}
			else
			{
				int duration=(int)(GameManager.instance.gameDuration/10.0f);
				ManagerVars.track("gamefinished/challenge/loose/"+ManagerVars.world+"/"+ManagerVars.level+" /duration"+duration);
				GoodJob_nextBtn.SetActiveRecursively(false);
				GoodJob_title.GetComponent<UILabel>().text=TextManager.translate["TryAgain"];
				GoodJob_score.SetActiveRecursively(false);
				GoodJob_scoreLabel.SetActiveRecursively(false);
			}
		}
	}
	
	public void onBtnClickBack()
	{
		goBack();
	}
	
	/// <summary>
	/// Does nothing when no countdown exists. Otherwise it clears GameManager's delayShootWarning,
	/// detaches the countdown from the HUD and destroys it.
	/// </summary>
	public void removeWarningDelay()
	{
		if(warning == null) return;
		GameManager.instance.delayShootWarning =false;
		warning.transform.parent=null;
		UnityEngine.Object.Destroy(warning);
	}
	
	/// <summary>
	/// Creates a new countdown on each call and keeps only the latest one in warning, so
	/// removeWarningDelay acts on that one alone.
	/// </summary>
	public void addWarningDelay(float delay)
	{
		warning=Instantiate(countDown) as GameObject;
		warning.transform.parent=hudTransform;
		warning.SetActiveRecursively(true);
		warning.GetComponent<WarningScript>().init(delay);
		warning.transform.localScale=new Vector3(100,100,0);
		warning.transform.localPosition=new Vector3(0,0,1);
	}
	
	/// <summary>
	/// The row, multicolor and bomb effects come from SpawnerBubbles pools and are placed at center
	/// in local coordinates.
	/// </summary>
	public void addRowEffect(Vector3 center)
	{
		rowE=SpawnerBubbles.instance.dequeueRowEffect();
		rowE.SetActiveRecursively(true);
		
		rowE.transform.localPosition=center;
	}
	
	public void addMultiColorEffect(Vector3 center)
	{
		multiColorE=SpawnerBubbles.instance.dequeueMultiColorEffect();
		multiColorE.SetActiveRecursively(true);
		
		multiColorE.transform.localPosition=center;
	}
	
	public void addBombEffect(Vector3 center)
	{
		bombE=SpawnerBubbles.instance.dequeueBombEffect();
		bombE.SetActiveRecursively(true);

		bombE.transform.localPosition=center;
	}
	
	public void showGameOver()
	{
	}
	
	public void showGoodJob()
	{
		
	}
	
	public void hideGameOver()
	{
	}
	
	public void onBtnClickRestartPause()
	{
		
		if(ManagerVars.MODE == ManagerVars.MODE_CHALLENGE){
			ManagerVars.track("gamefinished/challenge/restartLevel/"+ManagerVars.world+"/"+ManagerVars.level);
		}
		GameManager.instance.restart();
		
		if (ManagerVars.MODE==ManagerVars.MODE_ARCADE)
		{}
		else if (ManagerVars.MODE==ManagerVars.MODE_CHALLENGE)
		{
		}
	}
	
	public void onBtnClickPause()
	{
		goBack();
	}
	
	/// <summary>
	/// Destroys every direct child of hudTransform, including pooled labels and any countdown
	/// parented there. Because Destroy is deferred, the child count stays the same during the loop
	/// and every index is visited.
	/// </summary>
	public void removeAllPoints()
	{
		for (int i=0;i<hudTransform.GetChildCount();i++)
			Destroy(hudTransform.GetChild(i).gameObject);
	}
}
