/*
 * Reports whether the review reward was given, read from PlayerPrefs through one lazily created
 * instance.
 */
using UnityEngine;

public class UserRewardManager
{
	private static UserRewardManager _instance = null;

	public const string REVIEW_REWARDED_RECORD = "ReviewRewardedRecord";

	public static UserRewardManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = new UserRewardManager();
		}
		return _instance;
	}

	public bool ReviewRewarded
	{
		// A missing key reads as 0, so only a stored 1 counts as rewarded.
		get { return PlayerPrefs.GetInt(REVIEW_REWARDED_RECORD, 0) == 1; }
	}
}
