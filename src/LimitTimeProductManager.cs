/*
 * Runs a time-limited offer that lasts OFFER_LAST_TIME seconds from a start time kept in
 * PlayerPrefs. CheckLimitOffer starts an offer when a stage number matches a trigger level, and it
 * saves the start time and the offer index. Each frame, Update works out whether the offer is
 * still valid and how many seconds are left, and while it is valid it shows the icon and a
 * countdown label. GetOfferNums derives seven amounts from the offer index.
 */
using UnityEngine;
using System;

public class LimitTimeProductManager : MonoBehaviour {
	private static LimitTimeProductManager _instance;
	
	public GameObject iconObj;
	public UILabel timeLabel;
	
	public const string LIMIT_OFFER_RECORD_TYPE = "LimitOfferRecordType";
	public const string LIMIT_OFFER_RECORD_TIME = "LimitOfferRecordTime";
	
	private DateTime offerStartTime;
	private int offerIndex;
	private bool offerNotified;
	private bool offerValid;
	private double _offerTimeLeft;
	
	private int[] offerTriggerLevel = new int[]{10, 18, 26, 39, 52, 78, 91, 114, 137, 160, 183, 206, 229, 242, 265, 290};
	
	public const int OFFER_LAST_TIME = 28800;	//8个小时
	
	public bool OfferNotifyed {
		set { offerNotified = value; }
		get { return offerNotified; }
	}
	
	// Use this for initialization
	void Start () {
		_instance = this;
		
		offerNotified = false;
		string stimeRecord = PlayerPrefs.GetString(LIMIT_OFFER_RECORD_TIME, string.Empty);
		if (stimeRecord.Equals(string.Empty))
		{
			// With no saved record, the start time is set far in the past, so the offer reads as
			// expired.
			offerStartTime = new DateTime(2000, 1, 1);
		}
		else
		{
			offerStartTime = DateTime.Parse(stimeRecord);
		}
		
		offerIndex = PlayerPrefs.GetInt(LIMIT_OFFER_RECORD_TYPE, 1);
	}
	
	public void EnalbeOfferWithIndex(int iii)
	{
		offerStartTime = DateTime.Now;
		offerIndex = iii;
		
		PlayerPrefs.SetString(LIMIT_OFFER_RECORD_TIME, offerStartTime.ToString());
		PlayerPrefs.SetInt(LIMIT_OFFER_RECORD_TYPE, offerIndex);
		PlayerPrefs.Save();
		
		offerNotified = false;
	}
	
	public void DisalbeCurrentOffer()
	{
		// Moves the start time back to the past value so that Update marks the offer expired; the
		// index is kept.
		offerStartTime = new DateTime(2000, 1, 1);
		
		PlayerPrefs.SetString(LIMIT_OFFER_RECORD_TIME, offerStartTime.ToString());
		PlayerPrefs.SetInt(LIMIT_OFFER_RECORD_TYPE, offerIndex);
		PlayerPrefs.Save();
		
		offerNotified = false;
	}
	
	public bool IsOfferEnable()
	{
		return offerValid;
	}
	
	public static LimitTimeProductManager GetInstance()
	{
		return _instance;
	}
	
	public string GetTimeLeftString()
	{
		// For example, 3725 seconds left gives 01:02:05.
		int hour = (int)(_offerTimeLeft / 3600.0);
		int minute = (int)(_offerTimeLeft / 60.0) % 60;
		int seconds = (int)(_offerTimeLeft % 60.0);
		
		return hour.ToString("00") + ":" + minute.ToString("00") + ":" + seconds.ToString("00");
	}
	
	// Update is called once per frame
	void Update () {
		DateTime now = DateTime.Now;
		double dd = now.Subtract(offerStartTime).TotalSeconds;
		
		// _offerTimeLeft is only updated while the offer is valid, so it keeps its last value
		// after expiry.
		if (dd >= OFFER_LAST_TIME)
		{
			offerValid = false;
		}
		else
		{
			offerValid = true;
			_offerTimeLeft = OFFER_LAST_TIME - dd;
		}
		
		//refresh UI
		if (offerValid)
		{
			iconObj.SetActive(true);
			timeLabel.text = GetTimeLeftString();
		}
		else
		{
			iconObj.SetActive(false);
		}
	}

	public void GetOfferNums(out int n1, out int n2, out int n3, out int n4, out int n5, out int n6, out int n7)
	{
		n1 = n2 = n3 = n4 = n5 = n6 = n7 = 0;
		
		// With offerIndex 3 the results are n1 33, n2 350, n3 4, n4 2, n5 1, n6 1 and n7 2,
		// because the divisions are integer divisions.
		n1 = 30 + offerIndex;
		n2 = 200 + offerIndex * 50;
		
		n3 = 1 + offerIndex;
		
		n4 = 1 + offerIndex / 3;
		n5 = 1 + offerIndex / 4;
		n6 = 1 + offerIndex / 5;
		
		n7 = 1 + offerIndex / 3;
	}
	
	public void CheckLimitOffer(int stage)
	{
		for(int i = 0; i < offerTriggerLevel.Length; i++)
		{
			if (stage == offerTriggerLevel[i])
			{
				// The offer index is the trigger's position plus one, so stage 10 gives index 1
				// and stage 290 gives index 16.
				EnalbeOfferWithIndex(i + 1);
				break;
			}
		}
	}
}
