/*
 * Checks the limited-time offer icon on the top bar: giving up stage 10 makes it appear with eight
 * hours on its timer and records the offer type, the icon opens and closes its window, and once
 * the saved start time is past eight hours both the icon and the window stay away.
 */
using UnityEngine;
using Xunit;

public class LimitTimeOfferTests
{
	const string Icon = "Top/limitOfferButton";

	[Fact]
	public void Leaving_stage_10_starts_an_eight_hour_offer_that_the_top_bar_counts_down()
	{
		TestGame.Start(SavedRecords.DataDir(("HighestStageRecord", 9), ("StageLockRecord10", 0)));
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60");
		Assert.Null(Commands.Find(Icon));
		TestGame.Run("click Stage10", "frames 120", "click PlayButtonObj", "frames 300", "key escape", "frames 60",
			"click giveUpButton", "frames 60", "click YESButton", "frames 300", "click StageFailedWindow(Clone)/closeButton", "frames 60");
		Assert.StartsWith("07:59:", SavedRecords.Text(Icon + "/timeLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt(LimitTimeProductManager.LIMIT_OFFER_RECORD_TYPE));
		TestGame.Run("click limitOfferButton", "frames 120");
		Assert.Contains("window LimitOfferWindow(Clone)", Scene.ActiveViews());
		TestGame.Run("click LimitOfferWindow(Clone)/closeButton", "frames 60");
		Assert.DoesNotContain("window LimitOfferWindow(Clone)", Scene.ActiveViews());
	}

	[Fact]
	public void The_offer_ends_eight_hours_after_it_started_even_across_starts()
	{
		// Ago takes minutes: started one minute short of eight hours ago the label reads 00: and
		// some seconds, and 0.1 minute past eight hours the icon is gone and even a direct
		// ShowLimitOfferWindow shows nothing.
		TestGame.Start(SavedRecords.DataDir((LimitTimeProductManager.LIMIT_OFFER_RECORD_TIME, SavedRecords.Ago(8 * 60 - 1))));
		Assert.StartsWith("00:00:", SavedRecords.Text(Icon + "/timeLabel"));

		TestGame.Start(SavedRecords.DataDir((LimitTimeProductManager.LIMIT_OFFER_RECORD_TIME, SavedRecords.Ago(8 * 60 + 0.1))));
		Assert.Null(Commands.Find(Icon));
		MessageWindow.GetInstance().ShowLimitOfferWindow();
		TestGame.Run("frames 60");
		Assert.DoesNotContain("window LimitOfferWindow(Clone)", Scene.ActiveViews());
	}
}
