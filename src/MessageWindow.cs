/*
 * Creates, animates and destroys the game's popup windows, banners and tutorial hints as children
 * of this object, and keeps the per-stage tutorial state. Most Show methods return early if their
 * window already exists. They call Hide to fly out the shared warning/message window, instantiate
 * a prefab above the screen, and start an iTween chain. The chain's onComplete callbacks, found by
 * method name on this object, drop the window in, let it settle with an elastic ease and then grow
 * its close button. Close methods tween the window away or destroy it outright, clear its field
 * and call CloseDialog; several close paths then notify GameEngine so play can go on. Update
 * counts frames to auto-close the stage target and splash time banners, and a static instance set
 * in Start gives other classes access.
 */
using UnityEngine;

public class MessageWindow : MonoBehaviour {

	/// <summary>
	/// Prefabs assigned in the Unity inspector, one per window kind; each Show method instantiates
	/// one of these. Object.Instantiate throws on an unassigned slot, so a missing prefab fails
	/// only when that particular window is first requested.
	/// </summary>
	public GameObject messageWindowPrefab;
	public GameObject warningWindowPrefab;
	public GameObject purchaseDiamondsWindowPrefab;
	public GameObject purchaseCoinsWindowPrefab;
	public GameObject lifePurchaseWindowPrefab;
	public GameObject stageFailedWindowPrefab;
	public GameObject stageVictoryWindowPrefab;
	public GameObject friendAppRequestWindowPrefab;
	public GameObject settingWindowPrefab;
	public GameObject duihuanWindowPrefab;
	public GameObject houseAdWindowPrefab;
	public GameObject crossPromitionWindowPrefab;
	public GameObject miikWindowPrefab;
	public GameObject dailySpinWindowPrefab;
	public GameObject limitOfferWindowPrefab;
	public GameObject stageTargetBannerPrefab;
	public GameObject splashTimeBannerPrefab;
	public GameObject pauseWindowPrefab;
	public GameObject reviewWindowPrefab;
	public GameObject purchaseBoosterWindowPrefab;
	public GameObject trainingBoosterPrefab;
	public GameObject boostPurchasePrefab;
	public GameObject emailWindowPrefab;
	public GameObject firstPurchaseWindowPrefab;
	public GameObject fMessageWindowPrefab;
	public GameObject trainingWindowPrefab;
	public GameObject trainingWindowExPrefab;
	public GameObject trainingImageWindowExPrefab;
	public GameObject boostUnlockMessagePrefab;
	public GameObject boostTrainingPrefab;
	public GameObject bossStageSelectorWindowPrefab;
	public GameObject touchToUseWindowPrefab;
	public GameObject OutMovesWindowPrefab;
	public GameObject dailyBonusWindowPrefab;
	public GameObject bonusFlashWindowPrefab;
	public GameObject firstPurchaseFlashWindowPrefab;
	public GameObject christmasPurchaseWindowPrefab;
	public GameObject christmasPurchaseFlashWindowPrefab;
	public GameObject buyBoosterWindowPrefab;

	/// <summary>
	/// CloseDialog flies this object out and destroys it, while ShowWarning and ShowMessage destroy
	/// it at once instead. DialogOn reports whether it is set, and every null check on it below
	/// lets the close paths call CloseDialog without first testing it.
	/// </summary>
	private GameObject _dialog;
	
	
	
	/// <summary>
	/// One field per window kind. Each is non-null from the moment its Show method instantiates the
	/// prefab until its close path destroys the object. Show methods test these fields to refuse a
	/// second copy, so a window that is still shrinking away also blocks a new one until its close
	/// callback clears the field.
	/// </summary>
	private GameObject _diamondPurchaseWindow;
	private GameObject _coinsPurchaseWindow;
	private GameObject _lifePurchaseWindow;
	private GameObject _stageFailedWindow;
	private GameObject _stageVictoryWindow;
	private GameObject _stagePlayDialog;
	private GameObject _friendAppRequestWindow;
	private GameObject _backupDialog;
	private GameObject _settingWindow;
	private GameObject _duihuanWindow;
	private GameObject _houseAdWindow;
	private GameObject _crossPromotionWindow;
	private GameObject _miikWindow;
	private GameObject _dailySpinWindow;
	private GameObject _LimitOfferWindow;
	private GameObject _stageTargetBanner;
	private GameObject _splashTimeBannerObject;
	private GameObject _pauseWindow;
	private GameObject _reviewWindow;
	private GameObject _boostPurchaseWindow;
	private GameObject _purchaseBoosterWindow;
	private GameObject _trainingBoosterWindow;
	private GameObject _emailWindow;
	private GameObject _firstPurchaseWindow;
	private GameObject _fMessageWindow;
	private GameObject _trainingWindow;
	private GameObject _boostUnlockMessageWindow;
	private GameObject _boostTrainingWindow;
	private GameObject _bossStageSelectorWindow;
	private GameObject _touchToUseWindow;
	private GameObject _outMovesWindow;
	private GameObject _dailyBonusWindow;
	private GameObject _bonusFlashWindow;
	private GameObject _firstPurchaseFlashWindow;
	private GameObject _christmasPurchaseWindow;
	private GameObject _christmasPurchaseFlashWindow;
	private GameObject _buyBoosterWindow;
	
	/// <summary>
	/// Also passed below as the x position of two training banners, the stage 2 power-cube step and
	/// the stage 6 mud step, so changing this value moves those banners sideways by the same
	/// amount.
	/// </summary>
	private const int MESSAGE_WINOW_Z_BASE = -40;

	/// <summary>
	/// Depths paired with window kinds. The show and close methods write their z values as literals
	/// that match these entries, for example -58 for the boost purchase window and -73 for the
	/// flash windows, so editing a constant here does not move any window.
	/// </summary>
	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE = -58;

	private const int MESSAGE_WINDOW_Z_ORDER = -60;
	private const int MESSAGE_WINDOW_Z_SETTING_WINDOW = -80;
	private const int MESSAGE_WINDOW_Z_DUIHUAN_WINDOW = -80;
	private const int MESSAGE_WINDOW_Z_HOUSEAD_WINDOW = -80;
	private const int MESSAGE_WINDOW_Z_CROSSPROMOTION_WINDOW = -80;
	private const int MESSAGE_WINDOW_Z_ORDER_1 = -56;
	private const int MESSAGE_WINDOW_Z_ORDER_7 = -57;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_BOOSTER = -79;
	private const int MESSAGE_WINDOW_Z_ORDER_8 = -85;
	private const int MESSAGE_WINDOW_Z_ORDER_9 = -59;
	private const int MESSAGE_WINDOW_Z_ORDER_12 = -62;
	private const int MESSAGE_WINDOW_Z_ORDER_STAGE_VICTORY = -60;
	private const int MESSAGE_WINDOW_Z_ORDER_WARNING_WINDOW = -85;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE = -70;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_CORNS = -69;
	private const int MESSAGE_WINDOW_Z_ORDER_EMAIL = -56;
	private const int MESSAGE_WINDOW_Z_ORDER_FIRSTPURCHASE = -56;
	private const int MESSAGE_WINDOW_Z_ORDER_FACEBOOKMESSAGE = -56;
	private const int MESSAGE_WINDOW_Z_ORDER_WARNING = -85;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_COINS = -66;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS = -70;
	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_UNLOCK = -68;
	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_TRAINING = -61;
	private const int MESSAGE_WINDOW_Z_ORDER_BOSS_SELECTOR = -55;
	private const int MESSAGE_WINDOW_Z_ORDER_TOUCH_TO_USE = -54;
	private const int MESSAGE_WINDOW_Z_ORDER_OUT_MOVES = -58;
	
	private const int MESSAGE_WINDOW_Z_ORDER_TRAINING = -66;
	
	private const int MESSAGE_WINDOW_Z_DAILY_BONUS = -62;
	private const int MESSAGE_WINDOW_Z_ORDER_BONUS_FLASH = -73;
	private const int MESSAGE_WINDOW_Z_ORDER_FIRST_PURCHASE_SLASH = -73;
	

	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE = -56;
	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE_SLASH = -73;

	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_BUY_BOOSTER = -72;
	
	/// <summary>
	/// Public text constants to pass as message bodies. The methods in this class receive their
	/// text through parameters rather than reading these constants.
	/// </summary>
	public const string MESSAGE_UNLOCK_BOOSTER_1 = "新道具解锁：锤头。帮助你收集一个小动物。";
	public const string MESSAGE_UNLOCK_BOOSTER_2 = "新道具解锁：收割机。帮助你收集一行小动物。";
	public const string MESSAGE_UNLOCK_BOOSTER_3 = "新道具解锁：五彩箭。帮助你收集同一色的所有小动物。";
	public const string MESSAGE_UNLOCK_BOOSTER_4 = "新道具解锁：火箭。帮助你收集一行小动物。";
	public const string MESSAGE_UNLOCK_BOOSTER_5 = "新道具解锁：+3步。当前关卡的步数+3。";

	public const string MESSAGE_BUY_BOOSTER_1 = "当前关卡额外增加5步";
	public const string MESSAGE_BUY_BOOSTER_2 = "花费600金币购买3个锤头道具";
	public const string MESSAGE_BUY_BOOSTER_3 = "Reserved";
	public const string MESSAGE_BUY_BOOSTER_4 = "Reserved";
	

	public const string MESSAGE_QUIT_LEVEL = "放弃本局，你将会失去当前生命，确认？";

	public const string MESSAGE_QUIT_GAME = "确认要退出游戏吗？";

	public const string MESSAGE_ALL_LEVELS_CLEAR = "可以啊，已经通过所有关卡，新的版本会很快升级，请稍候！";

	public const string MESSAGE_TRAINING_BOOSTER_1 = "点击一个小动物来收集它";
	public const string MESSAGE_TRAINING_BOOSTER_2 = "点击一个小动物来收集那一行";
	public const string MESSAGE_TRAINING_BOOSTER_3 = "点击一个小动物来收集所有同色的那些小动物";
	public const string MESSAGE_TRAINING_BOOSTER_4 = "点击一个小动物来来使用";

	public const string MESSAGE_TRAINING_BOOSTER_EX_1 = "点击新道具“锤头”来使用";
	public const string MESSAGE_TRAINING_BOOSTER_EX_2 = "点击新道具“收割机”来使用";
	public const string MESSAGE_TRAINING_BOOSTER_EX_3 = "点击新道具“五彩箭”来使用";
	public const string MESSAGE_TRAINING_BOOSTER_EX_4 = "点击新道具“火箭”来使用";

	public const string MESSAGE_SHARE_REWARD = "分享成功，生命已经充满，祝游戏愉快！";
	public const string MESSAGE_PROCESSING_PREVIOUS_REQUEST = "正在处理上一次购买请求，请稍候！";
	public const string MESSAGE_PURCHASE_RESTORE_FAILED = "恢复失败，请重试！";
	public const string MESSAGE_PURCHASE_FAILED = "购买失败，请重试！";
	public const string MESSAGE_PURCHASE_SUCCEED = "购买成功，祝游戏愉快！";
	public const string MESSAGE_PURCHASE_LIMIT_OFFER_SUCCEED = "购买成功，所有道具已添加到游戏中，感谢购买！";
	public const string MESSAGE_LIFE_REFILLED = "生命已充满，祝游戏愉快！";
	public const string MESSAGE_LIFE_FULL_NONEED_REFILL = "你的生命值是满的，不需要再充值。";
	public const string MESSAGE_LIFE_EXPANDED = "最大生命值已扩充，并已充满所有生命，祝游戏愉快！";
	public const string MESSAGE_LIFE_FULL = "充满";
	public const string MESSAGE_BUY_COINS_SUCCEED = "金币兑换成功，祝游戏愉快！";
	
	
	
	/// <summary>
	/// Single slot shared by the warning window and the plain message window. Hide flies out
	/// whatever this slot holds, and every Show method calls Hide first, so opening any popup
	/// starts the previous warning or message on its way out.
	/// </summary>
	private GameObject _window;
	private GameObject _purchaseWindow;

	/// <summary>
	/// Assigned in Start, so GetInstance returns null until this component's Start has run. If a
	/// second MessageWindow starts, the later one replaces the first.
	/// </summary>
	private static MessageWindow _instance = null;

	private int bonus;	
	private  int _type;
	/// <summary>
	/// Codes stored in _type and read back through Type. ShowMessage stores whatever code its
	/// caller passes. The friend request, failed-stage and purchase windows all store
	/// MESSAGE_WINDOW_PRUCHASE_CORNS (4).
	/// </summary>
	public const  int MESSAGE_WINDOW_NEW_GAME_CONFIRM = 1;
	public const  int MESSAGE_WINDOW_BUY_CORNS_CONFIRM = 2;
	public const  int MESSAGE_WINDOW_WARNING = 3;
	public const  int MESSAGE_WINDOW_PRUCHASE_CORNS = 4;
	public const  int MESSAGE_WINDOW_PURCHASE_IN_GAME = 5;
	public const  int MESSAGE_WINDOW_CUSTOMER_REVIEW = 6;
	public const  int MESSAGE_WINDOW_EXIT_GAME_CONFIRM = 7;
	public const  int MESSAGE_WINDOW_QUIT_GAME = 8;
	public const  int MESSAGE_WINDOW_GIVE_UP_GAME = 9;
	public const  int MESSAGE_WINDOW_FACEBOOK_LOGIN = 10;
	public const  int MESSAGE_CLICK_CLOSE = 8;	// "Quit game?": MessageOKButton quits on type 8



	/// <summary>
	/// Timer for the splash time banner. _splashTimeBanner turns on when the banner finishes flying
	/// in, and Update then counts _splashTimeTannerIndex frames until it closes the banner.
	/// </summary>
	private bool _splashTimeBanner;
	private int _splashTimeTannerIndex;
	


	/// <summary>
	/// The y at which the last training banner was placed, after the fixed +20 lift and any ad
	/// offset have been added.
	/// </summary>
	private int trainingTargetPos;


/// <summary>
/// Tutorial step for the current stage. ShowStageTargetBanner sets it to 1 when a guided move
/// starts. Each matching branch of CheckNextTrainingStep then moves it to 2 or 3, so that branch
/// cannot run a second time.
/// </summary>
private int magicStepIndex;
	/// <summary>
	/// Keeps the timed argument of the last training banner; only untimed banners get the extra ad
	/// offset.
	/// </summary>
	private bool _timedFlag;
	
	
	
	/// <summary>
	/// Set by every training banner Show method and cleared by CloseTrainingBanner, which does
	/// nothing while this flag is false.
	/// </summary>
	private bool _trainingBannerShow;

	/// <summary>
	/// Keys for the icon switch in ShowImageTrainingBannerEx; 26 has no key and no case. Several of
	/// these values are also used below as plain numbers for stage numbers, position offsets and
	/// price labels, so editing one of them changes those as well.
	/// </summary>
	private const int TRAING_IMAGE_FLOWER = 1;
	private const int TRAING_IMAGE_EGG = 2;
	private const int TRAING_IMAGE_ENEMY = 3;
	private const int TRAING_IMAGE_KEY = 4;
	private const int TRAING_IMAGE_BUG = 5;
	private const int TRAING_IMAGE_TRAPPED = 6;
	private const int TRAING_IMAGE_TRAPPED_IN_MUD = 7;
	private const int TRAING_IMAGE_FIX_BORDER = 8;
	private const int TRAING_IMAGE_BEANS = 9;
	private const int TRAING_IMAGE_COLOR_MUSK = 10;
	private const int TRAING_IMAGE_MUSK = 11;
	private const int TRAING_IMAGE_BORDER = 12;
	private const int TRAING_IMAGE_SAND = 13;
	private const int TRAING_IMAGE_HONEY = 14;
	private const int TRAING_IMAGE_BUBBLE = 15;
	private const int TRAING_IMAGE_BALL = 16;
	private const int TRAING_IMAGE_PIGGY = 17;
	private const int TRAING_IMAGE_SUPER_BLOCK = 18;
	private const int TRAING_IMAGE_BOMB5 = 19;

	private const int TRAING_IMAGE_SPREAD_ICE = 20;
	private const int TRAING_IMAGE_CANDY_BOX = 21;
	private const int TRAING_IMAGE_HAT = 22;
	private const int TRAING_IMAGE_BALL_POT = 23;
	private const int TRAING_IMAGE_EGGY = 24;
	private const int TRAING_IMAGE_PUMPKIN = 25;

	private const int TRAING_IMAGE_FOAM_FIX = 27;
	private const int TRAING_IMAGE_CANDY_POT = 28;
	private const int TRAING_IMAGE_WASHER = 29;
	private const int TRAING_IMAGE_DIAMOND = 30;

	private const int TRAING_IMAGE_FOAM_NORMAL = 31;
	private const int TRAING_IMAGE_CHAIN = 32;
	private const int TRAING_IMAGE_FOAM_1 = 33;
	private const int TRAING_IMAGE_WINDMILL = 34;
	private const int TRAING_IMAGE_UFO = 35;
	private const int TRAING_IMAGE_PAO = 36;
	private const int TRAING_IMAGE_COLOR_FLOWER = 37;
	private const int TRAING_IMAGE_SUN = 38;
	private const int TRAING_IMAGE_BOWLING = 39;
	private const int TRAING_IMAGE_BEAR = 40;
	private const int TRAING_IMAGE_SOAP = 41;
	
