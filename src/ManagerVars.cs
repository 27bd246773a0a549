/*
 * Holds the game's progress state in static fields and keeps it in step with PlayerPrefs and a
 * cloud plugin. One MonoBehaviour instance survives scene loads and loads saved progress in Start.
 * On its first Update it subscribes to the plugin's cloud change and finish events, then starts
 * cloud sync. Per-level results are stored under "pack_<pack>_<level>", and progress under
 * maxWorld, maxLevel and lastWorldPlay. onCloudChange parses "key/value" strings and merges them,
 * keeping the higher progress or score, and onCloudFinish pushes back whatever local data was
 * ahead; the cloud save calls here run only when fromMenu is true.
 */
using UnityEngine;

public class ManagerVars : MonoBehaviour
{	
	public static int maxWorld;
	public static int maxLevel;

	public static int MODE;
	public static int MODE_CHALLENGE; //en nombre de points à atteindre
	public static int world = 20;
	public static int level = 100;

	public static int MODE_ARCADE = 1;

	public static int nbWorld = 22;
	public static int nbLevels = 100;

	/// <summary>
	/// Set by the first instance to run Awake; any later copy destroys itself, so this keeps
	/// pointing at the first.
	/// </summary>
	private static ManagerVars _instance;
	public static ManagerVars instance {
		get
		{
			return _instance;
		}
	}

	public static int score = 0;
	public static int scoreStar = 3;
	public static bool win = false;

	public static string sceneToLoad;

	public static bool fromMenu = false;

	public static int numberOfLaunch;

	public static bool firstUse = true;

	public static bool alreadyLostAChallenge = false;

	public static bool firstBonusDuringLoading = true;

	public static bool noBGInPackSelector = false;

	public static bool usePointsLabel = true;

	public static bool useParticleEffects = true;

	public static bool BubbleLODHigh = true;

	public static bool firstTimeHome = true;

	public static bool pack20Done = false;




	void Awake()
	{
		if(_instance!=null && _instance != this)
		{
			Destroy(this);
			Destroy(gameObject);
		}
		else
		{
			_instance = this;
			DontDestroyOnLoad(this);

		}
	}

	private bool firstTime = true;
	
	void Start ()
	{
		Interstial.Initialize();

		world = PlayerPrefs.GetInt("lastWorldPlay",1);

		maxWorld = PlayerPrefs.GetInt("maxWorld",1);

		// Read with no default, so on first launch maxLevel is 0, while maxWorld defaults to 1.
		maxLevel = PlayerPrefs.GetInt("maxLevel");

		numberOfLaunch = PlayerPrefs.GetInt("numberOfLaunch",1);

		win = false;

		firstUse = (PlayerPrefs.GetInt("firstUse",1)==1)?true:false;

		alreadyLostAChallenge = (PlayerPrefs.GetInt("alreadyLostAChallenge",0)==1)?true:false;

		pack20Done = (PlayerPrefs.GetInt("pack20Done",0)==1)?true:false;

		// Writes the loaded maxima straight back without touching the cloud, which creates the
		// keys on first launch.
		setMaxs(false);

	}


	public static int getArcadeLaunchedCount(){return PlayerPrefs.GetInt("Arcadecount",0);}
	private static void setArcadeLaunchedCount(int num){PlayerPrefs.SetInt("Arcadecount",num);}
	public static void incrementArcadeLaunchedCount()
	{	
		// The counter is stored before the fromMenu check, so every call counts. Milestones are
		// matched exactly, so a milestone reached while fromMenu is false gets no submission.
		setArcadeLaunchedCount(getArcadeLaunchedCount()+1);
		if(!fromMenu)return;

		int c = getArcadeLaunchedCount();
		if(c==1 || c==10 || c==50 || c==100 || c==200 || c==500 || c==1000)
		{
			PluginScript.Instance.submitAchievement("com.renrivan.game.BubbleShoot.ArcadePlayed"+c);
		}

	}

	public static void incrementNumberOfLaunch()
	{
		// The check runs before the increment, so the stored count can reach 10003 and then stops
		// growing.
		if(numberOfLaunch>10002)return; //10002 max normaly

		numberOfLaunch++;
		PlayerPrefs.SetInt("numberOfLaunch",numberOfLaunch);


	}

