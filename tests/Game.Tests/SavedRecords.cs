using System;
using UnityEngine;

/// <summary>
/// A fresh PlayerPrefs folder holding the given records, as an earlier run would have left them
/// (times as the game writes them: DateTime.ToString() in the current culture).
/// </summary>
public static class SavedRecords
{
	public static string DataDir(params (string key, object value)[] records)
	{
		string dir = TestGame.NewDataDir();
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
		foreach (var (key, value) in records)
		{
			if (value is int i) PlayerPrefs.SetInt(key, i);
			else PlayerPrefs.SetString(key, value is DateTime t ? t.ToString() : (string)value);
		}
		PlayerPrefs.Save();
		return dir;
	}

	public static DateTime Ago(double minutes)
	{
		return DateTime.Now.AddMinutes(-minutes);
	}

	public static string Text(string path)
	{
		return (Commands.Find(path).GetComponent(typeof(UILabel)) as UILabel).text;
	}

	public static string SpriteName(string path)
	{
		return (Commands.Find(path).GetComponent(typeof(UISprite)) as UISprite).spriteName;
	}
}
