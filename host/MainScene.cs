/*
 * Builds the screens outside the game in code: a Managers object carrying the manager components,
 * the map view with its stage map, stage panel, stage-pass panel and top and bottom bars, the shop
 * view and the boosters view. Each panel's component is added and then handed the sprites and
 * labels made for it. The Managers object collects more components further down through Kit.Add
 * (UserManager, LimitTimeProductManager, UIManager). The last step gives UIManager its four views;
 * it reads GameViewObj as it stands at that moment, so the game view has to exist first for
 * UIManager to hold it.
 */
using System;
using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// The number of stage objects put on the map, and also the MapPanel's stageNum, so changing it
	/// changes both.
	/// </summary>
	public const int StageCount = 320;

	// The managers, the map view (1) with its stage panel, stage-pass panel and bars, the shop
	// view (5) and the boosters view (6).
	static void BuildMainView()
	{
		// UserManager, LimitTimeProductManager and UIManager are added to this same object further
		// down; Kit.Add returns a component already present rather than adding a second.
		var managers = Kit.Obj(UIRoot.transform, "Managers", typeof(LifeManager), typeof(DailyBonusManager),
			typeof(AdBannerManager), typeof(UserProfileImageManager), typeof(TrainingManager));

		MainViewObj = Kit.Obj(UIRoot.transform, "MainView");
		var main = MainViewObj.transform;
		BuildMap(main);

		// The stage panel, parked off screen until a stage is clicked.
		var stageView = Kit.Obj(main, "StageView");
		// With the root at the centre, a 640x960 screen spans ±320 by ±480, so (1136, -1136) lies
		// outside it.
		stageView.transform.localPosition = new Vector3(1136, -1136, 0);
		var wrapper = Kit.Obj(stageView.transform, "wrapper").transform;
		Kit.Sprite(wrapper, "panelBg", "StagePanelBg");
		var close = Kit.Sprite(wrapper, "closeButton", "CloseButton", typeof(StageDescribeCloseButton));
		close.transform.localPosition = new Vector3(230, 300, 0);
		var play = Kit.Sprite(wrapper, "PlayButtonObj", "PlayButton").gameObject;
		play.transform.localPosition = new Vector3(0, -260, 0);
		// HeartShadow, HeartBullet and the life icon are handed to PlayGameButton near the end of
		// this method, once that script is added to the play button.
		var heartShadow = Kit.Obj(play.transform, "HeartShadow");
		var heartBullet = Kit.Sprite(wrapper, "HeartBullet", "LifeHeart");
		// Added to the stage view itself; its stageLabel is the label at the top of the wrapper.
		var stageDesc = Kit.Add<StageDescPanel>(stageView);
		stageDesc.stageLabel = Kit.Label(wrapper, "stageLabel");
		stageDesc.stageLabel.transform.localPosition = new Vector3(0, 300, 0);
		BuildStageTargets(wrapper);
		var boosters = Kit.Obj(wrapper, "boosters", typeof(JMBoosterPanel));
		boosters.transform.localPosition = new Vector3(0, -120, 0);
		// The four booster sprites sit at x = -150 + 100·i: -50, 50, 150 and 250.
		for (int i = 1; i <= 4; i++) Kit.Sprite(boosters.transform, "booster" + i, "switchOn").transform.localPosition = new Vector3(-150 + 100 * i, 0, 0);
		Kit.Sprite(wrapper, "chooseBoostButton", "ChooseBoost", typeof(ChooseBoostButton)).transform.localPosition = new Vector3(0, -180, 0);

		// The chapter-complete panel, parked off screen.
		var stagePass = Kit.Obj(main, "StagePass", typeof(StagePassPanel));
		stagePass.transform.localPosition = new Vector3(-1136, -1136, 0);
		Kit.Sprite(stagePass.transform, "chapterIcon", "city1", typeof(ChapterIcon));
		Kit.Label(stagePass.transform, "chapterLabel", "", typeof(ChapterLabel)).transform.localPosition = new Vector3(0, -150, 0);
		Kit.Label(stagePass.transform, "congratulations", "Congratulations!", typeof(CongratulationsLabel)).transform.localPosition = new Vector3(0, 250, 0);
		Kit.Sprite(stagePass.transform, "homeButton", "HomeButton", typeof(StagePassHomeButtonScript)).transform.localPosition = new Vector3(0, -300, 0);
		// The three star places; a star copy scales in onto each (StarScaleInEffect).
		var passPanel = Kit.Get<StagePassPanel>(stagePass);
		// Star places at x -120, 0 and 120, y 100, each 100 units square; the array's order is
		// star1, star2, star3.
		passPanel.stars = new UISprite[3];
		for (int i = 0; i < 3; i++)
		{
			passPanel.stars[i] = Kit.Sprite(stagePass.transform, "star" + (i + 1), "Star");
			passPanel.stars[i].transform.localPosition = new Vector3(-120 + 120 * i, 100, 0);
			passPanel.stars[i].transform.localScale = new Vector3(100, 100, 1);
		}
		// Built under Kit.Prefabs as SpritePrefab would, but with the object named StarScaleIn and
		// the sprite named Star.
		passPanel.starScaleInPrefab = Kit.Sprite(Kit.Prefabs, "StarScaleIn", "Star", typeof(StarScaleInEffect)).gameObject;

		// The top bar: lives, coins, diamonds, the limited-time offer and the title.
		var top = Kit.Obj(main, "Top");
		top.transform.localPosition = new Vector3(0, 430, 0);
		var lifeIcon = Kit.Sprite(top.transform, "lifeButton", "LifeHeart", typeof(PurchaseLifeButto));
		lifeIcon.transform.localPosition = new Vector3(-250, 0, 0);
		// UserManager's labels sit on the bar: lives under the life icon, the timer beside it, and
		// coins and diamonds under their icons.
		var user = Kit.Add<UserManager>(managers);
		user.livesLabel = Kit.Label(lifeIcon.transform, "livesLabel");
		user.lifeTimeLabel = Kit.Label(top.transform, "lifeTimeLabel");
		user.lifeTimeLabel.transform.localPosition = new Vector3(-170, 0, 0);
		var coins = Kit.Sprite(top.transform, "coinsButton", "Coin", typeof(AddCoinsButton));
		coins.transform.localPosition = new Vector3(0, 0, 0);
		user.cornsLabel = Kit.Label(coins.transform, "coinsLabel");
		var diamonds = Kit.Sprite(top.transform, "diamonds", "Diamond");
		diamonds.transform.localPosition = new Vector3(170, 0, 0);
		user.diamondsLabel = Kit.Label(diamonds.transform, "diamondsLabel");
		var offer = Kit.Add<LimitTimeProductManager>(managers);
		offer.iconObj = Kit.Sprite(top.transform, "limitOfferButton", "LimitOffer", typeof(LimitTimeOfferButton)).gameObject;
		// Placed in the Top bar's space, 90 below its centre; the bar sits at y 430, so the icon
		// ends up at 340 in the view.
		offer.iconObj.transform.localPosition = new Vector3(260, -90, 0);
		offer.timeLabel = Kit.Label(offer.iconObj.transform, "timeLabel");
		Kit.Sprite(top.transform, "title", "Title", typeof(GameTitle)).transform.localPosition = new Vector3(0, -90, 0);

		// The bottom bar: the settings button at the right edge and the menu it slides in; hidden,
		// the menu lies off screen (SettingButton.HIDE_OFFSET_X to the right).
		var bottom = Kit.Obj(main, "Bottom");
		bottom.transform.localPosition = new Vector3(0, -420, 0);
		// A plain object with no sprite, 400 above the bottom bar, which puts it at y -20 in the
		// view.
		Kit.Obj(bottom.transform, "settingBlank", typeof(SettingBlankButton)).transform.localPosition = new Vector3(0, 400, 0);
		var setting = Kit.Sprite(bottom.transform, "settingButton", "SettingButton", typeof(SettingButton));
		setting.transform.localPosition = new Vector3(250, 0, 0);
		var music = Kit.Sprite(setting.transform, "musicButton", "MapMuteBGMOn", typeof(MuteButtonClick));
		// Only the music button sets _forMusic; the sound button keeps the field's default.
		Kit.Get<MuteButtonClick>(music.gameObject)._forMusic = true;
		var sound = Kit.Sprite(setting.transform, "soundButton", "MapMuteSEOn", typeof(MuteButtonClick));
		var center = Kit.Sprite(setting.transform, "gameCenterButton", "GameCenter", typeof(GameCenterButton));
		var restore = Kit.Sprite(setting.transform, "restoreButton", "Restore", typeof(RestoreButton));
		var menu = new[] { music, sound, center, restore };
		// The menu stacks above the settings button, 90 units apart: music at 90, sound at 180,
		// game center at 270 and restore at 360.
		for (int i = 0; i < menu.Length; i++) menu[i].transform.localPosition = new Vector3(0, 90 * (i + 1), 0);
		Kit.Get<SettingButton>(setting.gameObject).buttons = menu;

		// MainView gets the black background, the two parked panels and the two bars once all of
		// them exist.
		var mainView = Kit.Add<MainView>(MainViewObj);
		mainView.blackBg = Kit.Sprite(main, "blackBg", "BlackBg");
		mainView.stageViewObj = stageView;
		mainView.stagePassObj = stagePass;
		mainView.topObjs = top;
		mainView.bottomObjs = bottom;
		var playButton = Kit.Add<PlayGameButton>(play);
		playButton._lifeHeartBulletSprite = heartBullet;
		playButton._lifeHeartStartObj = lifeIcon.gameObject;
		playButton._lifeHeartShadowObj = heartShadow;

		// The shop (5): the purchase buttons, answered by the billing stand-in; and the boosters
		// chosen before a stage (6).
		ShopViewObj = Kit.Obj(UIRoot.transform, "ShopView");
		// One button per PurchaseType value, named "shop" plus the value's name, in the enum's
		// order from y 300 down by 100; the third value sits at y 100.
		var types = (PurchaseCoinsButtonKing.PurchaseType[])Enum.GetValues(typeof(PurchaseCoinsButtonKing.PurchaseType));
		for (int i = 0; i < types.Length; i++)
		{
			var b = Kit.Sprite(ShopViewObj.transform, "shop" + types[i], "SettingUIShop2", typeof(PurchaseCoinsButtonKing));
			// Each button learns through _purchaseType which value it buys.
			Kit.Get<PurchaseCoinsButtonKing>(b.gameObject)._purchaseType = types[i];
			b.transform.localPosition = new Vector3(0, 300 - 100 * i, 0);
		}
		Kit.Sprite(ShopViewObj.transform, "backButton", "BackButton", typeof(ContinueBackButton)).transform.localPosition = new Vector3(0, -400, 0);

		BoostViewObj = Kit.Obj(UIRoot.transform, "BoostView");
		var boostPanel = Kit.Add<BoostPanel>(BoostViewObj);
		var switches = new UISprite[4];
		for (int i = 0; i < 4; i++)
		{
			switches[i] = Kit.Sprite(BoostViewObj.transform, "switch" + (i + 1), "switchOn", typeof(SwitchClick));
			// SwitchClick indexes run 1 to 4 while the array runs 0 to 3; switch1 sits at y 200
			// and switch4 at -100.
			Kit.Get<SwitchClick>(switches[i].gameObject).index = i + 1;
			switches[i].transform.localPosition = new Vector3(0, 200 - 100 * i, 0);
		}
		boostPanel.switch1 = switches[0]; boostPanel.switch2 = switches[1]; boostPanel.switch3 = switches[2]; boostPanel.switch4 = switches[3];
		boostPanel.totalPriceLabel = Kit.Label(BoostViewObj.transform, "totalPriceLabel");
		boostPanel.totalPriceLabel.transform.localPosition = new Vector3(0, -250, 0);
		Kit.Sprite(BoostViewObj.transform, "backButton", "BackButton", typeof(ContinueBackButton)).transform.localPosition = new Vector3(0, -400, 0);

		// Each view object is handed to UIManager through its own field.
		var ui = Kit.Add<UIManager>(managers);
		ui.mainView = MainViewObj;
		ui.gameView = GameViewObj;
		ui.shopView = ShopViewObj;
		ui.boostView = BoostViewObj;
	}

	// The stage map: Stage1…StageN along a 37120-unit strip under AAATempO, with the player.
	static void BuildMap(Transform main)
	{
		var mapRoot = Kit.Obj(main, "MapRoot");
		// The stages hang under AAATempO inside this panel, and MapPanel.contentWrapperObj points
		// there.
		var mapObj = Kit.Obj(mapRoot.transform, "MapPanel", typeof(UIPanel));
		// The map's drag area stays behind the stages on screen while the map moves.
		Kit.Sprite(mapRoot.transform, "mapBg", "MapBg", typeof(MapSecScript));
		var wrapper = Kit.Obj(mapObj.transform, "AAATempO");
		var player = Kit.Obj(wrapper.transform, "Player-Obj", typeof(FacebookPlayer));
		// The player's default material is made from the "Unlit/Transparent Colored" shader, found
		// by name at run time.
		Kit.Get<FacebookPlayer>(player)._playerMDefault = new Material(Shader.Find("Unlit/Transparent Colored"));
		for (int i = 1; i <= StageCount; i++)
		{
			var stage = Kit.Obj(wrapper.transform, "Stage" + i);
			// Stages zigzag upward: x = round(160·sin(0.9·i)) and y = 100 + 115·(i-1). Stage 1
			// sits at (125, 100), stage 2 at (156, 215), and stage 320 at y 100 + 115·319 = 36785.
			stage.transform.localPosition = new Vector3((float)Math.Round(160 * Math.Sin(i * 0.9)), 100 + (i - 1) * 115, 0);
			Kit.Sprite(stage.transform, "stageBg", "StageOn");
			Kit.Label(stage.transform, "stageLabel");
			// Each stage object gets a stageBg sprite, a stageLabel label and a StageClickScript.
			Kit.Add<StageClickScript>(stage);
		}
		var map = Kit.Add<MapPanel>(mapObj);
		map.stageNum = StageCount;
		map.contentWrapperObj = wrapper;
	}

	// StageTargetObj: one object and label for each stage mode, and the gather grid.
	static void BuildStageTargets(Transform wrapper)
	{
		var targets = Kit.Obj(wrapper, "targets", typeof(StageTargetObj));
		targets.transform.localPosition = new Vector3(0, 120, 0);
		var t = Kit.Get<StageTargetObj>(targets);
		// Makes a child object under targets with the given name and a label named "label" under
		// it, then returns the label; each object field below is that label's parent.
		Func<string, UILabel> target = name => Kit.Label(Kit.Obj(targets.transform, name).transform, "label");
		t.targetScoreLabel = target("targetScore"); t.targetScoreObj = t.targetScoreLabel.transform.parent.gameObject;
		t.targetMudLabel = target("targetMud"); t.targetMudObj = t.targetMudLabel.transform.parent.gameObject;
		t.targetDiamondLabel = target("targetDiamond"); t.targetDiamondObj = t.targetDiamondLabel.transform.parent.gameObject;
		t.targetMushroomLabel = target("targetMushroom"); t.targetMushroomObj = t.targetMushroomLabel.transform.parent.gameObject;
		t.targetRescueLabel = target("targetRescue"); t.targetRescueObj = t.targetRescueLabel.transform.parent.gameObject;
		t.targetEnemyLabel = target("targetEnemy"); t.targetEnemyObj = t.targetEnemyLabel.transform.parent.gameObject;
		t.targetFromMudRescueLabel = target("targetFromMudRescue"); t.targetFromMudRescueObj = t.targetFromMudRescueLabel.transform.parent.gameObject;
		t.targetColorSeqLabel = target("targetColorSeq"); t.targetColorSeqObj = t.targetColorSeqLabel.transform.parent.gameObject;
		t.targetEggLabel = target("targetEgg"); t.targetEggObj = t.targetEggLabel.transform.parent.gameObject;
		t.targetFlowerLabel = target("targetFlower"); t.targetFlowerObj = t.targetFlowerLabel.transform.parent.gameObject;
		t.targetPigLabel = target("targetPig"); t.targetPigObj = t.targetPigLabel.transform.parent.gameObject;
		t.targetBossLabel = target("targetBoss"); t.targetBossObj = t.targetBossLabel.transform.parent.gameObject;
		// The gather target sits beside the per-mode objects, with a UIGrid whose four items are
		// placed by hand at x 0, 100, 200 and 300.
		t.targetGatherObj = Kit.Obj(targets.transform, "targetGather");
		t.targetGatherGrid = Kit.Obj(t.targetGatherObj.transform, "grid", typeof(UIGrid)).GetComponent(typeof(UIGrid)) as UIGrid;
		for (int i = 1; i <= 4; i++)
		{
			var item = Kit.Obj(t.targetGatherGrid.transform, "gatherItem" + i);
			item.transform.localPosition = new Vector3(100 * (i - 1), 0, 0);
			// Every item uses the child names gather1 and gatherLabel1, whatever its number.
			Kit.Sprite(item.transform, "gather1", "");
			Kit.Label(item.transform, "gatherLabel1").transform.localPosition = new Vector3(0, -50, 0);
		}
	}
}
