using System;
using UnityEngine;

/// <summary>
/// MessageWindow's pop-ups. Each prefab holds what MessageWindow (and the window's own script)
/// finds in its copy, and the scripts that the game has for its buttons. A button is a sprite
/// named after it; "tediBear", "gatherObj", "bossObj" and the like are only moved, scaled or
/// switched, so they are bare objects. The copies go under "UI Root/Windows".
/// </summary>
public static partial class Scene
{
	static void BuildWindows(GameObject windows)
	{
		var mw = Kit.Get<MessageWindow>(windows);
		GameObject w;

		// Yes/No question; the buttons act on MessageWindow.Type.
		w = Window("MessageWindow", null, "Message-Label");
		Button(w, "YESButton", typeof(MessageOKButton));
		Button(w, "NOButton", typeof(MessageNOButton));
		mw.messageWindowPrefab = w;

		// Warning (Type 3): both buttons only hide it.
		w = Window("WarningWindow", null, "Message-Label");
		Button(w, "buttonObj", typeof(MessageOKButton));
		Button(w, "closeButton", typeof(MessageNOButton));
		mw.warningWindowPrefab = w;

		// The gem shop: the four packs and restore answer through the billing service.
		w = Window("PurchaseDiamondsWindow", "PurchaseDiamondsClose");
		Pack(w, "coins300Button", PurchaseCoinsButtonKing.PurchaseType.PURCHASE_COINS_300);
		Pack(w, "coins2000Button", PurchaseCoinsButtonKing.PurchaseType.PURCHASE_COINS_2000);
		Pack(w, "coins5000Button", PurchaseCoinsButtonKing.PurchaseType.PURCHASE_COINS_5000);
		Pack(w, "coins12000Button", PurchaseCoinsButtonKing.PurchaseType.PURCHASE_COINS_12000);
		Button(w, "restoreButton", typeof(RestoreButton));
		mw.purchaseDiamondsWindowPrefab = w;

		mw.purchaseCoinsWindowPrefab = Window("PurchaseCoinsWindow", "PurchaseCoinsClose");

		// Lives: PurchaseDiamonds closes this window before the gem shop opens over it.
		w = Window("LifePurchaseWindow", null);
		Button(w, "closeButton", typeof(PurchaseLifeClose));
		Pack(w, "unlimitedLifeButton", PurchaseCoinsButtonKing.PurchaseType.PURCHASE_UNLIMITED_LIFE);
		Button(w, "diamondsButton", typeof(PurchaseCoinsButton));
		mw.lifePurchaseWindowPrefab = w;

		// The board is already torn down when it shows: closing it goes back to the map.
		w = Window("StageFailedWindow", "StageFailedClose");
		Kit.Add<ContinueBackButton>(w.transform.Find("closeButton").gameObject);
		mw.stageFailedWindowPrefab = w;

		mw.stageVictoryWindowPrefab = VictoryWindowPrefab();

		w = Window("FriendAppRequestWindow", null, "FriendName-Label");
		Kit.Label(w.transform, "Message-Label");
		Kit.Obj(w.transform, "FriendProfile-Texture", typeof(UITexture));
		mw.friendAppRequestWindowPrefab = w;

		w = Window("SettingWindow", null);
		Button(w, "closeButton", typeof(CloseSettingButton));
		mw.settingWindowPrefab = w;

		mw.duihuanWindowPrefab = Window("DuihuanWindow", null);
		mw.houseAdWindowPrefab = Window("HouseAdWindow", "CloseHouseAdWindow");
		w = Window("CrossPromotionWindow", null);
		Kit.Sprite(w.transform, "snapshot", "");
		mw.crossPromitionWindowPrefab = w;
		mw.miikWindowPrefab = Window("MiikWindow", null);
		mw.dailySpinWindowPrefab = Window("DailySpinWindow", null);

		w = Window("LimitOfferWindow", null, null, "tediBear");
		Button(w, "closeButton", typeof(LimitTimeOfferCloseButton));
		mw.limitOfferWindowPrefab = w;

		mw.stageTargetBannerPrefab = StageTargetBannerPrefab();
		mw.splashTimeBannerPrefab = Window("SplashTimeBanner", null);

		// Built and animated by MessageWindow; PauseWindow itself sits on "Windows".
		w = Window("PauseWindow", null);
		Wire(Button(w, "continueButton", typeof(ContinueGameButton)), "ClosePauseWindow");
		Wire(Button(w, "giveUpButton"), "GiveUp");
		mw.pauseWindowPrefab = w;

		// The rate button opens the store (MessageOKButton, type 6) and closes the window.
		w = Window("ReviewWindow", "CloseReviewWindow");
		Wire(Button(w, "reviewButton", typeof(MessageOKButton)), "CloseReviewWindow");
		mw.reviewWindowPrefab = w;

		w = Window("BoostPurchaseWindow", "CloseBoostPurchaseWindow", "price-Label");
		Kit.Sprite(w.transform, "boostIcon", "");
		mw.boostPurchasePrefab = w;

		mw.emailWindowPrefab = Window("EmailWindow", "CloseEmailWindow");
		mw.firstPurchaseWindowPrefab = Window("FirstPurchaseWindow", "CloseFirstPurchaseWindow", null, "tediBear");
		mw.fMessageWindowPrefab = Window("FacebookMessageWindow", "CloseFacebookMessageWindow");
		mw.trainingWindowPrefab = Window("TrainingWindow", null, "message", "tediBear");
		mw.trainingWindowExPrefab = Window("TrainingWindowEx", null, "message", "tediBear");
		w = Window("TrainingImageWindowEx", null, "message", "tediBear");
		Kit.Sprite(w.transform, "icon", "");
		mw.trainingImageWindowExPrefab = w;

		w = Window("BoostUnlockWindow", "CloseBoostUnlockWindow", "Message-Label");
		Kit.Sprite(w.transform, "propIcon", "");
		mw.boostUnlockMessagePrefab = w;

		w = Window("BoostTrainingWindow", null);
		var content = Kit.Obj(w.transform, "cObjs");
		Kit.Label(content.transform, "message");
		Kit.Obj(content.transform, "tediBear");
		mw.boostTrainingPrefab = w;

		mw.bossStageSelectorWindowPrefab = Window("BossSelectorWindow", "CloseBossSelectorWindow");
		mw.touchToUseWindowPrefab = Window("TouchToUseWindow", null);
		mw.OutMovesWindowPrefab = Window("OutMovesWindow", "CloseOutMovesWindow");

		// Day N of the streak is item N; MessageWindow scrolls the panel past the ninth.
		w = Window("DailyBonusWindow", "CloseDailyBonusWindow");
		var panel = Kit.Obj(w.transform, "bonusPanel", typeof(UIPanel));
		for (int i = 1; i <= 15; i++)
			Kit.Sprite(panel.transform, "bonusItem" + i, "", typeof(JMDailyBonusItemScript)).GetComponent<JMDailyBonusItemScript>().bonusIndex = i;
		mw.dailyBonusWindowPrefab = w;

		w = Window("BonusFlashWindow", "CloseBonusFlashWindow", "bonusAmount");
		Kit.Sprite(w.transform, "bonusIcon", "");
		Kit.Sprite(w.transform, "titleSprite", "titleSprite");
		mw.bonusFlashWindowPrefab = w;

		mw.firstPurchaseFlashWindowPrefab = Window("FirstPurchaseFlashWindow", "CloseFirstPurchaseSplashWindow", null, "tediBear");
		mw.christmasPurchaseWindowPrefab = Window("ChristmasPurchaseWindow", "CloseChristmasPurchaseWindow");
		mw.christmasPurchaseFlashWindowPrefab = Window("ChristmasPurchaseFlashWindow", "CloseChristmasPurchaseSplashWindow", "AmtLabel");

		w = Window("BuyBoosterWindow", "CloseBuyBoosterWindow", "Message-Label");
		Kit.Add<JMBuyBoosterWindow>(w);
		mw.buyBoosterWindowPrefab = w;
	}

