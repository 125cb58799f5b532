/*
 * Runs a streak of daily bonus days, numbered 1 to bonusItemsCount, keeping each day's status and
 * claim time in PlayerPrefs. Start loads the stored records and then works out which day, if any,
 * can be claimed now. The next day opens when the last claim was on the previous calendar day. The
 * streak resets when every day has been claimed or more than a day has been missed. A claim
 * through NotifyBonusItemClicked saves that day as checked with the current time, then grants its
 * fixed reward. Arrays are indexed from 1, so slot 0 is never used.
 */
using UnityEngine;
using System;

public class DailyBonusManager : MonoBehaviour {
	private static DailyBonusManager _instance;

	/// <summary>
	/// Keys are the prefix plus the day index, so day 3's status is stored under
	/// "BonusItemStatusRecordPrefix3".
	/// </summary>
	public const string	BONUS_ITEM_STATUS_RECORD_PREFIX			 = "BonusItemStatusRecordPrefix";
	public const string	BONUS_ITEM_CHECK_TIME_PREFIX 			 = "BonusItemCheckTimePrefix";
	/// <summary>
	/// This class writes only UNCHECK or CHECKED to storage; CAN_CHECK is set only in memory when
	/// the streak is evaluated.
	/// </summary>
	public const int BONUS_ITEM_STATUS_UNCHECK = 0;
	public const int BONUS_ITEM_STATUS_CHECKED = 1;
	public const int BONUS_ITEM_STATUS_CAN_CHECK = 2;

	public int bonusItemsCount = 15;
	private int[] bonusItemsStatus;
	private DateTime[] bonusItemsCheckTime;

	private void Start() {
		// GetInstance returns null until this Start has run.
		_instance = this;
		// The arrays are sized count+1 so day numbers can index them directly. ReadRecords must
		// run before the update because the update reads the loaded statuses and times.
		bonusItemsStatus = new int[bonusItemsCount+1];
		bonusItemsCheckTime = new DateTime[bonusItemsCount+1];
		ReadRecords ();
		UpdateAllItemsStatusSinceLastTime ();
	}

	private void Update() {
	}

	public static DailyBonusManager GetInstance() {
		return _instance;
	}

	public void ReadRecords() {
		for (int i=1; i<=bonusItemsCount; ++i) {
			// A missing key reads as 0, which is UNCHECK.
			bonusItemsStatus [i] = PlayerPrefs.GetInt(BONUS_ITEM_STATUS_RECORD_PREFIX + i.ToString(), 0);
			string s = PlayerPrefs.GetString(BONUS_ITEM_CHECK_TIME_PREFIX + i.ToString(), string.Empty);
			// With no stored time, or one that cannot be read, the day keeps the default DateTime.
			DateTime parsed;
			if (!s.Equals(string.Empty) && DateTime.TryParse(s, out parsed)) {
				bonusItemsCheckTime[i] = parsed;
			}
		}
	}

	/// <summary>
	/// This writes storage only and leaves the in-memory check times and CAN_CHECK flags as they
	/// are, so the new state takes full effect on the next ReadRecords.
	/// </summary>
	public void TestToDay(int dIndex) {
		DateTime t = new DateTime (2014,12,1);
		for (int i=1; i<=dIndex; ++i) {
			bonusItemsStatus[i] = BONUS_ITEM_STATUS_CHECKED;
			PlayerPrefs.SetInt(BONUS_ITEM_STATUS_RECORD_PREFIX + i.ToString(), bonusItemsStatus[i]);
			PlayerPrefs.SetString(BONUS_ITEM_CHECK_TIME_PREFIX + i.ToString(), t.ToString());
		}
		for (int i=dIndex+1; i<=bonusItemsCount; ++i) {
			bonusItemsStatus[i] = BONUS_ITEM_STATUS_UNCHECK;
			PlayerPrefs.SetInt(BONUS_ITEM_STATUS_RECORD_PREFIX + i.ToString(), bonusItemsStatus[i]);
			PlayerPrefs.SetString(BONUS_ITEM_CHECK_TIME_PREFIX + i.ToString(), string.Empty);
		}
		PlayerPrefs.Save();
	}

	// if last time checked all items or last check time is 2 days ago, reset all items and reset check time
	public void UpdateAllItemsStatusSinceLastTime() {
		// The loop stops at the first day that is not checked, or at count+1 when all days are
		// checked.
		int i = 1;
		for (; i<=bonusItemsCount; ++i) {
			if (bonusItemsStatus [i] != BONUS_ITEM_STATUS_CHECKED) {
				break;
			}
		}
		if (i == 1) {
			// With no day claimed yet, day 1 opens regardless of any stored time.
			bonusItemsStatus[i] = BONUS_ITEM_STATUS_CAN_CHECK;
		} else if (i == bonusItemsCount+1) {
			// The reset calls back into this method. Day 1 is then UNCHECK, so the second pass
			// takes the first branch and ends.
			ResetAllRecords();
		} else {
			DateTime now = DateTime.Now;
			// For example, a last claim on 31 March gives 1 April. If now is 1 April, day i opens.
			// If the last claim was today, nothing changes and day i stays UNCHECK. Only month and
			// day are compared, not year.
			DateTime lastCheckTime_DayPlus = bonusItemsCheckTime[i-1].AddDays(1.0d);
			// moved to new day
			if (bonusItemsCheckTime [i-1].Month != now.Month || bonusItemsCheckTime[i-1].Day != now.Day) {
				// last check was yesterday
				if (lastCheckTime_DayPlus.Month == now.Month && lastCheckTime_DayPlus.Day == now.Day) {
					bonusItemsStatus[i] = BONUS_ITEM_STATUS_CAN_CHECK;
				}
				// more than two days, reset
				else {
					ResetAllRecords();
				}
			}
		}
	}

