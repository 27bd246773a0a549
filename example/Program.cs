using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the Game scene. It makes the objects that live across
/// scenes, opens the world and level given (default 1 1) the way the level select does, builds
/// the Game scene, runs three seconds of frames and prints what the HUD and the level show.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int world = (args.Length > 0) ? int.Parse(args[0]) : 1;
		int level = (args.Length > 1) ? int.Parse(args[1]) : 1;

		GameScene scene = GameScene.BuildPersistent();
		Host.Frame();

		// As PackSelectorCamera.loadGameScene does for the item clicked.
		ManagerVars.world = world;
		ManagerVars.level = level;
		ManagerVars.MODE = ManagerVars.MODE_CHALLENGE;
		ManagerVars.setWorld(true);
		ManagerVars.sceneToLoad = "Game";
		ManagerVars.loadNextScene();
		Host.Frame();

		scene.BuildGame();
		Host.RunSeconds(3f);

		ManagerUI ui = scene.ui;
		Console.WriteLine("World " + ManagerVars.world + ", level " + ManagerVars.level);
		Console.WriteLine("HUD: " + ui.Hud_lblScore.text + " " + ui.Hud_Score.text + " | time " + ui.Hud_Time.text + " | stars " + ManagerVars.scoreStar);
		Console.WriteLine("3 stars under " + scene.packManager.resolutionTime3Stars + " s, 2 stars under " + scene.packManager.resolutionTime2Stars + " s");
		List<BubbleScript> laid = new List<BubbleScript>(UnityEngine.Object.FindObjectsOfType<BubbleScript>());
		laid.RemoveAll(b => !b.casted);
		laid.Sort((a, b) => (a.line != b.line) ? b.line.CompareTo(a.line) : a.column.CompareTo(b.column));
		Console.WriteLine(laid.Count + " bubbles laid (line, column, type):");
		foreach (BubbleScript b in laid)
		{
			Console.WriteLine("  " + b.line + ", " + b.column + ", " + b.type);
		}
		return 0;
	}
}