	// A window prefab: a closeButton wired (as NGUI's button message does) to the MessageWindow
	// method that closes it, an optional label, and bare objects that the code only moves or scales.
	static GameObject Window(string name, string closeFunction, string label = null, params string[] bare)
	{
		var w = Kit.Prefab(name);
		if (closeFunction != null) Wire(Button(w, "closeButton"), closeFunction);
		if (label != null) Kit.Label(w.transform, label);
		foreach (var b in bare) Kit.Obj(w.transform, b);
		return w;
	}

	// A button wired, as NGUI's button message does, to a method of the target (the Windows object by default).
	static GameObject Wire(GameObject button, string function, GameObject target = null)
	{
		var message = Kit.Add<UIButtonMessage>(button);
		message.target = target ?? WindowsObj;
		message.functionName = function;
		return button;
	}

	static GameObject Button(GameObject window, string name, params Type[] scripts)
	{
		return Kit.Sprite(window.transform, name, name, scripts).gameObject;
	}

	static void Pack(GameObject window, string name, PurchaseCoinsButtonKing.PurchaseType type)
	{
		Kit.Get<PurchaseCoinsButtonKing>(Button(window, name, typeof(PurchaseCoinsButtonKing)))._purchaseType = type;
	}

	// VictoryWindow reads its wings, labels and stars through its fields; the next button closes
	// it and moves the player on to the next stage.
	static GameObject VictoryWindowPrefab()
	{
		var w = Kit.Prefab("StageVictoryWindow", typeof(VictoryWindow));
		var v = Kit.Get<VictoryWindow>(w);
		Transform t = w.transform;
		v.wing1 = Kit.Sprite(t, "wing1", "wing1");
		v.wing2 = Kit.Sprite(t, "wing2", "wing2");
		v.victoryEffectPrefab = Kit.Prefab("VictoryEffect");
		v.usedMovesLabel = Kit.Label(t, "usedMovesLabel");
		v.matchNumberLabel = Kit.Label(t, "matchNumberLabel");
		v.rewardCoinsLabel = Kit.Label(t, "rewardCoinsLabel");
		v.totalPlayedLabel = Kit.Label(t, "totalPlayedLabel");
		v.bestLabel = Kit.Label(t, "bestLabel");
		v._star1Sprite = Kit.Sprite(t, "star1", "star1");
		v._star2Sprite = Kit.Sprite(t, "star2", "star2");
		v._star3Sprite = Kit.Sprite(t, "star3", "star3");
		Button(w, "nextButton", typeof(VictoryClickScript));
		return w;
	}

	// The stage goal: StageTargetGatherObj shows the boss or gatherItem1..4 (sprite gatherN,
	// label gatherLabelN); MessageWindow writes "Label" for modes 3 and 13.
	static GameObject StageTargetBannerPrefab()
	{
		var w = Window("StageTargetBanner", null, "Label", "tediBear");
		var g = Kit.Add<StageTargetGatherObj>(w);
		g.gatherObj = Kit.Obj(w.transform, "gatherObj");
		g.bossObj = Kit.Obj(w.transform, "bossObj");
		for (int i = 1; i <= 4; i++)
		{
			var item = Kit.Obj(g.gatherObj.transform, "gatherItem" + i);
			Kit.Sprite(item.transform, "gather" + i, "");
			Kit.Label(item.transform, "gatherLabel" + i);
		}
		return w;
	}
}