	public static void lostAChallenge()
	{
		//already lost -> do nothing
		if(alreadyLostAChallenge){return;}

		// The flag is persisted as well as set, so the achievement is submitted at most once
		// across launches.
		PlayerPrefs.SetInt("alreadyLostAChallenge",1);
		alreadyLostAChallenge = true;

		if(!fromMenu)return;
		PluginScript.Instance.submitAchievement("com.renrivan.game.BubbleShoot.ChallengeLost");

	}

	public static void noFirstUse()
	{
		firstUse = false;
		PlayerPrefs.SetInt("firstUse",0);
	}



	void Update ()
	{
		// Subscription happens once per instance and after Start, so incoming cloud values are
		// compared with progress already loaded from PlayerPrefs.
		if(firstTime)
		{
			firstTime = false;

			newHighScoreFromCloud = false;



			//register to cloud event
			PluginScript.Instance.CloudChange += new PluginScript.PluginCloudDelegate(onCloudChange);
			PluginScript.Instance.CloudFinish += new PluginScript.PluginFinishCloudDelegate(onCloudFinish);
			PluginScript.Instance.initCloud();

		}
	}

	public static int getScore(int pack, int level)
	{
		

		int s;
		// A missing key yields -1, which setScoreIfHigher treats as "never played".
		if(PlayerPrefs.HasKey("pack_"+pack+"_"+level)){
			s = PlayerPrefs.GetInt("pack_"+pack+"_"+level);
		}
		else{
			s = -1;
		}
		
		return s;
	}

	/// <summary>
	/// Writes the score only when it is higher than the saved one (-1 for a level never played,
	/// so -1 is never written). Packs up to 10 use unprefixed cloud keys, and later packs use "V2-" keys.
	/// </summary>
	public static void setScoreIfHigher(int pack, int level, int score, bool toCloud)
	{
		if(score <= getScore(pack,level)) return;
		PlayerPrefs.SetInt("pack_"+pack+"_"+level,score);
		
		if(fromMenu && toCloud)
		{
			if(pack<=10)PluginScript.Instance.saveIntForCloudIOS("pack_"+pack+"_"+level,score);
			else PluginScript.Instance.saveIntForCloudIOS("V2-pack_"+pack+"_"+level,score);
		}
	}

	public static void setScore(int pack, int level, int newScore)
	{
		// Both branches end in setScoreIfHigher with toCloud true, which repeats the comparison
		// itself.
		int oldScore = getScore(pack,level);
		
		if(oldScore == -1)
		{
			//new
			setScoreIfHigher(pack, level, newScore, true);
		}
		else
		{
			if(newScore > oldScore)
			{
				setScoreIfHigher(pack,level,newScore, true);
			}
		}
	}

	public static void checkNewHighScore()
	{
		// Records scoreStar, not score, as the level's result.
		setScore(world, level, scoreStar);

		// Progress advances when a level beyond maxLevel is finished in the top world, or any
		// level in a newer world. Example: maxWorld 3, maxLevel 40; finishing world 4 level 1 sets
		// 4/1 and submits the achievement for pack 3.
		if( (level > maxLevel && world == maxWorld) || (world>maxWorld))
		{
			if(world>maxWorld  && fromMenu)
			{
				PluginScript.Instance.submitAchievement("com.renrivan.game.BubbleShoot.Pack"+(world-1)); //devrait être succès pack 'precedent'
			}

			maxWorld = world;
			maxLevel = level;
		}

		// Runs even when nothing changed, so each call re-sends the current progress when fromMenu
		// is true.
		setMaxs(true);
	}

	public static void cleanAllScores()
	{
		//reset scores to 0
		for(int w=1; w<=maxWorld; w++)
		{
			// Only worlds up to the current maxWorld and levels 1 to 100 are cleared.
			for(int l=1; l<=100; l++)
			{
				if(PlayerPrefs.HasKey("pack_"+w+"_"+l))
				{
					PlayerPrefs.DeleteKey("pack_"+w+"_"+l);
				}
			}
		}
		//reset maxWorldLevel
		maxWorld = 1;
		maxLevel = 1;
		world = 1;
		setMaxs(false);
		
		PlayerPrefs.SetInt("lastWorldPlay",world);
	}

