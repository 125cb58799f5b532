/*
 * Plays stage 1, with its tutorial marked done, using a chosen stock of boosters and coins. Each
 * booster is used by clicking its banner button and tapping board cells. The tests check cube
 * objects captured before each tap, which compare equal to null once destroyed, along with the
 * labels and saved records that a booster use changes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameBoosterTests
{
	// Stage 1, its tutorial done, with the given boosters and coins.
	static void Play(params (string, object)[] records)
	{
		// Appending the tutorial record makes every call skip stage 1's tutorial. The cast to
		// object matches the records' tuple type.
		TestGame.Start(SavedRecords.DataDir(records.Append(("StageTrainedRecordPrefix1", (object)1)).ToArray()));
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage1", "frames 120", "click PlayButtonObj", "frames 200");
	}

	static GameObject[] Row(int x)
	{
		// Captures row x's 8 cube objects before a booster acts, so their destruction can be
		// checked afterwards.
		return Enumerable.Range(0, 8).Select(y => Scene.CubeAt(x, y)).ToArray();
	}

	[Fact]
	public void Boosters_on_the_bottom_banner_add_moves_or_clear_the_row_of_the_tapped_cube()
	{
		// Boosters 2, 3 and 5 are stocked. Booster 5 acts on its click alone, adding 3 moves and
		// spending its only copy.
		Play(("BoostCountRecordPrefix2", 2), ("BoostCountRecordPrefix3", 1), ("BoostCountRecordPrefix5", 1));
		int moves = int.Parse(SavedRecords.Text("movesLabel"));
		TestGame.Run("click boost5", "frames 10");
		Assert.Equal((moves + 3).ToString(), SavedRecords.Text("movesLabel"));
		Assert.Equal("0", SavedRecords.Text("boost5/countLabel"));

		GameObject[] row = Row(3);
		// Booster 2 needs a target, so its click opens the touch-to-use window instead of acting.
		Assert.Contains("window TouchToUseWindow(Clone)", TestGame.Run("click boost2", "frames 30", "show"));
		// The victory border around the screen is built once, however often a booster is picked.
		Transform view = GameView.GetInstance().transform;
		// Counts the children named vParticle under the game view. Picking booster 3 and then 2
		// again must leave the count unchanged.
		System.Func<int> border = () => Enumerable.Range(0, view.childCount).Count(i => view.GetChild(i).name == "vParticle");
		int built = border();
		TestGame.Run("click boost3", "frames 30", "click boost2", "frames 30");
		Assert.True(built > 0 && border() == built);
		// The tap at row 3, column 2 clears all of row 3 and spends one booster 2, in both the
		// label and the record.
		string shown = TestGame.Run("tap 3 2", "frames 60", "show");
		// Destroyed Unity objects compare equal to null only through Unity's == operator, which
		// Assert.Null does not use.
		Assert.All(row, cube => Assert.True(cube == null));
		Assert.DoesNotContain("TouchToUseWindow", shown);
		Assert.Equal("1", SavedRecords.Text("boost2/countLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt("BoostCountRecordPrefix2"));
	}

	[Fact]
	public void Each_use_spends_one_booster_a_hammer_strike_spends_coins_and_what_cannot_be_paid_opens_its_purchase()
	{
		Play(("BoostCountRecordPrefix3", 1), ("BoostCountRecordPrefix4", 1), ("UserCornsRecord", 300));
		// Booster 4 clears the tapped column.
		GameObject[] colum = Enumerable.Range(0, 9).Select(x => Scene.CubeAt(x, 6)).ToArray();
		TestGame.Run("click boost4", "tap 7 6", "frames 60");
		Assert.All(colum, cube => Assert.True(cube == null));
		Assert.Equal(0, PlayerPrefs.GetInt("BoostCountRecordPrefix4"));

		// Spent out: the tap opens the booster's purchase window and arms nothing.
		string shown = TestGame.Run("frames 60", "click boost4", "frames 60", "show");
		Assert.Contains("BoostPurchaseWindow(Clone)/price-Label: 24", shown);
		Assert.DoesNotContain("TouchToUseWindow", shown);
		GameObject cube5 = Scene.CubeAt(5, 5);
		// After the purchase window is closed, the tap leaves the cube at 5, 5 standing, so
		// nothing was armed.
		TestGame.Run("click BoostPurchaseWindow(Clone)/closeButton", "frames 30", "tap 5 5");
		Assert.Equal("0", SavedRecords.Text("boost4/countLabel"));
		Assert.True(cube5 != null);

		// The hammer: the first tap aims it, a second on the same cube strikes for 200 coins.
		TestGame.Run("click boost1", "tap 5 5", "tap 4 4", "frames 5");
		Assert.True(cube5 != null);
		Assert.Equal(300, PlayerPrefs.GetInt("UserCornsRecord"));
		GameObject cube4 = Scene.CubeAt(4, 4);
		TestGame.Run("tap 4 4", "frames 5");
		Assert.True(cube4 == null);
		// One strike costs 200 of the 300 coins.
		Assert.Equal(100, PlayerPrefs.GetInt("UserCornsRecord"));
		Assert.False(Scene.Engine.ChuiMode);
		// With only 100 coins left, the hammer opens its purchase window and does not arm, so
		// hammer mode stays off.
		Assert.Contains("boostIcon: PropItem1", TestGame.Run("frames 60", "click boost1", "frames 60", "show"));
		Assert.False(Scene.Engine.ChuiMode);

		// Booster 3 clears every cube of the tapped kind, and is spent once.
		TestGame.Run("click BoostPurchaseWindow(Clone)/closeButton", "frames 60");
		// The kind is read before anything is cleared. sameKind gathers every cube of that kind
		// across the 9 rows.
		int kind = Scene.CubeAt(0, 0).GetComponent<GameCube>().GetCubeType();
		var sameKind = Enumerable.Range(0, 9).SelectMany(Row).Where(c => c.GetComponent<GameCube>().GetCubeType() == kind).ToArray();
		TestGame.Run("click boost3", "tap 0 0", "frames 60");
		Assert.All(sameKind, cube => Assert.True(cube == null));
		Assert.Equal("0", SavedRecords.Text("boost3/countLabel"));
	}
}
