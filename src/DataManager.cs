using UnityEngine;
using System;

/// <summary>
/// Byte records kept in PlayerPrefs as base64 strings, one key per record.
/// </summary>
public class DataManager
{
	/// <summary>
	/// An absent record reads as an empty array, which RecordManager and SettingManager treat as
	/// "no record" and replace with defaults.
	/// </summary>
	public static byte[] loadRecord(string name)
	{
		string s = PlayerPrefs.GetString(name, string.Empty);
		if (s.Equals(string.Empty))
		{
			return new byte[0];
		}
		return Convert.FromBase64String(s);
	}

	public static void saveRecord(string name, byte[] data)
	{
		PlayerPrefs.SetString(name, Convert.ToBase64String(data));
		PlayerPrefs.Save();
	}
}
