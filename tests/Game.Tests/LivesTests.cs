/*
 * Checks the top bar's lives label and refill timer, often across two starts from the same data
 * folder: playing spends a life, lives come back one per 30 minutes while away up to the maximum,
 * and the first failure opens an hour in which play costs no life.
 */
using UnityEngine;
using Xunit;

public class LivesTests
{
	const string Lives = "Top/lifeButton/livesLabel", Timer = "Top/lifeTimeLabel";

	static void PlayStage1()
	{
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage1", "frames 120", "click PlayButtonObj", "frames 120");
	}

	[Fact]
	public void Playing_uses_a_life_and_the_map_counts_down_to_the_next_one()
	{
		string dir = TestGame.Start();
		Assert.Equal("5", SavedRecords.Text(Lives));
		// At the maximum the timer label shows this fixed text instead of a countdown.
		Assert.Equal("充满", SavedRecords.Text(Timer));
		PlayStage1();
		Assert.Contains("game (2)", Scene.ActiveViews());
		Assert.Equal(4, PlayerPrefs.GetInt("LifeCountRecord"));

		TestGame.Start(dir);
		Assert.Equal("4", SavedRecords.Text(Lives));
		// A life was spent moments ago, so the first 30-minute refill still has 29 and some
		// minutes to go.
		Assert.StartsWith("29:", SavedRecords.Text(Timer));
	}

	[Fact]
	public void Lives_come_back_one_per_30_minutes_while_away_up_to_the_maximum()
	{
		// Worked: 75.5 minutes away at 2 lives gives two refills (60 minutes) to 4, with 15.5
		// minutes into the next, so the timer reads 14:; starting again from the same folder must
		// not add the refills a second time.
		string dir = SavedRecords.DataDir(("LifeMaxCountRecord", 5), ("LifeCountRecord", 2), ("LastLifeTimeRecord", SavedRecords.Ago(75.5)));
		TestGame.Start(dir);
		Assert.Equal("4", SavedRecords.Text(Lives));
		Assert.StartsWith("14:", SavedRecords.Text(Timer));
		TestGame.Start(dir);
		Assert.Equal("4", SavedRecords.Text(Lives));
		Assert.StartsWith("14:", SavedRecords.Text(Timer));

		// 200 minutes would be six refills, but lives stop at the maximum of 5.
		TestGame.Start(SavedRecords.DataDir(("LifeMaxCountRecord", 5), ("LifeCountRecord", 1), ("LastLifeTimeRecord", SavedRecords.Ago(200))));
		Assert.Equal("5", SavedRecords.Text(Lives));
		Assert.Equal("充满", SavedRecords.Text(Timer));
	}

	[Fact]
	public void For_an_hour_after_the_first_failure_no_life_is_used_and_a_later_failure_gives_no_new_hour()
	{
		TestGame.Start();
		LifeManager.GetInstance().NotifyStageFailed();
		PlayStage1();
		Assert.Equal(5, PlayerPrefs.GetInt("LifeCountRecord"));

		string dir = SavedRecords.DataDir(("LifeMaxCountRecord", 5), ("LifeCountRecord", 0), ("LastLifeTimeRecord", SavedRecords.Ago(5)),
			("FirstFailedRecord", 1), ("FirstFailedTimeRecord", SavedRecords.Ago(10.5)));
		TestGame.Start(dir);
		// Inside the free hour the label shows 99; 10.5 minutes into it, the timer reads 49: and
		// some seconds.
		Assert.Equal("99", SavedRecords.Text(Lives));
		Assert.StartsWith("49:", SavedRecords.Text(Timer));

		// Moving the first failure 61 minutes back ends the free hour; a new failure must not
		// start another, so the ordinary timer shows 24: (last life 5 minutes ago) and play with 0
		// lives opens the purchase window.
		PlayerPrefs.SetString("FirstFailedTimeRecord", SavedRecords.Ago(61).ToString());
		PlayerPrefs.Save();
		TestGame.Start(dir);
		LifeManager.GetInstance().NotifyStageFailed();
		TestGame.Run("frames 2");
		Assert.Equal("0", SavedRecords.Text(Lives));
		Assert.StartsWith("24:", SavedRecords.Text(Timer));
		PlayStage1();
		Assert.Contains("window LifePurchaseWindow(Clone)", Scene.ActiveViews());
	}
}