	private const int TRAING_IMAGE_PAN = 42;

	/// <summary>
	/// Timer for the stage target banner. _showBanner turns on once the banner has settled, and
	/// Update closes the banner after _bannerIndex passes BANNER_FRAME_MAX. Because the timer
	/// counts frames, 120 is about two seconds at 60 fps and four at 30.
	/// </summary>
	private	bool _showBanner;
	private int _bannerIndex;
	public const int BANNER_FRAME_MAX = 120;
	
	/// <summary>
	/// Set while the stage target banner's close tween runs, so CloseStageTargetBanner cannot start
	/// a second close; OnCloseBannerComplete clears it.
	/// </summary>
	private bool _bannerClosing;

	/// <summary>
	/// PlayerPrefs key prefix with the stage number appended. Stage 21 is stored under
	/// StageTrainedRecordPrefix21, the same form ResetStageTrainFlag writes as literals.
	/// </summary>
	private const string STAGE_TRAINED_RECORD_PREFIX = "StageTrainedRecordPrefix";
	
	/// <summary>
	/// True from the start of the stage target banner's fly-in until OnBannerInComplete2 runs.
	/// CloseStageTargetBanner ignores requests while it is set, so the fly-in chain is never cut
	/// short.
	/// </summary>
	private bool _showingStageTargetBanner;
	
	/// <summary>
	/// Boost index last passed to ShowBoostPurchaseWindow and exposed through BackBoostIndex; it is
	/// 1 before any call.
	/// </summary>
	private int _backBoostIndex = 1;
	private int _crossPromotionIndex;

	/// <summary>
	/// Request kinds that ShowFriendAppRequest stores in friendAppRequestType.
	/// </summary>
	public const  int FRIEND_APP_REQUEST_TYPE_NONE = 0;
	public const  int FRIEND_APP_REQUEST_TYPE_LIFE = 1;
	public const  int FRIEND_APP_REQUEST_TYPE_LIFE_CONFIRM = 2; 
	
	/// <summary>
	/// State of the friend request window: the caller's type code, the friend id and the message
	/// text. A null message passed to ShowFriendAppRequest keeps the text of the previous request.
	/// </summary>
	private int friendAppRequestType;
	private string friendId;
	private string appRequestMessage;

	/// <summary>
	/// Read through PurchaseBoosterIndex; no method in this class assigns it after this
	/// initializer.
	/// </summary>
	private int purchaseBoosterIndex = 1;
	public const int PURCHASE_DIAMOND_POS_Y = 0;

	/// <summary>
	/// Bonus kinds accepted by ShowBonusFlashWindow; each one selects an icon sprite and its size
	/// there.
	/// </summary>
	public const int BONUS_TYPE_COINS = 1;
	public const int BONUS_TYPE_DIAMOND = 2;
	public const int BONUS_TYPE_PROP1 = 3;
	public const int BONUS_TYPE_PROP2 = 4;
	public const int BONUS_TYPE_PROP3 = 5;
	public const int BONUS_TYPE_PROP4 = 6;
	public const int BONUS_TYPE_LIFE = 7;

	/// <summary>
	/// Public copies of the popup animation numbers: start scale 0.7 at y 1200, 0.8 after 0.2 s,
	/// full size over 0.8 s, close button grown to 146 by 123 over 1 s, and a close that drops to y
	/// -500 in 0.3 s. The methods write these values as literals, so changing a constant here alone
	/// does not change the animation.
	/// </summary>
	public const float POPWINDOW_SNIFF_START_SCALE = 0.7f;
	public const float POPWINDOW_SNIFF_SCALE_PHASE_1 = 0.8f;
	public const float POPWINDOW_SNIFF_SCALE_PHASE_END = 0.8f;
	public const float POPWINDOW_SNIFF_SCALE_TWEEN_TIME_PHASE_1 = 0.2f;
	public const float POPWINDOW_SNIFF_START_POS_Y = 1200f;
	public const float POPWINDOW_SNIFF_SCALE_TWEEN_TIME = 0.8f;
	public const float CLOSE_BUTTON_START_SIZE_X = 0f;
	public const float CLOSE_BUTTON_START_SIZE_Y = 0f;
	public const float CLOSE_BUTTON_END_SIZE_X = 146f;
	public const float CLOSE_BUTTON_END_SIZE_Y = 123f;
	public const float CLOSE_BUTTON_SCALE_TWEEN_TIME = 1f;
	public const float POPWINDOW_SNIFF_CLOSE_TWEEN_TIME = 0.3f;
	public const float POPWINDOW_SNIFF_END_POS_Y = -500f;

	/// <summary>
	/// tweenTime is the length of each short move in the fly-in and fly-out chains, and boundValue
	/// is how far below centre a window overshoots. A window drops from y 1200 to y -30 in 0.1 s,
	/// then springs back to 0 in a second 0.1 s move.
	/// </summary>
	private float tweenTime = 0.1f;
	private float boundValue = 30f;
	
	
	void Start()
	{
		_instance = this;
	}
	/// <summary>
	/// Runs each frame. Both timers count frames rather than seconds, so how long a banner stays on
	/// screen depends on the frame rate.
	/// </summary>
	void Update()
	{
		if(_showBanner)
		{
			_bannerIndex++;
			// _bannerIndex reaches 121 on the 121st frame after OnBannerInComplete2 resets it to
			// 0. The flag is cleared before the close call, so the close is requested only once.
			if(_bannerIndex>BANNER_FRAME_MAX)
			{
				_showBanner = false;
				CloseStageTargetBanner();
			}
		}


		if(_splashTimeBanner)
		{
			_splashTimeTannerIndex++;
			// Same frame counting as the stage target banner, but with a fixed limit of 60 frames,
			// about one second at 60 fps.
			if(_splashTimeTannerIndex>60)
			{
				_splashTimeBanner = false;
				CloseSplashTimeBanner();
			}
		}
	}

	/// <summary>
	/// Returns the instance registered in Start; callers that run before that Start get null.
	/// </summary>
	public static MessageWindow GetInstance()
	{
		return _instance;
	}
	
	/// <summary>
	/// Shows a warning in the shared _window slot. Any dialog is destroyed outright rather than
	/// flown out, and _type becomes MESSAGE_WINDOW_WARNING so Type reports the warning.
	/// </summary>
	public void ShowWarning(string message)
	{
		Hide();
		if(_dialog!=null)
		{
			GameObject.Destroy(_dialog);
			_dialog = null;
		}
		
		// Starts above the screen at y 1200 and 0.7 scale; the tweens at the end of this method
		// bring it down into view.
		_window = (GameObject)Object.Instantiate(warningWindowPrefab);
		_window.transform.parent = gameObject.transform;
		_window.transform.localScale = new Vector3(0.7f,0.7f,1);
		_window.transform.localPosition = new Vector3(0,1200,-85);
		UILabel messageLabel = _window.transform.Find("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
		messageLabel.text = message;
		_type = MESSAGE_WINDOW_WARNING;

		// Hide "Yes/No" buttons.
		GameObject g = _window.transform.Find("buttonObj").gameObject;
		g.transform.localScale = new Vector3(0,0,1);

		// The close button also starts at zero size; OnWarningWindowInComplete2 grows it together
		// with the button group once the window has settled.
		g = _window.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		

		// Every Show method makes this same sound call before its first tween, and several close
		// paths repeat it.
		MusicManager.GetInstance().PlaySE(46,100,4);
		



		// First leg: the window drops to 30 units below centre in 0.1 s while scaling to 0.8 over
		// 0.2 s. iTween then calls OnWarningWindowInComplete1 on this object by name, so renaming
		// that method breaks the chain without any compile error.
		iTween.MoveTo(_window, iTween.Hash("position",new Vector3(0,-boundValue,-85),"time", tweenTime, "islocal",true,"onComplete", "OnWarningWindowInComplete1","onCompleteTarget", gameObject));	
		
		iTween.ScaleTo(_window, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));	
			
		
		
		
		
	}
	
	
	
