using UnityEngine;

/// <summary>
/// The in-game booster bar, children boost1 to boost5 (InvokeMagicBoosterAt's indexes), each a
/// sprite with a child countLabel. Counts are kept in PlayerPrefs.
/// </summary>
public class GameBottomBannerView : MonoBehaviour
{
	private static GameBottomBannerView _instance;

	public const int BOOST_NUM = 5;
	public const string BOOST_COUNT_RECORD_PREFIX = "BoostCountRecordPrefix";
	public const string BOOST_HINT_RECORD_PREFIX = "BoostHintRecordPrefix";

	// The banner hides this far below its shown place, as far as the top banner hides above.
	private const float HIDE_OFFSET_Y = 350.0f;
	public float tweenTime = 0.6f;

	private float origShowPosY;
	// The booster (2 to 4) waiting for a tap on a cube; 0 for none.
	private int _selectedBoost;
	private int[] _boostCounts = new int[BOOST_NUM + 1];
	private UISprite[] _boostIcons = new UISprite[BOOST_NUM + 1];
	private UILabel[] _boostLabels = new UILabel[BOOST_NUM + 1];

	// Boosters 1 to 4 have a "tap the new booster" training text.
	private string[] _boostHints = new string[] {
		MessageWindow.MESSAGE_TRAINING_BOOSTER_EX_1,
		MessageWindow.MESSAGE_TRAINING_BOOSTER_EX_2,
		MessageWindow.MESSAGE_TRAINING_BOOSTER_EX_3,
		MessageWindow.MESSAGE_TRAINING_BOOSTER_EX_4 };

	public static GameBottomBannerView GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
		// The scene places the banner where it shows on a 640x960 screen; it starts hidden.
		origShowPosY = transform.localPosition.y;
		transform.localPosition = new Vector3(transform.localPosition.x, origShowPosY - HIDE_OFFSET_Y, transform.localPosition.z);

		for (int i = 1; i <= BOOST_NUM; i++)
		{
			Transform b = transform.Find("boost" + i);
			_boostIcons[i] = b.GetComponent(typeof(UISprite)) as UISprite;
			_boostLabels[i] = b.Find("countLabel").GetComponent(typeof(UILabel)) as UILabel;
			_boostCounts[i] = PlayerPrefs.GetInt(BOOST_COUNT_RECORD_PREFIX + i, 0);
			_boostLabels[i].text = _boostCounts[i].ToString();
		}
	}

	private float ShowPosY()
	{
		// Pinned to the bottom edge, and lifted above the ad banner when one is shown.
		return origShowPosY - MyUIRoot.GetInstance().GetMagicHeight() + (AdBannerManager.WillDisplayAD() ? AdBannerManager.DEFINE_BANNER_HEIGHT : 0);
	}

	public void ShowWindow()
	{
		ResetAllBoosters();
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x, ShowPosY(), transform.localPosition.z), "time", tweenTime, "islocal", true));
	}

	public void HideWindow()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x, ShowPosY() - HIDE_OFFSET_Y, transform.localPosition.z), "time", tweenTime, "islocal", true));
	}

	public void UseBoost(int boostIndex)
	{
		SetBoostCount(boostIndex, _boostCounts[boostIndex] - 1);
	}

	public void AddBoostByNumberEx(int boostIndex, int number)
	{
		SetBoostCount(boostIndex, _boostCounts[boostIndex] + number);
	}

	private void SetBoostCount(int boostIndex, int count)
	{
		_boostCounts[boostIndex] = count;
		PlayerPrefs.SetInt(BOOST_COUNT_RECORD_PREFIX + boostIndex, count);
		PlayerPrefs.Save();
		_boostLabels[boostIndex].text = count.ToString();
	}

	/// <summary>
	/// Once a booster has been used, no booster stays armed: hammer mode ends and every booster
	/// shows unselected.
	/// </summary>
	public void ResetAllBoosters()
	{
		GameEngine.GetInstance().ChuiMode = false;
		_selectedBoost = 0;
		for (int i = 1; i <= BOOST_NUM; i++)
		{
			_boostIcons[i].color = new Color(1f, 1f, 1f, 1f);
		}
	}

	void Update()
	{
		// The hammer marker is on the board only in hammer mode.
		if (!GameEngine.GetInstance().ChuiMode)
		{
			ChuiScript.GetInstance().transform.localPosition = new Vector3(10000f, 10000f, -2f);
		}
	}

	/// <summary>
	/// A tap on boostN (its UIButtonMessage): 5 adds moves at once, 1 starts hammer mode (each
	/// strike costs coins), 2 to 4 wait for a tap on a cube. A booster that cannot be paid for
	/// opens its purchase window.
	/// </summary>
	void OnBoostClick(GameObject button)
	{
		int i = int.Parse(button.name.Substring(5));
		// The booster hint asks for this tap.
		MessageWindow.GetInstance().CloseBoostTrainingWindow();
		if (i == 1 ? PlayerPrefs.GetInt(UserManager.CORNS_RECORD, 0) < UserManager.GetInstance().CHUI_COST_CORNS : _boostCounts[i] <= 0)
		{
			MessageWindow.GetInstance().ShowBoostPurchaseWindow(i);
			return;
		}
		ResetAllBoosters();
		if (i == 5)
		{
			UseBoost(5);
			GameEngine.GetInstance().InvokeMagicBoosterAt(5, 0, 0);
			GameTopBannerView.GetInstance().UpdateMoves();
			return;
		}
		_boostIcons[i].color = new Color(0.5f, 0.5f, 0.5f, 1f);
		if (i == 1)
		{
			GameEngine.GetInstance().ChuiMode = true;
			GameEngine.GetInstance().ChuiX = -1;
			return;
		}
		_selectedBoost = i;
		GameEngine.GetInstance().ShowGameBackgroundParticle();
		MessageWindow.GetInstance().ShowTouchToUseWindow();
	}

	/// <summary>
	/// Fires the selected booster at the tapped cube; false when none is selected.
	/// </summary>
	public bool InvokeSelectedBoostAt(GameCube cube)
	{
		int i = _selectedBoost;
		if (i == 0)
		{
			return false;
		}
		_selectedBoost = 0;
		// InvokeMagicBoosterAt spends booster 3 itself.
		if (i != 3)
		{
			UseBoost(i);
		}
		GameEngine.GetInstance().InvokeMagicBoosterAt(i, cube.GetCOX(), cube.GetCOY(), cube.GetCubeType());
		return true;
	}

	/// <summary>
	/// The first time the player holds a booster, the booster training points at it, once.
	/// </summary>
	public void CheckBoostHint()
	{
		for (int i = 1; i <= _boostHints.Length; i++)
		{
			if (_boostCounts[i] > 0 && PlayerPrefs.GetInt(BOOST_HINT_RECORD_PREFIX + i, 0) == 0)
			{
				PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + i, 1);
				PlayerPrefs.Save();
				// Placed in the 640x960 layout; the window itself moves it to the screen's bottom.
				Vector3 p = _boostIcons[i].transform.localPosition;
				MessageWindow.GetInstance().ShowBoostTrainingWindow(_boostHints[i - 1], (int)p.x, (int)(origShowPosY + p.y));
				return;
			}
		}
	}
}
