// The host's loop: scene 0, then one command a line from stdin until EOF, quit or Application.Quit.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		Console.Write(Game.Start());
		string line;
		while (!Game.Quit && (line = Console.ReadLine()) != null) {
			Console.Write(Game.Run(line));
		}
		return 0;
	}
}
