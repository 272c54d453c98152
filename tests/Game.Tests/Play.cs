// Shared helpers: each test plays from the start command's first scene with its own save folder.
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// a fresh save folder and a started game
	public static string NewGame(string dataDir = null)
	{
		dataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "gametest_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataDir);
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
		return Run("wait 4", "key Escape", "wait 25");
	}

	// the save folder of the running game
	public static string DataDir { get { return Environment.GetEnvironmentVariable("GAME_DATA_DIR"); } }

	// quits and starts again with the same save folder, up to the main menu
	public static string Restart()
	{
		return NewGame(DataDir) + ToMainMenu();
	}
}
