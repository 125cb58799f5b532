using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a user does (the host's scene, frames and typed commands), each time with
/// its own PlayerPrefs folder unless a test carries one over to a second start.
/// </summary>
public static class TestGame
{
	public static string NewDataDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	public static string Start(string dataDir = null, int seed = 7, Action<Settings> configure = null)
	{
		var settings = new Settings { DataDir = dataDir ?? NewDataDir(), Seed = seed, Quiet = true };
		if (configure != null) configure(settings);
		Scene.Build(settings);
		EngineLoop.RunFrames(60);
		return settings.DataDir;
	}

	// Runs typed commands and returns what the program printed; an exception in a game script fails the test.
	public static string Run(params string[] commands)
	{
		var output = new StringWriter();
		foreach (var c in commands) Commands.Run(c, output);
		Assert.DoesNotContain("error in the game", output.ToString());
		return output.ToString();
	}
}
