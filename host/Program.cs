// The start: builds the scene, then plays the commands read from standard input.
// Usage: dotnet run --project host -- [--size 480x800] [--prefs game.prefs] [--seed N] < commands
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		int width = 480, height = 800;
		string prefs = "game.prefs";
		int? seed = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--size")
			{
				string[] wh = args[i + 1].Split('x');
				width = int.Parse(wh[0]);
				height = int.Parse(wh[1]);
			}
			else if (args[i] == "--prefs") prefs = args[i + 1];
			else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
			else { Console.Error.WriteLine("usage: host [--size WxH] [--prefs FILE] [--seed N] < commands"); return 2; }
		}
		Player player = new Player(width, height, prefs, seed);
		string line;
		while (!player.Quit && (line = Console.ReadLine()) != null) player.Do(line);
		return 0;
	}
}
