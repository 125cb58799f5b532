/*
 * Checks the settings menu at the bottom of the map: it appears on settingButton and hides on
 * settingBlank. Muting music or sound is kept across a restart on the same data folder. This shows
 * in the button sprites, in SettingManager, and in no sound effect being logged.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
	[Fact]
	public void The_menu_slides_in_and_out_and_muted_music_stays_muted_at_the_next_start()
	{
		string dir = TestGame.Start();
		// Before the menu is opened, none of its buttons are listed under Bottom.
		Assert.DoesNotContain("musicButton", TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "show Bottom"));
		Assert.Contains("restoreButton: Restore", TestGame.Run("click settingButton", "frames 60", "show Bottom"));
		Assert.Contains("musicButton: MapMuteBGMOff", TestGame.Run("click musicButton", "show Bottom"));
		Assert.DoesNotContain("musicButton", TestGame.Run("click settingBlank", "frames 60", "show Bottom"));

		TestGame.Start(dir);
		Assert.Equal("MapMuteBGMOff", SavedRecords.SpriteName("musicButton"));
		Assert.Equal("MapMuteSEOn", SavedRecords.SpriteName("soundButton"));
		Assert.False(SettingManager.GetInstance().IsBGMEnable());
	}

	[Fact]
	public void Muted_sound_plays_nothing_from_the_next_start_until_it_is_turned_on_again()
	{
		string dir = TestGame.Start();
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click settingButton", "frames 60", "click soundButton");
		Assert.Equal("MapMuteSEOff", SavedRecords.SpriteName("soundButton"));

		TestGame.Start(dir);
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click settingButton", "frames 60");
		// Sound is still muted after the restart, so the clicks so far logged no PlaySE.
		Assert.DoesNotContain(EngineLoop.Log, l => l.StartsWith("MusicManager PlaySE"));
		// Turning sound on and clicking settingButton again must log the button-click effect.
		TestGame.Run("click soundButton", "click settingButton", "frames 60");
		Assert.Equal("MapMuteSEOn", SavedRecords.SpriteName("soundButton"));
		Assert.Contains(EngineLoop.Log, l => l.StartsWith("MusicManager PlaySE id=" + MusicManager.SE_BUTTON_CLICK));
	}
}
