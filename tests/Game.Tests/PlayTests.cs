/*
 * Checks stage 1's Play button: a life is spent once however often Play is touched, while a heart
 * flies from the lives button to its shadow, after which the game view opens on stage 1; with no
 * lives the purchase window opens instead and no heart appears.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void Play_uses_one_life_flies_the_heart_and_opens_the_game()
	{
		TestGame.Start();
		string log = TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage1", "frames 120");
		Transform heart = Commands.Find("HeartBullet").transform, shadow = Commands.Find("HeartShadow").transform;
		// The heart's start point: 20 frames after Play it must already be nearer the shadow than
		// this.
		Vector3 from = Commands.Find("Top/lifeButton").transform.position;

		// A second touch while the heart flies spends nothing more.
		string shown = TestGame.Run("click PlayButtonObj", "frames 5", "click PlayButtonObj", "frames 15", "show");
		Assert.Contains("livesLabel: 4", shown);
		Assert.Equal(4, PlayerPrefs.GetInt("LifeCountRecord"));
		Assert.Contains("StageView/wrapper/HeartBullet: LifeHeart", shown);
		Assert.True(Vector3.Distance(heart.position, shadow.position) < Vector3.Distance(from, shadow.position));
		Assert.Contains("views: map (1)", shown);

		log += shown;
		// Nor does one after the heart has landed, while the game view is about to open.
		shown = TestGame.Run("frames 28", "click PlayButtonObj", "frames 60", "show");
		Assert.Equal(4, PlayerPrefs.GetInt("LifeCountRecord"));
		Assert.Contains("views: game (2)", shown);
		Assert.Equal(1, GameView.GetInstance().Stage);
		// Once landed, the heart sits on its shadow to three decimal places.
		Assert.Equal(0, Vector3.Distance(heart.position, shadow.position), 3);
		Assert.DoesNotContain("error", log + shown);
	}

	[Fact]
	public void With_no_lives_play_opens_the_purchase_life_window_instead()
	{
		// A last-life time of now means no refill is due at start, so lives stay at 0.
		StageMapTests.StartWith(("LifeCountRecord", 0), ("LifeMaxCountRecord", 5), ("LastLifeTimeRecord", DateTime.Now.ToString()));
		string shown = TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage1", "frames 120", "click PlayButtonObj", "frames 120", "show");
		Assert.Contains("views: map (1), window LifePurchaseWindow(Clone)", shown);
		Assert.Contains("livesLabel: 0", shown);
		Assert.DoesNotContain("HeartBullet", shown);
	}
}
