using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests
{
	// The config requests fail here; the game goes on once the last of them has answered.
	static void WaitForAdsConfig()
	{
		for (int i = 0; i < 500 && !EngineLoop.Log.Any(l => l.Contains("loadQQInterstitial")); i++)
		{
			TestGame.Run("frames 5");
			System.Threading.Thread.Sleep(10);
		}
	}

	[Fact]
	public void A_tall_enough_screen_shows_the_banner_and_the_map_and_board_make_room()
	{
		TestGame.Start(SavedRecords.DataDir(("HighestStageRecord", 2), ("StageLockRecord2", 0)), configure: s => s.ScreenHeight = 1136);
		WaitForAdsConfig();
		Assert.Contains(EngineLoop.Log, l => l.StartsWith("AdsServerConfig  error"));
		Assert.Equal(AdBannerManager.ADS_TYPE_QQ, PlayerPrefs.GetInt("AdsTypeRecordName", -1));
		Assert.Contains(EngineLoop.Log, l => l.Contains("currentActivity.ShowQQBanner()"));

		// 88 units above and below the layout: the bottom bar goes down by 88 less the banner's 85,
		// the board up by half a banner.
		Assert.Equal(-420 - 88 + 85, Commands.Find("MainView/Bottom").transform.localPosition.y);
		Assert.Equal(-410 + 42, Scene.Engine._gamePanel.transform.parent.localPosition.y);
	}

	// WillDisplayAD: a network chosen, the highest stage at the saved
	// interstitial start or past it, and 85 units free above and below the 960-unit layout.
	[Fact]
	public void The_banner_needs_ads_on_a_stage_past_the_start_and_room_on_the_screen()
	{
		TestGame.Start(SavedRecords.DataDir(("HighestStageRecord", 2)), configure: s => s.ScreenHeight = 1130);
		Assert.True(AdBannerManager.WillDisplayAD());
		EngineLoop.SetScreen(640, 1128);
		Assert.False(AdBannerManager.WillDisplayAD());
		EngineLoop.SetScreen(640, 1130);

		PlayerPrefs.SetInt("InterstitialLevelStartRecord", 3);
		Assert.False(AdBannerManager.WillDisplayAD());
		StageManager.HighestStage = 3;
		Assert.True(AdBannerManager.WillDisplayAD());
	}
}
