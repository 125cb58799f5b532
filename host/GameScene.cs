using UnityEngine;

/// <summary>
/// The game screen (UIManager's view 2) and the GameEngine with its panels and prefabs, laid out
/// for 640x960 with the UI Root at the centre and y up. The board's local origin is the lower-left
/// corner of the 8x9 tile window; the banners slide in from above and below.
/// </summary>
public static partial class Scene
{
	static void BuildGameView()
	{
		// Created first: StageManager's constructor reads GameEngine.GetInstance().row.
		Engine = Kit.Obj(UIRoot.transform, "GameEngine", typeof(GameEngine)).GetComponent(typeof(GameEngine)) as GameEngine;
		GameViewObj = Kit.Obj(UIRoot.transform, "GameView", typeof(GameView));
		Transform view = GameViewObj.transform;

		var splash = Kit.Sprite(view, "BackgroundSplash", "WhiteSquare", typeof(BackgroundSplashSprite));
		splash.transform.localScale = new Vector3(640, 960, 1);

		// The five board objects share one parent and unit scale (GameStart moves them together).
		var board = Kit.Obj(view, "Board").transform;
		board.localPosition = new Vector3(-320, -410, 0);
		// The inspector's board size; each stage's data sets its own.
		Engine.row = 9;
		Engine.colum = 8;
		Engine._backgroundTilePanel = Panel(board, "BackgroundTilePanel");
		Engine._background1Panel = Kit.Obj(board, "Background1Panel");
		Engine._backgroundPanel = Panel(board, "BackgroundPanel");
		Engine._gamePanel = Panel(board, "GamePanel");
		Engine._powerPanel = Kit.Obj(board, "PowerPanel");
		Engine._powerPanel.transform.localPosition = new Vector3(0, 0, -10);
		Engine._gameParticleObjs = Kit.Obj(board, "GameParticleObjs");

		// Children of the game panel named "NOT…" outlive GameDestroy.
		Transform game = Engine._gamePanel.transform;
		Engine._fruitNumDraggedBgSprite = Kit.Sprite(game, "NOTfruitNumDraggedBg", "FruitNumDraggedBg");
		Engine._fruitNumDraggedBgSprite.alpha = 0;
		Engine._fruitsNumDraggedLabel = Kit.Label(game, "NOTfruitsNumDraggedLabel");
		Engine._fruitsNumDraggedLabel.alpha = 0;
		// The hammer: GameCubeBackground moves it onto the pressed cube's corner; parked away.
		Kit.Sprite(game, "NOTChui", "Chui", typeof(ChuiScript)).transform.localPosition = new Vector3(10000, 10000, -2);

		Engine.bottomArrowObj = Kit.Sprite(board, "BottomArrow", "ArrowDown").gameObject;
		Engine.bottomArrowObj.transform.localPosition = new Vector3(320, -20, -5);
		Engine.bottomArrowLabel = Kit.Label(Engine.bottomArrowObj.transform, "Label");
		Engine.bottomArrowObj.SetActive(false);

		Kit.Sprite(view, "GameHint", "HintHand", typeof(GameHint)).transform.localPosition = new Vector3(0, 0, -20);
		var floating = Kit.Obj(view, "FloatingTextManager", typeof(FloatingTextManager));
		Kit.Get<FloatingTextManager>(floating).floatingTextPrefab = Kit.Label(Kit.Prefabs, "FloatingText").gameObject;

		BuildTopBanner(view);
		BuildBottomBanner(view);
		BuildEnginePrefabs();
	}

	static UIPanel Panel(Transform parent, string name)
	{
		var p = Kit.Add<UIPanel>(Kit.Obj(parent, name));
		// Centre and size of the 8x9 tile window.
		p.clipRange = new Vector4(320, 360, 640, 720);
		return p;
	}

