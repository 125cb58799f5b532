using System;
using UnityEngine;

/// <summary>
/// The start's settings, as the inspector or the device would give them: from arguments, else
/// from environment variables (SCREEN_WIDTH, SCREEN_HEIGHT, GAME_DATA_DIR, GAME_SEED, AUTOTEST,
/// AUTOTEST_START, AUTOTEST_END, AUTOGEN).
/// </summary>
public class Settings
{
	public int ScreenWidth = Env("SCREEN_WIDTH", 640), ScreenHeight = Env("SCREEN_HEIGHT", 960);
	public string DataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
	public int? Seed = Environment.GetEnvironmentVariable("GAME_SEED") == null ? (int?)null : Env("GAME_SEED", 0);
	public bool AutoTest = Env("AUTOTEST", 0) != 0, AutoGenerateLevelData = Env("AUTOGEN", 0) != 0, Quiet;
	public int AutoTestStart = Env("AUTOTEST_START", 1), AutoTestEnd = Env("AUTOTEST_END", 1);

	static int Env(string name, int fallback)
	{
		int v;
		return int.TryParse(Environment.GetEnvironmentVariable(name), out v) ? v : fallback;
	}

	// Null when an argument is not understood.
	public static Settings Parse(string[] args)
	{
		var s = new Settings();
		for (int i = 0; i < args.Length; i++)
		{
			string a = args[i];
			string next = i + 1 < args.Length ? args[i + 1] : null;
			if (a == "--screen" && next != null && next.Split('x').Length == 2
				&& int.TryParse(next.Split('x')[0], out s.ScreenWidth) && int.TryParse(next.Split('x')[1], out s.ScreenHeight)) i++;
			else if (a == "--data" && next != null) { s.DataDir = next; i++; }
			else if (a == "--seed" && int.TryParse(next, out int seed)) { s.Seed = seed; i++; }
			else if (a == "--autotest" && i + 2 < args.Length && int.TryParse(args[i + 1], out s.AutoTestStart) && int.TryParse(args[i + 2], out s.AutoTestEnd)) { s.AutoTest = true; i += 2; }
			else if (a == "--autogen") s.AutoGenerateLevelData = true;
			else if (a == "--quiet") s.Quiet = true;
			else return null;
		}
		return s;
	}

	// Hands the settings to the stand-in engine, before the scene is built.
	public void Apply()
	{
		if (!string.IsNullOrEmpty(DataDir)) Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		EngineLoop.SetScreen(ScreenWidth, ScreenHeight);
		if (Seed.HasValue) UnityEngine.Random.seed = Seed.Value;
		EngineLoop.Echo = !Quiet;
	}
}
