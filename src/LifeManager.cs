/*
 * Tracks the player's lives and stores them in PlayerPrefs: current and maximum count, the time of
 * the last regenerated life, an unlimited-lives flag and a first-failure grace state. While below
 * the maximum, one life returns every 30 minutes, both in Update while running and in ReadRecords
 * for time spent away, which runs at Start and on resume. After the first stage failure, a
 * 60-minute window makes lives act unlimited: CurrentLives reports 99, LifeFull is true and
 * UseLife does nothing. Times are saved with DateTime.ToString and read back with DateTime.Parse,
 * so both use the current culture. GetInstance returns the component whose Start ran last, and
 * null before any has.
 */
using System;
using UnityEngine;

public class LifeManager : MonoBehaviour
{
	private static LifeManager _instance;

	private const int LIFE_GROW_TIME_MINUTE = 30;

	private const int FIRST_FAILED_TIME_MINUTE = 60;

	private int maxLivesCount;

	private int currentLives;

	private int noLifeLimit;

	private const string FIRST_FAILED_TRAINED = "FirstFailedTraindRecord";

	private const string FIRST_FAILED_RECORD = "FirstFailedRecord";

	private const string FIRST_FAILED_TIME_RECORD = "FirstFailedTimeRecord";

	private const string LAST_LIFE_TIME_RECORD = "LastLifeTimeRecord";

	private const string LIFE_COUNT_RECORD = "LifeCountRecord";

	private const string LIFE_MAX_COUNT_RECORD = "LifeMaxCountRecord";

	private const string NO_LIFE_LIMIT_RECORD = "NoLifeLimitRecord";

	private DateTime lastLifeTime;

	private DateTime currentTime;

	private DateTime firstFailedTime;

	private int firstFailed;

	private bool firstFailling;

	private int firstFailedTraind;

	private void Start()
	{
		LifeManager._instance = this;
		this.ReadRecords();
	}

	/// <summary>
	/// Only the first-failure keys are cleared, and neither the in-memory fields nor
	/// PlayerPrefs.Save are touched, so the change shows after the next ReadRecords.
	/// </summary>
	public void ResetRecords()
	{
		PlayerPrefs.SetInt("FirstFailedTraindRecord", 0);
		PlayerPrefs.SetInt("FirstFailedRecord", 0);
		PlayerPrefs.SetString("FirstFailedTimeRecord", string.Empty);
	}

