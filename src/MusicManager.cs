using UnityEngine;

/// <summary>
/// Sound effects and music volumes. There is no audio device, so a sound that plays is only
/// written to the log. Volumes start from the saved settings: 60 when on, 0 when off.
/// </summary>
public class MusicManager
{
	private static MusicManager _instance = null;

	public const int SE_BUTTON_CLICK = 1;
	public const int VOLUME_ON = 60;

	private static int _bgmVolume;
	private static int _soundVolume;

	// Read when the first sound is asked for, not in a static initializer, so each start reads its
	// own saved settings.
	private MusicManager()
	{
		_bgmVolume = SettingManager.GetInstance().IsBGMEnable() ? VOLUME_ON : 0;
		_soundVolume = SettingManager.GetInstance().IsSEEnable() ? VOLUME_ON : 0;
	}

	public static MusicManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = new MusicManager();
		}
		return _instance;
	}

	public static void SetBGMVolume(int volume)
	{
		_bgmVolume = volume;
		Debug.Log("MusicManager BGM volume=" + _bgmVolume);
	}

	public static void SetSoundVolume(int volume)
	{
		_soundVolume = volume;
		Debug.Log("MusicManager sound volume=" + _soundVolume);
	}

	/// <summary>
	/// volume is a percentage of the sound volume; nothing plays while sound is muted.
	/// </summary>
	public void PlaySE(int id, int volume, int channel)
	{
		if (_soundVolume == 0)
		{
			return;
		}
		Debug.Log("MusicManager PlaySE id=" + id + " volume=" + (_soundVolume * volume / 100) + " channel=" + channel);
	}

	public void PlayButtonClickSound()
	{
		PlaySE(SE_BUTTON_CLICK, 100, 1);
	}
}
