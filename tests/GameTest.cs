using UnityEngine;

/// <summary>
/// Base of the tests: each starts the app afresh (no objects, no saved preferences) and puts back
/// the game's static state that a run of the app begins with.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		Timer.unPause();
		ManagerVars.world = 1;
		ManagerVars.level = 1;
		ManagerVars.MODE = ManagerVars.MODE_CHALLENGE;
		ManagerVars.score = 0;
		ManagerVars.scoreStar = 3;
		ManagerVars.win = false;
		ManagerVars.fromMenu = false;
		ManagerVars.maxWorld = 1;
		ManagerVars.maxLevel = 0;
		ManagerVars.pack20Done = false;
		ManagerVars.alreadyLostAChallenge = false;
		ManagerVars.BubbleLODHigh = true;
		ManagerVars.changingInWorldAndLevel = false;
		ManagerVars.changingInWorldAndLevelHereIsBest = false;
		Interstial.Initialize();
	}

	/// <summary>
	/// The app's first scene, then the Game scene for the world and level given, opened as the
	/// level select opens it; frames run until the level is laid.
	/// </summary>
	protected static GameScene StartGame(int world, int level, int mode)
	{
		GameScene scene = GameScene.BuildPersistent();
		Host.Frame();
		ManagerVars.world = world;
		ManagerVars.level = level;
		ManagerVars.MODE = mode;
		scene.BuildGame();
		Host.RunFrames(3);
		return scene;
	}
}
