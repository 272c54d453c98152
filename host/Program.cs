// The host's loop: scene 0, then one command a line from stdin until EOF, quit or Application.Quit.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		int seed;
		if (int.TryParse(Environment.GetEnvironmentVariable("GAME_SEED"), out seed)) {
			UnityEngine.Random.InitState(seed);//the same play every run, as the tests seed it
		}
		Console.Write(Game.Start());
		string line;
		while (!Game.Quit && (line = Console.ReadLine()) != null) {
			Console.Write(Game.Run(line));
		}
		return 0;
	}
}