	private void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			return;
		}
		// Re-reading on resume credits lives regenerated while the app was paused.
		this.ReadRecords();
	}

	private void Update()
	{
		this.currentTime = DateTime.Now;
		if (this.currentLives < this.maxLivesCount)
		{
			TimeSpan timeSpan = this.currentTime.Subtract(this.lastLifeTime);
			// Once 30 minutes pass, lastLifeTime jumps to now, so any seconds beyond the 30
			// minutes are dropped; ReadRecords instead advances by exact 30-minute multiples.
			if (timeSpan.TotalMinutes >= 30.0)
			{
				this.currentLives++;
				this.lastLifeTime = this.currentTime;
				PlayerPrefs.SetInt("LifeCountRecord", this.currentLives);
				PlayerPrefs.SetString("LastLifeTimeRecord", this.lastLifeTime.ToString());
				PlayerPrefs.Save();
			}
		}
		// The grace state is recomputed each frame from firstFailedTime; a failure at 10:00 keeps
		// it true until 10:59:59. NotifyStageFailed only records a failure while firstFailed is 0,
		// so the window opens once unless the records are reset.
		if (this.firstFailed == 1)
		{
			int totalMinutes = (int)this.currentTime.Subtract(this.firstFailedTime).TotalMinutes;
			if (totalMinutes < 60)
			{
				this.firstFailling = true;
			}
			else
			{
				this.firstFailling = false;
			}
		}
		else
		{
			this.firstFailling = false;
		}
	}

	public static LifeManager GetInstance()
	{
		return LifeManager._instance;
	}

	public void GetTimeSinceLastGame(out int m, out int s)
	{
		// When lives are full, both outputs are zero; otherwise they count down to the next life,
		// so 12 minutes 20 seconds since lastLifeTime gives m = 30 - 12 - 1 = 17 and s = 60 - 20 =
		// 40.
		if (this.currentLives >= this.maxLivesCount)
		{
			m = (s = 0);
			return;
		}
		this.currentTime = DateTime.Now;
		m = (int)this.currentTime.Subtract(this.lastLifeTime).TotalMinutes;
		s = (int)this.currentTime.Subtract(this.lastLifeTime).TotalSeconds % 60;
		m = 30 - m - 1;
		s = 60 - s;
	}

	public string GetTimeSinceLastGameEx()
	{
		// The grace window is checked first, so during it the text counts down to the window's end
		// even when lives are full or unlimited.
		if (!this.IsFirstFailling())
		{
			if (this.currentLives >= this.maxLivesCount || this.IsNoLifeLimit())
			{
				return "充满";
			}
			this.currentTime = DateTime.Now;
			int totalMinutes = (int)this.currentTime.Subtract(this.lastLifeTime).TotalMinutes;
			int seconds = (int)this.currentTime.Subtract(this.lastLifeTime).TotalSeconds % 60;
			int minutesLeft = 30 - totalMinutes - 1;
			return minutesLeft.ToString("00") + ":" + (60 - seconds).ToString("00");
		}
		this.currentTime = DateTime.Now;
		int failedMinutes = (int)this.currentTime.Subtract(this.firstFailedTime).TotalMinutes;
		int failedSeconds = (int)this.currentTime.Subtract(this.firstFailedTime).TotalSeconds % 60;
		// Five minutes ten seconds after the failure gives 60 - 5 - 1 = 54 and 60 - 10 = 50, shown
		// as "54:50".
		int graceMinutesLeft = 60 - failedMinutes - 1;
		return graceMinutesLeft.ToString("00") + ":" + (60 - failedSeconds).ToString("00");
	}

	public string GetTimeSinceLastGame()
	{
		if (this.currentLives >= this.maxLivesCount || this.IsNoLifeLimit())
		{
			return "充满";
		}
		this.currentTime = DateTime.Now;
		int totalMinutes = (int)this.currentTime.Subtract(this.lastLifeTime).TotalMinutes;
		int seconds = (int)this.currentTime.Subtract(this.lastLifeTime).TotalSeconds % 60;
		int minutesLeft = 30 - totalMinutes - 1;
		return minutesLeft.ToString("00") + ":" + (60 - seconds).ToString("00");
	}

	public bool LifeFull
	{
		get
		{
			// True during the grace window or with unlimited lives, even when the stored count is
			// below the maximum.
			return this.IsFirstFailling() || this.IsNoLifeLimit() || this.currentLives >= this.maxLivesCount;
		}
	}

	public int CurrentLives
	{
		get
		{
			// 99 is only a reported value; the stored currentLives is not changed in these states.
			if (this.IsFirstFailling())
			{
				return 99;
			}
			if (this.IsNoLifeLimit())
			{
				return 99;
			}
			return this.currentLives;
		}
	}

	public int MaxLives
	{
		get
		{
			return this.maxLivesCount;
		}
	}

	/// <summary>
	/// Overwrites both values, so it can also lower the maximum, and always leaves lives full.
	/// </summary>
	public void SetMaxLivesTo(int t)
	{
		this.maxLivesCount = t;
		this.currentLives = t;
		PlayerPrefs.SetInt("LifeCountRecord", this.currentLives);
		PlayerPrefs.SetInt("LifeMaxCountRecord", this.maxLivesCount);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Only raises the maximum; full lives stay full, otherwise the difference is added, so max 5
	/// with 2 lives expanded to 7 gives 4.
	/// </summary>
	public void ExpandMaxLivesTo(int t)
	{
		if (t <= this.maxLivesCount)
		{
			return;
		}
		if (this.currentLives == this.maxLivesCount)
		{
			this.maxLivesCount = t;
			this.currentLives = this.maxLivesCount;
		}
		else
		{
			int extraLives = t - this.maxLivesCount;
			this.maxLivesCount = t;
			this.currentLives += extraLives;
		}
		PlayerPrefs.SetInt("LifeCountRecord", this.currentLives);
		PlayerPrefs.SetInt("LifeMaxCountRecord", this.maxLivesCount);
		PlayerPrefs.Save();
		this.SetLifeFullLocalNotification();
	}

	private void SetLifeFullLocalNotification()
	{
	}

	public void RefillLives()
	{
		if (this.currentLives < this.maxLivesCount)
		{
			this.currentLives = this.maxLivesCount;
		}
		PlayerPrefs.SetInt("LifeCountRecord", this.currentLives);
		PlayerPrefs.Save();
		this.SetLifeFullLocalNotification();
	}

	public void AddLife(int n)
	{
		Debug.Log("AddLife  enter  ========= ");
		// Lives can go above the maximum here, and the check after saving only affects the
		// notification call.
		this.currentLives += n;
		if (this.currentLives > 999)
		{
			this.currentLives = 0;
		}
		PlayerPrefs.SetInt("LifeCountRecord", this.currentLives);
		PlayerPrefs.Save();
		if (this.currentLives >= this.maxLivesCount)
		{
			return;
		}
		this.SetLifeFullLocalNotification();
	}

	public void IncreaseMaxLifeByOne()
	{
		this.ExpandMaxLivesTo(this.maxLivesCount + 1);
	}

	/// <summary>
	/// Does not call SetLifeFullLocalNotification, unlike the other refill methods.
	/// </summary>
	public void AddLifeToFull()
	{
		if (this.currentLives >= this.maxLivesCount)
		{
			return;
		}
		Debug.Log("AddLife  enter  ========= ");
		this.currentLives = this.maxLivesCount;
		PlayerPrefs.SetInt("LifeCountRecord", this.currentLives);
		PlayerPrefs.Save();
	}

	public void AddLife()
	{
		if (this.currentLives >= this.maxLivesCount)
		{
			return;
		}
		Debug.Log("AddLife  enter  ========= ");
		this.currentLives++;
		PlayerPrefs.SetInt("LifeCountRecord", this.currentLives);
		PlayerPrefs.Save();
		this.SetLifeFullLocalNotification();
	}

	public void TestSetLiveEmpty()
	{
		this.currentLives = 0;
		PlayerPrefs.SetInt("LifeCountRecord", this.currentLives);
		PlayerPrefs.Save();
	}

	public void SetFirstFailedTrained()
	{
		this.firstFailedTraind = 1;
		PlayerPrefs.SetInt("FirstFailedTraindRecord", 1);
		PlayerPrefs.Save();
	}

	public bool IsFirstFailedTrained()
	{
		return this.firstFailedTraind == 1;
	}

	public bool IsFirstFailling()
	{
		return this.firstFailling;
	}

	public void NotifyStageFailed()
	{
		if (this.firstFailed == 0)
		{
			this.firstFailed = 1;
			this.firstFailling = true;
			this.firstFailedTime = DateTime.Now;
			PlayerPrefs.SetInt("FirstFailedRecord", this.firstFailed);
			PlayerPrefs.SetString("FirstFailedTimeRecord", this.firstFailedTime.ToString());
			PlayerPrefs.Save();
		}
	}

	public void UseLife()
	{
		Debug.Log("LifeManager  UseLife   noLifeLimit=" + this.noLifeLimit);
		// Unlimited lives, the grace window and an empty count all leave lives untouched.
		if (this.noLifeLimit == 1)
		{
			return;
		}
		if (this.IsFirstFailling())
		{
			return;
		}
		if (this.currentLives <= 0)
		{
			return;
		}
		// Spending from a full count starts the regeneration timer now; below full, the timer
		// keeps counting from its earlier start.
		if (this.currentLives == this.maxLivesCount)
		{
			this.currentLives--;
			this.SaveLastLifeTime();
		}
		else
		{
			this.currentLives--;
		}
		Debug.Log("UseLife  enter  ========= ");
		PlayerPrefs.SetInt("LifeCountRecord", this.currentLives);
		PlayerPrefs.Save();
		this.SetLifeFullLocalNotification();
	}

	private void SaveLastLifeTime()
	{
		this.lastLifeTime = DateTime.Now;
		PlayerPrefs.SetString("LastLifeTimeRecord", this.lastLifeTime.ToString());
		PlayerPrefs.Save();
	}

	public void ReadRecords()
	{
		this.maxLivesCount = PlayerPrefs.GetInt("LifeMaxCountRecord", 0);
		// A missing or non-positive maximum is treated as a first run; the early return skips
		// loading the unlimited and first-failure fields, which keep their in-memory values.
		if (this.maxLivesCount <= 0)
		{
			Debug.Log("LifeManager   ReadRecords  use default");
			this.InitDefaultRecords();
			return;
		}
		this.currentLives = PlayerPrefs.GetInt("LifeCountRecord");
		if (this.currentLives < this.maxLivesCount)
		{
			// Regenerated lives are capped at the maximum, so any overflow from a long absence is
			// lost.
			this.currentLives += this.GetAndUpdateLifeGrowSinceLastGame();
			if (this.currentLives > this.maxLivesCount)
			{
				this.currentLives = this.maxLivesCount;
			}
			PlayerPrefs.SetInt("LifeCountRecord", this.currentLives);
			PlayerPrefs.Save();
		}
		this.noLifeLimit = PlayerPrefs.GetInt("NoLifeLimitRecord", 0);
		this.firstFailed = PlayerPrefs.GetInt("FirstFailedRecord", 0);
		string failedTimeText = PlayerPrefs.GetString("FirstFailedTimeRecord", string.Empty);
		if (failedTimeText.Equals(string.Empty))
		{
			// Without a saved failure time, 1970 is used, which puts the grace window long in the
			// past.
			this.firstFailedTime = new DateTime(1970, 1, 1);
		}
		else
		{
			this.firstFailedTime = DateTime.Parse(failedTimeText);
		}
		this.firstFailedTraind = PlayerPrefs.GetInt("FirstFailedTraindRecord", 0);
	}

	public bool IsNoLifeLimit()
	{
		return this.noLifeLimit == 1;
	}

	public void EnableNoLifeLimit()
	{
		this.noLifeLimit = 1;
		PlayerPrefs.SetInt("NoLifeLimitRecord", this.noLifeLimit);
		PlayerPrefs.Save();
		// The refill is set only in memory; LifeCountRecord is not saved here.
		this.currentLives = this.maxLivesCount;
	}

	/// <summary>
	/// Returns how many whole 30-minute periods passed since the saved last-life time and moves
	/// that time forward by them. For example, 10:00 to 11:15 is 75 minutes, giving 2 lives and a
	/// new time of 11:00, so 15 minutes carry toward the next life. With no saved time it returns 0
	/// and leaves lastLifeTime unchanged.
	/// </summary>
	private int GetAndUpdateLifeGrowSinceLastGame()
	{
		string lastTimeText = PlayerPrefs.GetString("LastLifeTimeRecord", string.Empty);
		if (lastTimeText.Equals(string.Empty))
		{
			return 0;
		}
		this.lastLifeTime = DateTime.Parse(lastTimeText);
		DateTime t = DateTime.Now;
		int totalMinutes = (int)t.Subtract(this.lastLifeTime).TotalMinutes;
		int livesGrown = totalMinutes / 30;
		if (livesGrown > 0)
		{
			this.lastLifeTime = this.lastLifeTime.AddMinutes((double)(livesGrown * 30));
			PlayerPrefs.SetString("LastLifeTimeRecord", this.lastLifeTime.ToString());
			PlayerPrefs.Save();
		}
		return livesGrown;
	}

	private void InitDefaultRecords()
	{
		// The first-run default is five lives, starting full.
		this.maxLivesCount = 5;
		this.currentLives = this.maxLivesCount;
		PlayerPrefs.SetInt("LifeMaxCountRecord", this.maxLivesCount);
		PlayerPrefs.SetInt("LifeCountRecord", this.currentLives);
		PlayerPrefs.Save();
	}
}