	static void BuildTopBanner(Transform view)
	{
		// Anchored at the top edge; the banner waits above it (HIDE_POS_Y) until ShowWindow.
		var anchor = Kit.Obj(view, "TopAnchor").transform;
		anchor.localPosition = new Vector3(0, 480, 0);
		var bannerObj = Kit.Obj(anchor, "GameTopBanner", typeof(GameTopBannerView));
		bannerObj.transform.localPosition = new Vector3(0, 350, 0);
		var banner = Kit.Get<GameTopBannerView>(bannerObj);
		Transform b = bannerObj.transform;

		// The top 170 units of the screen, above the board.
		var bg = Kit.Sprite(b, "bannerBg", "TopBannerBg");
		bg.transform.localPosition = new Vector3(0, 25, 0);
		bg.transform.localScale = new Vector3(640, 170, 1);
		banner._movesObj = bg.gameObject;
		banner._girlSprite = Kit.Sprite(b, "girl", "Girl");
		banner._girlSprite.transform.localPosition = new Vector3(-250, 20, -1);
		Kit.Sprite(b, "pauseButton", "PauseButton", typeof(SystemButton)).transform.localPosition = new Vector3(270, 70, -1);

		banner.targetMovesObj = Kit.Obj(b, "moves");
		banner.targetMovesObj.transform.localPosition = new Vector3(-130, 20, -1);
		banner._movesLabel = Kit.Label(banner.targetMovesObj.transform, "movesLabel");

		var stars = Kit.Obj(b, "stars");
		stars.transform.localPosition = new Vector3(0, -40, -1);
		banner.starsObj = banner._starsobj = stars;
		banner._starFillBar = Filled(stars.transform, "starFillBar", "StarFillBar", Vector3.zero, new Vector3(400, 24, 1));
		banner._star1 = Filled(stars.transform, "star1", "Star", StarAt(GameTopBannerView.STAR0_POS_PERCENT), new Vector3(32, 32, 1));
		banner._star2 = Filled(stars.transform, "star2", "Star", StarAt(GameTopBannerView.STAR1_POS_PERCENT), new Vector3(32, 32, 1));
		banner._star3 = Filled(stars.transform, "star3", "Star", StarAt(GameTopBannerView.STAR2_POS_PERCENT), new Vector3(32, 32, 1));
		Filled(b, "comboBar", "ComboBar", new Vector3(220, -40, -1), new Vector3(120, 12, 1)).gameObject.AddComponent<ComboSlider>();

		// Shown by ShowWindow in gather stages only.
		banner.targetGatherObj = Kit.Obj(b, "targetGather");
		banner.targetGatherObj.transform.localPosition = new Vector3(100, 20, -1);
		var grid = Kit.Obj(banner.targetGatherObj.transform, "gathergrid").transform;
		for (int i = 1; i <= 4; i++)
		{
			var item = Kit.Obj(grid, "gatherItem" + i).transform;
			item.localPosition = new Vector3(-150 + 100 * (i - 1), 0, 0);
			var fruit = Kit.Sprite(item, "gather" + i, "");
			fruit.transform.localScale = new Vector3(60, 60, 1);
			var label = Kit.Label(item, "gatherLabel" + i);
			label.transform.localPosition = new Vector3(20, -25, -1);
			var ok = Kit.Sprite(item, "gatherOK" + i, "GatherOK");
			ok.transform.localPosition = new Vector3(20, -25, -1);
			ok.alpha = 0;
			Kit.Obj(item, "bottle", typeof(SniffBottleRoll)).transform.localPosition = new Vector3(-30, 0, 1);
			switch (i)
			{
				case 1: banner._gatherItem1 = item.gameObject; banner._gatherFruit1 = fruit; banner._gatherNumLabel1 = label; banner._gatherOK1 = ok; break;
				case 2: banner._gatherItem2 = item.gameObject; banner._gatherFruit2 = fruit; banner._gatherNumLabel2 = label; banner._gatherOK2 = ok; break;
				case 3: banner._gatherItem3 = item.gameObject; banner._gatherFruit3 = fruit; banner._gatherNumLabel3 = label; banner._gatherOK3 = ok; break;
				case 4: banner._gatherItem4 = item.gameObject; banner._gatherFruit4 = fruit; banner._gatherNumLabel4 = label; banner._gatherOK4 = ok; break;
			}
		}
		banner.targetGatherObj.SetActive(false);
		banner.gatherStarPrefab = Kit.Prefab("GatherStar");
	}

	// A star sits over its share of the 400-unit fill bar.
	static Vector3 StarAt(float percent)
	{
		return new Vector3(-200 + 400 * percent, 0, -1);
	}

	static UIFilledSprite Filled(Transform parent, string name, string spriteName, Vector3 pos, Vector3 scale)
	{
		var s = Kit.Add<UIFilledSprite>(Kit.Obj(parent, name));
		s.spriteName = spriteName;
		s.transform.localPosition = pos;
		s.transform.localScale = scale;
		return s;
	}

	static void BuildBottomBanner(Transform view)
	{
		// Placed where it shows on 640x960; its Start moves it down out of sight.
		var banner = Kit.Obj(view, "GameBottomBanner", typeof(GameBottomBannerView)).transform;
		banner.localPosition = new Vector3(0, -445, -1);
		for (int i = 1; i <= GameBottomBannerView.BOOST_NUM; i++)
		{
			var boost = Kit.Sprite(banner, "boost" + i, "Boost" + i);
			boost.transform.localPosition = new Vector3(-256 + 128 * (i - 1), 0, 0);
			Kit.Label(boost.transform, "countLabel").transform.localPosition = new Vector3(30, -30, -1);
			Wire(boost.gameObject, "OnBoostClick", banner.gameObject);
		}
	}

	// The cube at a board cell as the engine stores it (row x, column y, as GameCube.GetCOX/GetCOY),
	// within the nine visible rows; null when there is none or no game is shown.
	public static GameObject CubeAt(int x, int y)
	{
		if (Engine == null || GameViewObj == null || !GameViewObj.activeInHierarchy) return null;
		if (x < Engine.CurrentWindowStartRow || x >= Engine.CurrentWindowStartRow + 9) return null;
		GameCube cube = Engine.GetCubeScriptWithTarget(x, y);
		return cube == null ? null : cube.gameObject;
	}
}