	public void ResetAllRecords() {
		for (int i=1; i<=bonusItemsCount; ++i) {
			bonusItemsStatus[i] = BONUS_ITEM_STATUS_UNCHECK;
			PlayerPrefs.SetInt(BONUS_ITEM_STATUS_RECORD_PREFIX + i.ToString(), bonusItemsStatus[i]);
			PlayerPrefs.SetString(BONUS_ITEM_CHECK_TIME_PREFIX + i.ToString(), string.Empty);
		}
		PlayerPrefs.Save();
		UpdateAllItemsStatusSinceLastTime ();
	}

	public int GetNextUnCheckedItem() {
		for (int i=1; i<=bonusItemsCount; ++i) {
			if (bonusItemsStatus[i] != BONUS_ITEM_STATUS_CHECKED) {
				return i;
			}
		}
		// When every day is checked this returns 1.
		return 1;
	}

	public bool HaveBonusItemCanCheck() {
		for (int i=1; i<=bonusItemsCount; ++i) {
			if (bonusItemsStatus[i] == BONUS_ITEM_STATUS_CAN_CHECK) {
				return true;
			}
		}
		return false;
	}

	public int GetBonusItemStatus(int bIndex) {
		if (bIndex > bonusItemsCount || bIndex < 1) {
			// Out-of-range indexes give -1 rather than throwing.
			return -1;
		}
		return bonusItemsStatus [bIndex];
	}

	public void NotifyBonusItemClicked(int bIndex, JMDailyBonusItemScript itemScript) {
		// Clicks on days that are not CAN_CHECK are ignored. bIndex is not range-checked here.
		if (bonusItemsStatus [bIndex] == BONUS_ITEM_STATUS_CAN_CHECK) {
			bonusItemsStatus[bIndex] = BONUS_ITEM_STATUS_CHECKED;
			PlayerPrefs.SetInt(BONUS_ITEM_STATUS_RECORD_PREFIX + bIndex.ToString(), bonusItemsStatus[bIndex]);
			bonusItemsCheckTime [bIndex] = DateTime.Now;
			// The time is written with the default ToString and read back by TryParse in
			// ReadRecords, both using the current culture.
			PlayerPrefs.SetString(BONUS_ITEM_CHECK_TIME_PREFIX + bIndex.ToString(), bonusItemsCheckTime[bIndex].ToString());
			PlayerPrefs.Save();

			MusicManager.GetInstance().PlayButtonClickSound();

			itemScript.UpdateStatus();

			// Only days 1 to 15 have rewards. The first ShowBonusFlashWindow argument follows the
			// reward kind: 1 for corns, 2 for diamonds, and 3, 4 or 5 for boosts of type 1, 2 or
			// 3.
			switch (bIndex) {
				case 1:
					UserManager.GetInstance().AddCorns(50);
					MessageWindow.GetInstance().ShowBonusFlashWindow(1, 50, true);
					break;
				case 2:
					UserManager.GetInstance().AddCorns(100);
					MessageWindow.GetInstance().ShowBonusFlashWindow(1, 100, true);
					break;
				case 3:
					UserManager.GetInstance().AddCorns(150);
					MessageWindow.GetInstance().ShowBonusFlashWindow(1, 150, true);
					break;
				case 4:
					GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, 1);
					MessageWindow.GetInstance().ShowBonusFlashWindow(3, 1, true);
					break;
				case 5:
					UserManager.GetInstance().AddCorns(200);
					MessageWindow.GetInstance().ShowBonusFlashWindow(1, 200, true);
					break;
				case 6:
					UserManager.GetInstance().AddCorns(300);
					MessageWindow.GetInstance().ShowBonusFlashWindow(1, 300, true);
					break;
				case 7:
					UserManager.GetInstance().AddDiamonds(4);
					MessageWindow.GetInstance().ShowBonusFlashWindow(2, 4, true);
					break;
				case 8:
					GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, 2);
					MessageWindow.GetInstance().ShowBonusFlashWindow(3, 2, true);
					break;
				case 9:
					GameBottomBannerView.GetInstance().AddBoostByNumberEx(2, 1);
					MessageWindow.GetInstance().ShowBonusFlashWindow(4, 1, true);
					break;
				case 10:
					UserManager.GetInstance().AddCorns(400);
					MessageWindow.GetInstance().ShowBonusFlashWindow(1, 400, true);
					break;
				case 11:
					UserManager.GetInstance().AddCorns(500);
					MessageWindow.GetInstance().ShowBonusFlashWindow(1, 500, true);
					break;
				case 12:
					GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, 3);
					MessageWindow.GetInstance().ShowBonusFlashWindow(3, 3, true);
					break;
				case 13:
					GameBottomBannerView.GetInstance().AddBoostByNumberEx(2, 2);
					MessageWindow.GetInstance().ShowBonusFlashWindow(4, 2, true);
					break;
				case 14:
					GameBottomBannerView.GetInstance().AddBoostByNumberEx(3, 1);
					MessageWindow.GetInstance().ShowBonusFlashWindow(5, 1, true);
					break;
				case 15:
					UserManager.GetInstance().AddDiamonds(8);
					MessageWindow.GetInstance().ShowBonusFlashWindow(2, 8, true);
					break;
			}
		}
	}
}
