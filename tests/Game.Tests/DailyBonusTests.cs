/*
 * Checks the daily bonus window's day sprites, the coins and the saved records for a first claim
 * and for streaks that Claimed seeds by writing a status of 1 and one check time for each day 1..n
 * into a data folder. The time of the last claim decides whether the streak goes on, starts again
 * or the window stays shut.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class DailyBonusTests
{
	/// <summary>
	/// A day's number is appended to this path, so Item + "4" is the fourth day.
	/// </summary>
	const string Item = "DailyBonusWindow(Clone)/bonusPanel/bonusItem";

	// Days 1..n claimed at the given time.
	static string Claimed(int n, DateTime when)
	{
		return SavedRecords.DataDir(Enumerable.Range(1, n).SelectMany(i => new (string, object)[] {
			(DailyBonusManager.BONUS_ITEM_STATUS_RECORD_PREFIX + i, 1), (DailyBonusManager.BONUS_ITEM_CHECK_TIME_PREFIX + i, when) }).ToArray());
	}

	[Fact]
	public void The_first_day_pays_50_coins_once()
	{
		TestGame.Start();
		Assert.Equal("BonusItemCanCheck", SavedRecords.SpriteName(Item + "1"));
		Assert.Equal("BonusItemUncheck", SavedRecords.SpriteName(Item + "2"));
		TestGame.Run("click bonusItem1", "frames 60");
		Assert.Equal("BonusItemChecked", SavedRecords.SpriteName(Item + "1"));
		Assert.Equal("50", SavedRecords.Text("coinsButton/coinsLabel"));
		Assert.Equal("+ 50", SavedRecords.Text("BonusFlashWindow(Clone)/bonusAmount"));
		// Touching the claimed day 1 again, or day 2 before it is due, must change nothing: the
		// coins stay at 50 and no flash window opens.
		TestGame.Run("click BonusFlashWindow(Clone)/closeButton", "frames 60", "click bonusItem1", "click bonusItem2", "frames 60");
		Assert.Equal("50", SavedRecords.Text("coinsButton/coinsLabel"));
		Assert.DoesNotContain("window BonusFlashWindow(Clone)", Scene.ActiveViews());
	}

	[Fact]
	public void The_streak_goes_on_the_next_day_and_starts_again_after_a_missed_day_or_the_fifteenth()
	{
		// Days 1 to 3 claimed yesterday make day 4 claimable, and its prize is a prop item rather
		// than coins.
		TestGame.Start(Claimed(3, DateTime.Now.AddDays(-1)));
		Assert.Equal("BonusItemCanCheck", SavedRecords.SpriteName(Item + "4"));
		TestGame.Run("click bonusItem4", "frames 60");
		Assert.Equal("PropItem1", SavedRecords.SpriteName("BonusFlashWindow(Clone)/bonusIcon"));
		Assert.Equal(1, PlayerPrefs.GetInt(DailyBonusManager.BONUS_ITEM_STATUS_RECORD_PREFIX + 4));

		// Two days back breaks the streak: day 1 is claimable again and day 3's status record is
		// cleared to 0.
		TestGame.Start(Claimed(3, DateTime.Now.AddDays(-2)));
		Assert.Equal("BonusItemCanCheck", SavedRecords.SpriteName(Item + "1"));
		Assert.Equal("BonusItemUncheck", SavedRecords.SpriteName(Item + "3"));
		Assert.Equal(0, PlayerPrefs.GetInt(DailyBonusManager.BONUS_ITEM_STATUS_RECORD_PREFIX + 3));

		TestGame.Start(Claimed(15, DateTime.Now.AddDays(-1)));
		Assert.Equal("BonusItemCanCheck", SavedRecords.SpriteName(Item + "1"));
		Assert.Equal("BonusItemUncheck", SavedRecords.SpriteName(Item + "15"));

		// Days claimed today leave nothing to claim, so the window does not open at start.
		TestGame.Start(Claimed(2, DateTime.Now));
		Assert.DoesNotContain("window DailyBonusWindow(Clone)", Scene.ActiveViews());

		// A day claimed under another language's date format, which this one cannot read, starts again.
		TestGame.Start(SavedRecords.DataDir((DailyBonusManager.BONUS_ITEM_STATUS_RECORD_PREFIX + 1, 1), (DailyBonusManager.BONUS_ITEM_CHECK_TIME_PREFIX + 1, "31.12.2025 20:00:00")));
		Assert.Equal("BonusItemCanCheck", SavedRecords.SpriteName(Item + "1"));
	}
}
