/*
 * With no signed-in player, the settings menu's game center button only logs a failed leaderboard
 * request and leaves the map as the one active view.
 */
using UnityEngine;
using Xunit;

public class GameCenterTests
{
	[Fact]
	public void The_game_center_button_in_the_settings_menu_asks_for_the_leaderboard()
	{
		TestGame.Start();
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click settingButton", "frames 60", "click gameCenterButton", "frames 2");
		Assert.Contains(EngineLoop.Log, l => l.StartsWith("GameCenterConnection ShowLeaderboard: no player is signed in"));
		Assert.Equal(new[] { "map (1)" }, Scene.ActiveViews());
	}
}
