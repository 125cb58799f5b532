using UnityEngine;

/// <summary>
/// The stage being played and the player's coins ("corns") and diamonds, which are kept in
/// PlayerPrefs and shown on the two labels.
/// </summary>
public class UserManager : MonoBehaviour
{
	private static UserManager _instance;

	public const string CORNS_RECORD = "UserCornsRecord";
	public const string DIAMONDS_RECORD = "UserDiamondsRecord";
	// The key and default AdBannerManager keeps its no-ads flag under.
	private const string AD_DISABLED_RECORD = "AdDisabled";

	// 600 coins buy 3 hammers (MessageWindow.MESSAGE_BUY_BOOSTER_2).
	public int CHUI_COST_CORNS = 200;

	public int Stage;

	public UILabel cornsLabel;
	public UILabel diamondsLabel;
	// The lives and the time to the next life on the map's top bar: LifeManager keeps them, nothing
	// else shows them.
	public UILabel livesLabel;
	public UILabel lifeTimeLabel;

	public static UserManager GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
		Stage = StageManager.HighestStage + 1;
		UpdateLabels();
	}

	void Update()
	{
		livesLabel.text = LifeManager.GetInstance().CurrentLives.ToString();
		lifeTimeLabel.text = LifeManager.GetInstance().GetTimeSinceLastGameEx();
	}

	public bool AdDisabled
	{
		get { return PlayerPrefs.GetInt(AD_DISABLED_RECORD, AdBannerManager.DEFAULT_DISABLE_AD_FLAG) == 1; }
	}

	public void AddCorns(int amt)
	{
		SaveRecord(CORNS_RECORD, PlayerPrefs.GetInt(CORNS_RECORD, 0) + amt);
	}

	public void UseCorns(int amt)
	{
		SaveRecord(CORNS_RECORD, PlayerPrefs.GetInt(CORNS_RECORD, 0) - amt);
	}

	public void AddDiamonds(int amt)
	{
		SaveRecord(DIAMONDS_RECORD, PlayerPrefs.GetInt(DIAMONDS_RECORD, 0) + amt);
	}

	private void SaveRecord(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
		UpdateLabels();
	}

	private void UpdateLabels()
	{
		cornsLabel.text = PlayerPrefs.GetInt(CORNS_RECORD, 0).ToString();
		diamondsLabel.text = PlayerPrefs.GetInt(DIAMONDS_RECORD, 0).ToString();
	}
}
