using System;
using UnityEngine;

/// <summary>
/// The start: builds the first scene as Unity would load it, runs the frames, and reads typed
/// commands from standard input in place of touches and a screen.
/// Settings (arguments or environment variables): --screen WxH (SCREEN_WIDTH/SCREEN_HEIGHT),
/// --data DIR (GAME_DATA_DIR, the PlayerPrefs folder), --seed N, --autotest START END
/// (GameEngine.AutoTest), --autogen (AutoGenerateLevelData).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		var settings = Settings.Parse(args);
		if (settings == null)
		{
			Console.Error.WriteLine("usage: Host [--screen WxH] [--data DIR] [--seed N] [--autotest START END] [--autogen] [--quiet]");
			return 2;
		}
		Scene.Build(settings);
		EngineLoop.RunFrames(60);
		Console.WriteLine("Game started. Commands: frames N, click PATH, swap X Y up|down|left|right, tap X Y, key escape, show [PATH], quit");
		string line;
		while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
			if (!Commands.Run(line, Console.Out)) break;
		PlayerPrefs.Save();
		return 0;
	}
}
