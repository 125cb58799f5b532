using UnityEngine;

/// <summary>
/// Shows one view at a time by number: 1 the map (MainView), 2 the game, 5 the shop, 6 the
/// boosters. The views must be active when the scene loads, so their scripts run Start; the
/// first view is shown on the first Update.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static class ViewConstants
	{
		public const int VIEW_BATTLE = 1;
		public const int VIEW_GAME = 2;
		public const int VIEW_ACHIEVEMENT = 3;
		public const int VIEW_HIGHSCORE = 4;
		public const int VIEW_HELP = 7;
		public const int VIEW_TOP = 8;
		public const int VIEW_SIGNIN = 9;
		public const int VIEW_ADVENTURE_TOTAL = 10;
	}

	public const int VIEW_SHOP = 5;
	public const int VIEW_BOOST = 6;

	private static UIManager _instance;

	public GameObject mainView;
	public GameObject gameView;
	public GameObject shopView;
	public GameObject boostView;

	/// <summary>
	/// Set while the map player walks to the next stage after a victory; stage clicks wait for it.
	/// </summary>
	public bool TweenToNextStageFlag = false;

	private int _currentView = 0;

	public static UIManager GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
	}

	void Update()
	{
		if (_currentView == 0)
		{
			ShowView(ViewEnum.StartView);
		}
	}

	public int CurrentView()
	{
		return _currentView;
	}

	public void ShowView(int view)
	{
		int lastView = _currentView;
		_currentView = view;

		if (view == ViewConstants.VIEW_GAME)
		{
			MainView.GetInstance().HideStageView();
		}
		mainView.SetActive(view == ViewConstants.VIEW_BATTLE);
		gameView.SetActive(view == ViewConstants.VIEW_GAME);
		shopView.SetActive(view == VIEW_SHOP);
		boostView.SetActive(view == VIEW_BOOST);

		if (view == ViewConstants.VIEW_GAME)
		{
			// Nothing else starts a game: the stage chosen on the map is played here.
			GameView.GetInstance().Stage = UserManager.GetInstance().Stage;
			GameEngine.GetInstance().GameStart();
			GameEngine.GetInstance().NotifyGameViewShowed();
		}
		else if (view == ViewConstants.VIEW_BATTLE)
		{
			if (lastView == ViewConstants.VIEW_GAME)
			{
				LimitTimeProductManager.GetInstance().CheckLimitOffer(UserManager.GetInstance().Stage);
			}
			GameEngine.GetInstance().NotifyMapViewShowed();
			// The first view is the splash: the daily bonus, the product details and the auto
			// test start here. The auto test may switch views, so this comes last.
			if (lastView == 0)
			{
				AdBannerManager.GetInstance().NotifySplashViewShowed();
				if (DailyBonusManager.GetInstance().HaveBonusItemCanCheck())
				{
					MessageWindow.GetInstance().ShowDailyBonusWindow();
				}
				GameEngine.GetInstance().NotifySplashViewShowed();
			}
		}
	}
}
