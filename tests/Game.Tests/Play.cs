// Shared helpers: each test plays from the start command's first scene with its own save folder.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// a fresh save folder and a started game
	public static string NewGame(string dataDir = null)
	{
		// Each new game gets its own folder so saves never carry over between tests. Passing a
		// folder in reuses it.
		dataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "gametest_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataDir);
		// The game reads its save folder from this variable, and DataDir reads it back.
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
		UnityEngine.Random.InitState(7);//the same city every run
		return Game.Start();
	}

	// runs command lines; returns everything printed
	public static string Run(params string[] lines)
	{
		string all = "";
		foreach (string l in lines) { all += Game.Run(l); }
		return all;
	}

	// boots to the main menu with its buttons shown
	public static string ToMainMenu()
	{
		return Run("wait 5", "key Escape", "wait 25");
	}

	// the save folder of the running game
	public static string DataDir { get { return Environment.GetEnvironmentVariable("GAME_DATA_DIR"); } }

	// quits and starts again with the same save folder, up to the main menu
	public static string Restart()
	{
		// Reusing the same folder keeps saves and options across the restart.
		return NewGame(DataDir) + ToMainMenu();
	}

	// a new career (secret code 1 typed first), home after the tutorial
	public static string AtHome(bool secretCode1 = false)
	{
		NewGame();
		// The generator is reseeded after boot, so a career starts the same way every run.
		UnityEngine.Random.InitState(3);
		ToMainMenu();
		if (secretCode1) {
			// The wait lets "Code accepted!" pass, and the two Returns lead back to the main menu.
			Run("click Options", "click Secret codes", "type " + SystemManager.Instance._publisherSecretCode1, "click OK", "wait 5", "click Return", "click Return");
		}
		// The 24 s wait covers the load into the tutorial.
		return Run("click Career", "click New #1", "wait 24", "goto HouseEntrance", "key E", "wait 6");
	}

	// AtHome (atHome run there), (on duty,) then out into MapCenter
	public static string InCity(bool onDuty = false, bool secretCode1 = false, System.Action atHome = null)
	{
		AtHome(secretCode1);
		atHome?.Invoke();
		if (onDuty) {
			Run("goto Wardrobe", "key E", "click Go on duty", "wait 6");
		}
		return Run("goto Door", "key E", "wait 5");
	}

	// the F12 debug panel, unlocked with 8+9+Space held 3 s: its x-th "X" (1 score, 2 money, 3 duty, 4 damage, 5 ammo, 6 invincible; on duty 7 warrant, 9-12 passive missions, 13- direct ones), then closed
	public static string Panel(int x)
	{
		// The key combination is held only while the panel is locked, because holding it again
		// locks it.
		string shown = Run(SystemManager.Instance._debugSystemIsLocked ? "hold Alpha8+Alpha9+Space 3.2" : "wait 0.5", "wait 0.1", "key F12", "click X #" + x, "wait 1");
		return SystemManager.Instance._showDebugLogs ? shown + Run("key F12") : shown;
	}

	public static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
}