	/// <summary>
	/// Second leg: an elastic settle at the centre. The 0.8 s scale outlasts the 0.1 s move, so the
	/// window is still growing when OnWarningWindowInComplete2 runs.
	/// </summary>
	private void OnWarningWindowInComplete1()
	{
		
		iTween.MoveTo(_window, iTween.Hash("position",new Vector3(0,0,-85),"time", tweenTime, "islocal",true,"onComplete", "OnWarningWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		iTween.ScaleTo(_window, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
	}

	/// <summary>
	/// Last leg: grows the hidden buttons. The null check covers a Hide that destroyed the window
	/// while it was still flying in.
	/// </summary>
	private void OnWarningWindowInComplete2()
	{
		if(_window==null)
		{
			return ;
		}
		
		GameObject g = _window.transform.Find("buttonObj").gameObject;
		// The button group returns to 0.7 while the close button goes to 146 by 123, the same
		// numbers as CLOSE_BUTTON_END_SIZE_X and CLOSE_BUTTON_END_SIZE_Y.
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(0.7f,0.7f, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
		g = _window.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}
	
	/// <summary>
	/// Shows a yes/no prompt in the shared _window slot and stores the caller's code in _type, for
	/// example MESSAGE_WINDOW_QUIT_GAME, so Type reports which prompt is open.
	/// </summary>
	public void ShowMessage(string title, string message, int type)
	{
		// Hide starts the previous warning or message flying out. The callback it sets up keeps
		// its own reference to that object, so assigning the new window below does not stop the
		// old one from being destroyed.
		Hide();
		
		if(_dialog!=null)
		{
			GameObject.Destroy(_dialog);
			_dialog = null;
		}
		
		
		
		_window = (GameObject)Object.Instantiate(messageWindowPrefab);
		_window.transform.parent = gameObject.transform;
		_window.transform.localScale = new Vector3(0.7f,0.7f,1);
		_window.transform.localPosition = new Vector3(0,1200,-85);
		UILabel messageLabel = _window.transform.Find("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
		messageLabel.text = message;
		
		_type = type;
		
		// Hide "Yes/No" buttons.
		GameObject g = _window.transform.Find("YESButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		g = _window.transform.Find("NOButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		
		MusicManager.GetInstance().PlaySE(46,100,4);
			
		
		// Same two-leg fly-in as ShowWarning. It ends in OnMessageWindowInComplete2, which grows
		// YESButton and NOButton to 0.7.
		iTween.MoveTo(_window, iTween.Hash("position",new Vector3(0,-boundValue,-85),"time", tweenTime, "islocal",true,"onComplete", "OnMessageWindowInComplete1","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_window, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	
	private void OnMessageWindowInComplete1()
	{
		
		iTween.MoveTo(_window, iTween.Hash("position",new Vector3(0,0,-85),"time", tweenTime, "islocal",true,"onComplete", "OnMessageWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));		
		
		iTween.ScaleTo(_window, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));			
	}
	
	
	/// <summary>
	/// Returns if the window was hidden while flying in; otherwise both buttons grow from zero to
	/// 0.7 with an elastic ease over 1 s.
	/// </summary>
	private void OnMessageWindowInComplete2()
	{
		
		if(_window==null)
		{
			return ;
		}
		
		GameObject g = _window.transform.Find("YESButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(0.7f,0.7f, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
		g = _window.transform.Find("NOButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(0.7f,0.7f,1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));			
	}
		
	/// <summary>
	/// Flies _dialog out in three steps: a 0.1 s dip to y -30, a move up to y 1136 in
	/// OnOutComplete1, then the destroy in OnOutComplete2. It does nothing when _dialog is null,
	/// which lets every close path call it without a check.
	/// </summary>
	public void CloseDialog()
	{
		if(_dialog!=null)
		{
			iTween.MoveTo(_dialog,iTween.Hash("position", new Vector3(0,-boundValue,-8), "time", tweenTime,"islocal",true,"onComplete", "OnOutComplete1","onCompleteTarget", gameObject));	
		}
	}
	
	/// <summary>
	/// Reached only from CloseDialog's tween; this second move carries the dialog above the top of
	/// the screen.
	/// </summary>
	private void OnOutComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_dialog,iTween.Hash("position", new Vector3(0,1136,-8), "time", tweenTime,"islocal",true,"onComplete", "OnOutComplete2","onCompleteTarget", gameObject));		

	}
	
	/// <summary>
	/// Checks for null again because another path may have destroyed _dialog during the 0.2 s
	/// flight.
	/// </summary>
	private void OnOutComplete2()
	{
		Debug.Log("OnOutComplete2 enter");
		if(_dialog!=null)
		{
			Debug.Log("OnOutComplete2 destroy dialog");
			GameObject.Destroy(_dialog);
			_dialog = null;
			
		}
	}

	/// <summary>
	/// Plays the sound even when no window is open. Otherwise the window drops to y -500 and
	/// shrinks to zero in 0.3 s with easeInBack. The field stays set until the callback, so
	/// ShowBoostPurchaseWindow returns early if called during that time.
	/// </summary>
	public void CloseBoostPurchaseWindow()
	{
		MusicManager.GetInstance().PlaySE(46,100,4);
		if(_boostPurchaseWindow==null)
			return;
		
		CloseDialog();

		iTween.MoveTo(_boostPurchaseWindow,iTween.Hash("position", new Vector3(0,-500,-58), "time", 0.3f,"islocal",true,"easetype",iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_boostPurchaseWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype",iTween.EaseType.easeInBack,"onComplete", "OnCloseBoostPurchaseWindowComplete","onCompleteTarget", gameObject));
		
	}
	
	
	
	/// <summary>
	/// Destroys the window once it has shrunk and clears the field so the window can be shown
	/// again. It then calls CloseDialog a second time, which does nothing once _dialog is null.
	/// </summary>
	private void OnCloseBoostPurchaseWindowComplete()
	{
		if(_boostPurchaseWindow!=null)
		{
			GameObject.Destroy(_boostPurchaseWindow);
			_boostPurchaseWindow = null;
		}

		CloseDialog();
	}

	/// <summary>
	/// Last boost index passed to ShowBoostPurchaseWindow; 1 until the first call.
	/// </summary>
	public int BackBoostIndex
	{
		get{return _backBoostIndex;}
	}

	/// <summary>
	/// Shows the purchase window for boosts 1 to 5 and sets the icon to PropItem&lt;n&gt; with a
	/// price label. Any other index leaves the prefab's icon and price unchanged but is still
	/// stored in BackBoostIndex.
	/// </summary>
	public void ShowBoostPurchaseWindow(int boostIndex)
	{
		if(_boostPurchaseWindow!=null)
			return;

		Hide();
		
		_backBoostIndex = boostIndex;

	
		_boostPurchaseWindow = (GameObject)Object.Instantiate(boostPurchasePrefab);
		_boostPurchaseWindow.transform.parent = gameObject.transform;
		_boostPurchaseWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_boostPurchaseWindow.transform.localPosition = new Vector3(0,1200,-58);
		UISprite icon= _boostPurchaseWindow.transform.Find("boostIcon").GetComponent(typeof(UISprite)) as UISprite;
		UILabel priceLabel = _boostPurchaseWindow.transform.Find("price-Label").GetComponent(typeof(UILabel)) as UILabel;
		GameObject g = _boostPurchaseWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		// The price shown is a constant's value turned into text. Boosts 1 and 5 show 15
		// (TRAING_IMAGE_BUBBLE), boosts 2 and 4 show 24 (TRAING_IMAGE_EGGY), and boost 3 shows 36
		// (TRAING_IMAGE_PAO).
		switch(boostIndex)
		{
			case 1:
			{
				icon.spriteName = "PropItem1";
				priceLabel.text = TRAING_IMAGE_BUBBLE.ToString();
				
			}
			break;
				
			case 2:
			{
				icon.spriteName = "PropItem2";
				priceLabel.text = TRAING_IMAGE_EGGY.ToString();
			}
			break;
			case 3:
			{
				icon.spriteName = "PropItem3";
				priceLabel.text = TRAING_IMAGE_PAO.ToString();
			}
			break;
			case 4:
			{
				icon.spriteName = "PropItem4";
				priceLabel.text = TRAING_IMAGE_EGGY.ToString();
			}
			break;
			case 5:
			{
				icon.spriteName = "PropItem5";
				priceLabel.text = TRAING_IMAGE_BUBBLE.ToString();
			}
			break;
				
		}

		MusicManager.GetInstance().PlaySE(46,100,4);


		iTween.MoveTo(_boostPurchaseWindow, iTween.Hash("position",new Vector3(0,-boundValue,-58),"time", tweenTime, "islocal",true,"onComplete", "OnBoostPurchaseWindowInComplete1","onCompleteTarget", gameObject));
		
		
		iTween.ScaleTo(_boostPurchaseWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));		
		
	}
	
	/// <summary>
	/// Second leg of the boost window's fly-in; its callback then reveals the close button.
	/// </summary>
	private void OnBoostPurchaseWindowInComplete1()
	{
		
		iTween.MoveTo(_boostPurchaseWindow, iTween.Hash("position",new Vector3(0,0,-58),"time", tweenTime, "islocal",true,"onComplete", "OnBoostPurchaseWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_boostPurchaseWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	
	private void OnBoostPurchaseWindowInComplete2()
	{
		
		if(_boostPurchaseWindow==null)
		{
			return ;
		}
		
	
		GameObject g = _boostPurchaseWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	

		
	}
	
	/// <summary>
	/// With no review window only the sound plays. Otherwise the dialog is closed and the window
	/// drops to y -500 and shrinks to zero in 0.3 s before OnReviewWindowCloseComplete destroys it.
	/// </summary>
	public void CloseReviewWindow()
	{
		MusicManager.GetInstance().PlaySE(46,100,4);
		if(_reviewWindow==null)
			return;

		CloseDialog();
		
		
		iTween.MoveTo(_reviewWindow, iTween.Hash("position",new Vector3(0,-500,-56),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_reviewWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnReviewWindowCloseComplete","onCompleteTarget", gameObject));		
	}
	
	private void OnReviewWindowCloseComplete()
	{
		if(_reviewWindow!=null)
		{
			GameObject.Destroy(_reviewWindow);
			_reviewWindow = null;
		}
	}
	/// <summary>
	/// Stores MESSAGE_WINDOW_CUSTOMER_REVIEW in _type so Type reports the review prompt. Within
	/// this class, OnCloseBannerComplete calls this on qualifying stages.
	/// </summary>
	public void ShowReviewWindow()
	{
		if(_reviewWindow!=null)
			return;
		
		Hide();
		_type = MESSAGE_WINDOW_CUSTOMER_REVIEW;
		_reviewWindow = (GameObject)Object.Instantiate(reviewWindowPrefab);
		_reviewWindow.transform.parent = gameObject.transform;
		_reviewWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_reviewWindow.transform.localPosition = new Vector3(0,1200,-56);
		GameObject g = _reviewWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_reviewWindow, iTween.Hash("position",new Vector3(0,-boundValue,-56),"time", tweenTime, "islocal",true,"onComplete", "OnReviewWindowInComplete1","onCompleteTarget", gameObject));
		
		iTween.ScaleTo(_reviewWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));		
	}
	
	private void OnReviewWindowInComplete1()
	{
		
		Debug.Log("OnOutComplete1 enter");
		// Ends at depth -60 although the window was created at -56, so once settled it sits at the
		// same z as the stage target banner after its own second leg.
		iTween.MoveTo(_reviewWindow, iTween.Hash("position",new Vector3(0,0,-60),"time", tweenTime, "islocal",true,"onComplete", "OnReviewWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_reviewWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnReviewWindowInComplete2()
	{
		if(_reviewWindow==null)
		{
			return ;
		}
		
		GameObject g = _reviewWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
		
	}

	/// <summary>
	/// Resumes the game before checking for the window, so the resume happens even when no pause
	/// window is open. The window then drops and shrinks away like the other popups.
	/// </summary>
	public void ClosePauseWindow()
	{
		CloseDialog();
		GameEngine.GetInstance().GameResume();

		if(_pauseWindow==null)
		{
			return;
		}
		
		
		iTween.MoveTo(_pauseWindow, iTween.Hash("position",new Vector3(0,-500,-56),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_pauseWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnPauseWindowCloseComplete","onCompleteTarget", gameObject));		

	}
	
	private void OnPauseWindowCloseComplete()
	{
		if(_pauseWindow!=null)
		{
			GameObject.Destroy(_pauseWindow);
			_pauseWindow = null;
		}
	}

	/// <summary>
	/// Pauses the engine as the window appears; ClosePauseWindow makes the matching resume call. No
	/// close button is hidden here, so OnPauseWindowInComplete2 has nothing to reveal.
	/// </summary>
	public void ShowPauseWindow()
	{
		if(_pauseWindow!=null)
			return;

		Hide();
		GameEngine.GetInstance().GamePause();
		_pauseWindow = (GameObject)Object.Instantiate(pauseWindowPrefab);
		_pauseWindow.transform.parent = gameObject.transform;
		_pauseWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_pauseWindow.transform.localPosition = new Vector3(0,1200,-56);


		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_pauseWindow, iTween.Hash("position",new Vector3(0,-boundValue,-56),"time", tweenTime, "islocal",true,"onComplete", "OnPauseWindowInComplete1","onCompleteTarget", gameObject));
		
		iTween.ScaleTo(_pauseWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));		

	}
	
	private void OnPauseWindowInComplete1()
	{
		iTween.MoveTo(_pauseWindow, iTween.Hash("position",new Vector3(0,0,-56),"time", tweenTime, "islocal",true,"onComplete", "OnPauseWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_pauseWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnPauseWindowInComplete2()
	{
		
	}

	/// <summary>
	/// Called by Update after the 60-frame countdown. The banner dips to y -30, then
	/// OnCloseSplashTimeBannerComplete1 sends it up to y 1400, so it leaves through the top of the
	/// screen rather than the bottom.
	/// </summary>
	public void CloseSplashTimeBanner()
	{
		MusicManager.GetInstance().PlaySE(46,100,4);
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position",new Vector3(0,-boundValue,-56),"time", tweenTime, "islocal",true,"onComplete", "OnCloseSplashTimeBannerComplete1","onCompleteTarget", gameObject));		
		
	}

	private void OnCloseSplashTimeBannerComplete1()
	{
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position",new Vector3(0,1400,-56),"time", tweenTime, "islocal",true,"onComplete", "OnCloseSplashTimeBannerComplete2","onCompleteTarget", gameObject));		

	}

	/// <summary>
	/// After the banner is destroyed, closes any dialog and tells GameEngine the splash time has
	/// started. The notification waits for the full fly-out, about 0.2 s after the timer expired.
	/// </summary>
	private void OnCloseSplashTimeBannerComplete2()
	{
		if(_splashTimeBannerObject!=null)
		{
			GameObject.Destroy(_splashTimeBannerObject);
			_splashTimeBannerObject = null;
		}

		CloseDialog();
		GameEngine.GetInstance().NotifySplashTimeStart();
	}

	/// <summary>
	/// Uses move tweens only, with none of the scale tweens the other popups have, so the banner
	/// keeps its 0.7 scale throughout.
	/// </summary>
	public void ShowSplashTimeBanner()
	{
		if(_splashTimeBannerObject!=null)
			return;

		Hide();
		_splashTimeBannerObject = (GameObject)Object.Instantiate(splashTimeBannerPrefab);
		_splashTimeBannerObject.transform.parent = gameObject.transform;
		_splashTimeBannerObject.transform.localScale = new Vector3(0.7f,0.7f,1);
		_splashTimeBannerObject.transform.localPosition = new Vector3(0,1200,-56);


	
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position",new Vector3(0,-boundValue,-56),"time", tweenTime, "islocal",true,"onComplete", "OnSplashTimeBannerInComplete1","onCompleteTarget", gameObject));
		
	}
	
	private void OnSplashTimeBannerInComplete1()
	{
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position",new Vector3(0,0,-60),"time", tweenTime, "islocal",true,"onComplete", "OnSplashTimeBannerInComplete2","onCompleteTarget", gameObject));
	}
	
	/// <summary>
	/// Starts the Update countdown only once the banner has arrived, so the 60 frames all count
	/// time on screen.
	/// </summary>
	private void OnSplashTimeBannerInComplete2()
	{
		_splashTimeBanner = true;
		_splashTimeTannerIndex = 0;
	}

	/// <summary>
	/// True while any of the three training banner kinds exists.
	/// </summary>
	public bool IsShowTrainingBanner()
	{
		return _trainingWindow!=null;
	}

	/// <summary>
	/// Places a text tutorial banner straight at a position given by the caller instead of flying
	/// it in; only its bear icon animates, growing from zero over 1 s. Returns early while another
	/// training banner exists, leaving the stored flags and position untouched.
	/// </summary>
	public void ShowTrainingBannerEx(string text , bool timed,int targetX,int targetY)
	{
		if(_trainingWindow!=null)
			return;
		


		_trainingBannerShow = true;
		Hide();
		Debug.Log("ShowTrainingBannerEx  enter");
		
		_timedFlag = timed;

		// Every training banner is lifted 20 units (the value of TRAING_IMAGE_SPREAD_ICE). Untimed
		// banners move up another 42 (TRAING_IMAGE_PAN) when an ad will show. A targetY of -100
		// becomes -80, or -38 with an ad.
		targetY+=TRAING_IMAGE_SPREAD_ICE;
		trainingTargetPos = targetY;
		
		if(timed ==false)
		{

			if(AdBannerManager.WillDisplayAD())
			{
				trainingTargetPos += TRAING_IMAGE_PAN;
				targetY += TRAING_IMAGE_PAN;
			}
		}
		
		_trainingWindow = (GameObject)Object.Instantiate(trainingWindowExPrefab);
		_trainingWindow.transform.parent = gameObject.transform;
		_trainingWindow.transform.localScale = new Vector3(1,1,1);
		// Placed above the screen first and moved to its target further down once its label is
		// set; no tween runs from this first position.
		_trainingWindow.transform.localPosition = new Vector3(0,1136,-66);
		
		UILabel messageLabel = _trainingWindow.transform.Find("message").GetComponent(typeof(UILabel)) as UILabel;
		messageLabel.text = text;
		
		_trainingWindow.transform.localPosition = new Vector3(targetX,targetY,-66);		
		
		GameObject g = _trainingWindow.transform.Find("tediBear").gameObject;		
		g.transform.localScale = new Vector3(0,0,1);	
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(1,1, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	

		
		
	}


	/// <summary>
	/// Same placement rules as ShowTrainingBannerEx, plus an icon chosen by imageType from the
	/// TRAING_IMAGE_* keys. An unmatched imageType, such as 26, leaves the prefab's icon as it is.
	/// </summary>
	public void ShowImageTrainingBannerEx(string text , bool timed,int targetX,int targetY,int imageType)
	{
		if(_trainingWindow!=null)
			return;
		
		_trainingBannerShow = true;
		Hide();
		Debug.Log("ShowImageTrainingBannerEx  enter");
		
		_timedFlag = timed;

		targetY+=TRAING_IMAGE_SPREAD_ICE;
		trainingTargetPos = targetY;
		
		if(timed ==false)
		{
			if(AdBannerManager.WillDisplayAD())
			{
				trainingTargetPos += TRAING_IMAGE_PAN;
				targetY += TRAING_IMAGE_PAN;
			}
		}
		
		_trainingWindow = (GameObject)Object.Instantiate(trainingImageWindowExPrefab);
		_trainingWindow.transform.parent = gameObject.transform;
		_trainingWindow.transform.localScale = new Vector3(1,1,1);
		_trainingWindow.transform.localPosition = new Vector3(0,1136,-66);
		
		UISprite icon = _trainingWindow.transform.Find("icon").GetComponent(typeof(UISprite)) as UISprite;

		switch(imageType)
		{
			case TRAING_IMAGE_FLOWER:
			{
				icon.spriteName = "cubeFlower3";
			}
				break;

			case TRAING_IMAGE_EGG:
			{
				icon.spriteName = "cubeEgg4";
			}
				break;
			case TRAING_IMAGE_ENEMY:
			{
				icon.spriteName = "CubeEnemy3";
			}
				break;
			case TRAING_IMAGE_KEY:
			{
				icon.spriteName = "CubeDiamond";
			}
				break;
			case TRAING_IMAGE_BUG:
			{
				icon.spriteName = "CubeBug";
			}
				break;
			case TRAING_IMAGE_TRAPPED:
			{
				icon.spriteName = "TrappedAll";
			}
				break;
			case TRAING_IMAGE_TRAPPED_IN_MUD:
			{
				icon.spriteName = "TrappedAllInMude";
			}
				break;
			case TRAING_IMAGE_FIX_BORDER:
			{
				icon.spriteName = "CubeBlockBorderFix";
			}
				break;
			case TRAING_IMAGE_BEANS:
			{
				icon.spriteName = "cubePumpkin4";
			}
				break;
			case TRAING_IMAGE_COLOR_MUSK:
			{
				icon.spriteName = "CubeColorMusk";
			}
				break;
			case TRAING_IMAGE_MUSK:
			{
				icon.spriteName = "CubeMusk1";
			}
				break;
			case TRAING_IMAGE_BORDER:
			{
				icon.spriteName = "CubeBlockBorder1";
			}
				break;
			case TRAING_IMAGE_SAND:
			{
				icon.spriteName = "CubeSand2";
			}
				break;
			case TRAING_IMAGE_HONEY:
			{
				icon.spriteName = "TrainingHoney";
			}
				break;
			case TRAING_IMAGE_BUBBLE:
			{
				icon.spriteName = "CubeMud1";
			}
				break;
			case TRAING_IMAGE_BALL:
			{
				icon.spriteName = "CubeBallGather";
			}
				break;
			case TRAING_IMAGE_PIGGY:
			{
				icon.spriteName = "CubePiggyGather";
			}
				break;
			case TRAING_IMAGE_SUPER_BLOCK:
			{
				icon.spriteName = "CubePowerSuper";
			}
				break;
			case TRAING_IMAGE_BOMB5:
			{
				icon.spriteName = "CubePowerBomb5";
			}
				break;
			case TRAING_IMAGE_SPREAD_ICE:
			{
				icon.spriteName = "CubeSpreadIce";
			}
				break;
			case TRAING_IMAGE_CANDY_BOX:
			{
				icon.spriteName = "CubeCandyBox1";
			}
				break;
			case TRAING_IMAGE_HAT:
			{
				icon.spriteName = "CubeHatAll";
			}
				break;
			case TRAING_IMAGE_BALL_POT:
			{
				icon.spriteName = "CubeBallSpot";
			}
				break;
			case TRAING_IMAGE_EGGY:
			{
				icon.spriteName = "CubeEggy-1";
			}
				break;
			case TRAING_IMAGE_PUMPKIN:
			{
				icon.spriteName = "cubePumpkin2";
			}
				break;
			case TRAING_IMAGE_FOAM_FIX:
			{
				icon.spriteName = "CubeFoam_Fix1";
			}
			break;
			case TRAING_IMAGE_CANDY_POT:
			{
				icon.spriteName = "CubeCandyPot_1_3";
			}
			break;

			case TRAING_IMAGE_WASHER:
			{
				icon.spriteName = "CubeWasher";
			}
			break;

			case TRAING_IMAGE_DIAMOND:
			{
				icon.spriteName = "CubeDiamondTotalGather";
			}
			break;
			case TRAING_IMAGE_FOAM_NORMAL:
			{
				icon.spriteName = "CubeFoam_normal_1";
			}
			break;
			case TRAING_IMAGE_CHAIN:
			{
				icon.spriteName = "Chain1-3";
			}
			break;
			case TRAING_IMAGE_FOAM_1:
			{
				icon.spriteName = "CubeFoam_1_1";
			}
			break;
			case TRAING_IMAGE_WINDMILL:
			{
				icon.spriteName = "CubeWindmill-full";
			}
			break;
			case TRAING_IMAGE_UFO:
			{
				icon.spriteName = "CubeUFOGather";
			}
			break;
			case TRAING_IMAGE_PAO:
			{
				icon.spriteName = "CubePaoPao";
			}
			break;

			case TRAING_IMAGE_COLOR_FLOWER:
			{
				icon.spriteName = "TrainingColorFlower";
			}
			break;
			case TRAING_IMAGE_SUN:
			{
				icon.spriteName = "cubeSun";
			}
			break;

			case TRAING_IMAGE_BOWLING:
			{
				icon.spriteName = "CubeBowling-Gather";
			}
			break;
			case TRAING_IMAGE_BEAR:
			{
				icon.spriteName = "CubeBearGather";
			}
			break;
			case TRAING_IMAGE_SOAP:
			{
				icon.spriteName = "TrainingSoap";
			}
			break;
			
			case TRAING_IMAGE_PAN:
			{
				icon.spriteName = "CubePanGather";
			}
			break;

		}

		// Resizes the icon to the chosen sprite's own pixel size, so each case needs no separate
		// size.
		icon.MakePixelPerfect();
		
		
		UILabel messageLabel = _trainingWindow.transform.Find("message").GetComponent(typeof(UILabel)) as UILabel;
		messageLabel.text = text;
		
		
		_trainingWindow.transform.localPosition = new Vector3(targetX,targetY,-66);
		
		GameObject g = _trainingWindow.transform.Find("tediBear").gameObject;		
		g.transform.localScale = new Vector3(0,0,1);	
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(1,1, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
		
		
	}

	/// <summary>
	/// Plain variant used for the guided moves. It applies the same offsets and placement as the Ex
	/// form but builds the banner from trainingWindowPrefab; its callers in this class also cover
	/// the board and show a move hint.
	/// </summary>
	public void ShowTrainingBanner(string text , bool timed,int targetX,int targetY)
	{
		if(_trainingWindow!=null)
			return;
		
		_trainingBannerShow = true;
		Hide();
		
		targetY+=TRAING_IMAGE_SPREAD_ICE;
		
		_timedFlag = timed;
		trainingTargetPos = targetY;
		
		if(timed ==false)
		{
			if(AdBannerManager.WillDisplayAD())
			{
				trainingTargetPos += TRAING_IMAGE_PAN;
				targetY += TRAING_IMAGE_PAN;
			}
		}
		
		_trainingWindow = (GameObject)Object.Instantiate(trainingWindowPrefab);
		_trainingWindow.transform.parent = gameObject.transform;
		_trainingWindow.transform.localScale = new Vector3(1,1,1);
		_trainingWindow.transform.localPosition = new Vector3(0,1136,-66);
		
		UILabel messageLabel = _trainingWindow.transform.Find("message").GetComponent(typeof(UILabel)) as UILabel;
		messageLabel.text = text;
		
		
		GameObject g = _trainingWindow.transform.Find("tediBear").gameObject;		
		g.transform.localScale = new Vector3(0,0,1);
		
		
		_trainingWindow.transform.localPosition = new Vector3(targetX,targetY,-66);
		
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(1,1, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
		
		
	}
	
	/// <summary>
	/// Does nothing unless a training window exists and _trainingBannerShow is set. Otherwise it
	/// destroys the window at once, uncovers all cubes, closes any dialog, and then lets GameEngine
	/// continue startup and any pending tutorial.
	/// </summary>
	public void CloseTrainingBanner()
	{

		if(_trainingWindow==null)
		{
			return;
		}
		
		if(!_trainingBannerShow)
			return;
		
		_trainingBannerShow = false;
		
		if(_trainingWindow!=null)
		{
			GameObject.Destroy(_trainingWindow);
			_trainingWindow = null;

			// Undoes any CoverCubesExceptPos from the guided step, so closing the banner frees the
			// whole board.
			GameEngine.GetInstance().UnCoverAllCubes();
		}
		

		CloseDialog();

		// A tutorial stage shows no target banner, whose close finishes the startup: the first
		// guided move does it here.
		GameEngine.GetInstance().CheckStartupViewWindowMove();
		GameEngine.GetInstance().CheckTrainingPending();
	}
	public void CheckNextTrainingStepForStage4()
	{
	}

	public void CheckNextTrainingStepForStage3()
	{
	}
	/// <summary>
	/// Advances the current stage's guided tutorial, choosing a branch by stage number and
	/// magicStepIndex. Each branch moves magicStepIndex forward so it cannot run twice. The second
	/// guided move on stages 2 and 4 waits until GameEngine reports a power cube at (2,3). A
	/// branch's new banner is skipped while a training banner is still open, because the Show
	/// methods return early, but most branches still advance magicStepIndex.
	/// </summary>
	public void CheckNextTrainingStep()
	{
		if(UserManager.GetInstance().Stage == 1&&magicStepIndex==1)
		{
			
			ShowTrainingBannerEx("干得好，继续收集需要的小动物来完成这个关卡！",true,0,0);
			
			// After the first guided move the whole board is uncovered, so the rest of the stage
			// plays normally.
			GameEngine.GetInstance().UnCoverAllCubes();
			
			magicStepIndex = 2;

		}
		
		else if(UserManager.GetInstance().Stage == 2&&magicStepIndex==1)
		{
			// Until the match produces a power cube at (2,3) this branch does nothing and
			// magicStepIndex stays 1, so the next call checks again.
			if(GameEngine.GetInstance().IsCubePower(2,3))
			{
				// x is MESSAGE_WINOW_Z_BASE, -40. With the +20 lift the banner lands at
				// (-40,-120), or at (-40,-78) when an ad will show.
				ShowTrainingBanner("匹配带魔力的小动物引爆它。",false,MESSAGE_WINOW_Z_BASE,-140);
				
				magicStepIndex = 2;
				
				
				// Leaves only the listed positions uncovered for the second guided match; GameHint
				// then marks the move to make.
				GameEngine.GetInstance().CoverCubesExceptPos(new int[]{1,2,1,3,1,4,2,3});
				
				GameHint.GetInstance().Show(new int[]{2,3,1,3});
			}
			
			
		}
		else if(UserManager.GetInstance().Stage == 2&&magicStepIndex==2)
		{
			ShowTrainingBannerEx("干得好，继续收集需要的小动物来完成这个关卡！",true,0,0);
			
			GameEngine.GetInstance().UnCoverAllCubes();
			
			
			magicStepIndex = 3;

		}
		else if(UserManager.GetInstance().Stage == 3&&magicStepIndex==1)
		{
			magicStepIndex = 2;
			ShowTrainingBannerEx("干得好，继续收集需要的小动物来完成这个关卡！",true,0,0);
			
			GameEngine.GetInstance().UnCoverAllCubes();
		}
		else if(UserManager.GetInstance().Stage == 4&&magicStepIndex==1)
		{
			if(GameEngine.GetInstance().IsCubePower(2,3))
			{
				// (80,-180) becomes (80,-160), or (80,-118) when an ad will show.
				ShowTrainingBanner("匹配带魔力的小动物引爆它。",false,80,-180);
			
				
				magicStepIndex = 2;
				
				GameEngine.GetInstance().CoverCubesExceptPos(new int[]{2,3,2,4,2,5,1,4});
				
				GameHint.GetInstance().Show(new int[]{2,4,1,4});
			}
			
			
		}
		else if(UserManager.GetInstance().Stage == 4&&magicStepIndex==2)
		{
			ShowTrainingBannerEx("干得好，继续收集需要的小动物来完成这个关卡！",true,0,0);
			
			GameEngine.GetInstance().UnCoverAllCubes();
			
			
			magicStepIndex = 3;
			
		}
		else if(UserManager.GetInstance().Stage == 6&&magicStepIndex==1)
		{
			magicStepIndex = 2;
			ShowTrainingBannerEx("好棒，清除所有泥块并收集需要的小动物来完成这个关卡！",true,0,0);
			
			GameEngine.GetInstance().UnCoverAllCubes();
		}
		
		
		else if(UserManager.GetInstance().Stage == TRAING_IMAGE_HONEY&&magicStepIndex==1)
		{
			magicStepIndex = 2;
			ShowTrainingBannerEx("干得好，继续收集需要的小动物来完成这个关卡！",true,0,0);
			
			GameEngine.GetInstance().UnCoverAllCubes();
		}		
		else if(UserManager.GetInstance().Stage == TRAING_IMAGE_CANDY_BOX&&magicStepIndex==1)
		{
			magicStepIndex = 2;
			// Stage 21's follow-up banner carries the flower icon (TRAING_IMAGE_FLOWER); stage
			// 27's below carries the egg icon.
			ShowImageTrainingBannerEx("干得好，继续收集需要的小动物来完成这个关卡！",true,0,0,TRAING_IMAGE_FLOWER);
			
			GameEngine.GetInstance().UnCoverAllCubes();
		}

		else if(UserManager.GetInstance().Stage == TRAING_IMAGE_FOAM_FIX&&magicStepIndex==1)
		{
			magicStepIndex = 2;
			ShowImageTrainingBannerEx("干得好，继续收集需要的小动物来完成这个关卡！",true,0,0,TRAING_IMAGE_EGG);
			
			GameEngine.GetInstance().UnCoverAllCubes();
		}
		else if(UserManager.GetInstance().Stage == TRAING_IMAGE_WINDMILL&&magicStepIndex==1)
		{
			magicStepIndex = 2;
			ShowTrainingBannerEx("干得好，继续收集需要的小动物来完成这个关卡！",true,0,0);
			
			GameEngine.GetInstance().UnCoverAllCubes();
		}
		else if(UserManager.GetInstance().Stage == 48&&magicStepIndex==1)
		{
			magicStepIndex = 2;
			ShowTrainingBannerEx("干得好，继续收集需要的小动物来完成这个关卡！",true,0,0);
			
			GameEngine.GetInstance().UnCoverAllCubes();
		}
		else if(UserManager.GetInstance().Stage == 381&&magicStepIndex==1)
		{
			magicStepIndex = 2;
			ShowTrainingBannerEx("干得好，继续收集需要的小动物来完成这个关卡！",true,0,0);
			
			GameEngine.GetInstance().UnCoverAllCubes();
		}
	}
	
	/// <summary>
	/// True while the stage target banner object exists, including while it flies in and while it
	/// shrinks away.
	/// </summary>
	public bool IsShowStargetTargetBanner()
	{
		return _stageTargetBanner!=null;
	}

	/// <summary>
	/// Skips the close animation and runs OnCloseBannerComplete directly. That runs the follow-ups
	/// (review check, boost hint, startup move, hidden notification) even when no banner is
	/// showing, and clears _bannerClosing.
	/// </summary>
	public void CloseStageTargetBannerIm()
	{
		OnCloseBannerComplete();
	}
	
	/// <summary>
	/// Animated close. It is refused when there is no banner, while the banner is still flying in,
	/// or while a close is already running, so a close from Update and a close from elsewhere
	/// cannot both start.
	/// </summary>
	public void CloseStageTargetBanner()
	{
		if(_stageTargetBanner == null)
		{
			return;
		}
		
		if(_showingStageTargetBanner)
			return;
		
		
		if(_bannerClosing)
			return;
		
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		_bannerClosing = true;
		iTween.MoveTo(_stageTargetBanner, iTween.Hash("position",new Vector3(0,-500,-56),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_stageTargetBanner, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack, "onComplete","OnCloseBannerComplete","onCompleteTarget", gameObject));		
		
	}
	
	/// <summary>
	/// Finishes any close of the stage target banner: destroys it, may show the review window,
	/// checks the boost hint, starts the startup view move and notifies GameEngine.
	/// </summary>
	private void OnCloseBannerComplete()
	{
		_bannerClosing = false;
		
		if(_stageTargetBanner!=null)
		{
			GameObject.Destroy(_stageTargetBanner);
			_stageTargetBanner = null;
		}
		
		CloseDialog();
		// The review window shows on stages that are multiples of 4 above 9, except stage 16
		// (TRAING_IMAGE_BALL), unless the review was already rewarded or the auto test runs. Stage
		// 12 qualifies, stage 8 is too low, and stage 16 is excluded.
		if(UserManager.GetInstance().Stage%4==0&&UserManager.GetInstance().Stage>9&&UserManager.GetInstance().Stage!=TRAING_IMAGE_BALL&&UserRewardManager.GetInstance().ReviewRewarded==false&&GameEngine.GetInstance().AutoTest==false)
		{
			ShowReviewWindow();
		}
		
		
		GameBottomBannerView.GetInstance().CheckBoostHint();
		
		GameEngine.GetInstance().StartupViewWindowMove();
		
		GameEngine.GetInstance().NotifyStageTargetBannerHidden();
		
		
	}
	
	/// <summary>
	/// A trained stage stores 1 in PlayerPrefs; a missing key reads as 0.
	/// </summary>
	public bool IsStageTrained(int t)
	{
		int d = PlayerPrefs.GetInt(STAGE_TRAINED_RECORD_PREFIX+t.ToString(),0);
		// The auto test has no one to follow a tutorial, as it has no one for the review window.
		return d==1||GameEngine.GetInstance().AutoTest;
	}
	
	/// <summary>
	/// Saves at once, so the flag is written to storage before the guided step finishes.
	/// </summary>
	public void SetStageTrained(int t)
	{
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX+t.ToString(), 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Writes 0 under a fixed list of stages, making IsStageTrained false for them outside the auto
	/// test; stages that are not in the list keep their record.
	/// </summary>
	public void ResetStageTrainFlag()
	{
		PlayerPrefs.SetInt("StageTrainedRecordPrefix1",0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix2",0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix3",0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix4",0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix6",0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix13",0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix14",0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix21",0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix27",0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix34",0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix43",0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix202",0);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// On a stage whose tutorial is untrained, shows that tutorial instead of the target banner;
	/// otherwise shows the target banner. Guided branches set magicStepIndex to 1, cover all but a
	/// few cells, show a move hint and mark the stage trained. Image-only branches uncover the
	/// board and show a timed explanation banner. No branch shows both, so on tutorial stages
	/// startup continues from CloseTrainingBanner rather than from OnCloseBannerComplete.
	/// </summary>
	public void ShowStageTargetBanner()
	{
		if(UserManager.GetInstance().Stage==1&&!IsStageTrained(1))
		{
			// (41,-100) becomes (41,-80), or (41,-38) when an ad will show.
			ShowTrainingBanner("交换小动物来消除。",false,41,-100);
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{2,3,3,3,3,4,3,5});
			
			
			GameHint.GetInstance().Show(new int[]{3,3,2,3});
			magicStepIndex = 1;
			
			SetStageTrained(1);
		}
		else if(UserManager.GetInstance().Stage==2&&!IsStageTrained(2))
		{
			ShowTrainingBanner("一次匹配四个或者更多个可以产生一个带能量的小动物。",false,0,-60);
			
			magicStepIndex = 1;
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{2,2,2,3,2,4,2,5,3,3});
			
			GameHint.GetInstance().Show(new int[]{3,3,2,3});

			SetStageTrained(2);
		
		}
		else if(UserManager.GetInstance().Stage==3&&!IsStageTrained(3))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("任意两个带能量的小动物交换可以产生更大的能量。",false,0,-50);
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{3,3,3,4});
			
			GameHint.GetInstance().Show(new int[]{3,3,3,4});

			SetStageTrained(3);
			
			
		}
		else if(UserManager.GetInstance().Stage==4&&!IsStageTrained(4))
		{
			
			ShowTrainingBanner("田字格消除可以产生一个带闪电的小动物。",false,0,-60);
			
			magicStepIndex = 1;
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{2,2,2,3,3,2,3,3,4,3});
			
			GameHint.GetInstance().Show(new int[]{3,3,4,3});

			SetStageTrained(4);
		}	
		else if(UserManager.GetInstance().Stage==6&&!IsStageTrained(6))
		{
			magicStepIndex = 1;
			// x is MESSAGE_WINOW_Z_BASE (-40), and y 100 becomes 120, or 162 when an ad will show.
			ShowTrainingBanner("匹配小动物可以清除背后的泥块。",false,MESSAGE_WINOW_Z_BASE,100);
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{5,3,5,4,5,5,4,3});
			
			GameHint.GetInstance().Show(new int[]{4,3,5,3});

			SetStageTrained(6);
			
		}	
		else if(UserManager.GetInstance().Stage==TRAING_IMAGE_MUSK&&!IsStageTrained(TRAING_IMAGE_MUSK))
		{
			
			// Stage 11: uncovers the board and shows an explanation banner whose icon comes from
			// the TRAING_IMAGE_FOAM_FIX case.
			GameEngine.GetInstance().UnCoverAllCubes();
			
			ShowImageTrainingBannerEx("铁块只能通过能量才能打掉。",true,0,0,TRAING_IMAGE_FOAM_FIX);
		}
		else if(UserManager.GetInstance().Stage==TRAING_IMAGE_BALL&&!IsStageTrained(TRAING_IMAGE_BALL))
		{
		
			// Unlike the other image-only branches, the stage 16 branch sets magicStepIndex, and
			// it sets it to 2.
			magicStepIndex = 2;
			ShowImageTrainingBannerEx("消除可以收集泡泡。",true,0,0,TRAING_IMAGE_PAO);
			
			GameEngine.GetInstance().UnCoverAllCubes();
		
		}	
		else if(UserManager.GetInstance().Stage==TRAING_IMAGE_CANDY_BOX&&!IsStageTrained(TRAING_IMAGE_CANDY_BOX))
		{
			magicStepIndex = 1;
			// Stage 21: (-120,-140) becomes (-120,-120) before any ad offset.
			ShowTrainingBanner("花朵旁边消除小动物可以收集这个花朵。",false,-120,-140);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{2,1,2,2,2,3,3,3,3,2});
			
			GameHint.GetInstance().Show(new int[]{3,3,2,3});

			SetStageTrained(TRAING_IMAGE_CANDY_BOX);
			
		}	
		else if(UserManager.GetInstance().Stage==TRAING_IMAGE_HAT&&!IsStageTrained(TRAING_IMAGE_HAT))
		{
			ShowImageTrainingBannerEx("紫色花朵旁边消除紫色的小动物可以收集这个花朵。",true,0,0,TRAING_IMAGE_COLOR_FLOWER);
			GameEngine.GetInstance().UnCoverAllCubes();
			
			
		}		
		else if(UserManager.GetInstance().Stage==TRAING_IMAGE_FOAM_FIX&&!IsStageTrained(TRAING_IMAGE_FOAM_FIX))
		{
			magicStepIndex = 1;
			// x is TRAING_IMAGE_BEAR, 40; y -220 becomes -200 before any ad offset.
			ShowTrainingBanner("消除红色的花蕾可以让它开花。",false,TRAING_IMAGE_BEAR,-220);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{1,3,1,4,1,5,2,5});
			
			GameHint.GetInstance().Show(new int[]{2,5,1,5});
			
			SetStageTrained(TRAING_IMAGE_FOAM_FIX);
		}
		else if(UserManager.GetInstance().Stage==TRAING_IMAGE_WINDMILL&&!IsStageTrained(TRAING_IMAGE_WINDMILL))
		{
			GameEngine.GetInstance().UnCoverAllCubes();
			ShowImageTrainingBannerEx("洗衣机旁边消除可以产生泡泡。",true,0,0,TRAING_IMAGE_WASHER);
		}		
		else if(UserManager.GetInstance().Stage==43&&!IsStageTrained(43))
		{
			GameEngine.GetInstance().UnCoverAllCubes();
			ShowImageTrainingBannerEx("把铃铛带到最下面一行就可以收集起来啦！",true,0,0,TRAING_IMAGE_KEY);
		}
		else if(UserManager.GetInstance().Stage==82&&!IsStageTrained(82))
		{
			GameEngine.GetInstance().UnCoverAllCubes();
			ShowImageTrainingBannerEx("水井旁边消除可以产生水滴。",true,0,0,TRAING_IMAGE_PUMPKIN);
		}	
		else if(UserManager.GetInstance().Stage==100&&!IsStageTrained(100))
		{
			GameEngine.GetInstance().UnCoverAllCubes();
			ShowImageTrainingBannerEx("旁边消除可以消灭这些云怪，小心云怪会繁殖！",true,0,0,TRAING_IMAGE_BUG);
		}	
		else if(UserManager.GetInstance().Stage==103&&!IsStageTrained(103))
		{
			GameEngine.GetInstance().UnCoverAllCubes();
			ShowImageTrainingBannerEx("旁边消除可以消灭这些巧克力小怪物！",true,0,0,TRAING_IMAGE_ENEMY);
		}	
		else if(UserManager.GetInstance().Stage==120&&!IsStageTrained(120))
		{
			GameEngine.GetInstance().UnCoverAllCubes();
			ShowImageTrainingBannerEx("风车旁边消除小动物可以把风车染色，所有的扇叶都染上颜色就可以收集它。",true,0,0,TRAING_IMAGE_WINDMILL);
		}	
		else if(UserManager.GetInstance().Stage==331&&!IsStageTrained(331))
		{
			ShowImageTrainingBannerEx("蜂蜜罐子旁边消除小动物可以产生蜂蜜。",true,0,0,TRAING_IMAGE_HONEY);
			GameEngine.GetInstance().UnCoverAllCubes();
			
			
		}
		
		else if(UserManager.GetInstance().Stage==361&&!IsStageTrained(361))
		{
			ShowImageTrainingBannerEx("糖果盒子旁边消除小动物可以收集糖果。",true,0,0,TRAING_IMAGE_CANDY_BOX);
			GameEngine.GetInstance().UnCoverAllCubes();
			
			
		}
		else if(UserManager.GetInstance().Stage==381&&!IsStageTrained(381))
		{
			magicStepIndex = 1;
			// Stage 381: (-35,50) becomes (-35,70), or (-35,112) when an ad will show.
			ShowTrainingBanner("黄色的糖果罐子旁边消除黄色的小动物来收集糖果。",false,-35,50);
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{4,2,4,3,4,4,5,3,3,3});
			
			GameHint.GetInstance().Show(new int[]{5,3,4,3});
			
			SetStageTrained(381);
		}
		else
		{
			// Target banner path: returns if the banner already exists, otherwise builds it, fills
			// its label by stage mode and flies it in. Update closes it 120 frames after it
			// settles.
			if(_stageTargetBanner!=null)
				return ;
			
			Hide();
			_stageTargetBanner = (GameObject)Object.Instantiate(stageTargetBannerPrefab);
			_stageTargetBanner.transform.parent = gameObject.transform;
			_stageTargetBanner.transform.localScale = new Vector3(0.7f,0.7f,1);
			_stageTargetBanner.transform.localPosition = new Vector3(0,1200,-56);
			GameObject g = _stageTargetBanner.transform.Find("tediBear").gameObject;		
			g.transform.localScale = new Vector3(0,0,1);
			
			StageTargetGatherObj go = _stageTargetBanner.GetComponent(typeof(StageTargetGatherObj)) as StageTargetGatherObj;
			// StageMode 13, the value of TRAING_IMAGE_SAND, is the boss mode here: the banner
			// shows the boss and the label gets the boss text. Mode 3 gets the collect text; any
			// other mode keeps the prefab's label.
			if(StageManager.GetInstance().StageMode==TRAING_IMAGE_SAND)
			{
				go.ShowBoss();
			}
			else
			{
				go.ShowGather();
			}
			
			UILabel messageLabel = _stageTargetBanner.transform.Find("Label").GetComponent(typeof(UILabel)) as UILabel;
			switch(StageManager.GetInstance().StageMode)
			{
			case 3:
				messageLabel.text = "收集以下数量的小动物来完成当前关卡";
				
				if(StageManager.GetInstance().StageMoves>0)
				{
					// Appended only when StageMoves is above 0; with 25 moves a second line
					// carries the number 25.
					messageLabel.text +="\n你有 "+ StageManager.GetInstance().StageMoves + " 步";
				}
				break;
			case 13:
				messageLabel.text = "击败萌萌哒小Boss!";
				break;
				
			}
			
			MusicManager.GetInstance().PlaySE(46,100,4);
			
			iTween.MoveTo(_stageTargetBanner, iTween.Hash("position",new Vector3(0,-boundValue,-56),"time", tweenTime, "islocal",true,"onComplete", "OnBannerInComplete1","onCompleteTarget", gameObject));
			
			iTween.ScaleTo(_stageTargetBanner, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
			// Set after the tweens start; OnBannerInComplete2 clears it and starts the countdown.
			_showingStageTargetBanner = true;

		}
		
	}
	private void OnBannerInComplete1()
	{
		
		iTween.MoveTo(_stageTargetBanner, iTween.Hash("position",new Vector3(0,0,-60),"time", tweenTime, "islocal",true,"onComplete", "OnBannerInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_stageTargetBanner, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	/// <summary>
	/// The banner has settled: Update's frame count restarts from 0, closing is allowed again, and
	/// the bear icon pops in.
	/// </summary>
	private void OnBannerInComplete2()
	{
		_showBanner = true;
		_bannerIndex = 0;
		
		_showingStageTargetBanner = false;
		
		GameObject g = _stageTargetBanner.transform.Find("tediBear").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(1,1, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));			
	}
	
	/// <summary>
	/// Index of the cross-promotion snapshot. ShowCrossPromotionWindow sets it and builds the
	/// sprite name from it, so 3 selects CP_3.
	/// </summary>
	public int CrossPromotionIndex
	{
		get{return _crossPromotionIndex;}
		set{_crossPromotionIndex = value;}
		
	}
	
	/// <summary>
	/// Destroys the window at once without animation, then closes the dialog.
	/// </summary>
	public void CloseCrossPromotionWindow()
	{
		if(_crossPromotionWindow!=null)
		{	
			GameObject.Destroy(_crossPromotionWindow);
			_crossPromotionWindow = null;
		}
		
		
		CloseDialog();
	}
	
	/// <summary>
	/// Full-size window that only moves in from y 1136, with no scale tweens and no close button to
	/// reveal.
	/// </summary>
	public void ShowCrossPromotionWindow(int cIndex)
	{
		if(_crossPromotionWindow!=null)
			return;
		
		
		Hide();

		

		CrossPromotionIndex = cIndex;
		
		
		
		_crossPromotionWindow = (GameObject)Object.Instantiate(crossPromitionWindowPrefab);
		_crossPromotionWindow.transform.parent = gameObject.transform;
		_crossPromotionWindow.transform.localScale = new Vector3(1,1,1);
		_crossPromotionWindow.transform.localPosition = new Vector3(0,1136,-80);
		
		UISprite snapshot= _crossPromotionWindow.transform.Find("snapshot").GetComponent(typeof(UISprite)) as UISprite;
		
		snapshot.spriteName = "CP_"+CrossPromotionIndex;
		
		iTween.MoveTo(_crossPromotionWindow, iTween.Hash("position",new Vector3(0,-boundValue,-80),"time", tweenTime, "islocal",true,"onComplete", "OnCrossPromotionWindowInComplete1","onCompleteTarget", gameObject));
	}
	
	private void OnCrossPromotionWindowInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_crossPromotionWindow, iTween.Hash("position",new Vector3(0,0,-80),"time", tweenTime, "islocal",true,"onComplete", "OnCrossPromotionWindowInComplete2","onCompleteTarget", gameObject));
	}
	
	private void OnCrossPromotionWindowInComplete2()
	{
		
	}
	
	/// <summary>
	/// Returns before logging when no house ad window is open; otherwise it closes the same way as
	/// the other scaled popups, at depth -80.
	/// </summary>
	public void CloseHouseAdWindow()
	{
		
		if(_houseAdWindow==null)
			return;
		
		Debug.Log("CloseSettingWindow  enter!!!");
		
		CloseDialog();
		
		
		iTween.MoveTo(_houseAdWindow, iTween.Hash("position",new Vector3(0,-500,-80),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_houseAdWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnHouseAdWindowCloseComplete","onCompleteTarget", gameObject));		
	}
	
	private void OnHouseAdWindowCloseComplete()
	{
		
		if(_houseAdWindow!=null)
		{
			GameObject.Destroy(_houseAdWindow);
			_houseAdWindow = null;
		}
	}
	/// <summary>
	/// Depth -80, the same as the setting and duihuan windows; the close button is hidden until
	/// OnHouseAdWindowInComplete2.
	/// </summary>
	public void ShowHouseAdWindow()
	{
		if(_houseAdWindow!=null)
			return;
		
	
		
		Hide();
		
	
		_houseAdWindow = (GameObject)Object.Instantiate(houseAdWindowPrefab);
		_houseAdWindow.transform.parent = gameObject.transform;
		_houseAdWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_houseAdWindow.transform.localPosition = new Vector3(0,1200,-80);
		GameObject g = _houseAdWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_houseAdWindow, iTween.Hash("position",new Vector3(0,-boundValue,-80),"time", tweenTime, "islocal",true,"onComplete", "OnHouseAdWindowInComplete1","onCompleteTarget", gameObject));
		
		iTween.ScaleTo(_houseAdWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnHouseAdWindowInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_houseAdWindow, iTween.Hash("position",new Vector3(0,0,-80),"time", tweenTime, "islocal",true,"onComplete", "OnHouseAdWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_houseAdWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnHouseAdWindowInComplete2()
	{
		if(_houseAdWindow==null)
		{
			return ;
		}
		
		GameObject g = _houseAdWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}
	
	/// <summary>
	/// Returns before logging when no setting window is open; the window then drops to y -500 and
	/// shrinks to zero over 0.3 s.
	/// </summary>
	public void CloseSettingWindow()
	{
		
		if(_settingWindow==null)
			return;
		
		Debug.Log("CloseSettingWindow  enter!!!");
		
		CloseDialog();
		
		
		iTween.MoveTo(_settingWindow, iTween.Hash("position",new Vector3(0,-500,-80),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_settingWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnShowSettingWindowCloseComplete","onCompleteTarget", gameObject));		
	}
	
	private void OnShowSettingWindowCloseComplete()
	{
		
		if(_settingWindow!=null)
		{
			GameObject.Destroy(_settingWindow);
			_settingWindow = null;
		}
	}
	/// <summary>
	/// Depth -80; the close button grows only after the elastic settle, in
	/// OnSettingWindowInComplete2.
	/// </summary>
	public void ShowSettingWindow()
	{
		if(_settingWindow!=null)
			return;
		
		Hide();
		
		
		_settingWindow = (GameObject)Object.Instantiate(settingWindowPrefab);
		_settingWindow.transform.parent = gameObject.transform;
		_settingWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_settingWindow.transform.localPosition = new Vector3(0,1200,-80);
		GameObject g = _settingWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_settingWindow, iTween.Hash("position",new Vector3(0,-boundValue,-80),"time", tweenTime, "islocal",true,"onComplete", "OnSettingWindowInComplete1","onCompleteTarget", gameObject));
		
		iTween.ScaleTo(_settingWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnSettingWindowInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_settingWindow, iTween.Hash("position",new Vector3(0,0,-80),"time", tweenTime, "islocal",true,"onComplete", "OnSettingWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_settingWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnSettingWindowInComplete2()
	{
		if(_settingWindow==null)
		{
			return ;
		}
		
		GameObject g = _settingWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}
	
	public void CloseDuihuanWindow()
	{
		if(_duihuanWindow==null)
			return;
		
		CloseDialog();
		
		
		iTween.MoveTo(_duihuanWindow, iTween.Hash("position",new Vector3(0,-500,-80),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_duihuanWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnDuihuanWindowCloseComplete","onCompleteTarget", gameObject));		
		
	}
	
	private void OnDuihuanWindowCloseComplete()
	{
		if(_duihuanWindow!=null)
		{
			GameObject.Destroy(_duihuanWindow);
			_duihuanWindow = null;
		}
	}
	/// <summary>
	/// No close button is hidden here, so OnDuihuanWindowInComplete2 has nothing to grow.
	/// </summary>
	public void ShowDuihuanWindow()
	{
		if(_duihuanWindow!=null)
			return;
		
		Hide();
		
		_duihuanWindow = (GameObject)Object.Instantiate(duihuanWindowPrefab);
		_duihuanWindow.transform.parent = gameObject.transform;
		_duihuanWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_duihuanWindow.transform.localPosition = new Vector3(0,1200,-80);

		MusicManager.GetInstance().PlaySE(46,100,4);

		iTween.MoveTo(_duihuanWindow, iTween.Hash("position",new Vector3(0,-boundValue,-80),"time", tweenTime, "islocal",true,"onComplete", "OnDuihuanWindowInComplete1","onCompleteTarget", gameObject));
		
		iTween.ScaleTo(_duihuanWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));		
		
	}
	
	/// <summary>
	/// Unlike the other scaled popups, this window's second move has no elastic ease; only its
	/// scale bounces.
	/// </summary>
	private void OnDuihuanWindowInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_duihuanWindow, iTween.Hash("position",new Vector3(0,0,-80),"time", tweenTime, "islocal",true,"onComplete", "OnDuihuanWindowInComplete2","onCompleteTarget", gameObject));
		
		iTween.ScaleTo(_duihuanWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnDuihuanWindowInComplete2()
	{
		
	}
	
	/// <summary>
	/// Destroys the window at once, with no close animation.
	/// </summary>
	public void CloseMiikWindow()
	{
		
		if(_miikWindow!=null)
		{
			GameObject.Destroy(_miikWindow);
			_miikWindow = null;
		}
		
		CloseDialog();
	}
	/// <summary>
	/// Move-only fly-in; since no scale tween runs, the window keeps its 0.7 starting scale.
	/// </summary>
	public void ShowMiikWindow()
	{
		if(_miikWindow!=null)
			return;
		
		Hide();
		
		_miikWindow = (GameObject)Object.Instantiate(miikWindowPrefab);
		_miikWindow.transform.parent = gameObject.transform;
		_miikWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_miikWindow.transform.localPosition = new Vector3(0,1200,-60);
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_miikWindow, iTween.Hash("position",new Vector3(0,-boundValue,-60),"time", tweenTime, "islocal",true,"onComplete", "OnMiikWindowInComplete1","onCompleteTarget", gameObject));
		
	}
	
	private void OnMiikWindowInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_miikWindow, iTween.Hash("position",new Vector3(0,0,-60),"time", tweenTime, "islocal",true,"onComplete", "OnMiikWindowInComplete2","onCompleteTarget", gameObject));
	}
	
	private void OnMiikWindowInComplete2()
	{
		
	}
	
	
	/// <summary>
	/// Destroys the window at once, then closes the dialog.
	/// </summary>
	public void CloseDailySpinWindow()
	{
		
		if(_dailySpinWindow!=null)
		{
			GameObject.Destroy(_dailySpinWindow);
			_dailySpinWindow = null;
		}
		
		CloseDialog();
	}
	/// <summary>
	/// Move-only fly-in at depth -60; the window keeps its 0.7 starting scale because no scale
	/// tween runs.
	/// </summary>
	public void ShowDailySpinWindow()
	{
		if(_dailySpinWindow!=null)
			return;
		
		Hide();
		
		_dailySpinWindow = (GameObject)Object.Instantiate(dailySpinWindowPrefab);
		_dailySpinWindow.transform.parent = gameObject.transform;
		_dailySpinWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_dailySpinWindow.transform.localPosition = new Vector3(0,1200,-60);
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_dailySpinWindow, iTween.Hash("position",new Vector3(0,-boundValue,-60),"time", tweenTime, "islocal",true,"onComplete", "OnDailySpinWindowInComplete1","onCompleteTarget", gameObject));
		
	}
	
	private void OnDailySpinWindowInComplete1()
	{
		
		iTween.MoveTo(_dailySpinWindow, iTween.Hash("position",new Vector3(0,0,-60),"time", tweenTime, "islocal",true,"onComplete", "OnDailySpinWindowInComplete2","onCompleteTarget", gameObject));
	}
	
	private void OnDailySpinWindowInComplete2()
	{
		
	}
	
	public void CloseLimitOfferWindow()
	{
		
		if(_LimitOfferWindow==null)
			return;
		
		
		
		CloseDialog();
		
		
		iTween.MoveTo(_LimitOfferWindow, iTween.Hash("position",new Vector3(0,-500,-60),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_LimitOfferWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnLimitOfferWindowCloseComplete","onCompleteTarget", gameObject));		
	}
	
	private void OnLimitOfferWindowCloseComplete()
	{
		
		if(_LimitOfferWindow!=null)
		{
			GameObject.Destroy(_LimitOfferWindow);
			_LimitOfferWindow = null;
		}
	}
	/// <summary>
	/// Shows nothing unless the offer manager reports an enabled offer.
	/// </summary>
	public void ShowLimitOfferWindow()
	{
		if(!LimitTimeProductManager.GetInstance().IsOfferEnable())
			return ;


		if(_LimitOfferWindow!=null)
			return;


		Hide();

		// Set only after the enabled and duplicate checks pass, and before the window is built.
		LimitTimeProductManager.GetInstance().OfferNotifyed = true;
		
		_LimitOfferWindow = (GameObject)Object.Instantiate(limitOfferWindowPrefab);
		_LimitOfferWindow.transform.parent = gameObject.transform;
		_LimitOfferWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_LimitOfferWindow.transform.localPosition = new Vector3(0,1200,-60);
		GameObject g = _LimitOfferWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		// The bear icon is hidden as well and grows together with the close button in
		// OnLimitOfferWindowInComplete2.
		GameObject g2 = _LimitOfferWindow.transform.Find("tediBear").gameObject;
		g2.transform.localScale = new Vector3(0,0,1);
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_LimitOfferWindow, iTween.Hash("position",new Vector3(0,-boundValue,-60),"time", tweenTime, "islocal",true,"onComplete", "OnLimitOfferWindowInComplete1","onCompleteTarget", gameObject));
		
		iTween.ScaleTo(_LimitOfferWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnLimitOfferWindowInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_LimitOfferWindow, iTween.Hash("position",new Vector3(0,0,-60),"time", tweenTime, "islocal",true,"onComplete", "OnLimitOfferWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_LimitOfferWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnLimitOfferWindowInComplete2()
	{
		if(_LimitOfferWindow==null)
		{
			return ;
		}
		
		GameObject g = _LimitOfferWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		GameObject g2 = _LimitOfferWindow.transform.Find("tediBear").gameObject;
		iTween.ScaleTo(g2, iTween.Hash("scale",new Vector3(1,1, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
	}
	
	
	
	public void ConfirmFriendAppRequest()
	{
	}
	/// <summary>
	/// Destroys the window at once; friendId and appRequestMessage keep their values for the next
	/// request.
	/// </summary>
	public void CloseFriendAppRequest()
	{
		
		if(_friendAppRequestWindow!=null)
		{
			GameObject.Destroy(_friendAppRequestWindow);
			_friendAppRequestWindow = null;
		}
		
		CloseDialog();
	}
	/// <summary>
	/// Shows a friend's name, the message and a profile picture looked up by fid in
	/// UserProfileImageManager. A null message reuses the previous appRequestMessage.
	/// </summary>
	public void ShowFriendAppRequest(string fid, string friendName , string message,int requestType)
	{
		if(_friendAppRequestWindow!=null)
			return;
		
		Hide();
		if(message!=null)
		{
			appRequestMessage = message;
		}


		friendId = fid;
		
		Debug.Log("ShowFriendAppRequest  request type="+requestType);
		
		_friendAppRequestWindow = (GameObject)Object.Instantiate(friendAppRequestWindowPrefab);
		_friendAppRequestWindow.transform.parent = gameObject.transform;
		_friendAppRequestWindow.transform.localScale = new Vector3(1,1,1);
		_friendAppRequestWindow.transform.localPosition = new Vector3(0,1136,-60);
		
		UILabel friendNameLabel = _friendAppRequestWindow.transform.Find("FriendName-Label").GetComponent(typeof(UILabel)) as UILabel;
		
		UILabel messageLabel = _friendAppRequestWindow.transform.Find("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
		
		UITexture image = _friendAppRequestWindow.transform.Find("FriendProfile-Texture").GetComponent(typeof(UITexture)) as UITexture;
		
		
		friendNameLabel.text = friendName;
		messageLabel.text = appRequestMessage;
		
		Texture2D friendPic = UserProfileImageManager.GetInstance().GetProfile(fid);
		
		// A Unity object converts to false when it is null or destroyed, so this branch runs only
		// when a texture was found.
		if(friendPic)
		{
			// Each window gets a new material that shows the friend's texture with an unlit
			// transparent shader; without a texture the FacebookPlayer default material is used.
			image.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
			
			image.material.mainTexture = friendPic;
		}
		else
		{
			image.material = FacebookPlayer.GetInstance()._playerMDefault;	
		}
		
		_type = MESSAGE_WINDOW_PRUCHASE_CORNS;
		
		friendAppRequestType = requestType;
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_friendAppRequestWindow, iTween.Hash("position",new Vector3(0,-boundValue,-60),"time", tweenTime, "islocal",true,"onComplete", "OnFriendAppRequestInComplete1","onCompleteTarget", gameObject));
	}
	
	private void OnFriendAppRequestInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_friendAppRequestWindow, iTween.Hash("position",new Vector3(0,0,-60),"time", tweenTime, "islocal",true,"onComplete", "OnFriendAppRequestInComplete2","onCompleteTarget", gameObject));
	}
	
	private void OnFriendAppRequestInComplete2()
	{
		
	}
	
	/// <summary>
	/// Standard close at depth -57. The field stays set during the 0.3 s shrink, so StageFailed
	/// returns early and ShowOutMovesWindow stays blocked until the callback clears it.
	/// </summary>
	public void StageFailedClose()
	{
		if(_stageFailedWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_stageFailedWindow, iTween.Hash("position",new Vector3(0,-500,-57),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_stageFailedWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnStageFailedWindowCloseComplete","onCompleteTarget", gameObject));		
		
	}
	
	/// <summary>
	/// Clearing the field here lets both StageFailed and ShowOutMovesWindow open again.
	/// </summary>
	private void OnStageFailedWindowCloseComplete()
	{
		if(_stageFailedWindow!=null)
		{
			GameObject.Destroy(_stageFailedWindow);
			_stageFailedWindow = null;
		}
	}
	
	/// <summary>
	/// Builds the failed-stage window and stores MESSAGE_WINDOW_PRUCHASE_CORNS in _type. Its fly-in
	/// callbacks below send the engine and life notifications.
	/// </summary>
	public void StageFailed(bool userExit = false)
	{
		if(_stageFailedWindow!=null)
			return ;
		
		Hide();
		
		_stageFailedWindow = (GameObject)Object.Instantiate(stageFailedWindowPrefab);
		_stageFailedWindow.transform.parent = gameObject.transform;
		_stageFailedWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_stageFailedWindow.transform.localPosition = new Vector3(0,1200,-57);
		GameObject g = _stageFailedWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		_type = MESSAGE_WINDOW_PRUCHASE_CORNS;
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_stageFailedWindow, iTween.Hash("position",new Vector3(0,-boundValue,-57),"time", tweenTime, "islocal",true,"onComplete", "OnStageFailedInComplete","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_stageFailedWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));	
	}
	
	/// <summary>
	/// Runs after the 0.1 s drop, so GameEngine hears the window is showing before the elastic
	/// settle starts.
	/// </summary>
	private void OnStageFailedInComplete()
	{
		iTween.MoveTo(_stageFailedWindow, iTween.Hash("position",new Vector3(0,0,-57),"time", tweenTime, "islocal",true,"onComplete", "OnStageFailedOutComplete","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_stageFailedWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
		
		GameEngine.GetInstance().NotifyStageFailedWindowShowed();
	}
	/// <summary>
	/// Runs after the settle: records the failure with LifeManager and, on a first failure not yet
	/// explained, opens a timed training banner and marks it explained. Both run before the null
	/// check, so they happen even if the window was closed during the fly-in.
	/// </summary>
	private void OnStageFailedOutComplete()
	{
		LifeManager.GetInstance().NotifyStageFailed();
		
		if(LifeManager.GetInstance().IsFirstFailling()&&!LifeManager.GetInstance().IsFirstFailedTrained())
		{
			ShowTrainingBannerEx("你失败了，不过别担心，第一个小时内是不会消耗生命的，放心玩吧！",true,0,0);
			LifeManager.GetInstance().SetFirstFailedTrained();
		}
		
		if(_stageFailedWindow==null)
		{
			return ;
		}
		
		GameObject g = _stageFailedWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}

	/// <summary>
	/// Read-only access to purchaseBoosterIndex.
	/// </summary>
	public int PurchaseBoosterIndex
	{
		get{return  purchaseBoosterIndex;}
	}
	
	
	/// <summary>
	/// With no life window this returns before touching the dialog, which is why PurchaseDiamonds
	/// and PurchaseCoins can call it unconditionally.
	/// </summary>
	public void PurchaseLifeClose()
	{
		if(_lifePurchaseWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_lifePurchaseWindow, iTween.Hash("position",new Vector3(0,-500,-70),"time", 0.3f, "islocal",true , "easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_lifePurchaseWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype",iTween.EaseType.easeInBack,"onComplete", "OnPurchaseLifeWindowCloseComplete","onCompleteTarget", gameObject));	
	}
	
	private void OnPurchaseLifeWindowCloseComplete()
	{
		if(_lifePurchaseWindow!=null)
		{
			GameObject.Destroy(_lifePurchaseWindow);
			_lifePurchaseWindow = null;
		}
	}

	/// <summary>
	/// Depth -70; stores MESSAGE_WINDOW_PRUCHASE_CORNS in _type like the other purchase windows.
	/// </summary>
	public void PurchaseLife()
	{
		if(_lifePurchaseWindow!=null)
			return ;
		
		Hide();
		
		_lifePurchaseWindow = (GameObject)Object.Instantiate(lifePurchaseWindowPrefab);
		_lifePurchaseWindow.transform.parent = gameObject.transform;
		_lifePurchaseWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_lifePurchaseWindow.transform.localPosition = new Vector3(0,1200,-70);
		GameObject g = _lifePurchaseWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		_type = MESSAGE_WINDOW_PRUCHASE_CORNS;
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_lifePurchaseWindow, iTween.Hash("position",new Vector3(0,-boundValue,-70),"time", tweenTime, "islocal",true,"onComplete", "OnPurchaseLifeInComplete","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_lifePurchaseWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnPurchaseLifeInComplete()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_lifePurchaseWindow, iTween.Hash("position",new Vector3(0,0,-70),"time", tweenTime, "islocal",true,"onComplete", "OnPurchaseLifeOutComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		iTween.ScaleTo(_lifePurchaseWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
	}
	
	
	/// <summary>
	/// Last leg of the life window's fly-in: the null check covers a close during the fly-in, and
	/// the close button grows to 146 by 123.
	/// </summary>
	private void OnPurchaseLifeOutComplete2()
	{
		if(_lifePurchaseWindow==null)
		{
			return ;
		}
		
		GameObject g = _lifePurchaseWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}
	
	
	public void PurchaseDiamondsClose()
	{
		if(_diamondPurchaseWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_diamondPurchaseWindow, iTween.Hash("position",new Vector3(0,-500,-70),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_diamondPurchaseWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnPurchaseDiamondsWindowCloseComplete","onCompleteTarget", gameObject));	
		
	}
	
	private void OnPurchaseDiamondsWindowCloseComplete()
	{
		if(_diamondPurchaseWindow!=null)
		{
			GameObject.Destroy(_diamondPurchaseWindow);
			_diamondPurchaseWindow = null;
		}
	}

	/// <summary>
	/// Also starts closing any life purchase window, so opening the diamond shop replaces it.
	/// </summary>
	public void PurchaseDiamonds()
	{
		if(_diamondPurchaseWindow!=null)
			return ;
		
		Hide();

		PurchaseLifeClose();
		
		_diamondPurchaseWindow = (GameObject)Object.Instantiate(purchaseDiamondsWindowPrefab);
		_diamondPurchaseWindow.transform.parent = gameObject.transform;
		_diamondPurchaseWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_diamondPurchaseWindow.transform.localPosition = new Vector3(0,1200,-70);
		
		GameObject g = _diamondPurchaseWindow.transform.Find("closeButton").gameObject;
		
		g.transform.localScale = new Vector3(0,0,1);
		
		_type = MESSAGE_WINDOW_PRUCHASE_CORNS;
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		// 0-boundValue is the same 30-unit overshoot the other windows use.
		iTween.MoveTo(_diamondPurchaseWindow, iTween.Hash("position",new Vector3(0,0-boundValue,-70),"time", tweenTime, "islocal",true,"onComplete", "OnPurchaseDiamondsInComplete","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_diamondPurchaseWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));	
	}
	
	private void OnPurchaseDiamondsInComplete()
	{
		iTween.MoveTo(_diamondPurchaseWindow, iTween.Hash("position",new Vector3(0,0,-70),"time", tweenTime, "islocal",true,"onComplete", "OnPurchaseDiamondsOutComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		iTween.ScaleTo(_diamondPurchaseWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
	}
	
	
	private void OnPurchaseDiamondsOutComplete2()
	{
		if(_diamondPurchaseWindow==null)
		{
			return ;
		}
		
		GameObject g = _diamondPurchaseWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}
	
	/// <summary>
	/// Destroys the victory window at once, since it has no close animation.
	/// </summary>
	public void StageVictoryClose()
	{
		if(_stageVictoryWindow!=null)
		{
			GameObject.Destroy(_stageVictoryWindow);
			_stageVictoryWindow = null;
		}
		
		CloseDialog();
		
	}
	
	/// <summary>
	/// Appears at once at the centre at full scale, with no tween or sound. The VictoryWindow
	/// component receives usedMoves and matchNum, and GameEngine is notified straight away.
	/// </summary>
	public void ShowStageVictory(int level, int usedMoves, int matchNum)
	{
		
		Debug.Log("StageStageVictory  enter");
		if(_stageVictoryWindow!=null)
			return ;
		
		Hide();
		_stageVictoryWindow = (GameObject)Object.Instantiate(stageVictoryWindowPrefab);
		_stageVictoryWindow.transform.parent = gameObject.transform;
		_stageVictoryWindow.transform.localScale = new Vector3(1,1,1);
		_stageVictoryWindow.transform.localPosition = new Vector3(0,0,-60);
		
		VictoryWindow vw = _stageVictoryWindow.GetComponent(typeof(VictoryWindow)) as VictoryWindow;
		
		vw.SetValues(usedMoves,matchNum);
		
		GameEngine.GetInstance().NotifyVictoryWindowShowed();
	}

	/// <summary>
	/// Standard close at depth -72.
	/// </summary>
	public void CloseBuyBoosterWindow()
	{
		if(_buyBoosterWindow==null)
			return;
		
		CloseDialog();
		
		iTween.MoveTo(_buyBoosterWindow, iTween.Hash("position",new Vector3(0,-500,-72),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_buyBoosterWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnBuyBoosterWindowCloseComplete","onCompleteTarget", gameObject));
		
	}
	
	private void OnBuyBoosterWindowCloseComplete()
	{
		
		if(_buyBoosterWindow!=null)
		{
			GameObject.Destroy(_buyBoosterWindow);
			_buyBoosterWindow = null;
		}
	}
	
	/// <summary>
	/// Passes bIndex to the window's JMBuyBoosterWindow component before the window flies in.
	/// </summary>
	public void ShowBuyBoosterWindow(int bIndex)
	{
		
		if(_buyBoosterWindow!=null)
			return ;
		
		Hide();
		
		_buyBoosterWindow = (GameObject)Object.Instantiate(buyBoosterWindowPrefab);
		_buyBoosterWindow.transform.parent = gameObject.transform;
		_buyBoosterWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_buyBoosterWindow.transform.localPosition = new Vector3(0,1200,-72);
		GameObject g = _buyBoosterWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		JMBuyBoosterWindow jml = _buyBoosterWindow.GetComponent(typeof(JMBuyBoosterWindow)) as JMBuyBoosterWindow;
		jml.SetBoosterIndex(bIndex);
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_buyBoosterWindow, iTween.Hash("position",new Vector3(0,-boundValue,-72),"time", tweenTime, "islocal",true,"onComplete", "OnBuyBoosterWindowInComplete1","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_buyBoosterWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));		
		
	}

	private void OnBuyBoosterWindowInComplete1()
	{
		
		iTween.MoveTo(_buyBoosterWindow, iTween.Hash("position",new Vector3(0,0,-72),"time", tweenTime, "islocal",true,"onComplete", "OnBuyBoosterWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_buyBoosterWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnBuyBoosterWindowInComplete2()
	{
		
		if(_buyBoosterWindow==null)
		{
			return ;
		}
		
		GameObject g = _buyBoosterWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}

	/// <summary>
	/// Standard close at depth -56, the same depth as the review, pause and email windows.
	/// </summary>
	public void CloseChristmasPurchaseWindow()
	{
		if(_christmasPurchaseWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_christmasPurchaseWindow, iTween.Hash("position",new Vector3(0,-500,-56),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_christmasPurchaseWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnChristmasPurchaseWindowCloseComplete","onCompleteTarget", gameObject));
	}
	
	private void OnChristmasPurchaseWindowCloseComplete()
	{
		if(_christmasPurchaseWindow!=null)
		{
			GameObject.Destroy(_christmasPurchaseWindow);
			_christmasPurchaseWindow = null;
		}
	}
	
	public void ShowChristmasPurchaseWindow()
	{
		if(_christmasPurchaseWindow!=null)
			return ;
		
		Hide();
		
		_christmasPurchaseWindow = (GameObject)Object.Instantiate(christmasPurchaseWindowPrefab);
		_christmasPurchaseWindow.transform.parent = gameObject.transform;
		_christmasPurchaseWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_christmasPurchaseWindow.transform.localPosition = new Vector3(0,1200,-56);
		GameObject g = _christmasPurchaseWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_christmasPurchaseWindow, iTween.Hash("position",new Vector3(0,-boundValue,-56),"time", tweenTime, "islocal",true,"onComplete", "OnChristmasPurchaseWindowInComplete1","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_christmasPurchaseWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnChristmasPurchaseWindowInComplete1()
	{
		iTween.MoveTo(_christmasPurchaseWindow, iTween.Hash("position",new Vector3(0,0,-56),"time", tweenTime, "islocal",true,"onComplete", "OnChristmasPurchaseWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		iTween.ScaleTo(_christmasPurchaseWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnChristmasPurchaseWindowInComplete2()
	{
		if(_christmasPurchaseWindow==null)
		{
			return ;
		}
		
		GameObject g = _christmasPurchaseWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
	}
	
	/// <summary>
	/// Returns before touching the dialog when no coin window is open; otherwise the same
	/// drop-and-shrink close at depth -70.
	/// </summary>
	public void PurchaseCoinsClose()
	{
		if(_coinsPurchaseWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_coinsPurchaseWindow, iTween.Hash("position",new Vector3(0,-500,-70),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_coinsPurchaseWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnPurchaseCoinsWindowCloseComplete","onCompleteTarget", gameObject));
		
	}
	
	private void OnPurchaseCoinsWindowCloseComplete()
	{
		
		if(_coinsPurchaseWindow!=null)
		{
			GameObject.Destroy(_coinsPurchaseWindow);
			_coinsPurchaseWindow = null;
		}
	}
	
	/// <summary>
	/// Also starts closing any life purchase window, as PurchaseDiamonds does, and stores
	/// MESSAGE_WINDOW_PRUCHASE_CORNS in _type.
	/// </summary>
	public void PurchaseCoins()
	{
		
		if(_coinsPurchaseWindow!=null)
			return ;
		
		Hide();

		
		PurchaseLifeClose();
		
		_coinsPurchaseWindow = (GameObject)Object.Instantiate(purchaseCoinsWindowPrefab);
		_coinsPurchaseWindow.transform.parent = gameObject.transform;
		_coinsPurchaseWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_coinsPurchaseWindow.transform.localPosition = new Vector3(0,1200,-70);
		GameObject g = _coinsPurchaseWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		_type = MESSAGE_WINDOW_PRUCHASE_CORNS;
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_coinsPurchaseWindow, iTween.Hash("position",new Vector3(0,-boundValue,-70),"time", tweenTime, "islocal",true,"onComplete", "OnPurchaseCoinsInComplete","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_coinsPurchaseWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnPurchaseCoinsInComplete()
	{
		iTween.MoveTo(_coinsPurchaseWindow, iTween.Hash("position",new Vector3(0,0,-70),"time", tweenTime, "islocal",true,"onComplete", "OnPurchaseCoinsOutComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		iTween.ScaleTo(_coinsPurchaseWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
	}
	
	
	private void OnPurchaseCoinsOutComplete2()
	{
		if(_coinsPurchaseWindow==null)
		{
			return ;
		}
		
		GameObject g = _coinsPurchaseWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}
	
	public void CloseEmailWindow()
	{
		if(_emailWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_emailWindow, iTween.Hash("position",new Vector3(0,-500,-56),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_emailWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnEmailWindowCloseComplete","onCompleteTarget", gameObject));
		
	}
	
	private void OnEmailWindowCloseComplete()
	{
		
		if(_emailWindow!=null)
		{
			GameObject.Destroy(_emailWindow);
			_emailWindow = null;
		}
	}
	/// <summary>
	/// Depth -56; the close button grows only after the elastic settle.
	/// </summary>
	public void ShowEmailWindow()
	{
		if(_emailWindow!=null)
			return ;
		
		Hide();
		
		_emailWindow = (GameObject)Object.Instantiate(emailWindowPrefab);
		_emailWindow.transform.parent = gameObject.transform;
		_emailWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_emailWindow.transform.localPosition = new Vector3(0,1200,-56);
		GameObject g = _emailWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_emailWindow, iTween.Hash("position",new Vector3(0,-boundValue,-56),"time", tweenTime, "islocal",true,"onComplete", "OnEmailWindowInComplete1","onCompleteTarget", gameObject));
		
		iTween.ScaleTo(_emailWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnEmailWindowInComplete1()
	{
		iTween.MoveTo(_emailWindow, iTween.Hash("position",new Vector3(0,0,-56),"time", tweenTime, "islocal",true,"onComplete", "OnEmailWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_emailWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnEmailWindowInComplete2()
	{
		if(_emailWindow==null)
		{
			return ;
		}
		
		GameObject g = _emailWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}

	/// <summary>
	/// Standard close at depth -73, the depth shared by all the flash windows.
	/// </summary>
	public void CloseFirstPurchaseSplashWindow()
	{
		if(_firstPurchaseFlashWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_firstPurchaseFlashWindow, iTween.Hash("position",new Vector3(0,-500,-73),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_firstPurchaseFlashWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnFirstPurchaseSplashWindowCloseComplete","onCompleteTarget", gameObject));
		
	}
	
	private void OnFirstPurchaseSplashWindowCloseComplete()
	{
		
		if(_firstPurchaseFlashWindow!=null)
		{
			GameObject.Destroy(_firstPurchaseFlashWindow);
			_firstPurchaseFlashWindow = null;
		}
	}
	
	/// <summary>
	/// Hides both the close button and the bear icon; OnFirstPurchaseSplashWindowInComplete2 grows
	/// them together.
	/// </summary>
	public void ShowFirstPurchaseSplashWindow()
	{
		
		if(_firstPurchaseFlashWindow!=null)
			return ;
		
		Hide();
		
		_firstPurchaseFlashWindow = (GameObject)Object.Instantiate(firstPurchaseFlashWindowPrefab);
		_firstPurchaseFlashWindow.transform.parent = gameObject.transform;
		_firstPurchaseFlashWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_firstPurchaseFlashWindow.transform.localPosition = new Vector3(0,1200,-73);
		GameObject g = _firstPurchaseFlashWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		g = _firstPurchaseFlashWindow.transform.Find("tediBear").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_firstPurchaseFlashWindow, iTween.Hash("position",new Vector3(0,-boundValue,-73),"time", tweenTime, "islocal",true,"onComplete", "OnFirstPurchaseSplashWindowInComplete1","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_firstPurchaseFlashWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnFirstPurchaseSplashWindowInComplete1()
	{
		iTween.MoveTo(_firstPurchaseFlashWindow, iTween.Hash("position",new Vector3(0,0,-73),"time", tweenTime, "islocal",true,"onComplete", "OnFirstPurchaseSplashWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_firstPurchaseFlashWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnFirstPurchaseSplashWindowInComplete2()
	{
		if(_firstPurchaseFlashWindow==null)
		{
			return ;
		}
		
		GameObject g = _firstPurchaseFlashWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
		g = _firstPurchaseFlashWindow.transform.Find("tediBear").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(1,1, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	

	}

	public void CloseChristmasPurchaseSplashWindow()
	{
		if(_christmasPurchaseFlashWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_christmasPurchaseFlashWindow, iTween.Hash("position",new Vector3(0,-500,-73),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_christmasPurchaseFlashWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnChristmasPurchaseSplashWindowCloseComplete","onCompleteTarget", gameObject));
	}
	
	private void OnChristmasPurchaseSplashWindowCloseComplete()
	{
		
		if(_christmasPurchaseFlashWindow!=null)
		{
			GameObject.Destroy(_christmasPurchaseFlashWindow);
			_christmasPurchaseFlashWindow = null;
		}
	}
	
	/// <summary>
	/// amt is shown as a plus sign followed by the number, so 50 reads +50.
	/// </summary>
	public void ShowChristmasPurchaseSplashWindow(int amt)
	{
		
		if(_christmasPurchaseFlashWindow!=null)
			return ;
		
		Hide();
		
		_christmasPurchaseFlashWindow = (GameObject)Object.Instantiate(christmasPurchaseFlashWindowPrefab);
		_christmasPurchaseFlashWindow.transform.parent = gameObject.transform;
		_christmasPurchaseFlashWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_christmasPurchaseFlashWindow.transform.localPosition = new Vector3(0,1200,-73);
		GameObject g = _christmasPurchaseFlashWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		UILabel amtLabel = _christmasPurchaseFlashWindow.transform.Find("AmtLabel").GetComponent(typeof(UILabel)) as UILabel;
		amtLabel.text = "+"+amt;

		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_christmasPurchaseFlashWindow, iTween.Hash("position",new Vector3(0,-boundValue,-73),"time", tweenTime, "islocal",true,"onComplete", "OnChristmasPurchaseSplashWindowInComplete1","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_christmasPurchaseFlashWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnChristmasPurchaseSplashWindowInComplete1()
	{
		iTween.MoveTo(_christmasPurchaseFlashWindow, iTween.Hash("position",new Vector3(0,0,-73),"time", tweenTime, "islocal",true,"onComplete", "OnChristmasPurchaseSplashWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_christmasPurchaseFlashWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnChristmasPurchaseSplashWindowInComplete2()
	{
		if(_christmasPurchaseFlashWindow==null)
		{
			return ;
		}
		
		GameObject g = _christmasPurchaseFlashWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}

	public void CloseBonusFlashWindow()
	{
		if(_bonusFlashWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_bonusFlashWindow, iTween.Hash("position",new Vector3(0,-500,-73),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_bonusFlashWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnBonusFlashWindowCloseComplete","onCompleteTarget", gameObject));
		
	}
	
	private void OnBonusFlashWindowCloseComplete()
	{
		
		if(_bonusFlashWindow!=null)
		{
			GameObject.Destroy(_bonusFlashWindow);
			_bonusFlashWindow = null;
		}
	}
	
	/// <summary>
	/// Shows a reward popup. bonusType picks the icon and its size, and bonusAmount fills the label
	/// as a plus sign, a space and the number, so 5 reads "+ 5". showTitle hides the title by
	/// setting its alpha rather than disabling it, and an unknown bonusType keeps the prefab's
	/// icon.
	/// </summary>
	public void ShowBonusFlashWindow(int bonusType, int bonusAmount, bool showTitle=true)
	{
		
		if(_bonusFlashWindow!=null)
			return ;
		
		Hide();
		
		_bonusFlashWindow = (GameObject)Object.Instantiate(bonusFlashWindowPrefab);
		_bonusFlashWindow.transform.parent = gameObject.transform;
		_bonusFlashWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_bonusFlashWindow.transform.localPosition = new Vector3(0,1200,-73);
		UISprite sprite= _bonusFlashWindow.transform.Find("bonusIcon").GetComponent(typeof(UISprite)) as UISprite;
		UILabel label = _bonusFlashWindow.transform.Find("bonusAmount").GetComponent(typeof(UILabel)) as UILabel;
		UISprite title= _bonusFlashWindow.transform.Find("titleSprite").GetComponent(typeof(UISprite)) as UISprite;
		if(showTitle)
		{
			title.alpha = 1;
		}
		else
		{
			title.alpha = 0;
		}
		GameObject g = _bonusFlashWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		switch(bonusType)
		{
		case BONUS_TYPE_COINS:
			sprite.spriteName = "PopWindowCoins";
			// Each case also sets the icon's localScale to the size that fits that sprite.
			sprite.transform.localScale = new Vector3(130,108,1);
			break;
		case BONUS_TYPE_DIAMOND:
			sprite.spriteName = "PopWindowCash";
			sprite.transform.localScale = new Vector3(133,113,1);
			break;
		case BONUS_TYPE_PROP1:
			sprite.spriteName = "PropItem1";
			sprite.transform.localScale = new Vector3(150,150,1);
			break;
		case BONUS_TYPE_PROP2:
			sprite.spriteName = "PropItem2";
			sprite.transform.localScale = new Vector3(150,150,1);
			break;
		case BONUS_TYPE_PROP3:
			sprite.spriteName = "PropItem3";
			sprite.transform.localScale = new Vector3(150,150,1);
			break;
		case BONUS_TYPE_PROP4:
			sprite.spriteName = "PropItem4";
			sprite.transform.localScale = new Vector3(150,150,1);
			break;
		case BONUS_TYPE_LIFE:
			sprite.spriteName = "PopWindowLifeHeart";
			sprite.transform.localScale = new Vector3(144,154,1);
			break;
			
		}
		label.text = "+ "+bonusAmount;
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_bonusFlashWindow, iTween.Hash("position",new Vector3(0,-boundValue,-73),"time", tweenTime, "islocal",true,"onComplete", "OnBonusFlashWindowInComplete1","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_bonusFlashWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnBonusFlashWindowInComplete1()
	{
		iTween.MoveTo(_bonusFlashWindow, iTween.Hash("position",new Vector3(0,0,-73),"time", tweenTime, "islocal",true,"onComplete", "OnBonusFlashWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_bonusFlashWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnBonusFlashWindowInComplete2()
	{
		if(_bonusFlashWindow==null)
		{
			return ;
		}
		
		GameObject g = _bonusFlashWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}
	
	
	/// <summary>
	/// Standard close at depth -62.
	/// </summary>
	public void CloseDailyBonusWindow()
	{
		if(_dailyBonusWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_dailyBonusWindow, iTween.Hash("position",new Vector3(0,-500,-62),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_dailyBonusWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnDailyBonusWindowCloseComplete","onCompleteTarget", gameObject));
		
	}
	
	private void OnDailyBonusWindowCloseComplete()
	{
		
		if(_dailyBonusWindow!=null)
		{
			GameObject.Destroy(_dailyBonusWindow);
			_dailyBonusWindow = null;
		}
	}
	
	/// <summary>
	/// Depth -62; the bonus panel is moved before the fly-in so the window appears already
	/// scrolled.
	/// </summary>
	public void ShowDailyBonusWindow()
	{
		
		if(_dailyBonusWindow!=null)
			return ;
		
		Hide();
		
		_dailyBonusWindow = (GameObject)Object.Instantiate(dailyBonusWindowPrefab);
		_dailyBonusWindow.transform.parent = gameObject.transform;
		_dailyBonusWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_dailyBonusWindow.transform.localPosition = new Vector3(0,1200,-62);
		GameObject g = _dailyBonusWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		int ni = DailyBonusManager.GetInstance().GetNextUnCheckedItem();
		
		// Past item 9 the panel is scrolled. Moving the panel up by 275 and its clip centre down
		// by 275 keeps the visible area in place while the content shifts up by 275. Index 10
		// triggers this; at 9 the prefab's layout stays.
		if(ni>9)
		{
			UIPanel up = _dailyBonusWindow.transform.Find("bonusPanel").GetComponent(typeof(UIPanel)) as UIPanel;
			up.transform.localPosition = new Vector3(up.transform.localPosition.x,up.transform.localPosition.y+275,up.transform.localPosition.z);
			up.clipRange = new Vector4(up.clipRange.x,up.clipRange.y-275,up.clipRange.z,up.clipRange.w);
		}
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_dailyBonusWindow, iTween.Hash("position",new Vector3(0,-boundValue,-62),"time", tweenTime, "islocal",true,"onComplete", "OnDailyBonusWindowInComplete1","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_dailyBonusWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	
	private void OnDailyBonusWindowInComplete1()
	{
		iTween.MoveTo(_dailyBonusWindow, iTween.Hash("position",new Vector3(0,0,-62),"time", tweenTime, "islocal",true,"onComplete", "OnDailyBonusWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_dailyBonusWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnDailyBonusWindowInComplete2()
	{
		if(_dailyBonusWindow==null)
		{
			return ;
		}
		
		GameObject g = _dailyBonusWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}
	
	public void CloseOutMovesWindow()
	{
		if(_outMovesWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_outMovesWindow, iTween.Hash("position",new Vector3(0,-500,-58),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_outMovesWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnOutMovesWindowCloseComplete","onCompleteTarget", gameObject));
		
	}
	
	private void OnOutMovesWindowCloseComplete()
	{
		
		if(_outMovesWindow!=null)
		{
			GameObject.Destroy(_outMovesWindow);
			_outMovesWindow = null;
		}
	}

	public bool IsShowOutMovesWindow()
	{
		return _outMovesWindow!=null;
		
	}
	
	/// <summary>
	/// Refused while a failed-stage window exists, including one that is still shrinking away, so
	/// the two windows never overlap.
	/// </summary>
	public void ShowOutMovesWindow()
	{
		
		if(_outMovesWindow!=null)
			return ;

		if(_stageFailedWindow!=null)
			return;
		
		Hide();
		
		_outMovesWindow = (GameObject)Object.Instantiate(OutMovesWindowPrefab);
		_outMovesWindow.transform.parent = gameObject.transform;
		_outMovesWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_outMovesWindow.transform.localPosition = new Vector3(0,1200,-58);
		GameObject g = _outMovesWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_outMovesWindow, iTween.Hash("position",new Vector3(0,-boundValue,-58),"time", tweenTime, "islocal",true,"onComplete", "OnOutMovesWindowInComplete1","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_outMovesWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	
	private void OnOutMovesWindowInComplete1()
	{
		iTween.MoveTo(_outMovesWindow, iTween.Hash("position",new Vector3(0,0,-58),"time", tweenTime, "islocal",true,"onComplete", "OnOutMovesWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_outMovesWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnOutMovesWindowInComplete2()
	{
		if(_outMovesWindow==null)
		{
			return ;
		}
		
		GameObject g = _outMovesWindow.transform.Find("closeButton").gameObject;
		// This window's chain has a third step, so GameEngine hears the window is shown only after
		// the close button finishes growing, about 1.2 s after the Show call.
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic,"onComplete", "OnOutMovesWindowInComplete3","onCompleteTarget", gameObject));	
	}
	
	private void OnOutMovesWindowInComplete3()
	{
		GameEngine.GetInstance().NotifyOutmoveWindowShowed();
	}
	
	/// <summary>
	/// Destroys the window at once, then closes the dialog.
	/// </summary>
	public void CloseTouchToUseWindow()
	{
		if(_touchToUseWindow!=null)
		{
			GameObject.Destroy(_touchToUseWindow);
			_touchToUseWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Full-size, move-only fly-in from y 1136 at depth -54, with no close button to reveal.
	/// </summary>
	public void ShowTouchToUseWindow()
	{
		if(_touchToUseWindow!=null)
			return ;
		
		Hide();
		
		_touchToUseWindow = (GameObject)Object.Instantiate(touchToUseWindowPrefab);
		_touchToUseWindow.transform.parent = gameObject.transform;
		_touchToUseWindow.transform.localScale = new Vector3(1,1,1);
		_touchToUseWindow.transform.localPosition = new Vector3(0,1136,-54);
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_touchToUseWindow, iTween.Hash("position",new Vector3(0,-boundValue,-54),"time", tweenTime, "islocal",true,"onComplete", "OnTouchToUseWindowInComplete1","onCompleteTarget", gameObject));
	}
	
	private void OnTouchToUseWindowInComplete1()
	{
		iTween.MoveTo(_touchToUseWindow, iTween.Hash("position",new Vector3(0,0,-54),"time", tweenTime, "islocal",true,"onComplete", "OnTouchToUseWindowInComplete2","onCompleteTarget", gameObject));
	}
	
	private void OnTouchToUseWindowInComplete2()
	{
	}

	/// <summary>
	/// Standard close at depth -55.
	/// </summary>
	public void CloseBossSelectorWindow()
	{
		
		if(_bossStageSelectorWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_bossStageSelectorWindow, iTween.Hash("position",new Vector3(0,-500,-55),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_bossStageSelectorWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnBossSelectorWindowCloseComplete","onCompleteTarget", gameObject));
		
	}
	
	private void OnBossSelectorWindowCloseComplete()
	{
		
		if(_bossStageSelectorWindow!=null)
		{
			GameObject.Destroy(_bossStageSelectorWindow);
			_bossStageSelectorWindow = null;
		}
	}
	
	/// <summary>
	/// Depth -55; the close button grows after the elastic settle.
	/// </summary>
	public void ShowBossSelectorWindow()
	{
		if(_bossStageSelectorWindow!=null)
			return ;
		
		Hide();
		
		_bossStageSelectorWindow = (GameObject)Object.Instantiate(bossStageSelectorWindowPrefab);
		_bossStageSelectorWindow.transform.parent = gameObject.transform;
		_bossStageSelectorWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_bossStageSelectorWindow.transform.localPosition = new Vector3(0,1200,-55);
		GameObject g = _bossStageSelectorWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_bossStageSelectorWindow, iTween.Hash("position",new Vector3(0,-boundValue,-55),"time", tweenTime, "islocal",true,"onComplete", "OnBossSelectorWindowInComplete1","onCompleteTarget", gameObject));
		
		iTween.ScaleTo(_bossStageSelectorWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	
	private void OnBossSelectorWindowInComplete1()
	{
		iTween.MoveTo(_bossStageSelectorWindow, iTween.Hash("position",new Vector3(0,0,-55),"time", tweenTime, "islocal",true,"onComplete", "OnBossSelectorWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_bossStageSelectorWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnBossSelectorWindowInComplete2()
	{
		if(_bossStageSelectorWindow==null)
		{
			return ;
		}
		
		GameObject g = _bossStageSelectorWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}
	
	/// <summary>
	/// Standard close at depth -68.
	/// </summary>
	public void CloseBoostUnlockWindow()
	{
		if(_boostUnlockMessageWindow==null)
			return ;
		
		CloseDialog();
		
		iTween.MoveTo(_boostUnlockMessageWindow, iTween.Hash("position",new Vector3(0,-500,-68),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_boostUnlockMessageWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnBoostUnlockWindowCloseComplete","onCompleteTarget", gameObject));
		
	}
	
	private void OnBoostUnlockWindowCloseComplete()
	{
		
		if(_boostUnlockMessageWindow!=null)
		{
			GameObject.Destroy(_boostUnlockMessageWindow);
			_boostUnlockMessageWindow = null;
		}
	}
	
	/// <summary>
	/// bIndex picks the icon PropItem&lt;bIndex&gt;, so 3 shows PropItem3; message fills the label.
	/// </summary>
	public void ShowBoostUnlockWindow(int bIndex, string message)
	{
		
		if(_boostUnlockMessageWindow!=null)
			return ;
		
		Hide();
		
		_boostUnlockMessageWindow = (GameObject)Object.Instantiate(boostUnlockMessagePrefab);
		_boostUnlockMessageWindow.transform.parent = gameObject.transform;
		_boostUnlockMessageWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_boostUnlockMessageWindow.transform.localPosition = new Vector3(0,1200,-68);
		
		UILabel messageLabel = _boostUnlockMessageWindow.transform.Find("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
		messageLabel.text = message;
		UISprite propIcon = _boostUnlockMessageWindow.transform.Find("propIcon").GetComponent(typeof(UISprite)) as UISprite;
		propIcon.spriteName = "PropItem"+bIndex;
		
		// Hide Close button
		GameObject g = _boostUnlockMessageWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_boostUnlockMessageWindow, iTween.Hash("position",new Vector3(0,-boundValue,-68),"time", tweenTime, "islocal",true,"onComplete", "OnBoostUnlockWindowInComplete1","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_boostUnlockMessageWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));		
	}
	
	private void OnBoostUnlockWindowInComplete1()
	{
		iTween.MoveTo(_boostUnlockMessageWindow, iTween.Hash("position",new Vector3(0,0,-68),"time", tweenTime, "islocal",true,"onComplete", "OnBoostUnlockWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_boostUnlockMessageWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnBoostUnlockWindowInComplete2()
	{
		if(_boostUnlockMessageWindow==null)
		{
			return ;
		}
		
		GameObject g = _boostUnlockMessageWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
	}
	
	/// <summary>
	/// True while the boost tutorial window exists.
	/// </summary>
	public bool IsBoostTrainingWindowShow()
	{
		return _boostTrainingWindow!=null;
	}
	
	/// <summary>
	/// Destroys the window at once, then closes the dialog.
	/// </summary>
	public void CloseBoostTrainingWindow()
	{
		
		if(_boostTrainingWindow!=null)
		{
			GameObject.Destroy(_boostTrainingWindow);
			_boostTrainingWindow = null;
		}
		
		CloseDialog();
	}

	/// <summary>
	/// Places the boost tutorial at (fx, fy), with fy lowered by the UI root's magic height and
	/// raised 42 when an ad will show. For example, fy 300 with a magic height of 100 becomes 200,
	/// or 242 with an ad.
	/// </summary>
	public void ShowBoostTrainingWindow(string message, int fx, int fy)
	{
		if(_boostTrainingWindow!=null)
			return;
		
		
		Hide();
		
		
		if(AdBannerManager.WillDisplayAD())
		{
			fy = fy+TRAING_IMAGE_PAN - MyUIRoot.GetInstance().GetMagicHeight();
		}
		else
		{
			fy -=  MyUIRoot.GetInstance().GetMagicHeight();         
		}
		
		_boostTrainingWindow = (GameObject)Object.Instantiate(boostTrainingPrefab);
		_boostTrainingWindow.transform.parent = gameObject.transform;
		_boostTrainingWindow.transform.localScale = new Vector3(1,1,1);
		_boostTrainingWindow.transform.localPosition = new Vector3(0,1136,-61);
		
		GameObject cObj = _boostTrainingWindow.transform.Find("cObjs").gameObject;
		
		UILabel messageLabel = cObj.transform.Find("message").GetComponent(typeof(UILabel)) as UILabel;
		
		messageLabel.text = message;
		
		{
			_boostTrainingWindow.transform.localPosition = new Vector3(fx,fy,-61);
			
			// cObjs is a direct child of the window, so setting its x to minus the window's x
			// minus 80 puts the message and bear at x -80 under this object whatever fx is. For
			// example, fx 100 gives cObjs an x of -180 and a net x of -80.
			cObj.transform.localPosition= new Vector3(-cObj.transform.parent.localPosition.x-80,cObj.transform.localPosition.y,cObj.transform.localPosition.z);
			
			GameObject g = cObj.transform.Find("tediBear").gameObject;		
			g.transform.localScale = new Vector3(0,0,1);	
			iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(1,1, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		}
		
		
		
		
	}

	/// <summary>
	/// Standard close at depth -56.
	/// </summary>
	public void CloseFirstPurchaseWindow()
	{
		
		if(_firstPurchaseWindow==null)
			return ;
		
		
		
		CloseDialog();
		
		
		iTween.MoveTo(_firstPurchaseWindow, iTween.Hash("position",new Vector3(0,-500,-56),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_firstPurchaseWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnFirstPurchaseWindowCloseComplete","onCompleteTarget", gameObject));
		
	}
	
	private void OnFirstPurchaseWindowCloseComplete()
	{
		
		if(_firstPurchaseWindow!=null)
		{
			GameObject.Destroy(_firstPurchaseWindow);
			_firstPurchaseWindow = null;
		}
	}
	
	/// <summary>
	/// Hides both the close button and the bear icon; OnFirstPurchaseWindowInComplete2 grows them
	/// together.
	/// </summary>
	public void ShowFirstPurchaseWindow()
	{
		
		if(_firstPurchaseWindow!=null)
			return ;
		
		Hide();
		
		_firstPurchaseWindow = (GameObject)Object.Instantiate(firstPurchaseWindowPrefab);
		_firstPurchaseWindow.transform.parent = gameObject.transform;
		_firstPurchaseWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_firstPurchaseWindow.transform.localPosition = new Vector3(0,1200,-56);
		GameObject g = _firstPurchaseWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		g = _firstPurchaseWindow.transform.Find("tediBear").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_firstPurchaseWindow, iTween.Hash("position",new Vector3(0,-boundValue,-56),"time", tweenTime, "islocal",true,"onComplete", "OnFirstPurchaseWindowInComplete1","onCompleteTarget", gameObject));		
		
		iTween.ScaleTo(_firstPurchaseWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnFirstPurchaseWindowInComplete1()
	{
		iTween.MoveTo(_firstPurchaseWindow, iTween.Hash("position",new Vector3(0,0,-56),"time", tweenTime, "islocal",true,"onComplete", "OnFirstPurchaseWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_firstPurchaseWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnFirstPurchaseWindowInComplete2()
	{
		if(_firstPurchaseWindow==null)
		{
			return ;
		}
		
		GameObject g = _firstPurchaseWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
		
		g = _firstPurchaseWindow.transform.Find("tediBear").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(1,1, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
	}
	

	/// <summary>
	/// Standard close at depth -56.
	/// </summary>
	public void CloseFacebookMessageWindow()
	{
		
		if(_fMessageWindow==null)
			return ;
		
		
		
		CloseDialog();
		
		
		iTween.MoveTo(_fMessageWindow, iTween.Hash("position",new Vector3(0,-500,-56),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_fMessageWindow, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnFacebookMessageWindowCloseComplete","onCompleteTarget", gameObject));
		
	}
	
	private void OnFacebookMessageWindowCloseComplete()
	{
		
		if(_fMessageWindow!=null)
		{
			GameObject.Destroy(_fMessageWindow);
			_fMessageWindow = null;
		}
	}
	
	/// <summary>
	/// Depth -56; the close button grows after the elastic settle.
	/// </summary>
	public void ShowFacebookMessageWindow()
	{
		
		if(_fMessageWindow!=null)
			return ;
		
		Hide();
		
		_fMessageWindow = (GameObject)Object.Instantiate(fMessageWindowPrefab);
		_fMessageWindow.transform.parent = gameObject.transform;
		_fMessageWindow.transform.localScale = new Vector3(0.7f,0.7f,1);
		_fMessageWindow.transform.localPosition = new Vector3(0,1200,-56);
		GameObject g = _fMessageWindow.transform.Find("closeButton").gameObject;
		g.transform.localScale = new Vector3(0,0,1);
		
		
		MusicManager.GetInstance().PlaySE(46,100,4);
		
		iTween.MoveTo(_fMessageWindow, iTween.Hash("position",new Vector3(0,-boundValue,-56),"time", tweenTime, "islocal",true,"onComplete", "OnFacebookMessageWindowInComplete1","onCompleteTarget", gameObject));
		
		iTween.ScaleTo(_fMessageWindow, iTween.Hash("scale",new Vector3(0.8f,0.8f, 1),"time", 0.2f, "islocal",true));			
	}
	
	private void OnFacebookMessageWindowInComplete1()
	{
		iTween.MoveTo(_fMessageWindow, iTween.Hash("position",new Vector3(0,0,-56),"time", tweenTime, "islocal",true,"onComplete", "OnFacebookMessageWindowInComplete2","onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
		
		
		iTween.ScaleTo(_fMessageWindow, iTween.Hash("scale",new Vector3(1,1, 1),"time", 0.8f, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));		
	}
	
	private void OnFacebookMessageWindowInComplete2()
	{
		
		if(_fMessageWindow==null)
		{
			return ;
		}
		
		GameObject g = _fMessageWindow.transform.Find("closeButton").gameObject;
		iTween.ScaleTo(g, iTween.Hash("scale",new Vector3(146,123, 1),"time", 1, "islocal",true, "easetype", iTween.EaseType.easeOutElastic));	
	}
	
	
	/// <summary>
	/// Flies out only the shared warning/message window, not the other popups. _window is passed as
	/// the callback parameter, so the callback destroys this exact object even if a Show method has
	/// already put a new window in _window.
	/// </summary>
	public void Hide()
	{
		if(_window==null)
		{
			return;
		}
		
		iTween.MoveTo(_window, iTween.Hash("position",new Vector3(0,-500,-85),"time", 0.3f, "islocal",true,"easetype", iTween.EaseType.easeInBack));		
		
		iTween.ScaleTo(_window, iTween.Hash("scale",new Vector3(0,0, 1),"time", 0.3f, "islocal",true, "easetype", iTween.EaseType.easeInBack,"onComplete", "OnMessageWindowCloseComplete","onCompleteTarget", gameObject,"oncompleteparams", _window));
		

	}
	
	/// <summary>
	/// Clears _window only if it still points at the object that has just closed. When ShowMessage
	/// follows ShowWarning, w is the warning and _window is the message, so the message stays.
	/// </summary>
	private void OnMessageWindowCloseComplete(GameObject w)
	{
		
		if(_window==w)
		{
			_window = null;
		}
		if(w!=null)
		{
			GameObject.Destroy(w);
		}
	}

	/// <summary>
	/// The type of the last warning, message, review, failed or purchase window shown. It is not reset on
	/// close.
	/// </summary>
	public int Type
	{
		get{return _type;}
	}

	/// <summary>
	/// True while _dialog is set.
	/// </summary>
	public bool DialogOn
	{
		get{return _dialog!=null;}
	}

	
	/// <summary>
	/// True while the warning/message slot holds a window, including during the 0.3 s fly-out after
	/// Hide, because _window is cleared only in OnMessageWindowCloseComplete.
	/// </summary>
	public  bool IsMessageWindowOn()
	{
		
		if(_window!=null)
		{	
			return true;
		}
		
		return false;
	}
}