	public static void setMaxs(bool toCloud)
	{
		PlayerPrefs.SetInt("maxWorld",maxWorld);
		
		if(fromMenu && toCloud)
		{
			// The cloud value is "maxWorld-maxLevel-world". Under the unprefixed key the last
			// world is capped at 10, for example world 12 with maxWorld 9 and maxLevel 40 gives
			// "9-40-10".
			if(maxWorld<=10)
				PluginScript.Instance.saveStringForCloudIOS("maxWorldAndLevel",maxWorld + "-" + maxLevel + "-" + ((world<=10)?world:10) );
			else
				PluginScript.Instance.saveStringForCloudIOS("V2-maxWorldAndLevel",maxWorld + "-" + maxLevel + "-" + world );
		}
		
		PlayerPrefs.SetInt("maxLevel",maxLevel);
	}

	public static void setWorld(bool toCloud)
	{
		// lastWorldPlay is saved only for an unlocked world, but the maxima are always rewritten.
		if(world <= maxWorld)
		PlayerPrefs.SetInt("lastWorldPlay",world);

		setMaxs(toCloud);
	}


	public static void setNextLevel()
	{
		level++;
		// Example: world 5 level 100 becomes world 6 level 1. In world nbWorld the level reaches
		// 101 instead and is handled below.
		if(level>100 && world != nbWorld)
		{
			level=1;
			world++;
		}

		//if at the end
		if(level==101)
		{
			level=100;

			//Achivievent
			if(!pack20Done)
			{
				if(fromMenu)
				    PluginScript.Instance.submitAchievement("com.renrivan.game.BubbleShoot.Pack20");

				PlayerPrefs.SetInt("pack20Done",1);
				pack20Done = true;
			}

		}
	}

	public static void track(string s)
	{
		// Tracking is skipped when there is no plugin instance.
		if(PluginScript.Instance!=null)
		{
			PluginScript.Instance.track(s);
		}
	}

	public static void loadNextScene()
	{
		Application.LoadLevel("Loading");
	}

	/// <summary>
	/// Set by onCloudChange when a progress record arrives; the second flag marks that local
	/// progress was ahead, and onCloudFinish uses and clears both.
	/// </summary>
	public static bool changingInWorldAndLevel = false;
	public static bool changingInWorldAndLevelHereIsBest = false;

	bool newHighScoreFromCloud = false;
	public void onCloudFinish()
	{
		// Re-uploads local progress in the same format as setMaxs, because the cloud record was
		// behind.
		if(changingInWorldAndLevel)
		{
			if(changingInWorldAndLevelHereIsBest)
			{
				//new best local convert to cloud

				if(fromMenu)
				{
				if(maxWorld<=10)
					PluginScript.Instance.saveStringForCloudIOS("maxWorldAndLevel",maxWorld + "-" + maxLevel + "-" + ((world<=10)?world:10) );
				else
					PluginScript.Instance.saveStringForCloudIOS("V2-maxWorldAndLevel",maxWorld + "-" + maxLevel + "-" + world );
				}

				changingInWorldAndLevel = false;
				changingInWorldAndLevelHereIsBest = false;
			}
		}
		
		
		// A cloud high score missing locally was saved, so the merged local list is sent back.
		if(newHighScoreFromCloud)
		{
			//then send local high score to cloud
			HighScoreManager._instance.sendAllScoresToCloud();
			newHighScoreFromCloud = false;
		}


		changingInWorldAndLevel = false;
		changingInWorldAndLevelHereIsBest = false;
	}
	
