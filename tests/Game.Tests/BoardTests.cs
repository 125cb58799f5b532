/*
 * Drives a fresh game from the map into stage 1, then checks frame by frame that the board appears
 * one row per frame from row 0 upward, and that the top banner's moves label, first star sprite,
 * star fill amounts and each enabled gather target agree with StageManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests
{
	/// <summary>
	/// A row counts as built once any of its cells, across all colum columns, holds a cube script.
	/// </summary>
	static bool RowHasCubes(int x)
	{
		return Enumerable.Range(0, Scene.Engine.colum).Any(y => Scene.Engine.GetCubeScriptWithTarget(x, y) != null);
	}

	[Fact]
	public void The_board_is_built_a_row_a_frame_and_the_top_banner_shows_moves_stars_and_targets()
	{
		TestGame.Start();
		string log = TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage1", "frames 120", "click PlayButtonObj");
		while (!Scene.GameViewObj.activeInHierarchy) log += TestGame.Run("frames 1");
		GameEngine e = Scene.Engine;
		int row = e.row;
		while (!RowHasCubes(0)) log += TestGame.Run("frames 1");
		for (int built = 1; built <= row; built++)
		{
			Assert.True(RowHasCubes(built - 1));
			// The last row has no later row to test; every earlier row must still be empty of its
			// successor until that successor's frame.
			Assert.True(built == row || !RowHasCubes(built), "row " + built + " before its frame");
			log += TestGame.Run("frames 1");
		}

		string shown = TestGame.Run("frames 60", "show GameTopBanner");
		var sm = StageManager.GetInstance();
		Assert.Contains("GameTopBanner/moves/movesLabel: " + sm.StageMoves, shown);
		Assert.Contains("GameTopBanner/stars/star1: Star", shown);
		float f1, f2, f3, f4;
		sm.GetStarsFillAmount(out f1, out f2, out f3, out f4);
		var banner = GameTopBannerView.GetInstance();
		// The banner has three stars, so the fourth fill amount from GetStarsFillAmount is not
		// compared.
		Assert.Equal(new[] { f1, f2, f3 }, new[] { banner._star1.fillAmount, banner._star2.fillAmount, banner._star3.fillAmount });
		for (int i = 1; i <= 4; i++)
			if (sm.GatherTargetEnable(i))
				Assert.Contains("gatherItem" + i + "/gatherLabel" + i + ": " + sm.GetGatherTarget(i), shown);
		Assert.Contains("board (type of each cube", TestGame.Run("show"));
		Assert.DoesNotContain("error", log + shown);
	}
}
