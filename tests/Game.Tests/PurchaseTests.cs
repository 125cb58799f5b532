/*
 * Drives the map's purchase windows with clicks and checks that buying or restoring adds no coins
 * or diamonds. Opening one purchase window from another replaces it. The second test checks that
 * while IAPConnection reports a purchase under way, a further purchase or a restore only opens a
 * warning carrying the Busy text.
 */
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	/// <summary>
	/// The exact warning text expected in the warning label while a purchase is pending.
	/// </summary>
	const string Busy = "正在处理上一次购买请求，请稍候！";

	[Fact]
	public void The_purchase_windows_open_from_the_map_and_billing_grants_nothing()
	{
		TestGame.Start();
		// The daily bonus window is up at start and is closed first so the map buttons can be
		// clicked.
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60");
		// Balances are read before any purchase, so the end can check that nothing was granted.
		string coins = SavedRecords.Text("coinsLabel"), diamonds = SavedRecords.Text("diamondsLabel");
		string shown = TestGame.Run("click coinsButton", "frames 90", "show");
		Assert.Contains("window PurchaseDiamondsWindow(Clone)", shown);
		Assert.Contains("PurchaseDiamondsWindow(Clone)/coins12000Button", shown);

		shown = TestGame.Run("click coins12000Button", "click PurchaseDiamondsWindow(Clone)/restoreButton", "frames 60",
			"click PurchaseDiamondsWindow(Clone)/closeButton", "frames 60", "click lifeButton", "frames 90", "show");
		Assert.Contains("window LifePurchaseWindow(Clone)", shown);
		Assert.DoesNotContain("PurchaseDiamondsWindow", shown);
		shown = TestGame.Run("click unlimitedLifeButton", "click diamondsButton", "frames 90", "show");
		Assert.Contains("window PurchaseDiamondsWindow(Clone)", shown);
		Assert.DoesNotContain("LifePurchaseWindow", shown);
		Assert.DoesNotContain("WarningWindow", shown);
		Assert.Equal(coins, SavedRecords.Text("coinsLabel"));
		Assert.Equal(diamonds, SavedRecords.Text("diamondsLabel"));
	}

	[Fact]
	public void While_a_purchase_is_under_way_another_one_or_a_restore_only_warns()
	{
		TestGame.Start();
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click coinsButton", "frames 90");
		// Sets the pending-purchase flag directly rather than starting a purchase.
		IAPConnection.GetInstance().Purchasing = true;
		try
		{
			Assert.Contains("WarningWindow(Clone)/Message-Label: " + Busy, TestGame.Run("click coins300Button", "frames 90", "show"));
			TestGame.Run("click WarningWindow(Clone)/closeButton", "frames 60");
			Assert.Contains("WarningWindow(Clone)/Message-Label: " + Busy, TestGame.Run("click settingButton", "frames 60", "click restoreButton", "frames 90", "show"));
			TestGame.Run("click WarningWindow(Clone)/closeButton", "frames 60");
		}
		finally
		{
			// Cleared in finally so that a failed assertion does not leave the flag set.
			IAPConnection.GetInstance().Purchasing = false;
		}
	}
}