	public void onCloudChange(string str)
	{
		// The five prefixes never overlap ("V2-maxWorldAndLevel" does not start with
		// "maxWorldAndLevel"), so each message takes at most one branch.
		if(str.StartsWith("maxWorldAndLevel"))
		{
			int w = getWorld(str);
			int l = getLevel(str);
			
			//chack if not first use
			noFirstUse();


			// noFirstUse has already run, so any progress record clears firstUse even when local
			// progress wins.
			changingInWorldAndLevel = true;

			// Local is ahead when the cloud world is lower, or when the world is the same and the
			// level lower. Example: local 5/30 against "maxWorldAndLevel/5-20-5" keeps local, and
			// returning leaves it for onCloudFinish to upload.
			if(w < maxWorld)
			{
				changingInWorldAndLevelHereIsBest = true;
				return;
			}

			if(w == maxWorld && l < maxLevel)
			{
				changingInWorldAndLevelHereIsBest = true;
				return;
			}

				//convert to lower version if needed

				if( w <= nbWorld)
				{

					// Cloud progress is accepted, with the last played world capped at nbWorld;
					// setMaxs(false) stores it without sending it back.
					if(getlastWorld(str)<=nbWorld)
						world = getlastWorld(str);
					else
						world = nbWorld;



					maxLevel = l;
					maxWorld = w;
					setMaxs(false);
				}
				else
				{
					// A cloud world above nbWorld is capped. For example, 25 with nbWorld 22 gives
					// world 22, maxWorld 22 and maxLevel 100.
					world = nbWorld;

					maxLevel = 100;
					maxWorld = nbWorld;
					setMaxs(false);
				}

				changingInWorldAndLevel = true;

		}
		if(str.StartsWith("V2-maxWorldAndLevel"))
		{
			int w = getWorld(str);
			int l = getLevel(str);
			
			
			
			//chack if not first use
			noFirstUse();


			changingInWorldAndLevel = true;

			if(w < maxWorld)
			{
				changingInWorldAndLevelHereIsBest = true;
				return;
			}
			
			if(w == maxWorld && l < maxLevel)
			{
				changingInWorldAndLevelHereIsBest = true;
				return;
			}


				if(w <= nbWorld)
				{
				
				if(getlastWorld(str)<=nbWorld)
					world = getlastWorld(str);
				else
					world = nbWorld;

					maxLevel = l;
					maxWorld = w;
					setMaxs(false);
				}
				else
				{
					world = nbWorld;
					
					maxLevel = 100;
					maxWorld = nbWorld;
					setMaxs(false);
				}
			
		}
		if(str.StartsWith("V2-pack_"))
		{
			// "V2-pack_3_7/2" splits on '_' into "V2-pack", "3" and "7/2", so the same indices as
			// for "pack_3_7/2" give pack 3, level 7 and score 2.
			int p = getPackOfString(str);
			int l = getLevelOfString(str);
			int s = getScoreOfString(str);
			
			// Packs above nbWorld are ignored, and toCloud is false so the value is not echoed
			// back.
			if(p <= nbWorld)
				setScoreIfHigher(p,l,s, false);
			
		}
		if(str.StartsWith("pack_"))
		{
			int p = getPackOfString(str);
			int l = getLevelOfString(str);
			int s = getScoreOfString(str);

			if(p <= nbWorld)
			setScoreIfHigher(p,l,s, false);

		}

		if(str.StartsWith("HighScore"))
		{
			int score = getScoreOfString(str);

			// -1 (unparsable) and 0 are skipped, and only scores not already listed are saved.
			if(score!=-1 && score!=0)
			{
				if(!HighScoreManager._instance.existHighScore(score))
				{
					//it's a new score
					newHighScoreFromCloud = true;
					HighScoreManager._instance.SaveHighScore("Alex",score, true); //without cloud!
				}
			}

		}




	}

	public int getScoreOfString(string s)
	{
		// Returns -1 when the text after the first '/' is not an integer; with no '/' the index
		// access throws, as it does in the int.Parse helpers below.
		string[] splits = s.Split(new char[]{'/'});
		int score = 0;
		if(int.TryParse(splits[1],out score))
		{
			return score;
		}
		return -1;
	}
	
	public int getPackOfString(string s)
	{
		string[] splits = s.Split(new char[]{'_'});
		return int.Parse(splits[1]);
	}
	
	public int getLevelOfString(string s)
	{
		string[] splits = s.Split(new char[]{'_'});
		string[] splits2 = splits[2].Split(new char[]{'/'});
		return int.Parse(splits2[0]);
	}
	public int getValue(string s)
	{
		string[] splits = s.Split(new char[]{'/'});
		return int.Parse(splits[1]);
	}

	public int getWorld(string s)
	{
		// getWorld, getLevel and getlastWorld read the three '-' fields after '/', for example
		// "maxWorldAndLevel/7-42-6" gives 7, 42 and 6.
		string[] splits = s.Split(new char[]{'/'});
		string[] splits2 = splits[1].Split(new char[]{'-'});
		
		return int.Parse(splits2[0]);
	}

	public int getLevel(string s)
	{
		string[] splits = s.Split(new char[]{'/'});
		string[] splits2 = splits[1].Split(new char[]{'-'});
		return int.Parse(splits2[1]);
	}

	public int getlastWorld(string s)
	{
		string[] splits = s.Split(new char[]{'/'});
		string[] splits2 = splits[1].Split(new char[]{'-'});
		return int.Parse(splits2[2]);
	}
}
