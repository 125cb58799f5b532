using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SwapAndMatchTests
{
	static GameObject[] Row(int x, int from, int to)
	{
		return Enumerable.Range(from, to - from + 1).Select(y => Scene.CubeAt(x, y)).ToArray();
	}

	[Fact]
	public void A_swap_that_lines_up_three_clears_them_drops_the_cubes_above_brings_new_ones_and_spends_a_move()
	{
		TestBoard.Play();
		TestBoard.Set(4, 0, 5);
		TestBoard.Set(4, 1, 5);
		TestBoard.Set(3, 2, 5);
		GameObject[] above = Row(5, 0, 2), top = Row(8, 0, 2);
		Assert.Equal("65", SavedRecords.Text("movesLabel"));

		TestGame.Run("swap 3 2 up", "frames 200");
		string[] shown = TestBoard.Shown();
		Assert.Equal("X=4:   2   3   4   4   1   2   3   4", shown[4]);
		Assert.Equal("X=3:   4   1   3   3   4   1   2   3", shown[5]);
		Assert.Equal(above, Row(4, 0, 2));
		Assert.Equal(top, Row(7, 0, 2));
		Assert.DoesNotContain(".", shown[0]);
		Assert.Empty(Row(8, 0, 2).Intersect(above.Concat(top)));
		Assert.Equal("64", SavedRecords.Text("movesLabel"));
	}

	[Fact]
	public void A_swap_that_matches_nothing_goes_back_without_spending_a_move()
	{
		TestBoard.Play();
		// A possible swap elsewhere, so the board is not reshuffled.
		TestBoard.Set(2, 3, 5);
		TestBoard.Set(3, 3, 5);
		TestBoard.Set(4, 2, 5);
		// No line: the pair swaps and comes back; off the board's edge nothing moves at all.
		GameObject[] row0 = Row(0, 0, 7);
		TestGame.Run("swap 0 0 right", "frames 100", "swap 0 0 down", "frames 100");
		Assert.Equal(row0, Row(0, 0, 7));
		Assert.Equal("X=0:   1   2   3   4   1   2   3   4", TestBoard.Shown()[8]);
		Assert.Equal("65", SavedRecords.Text("movesLabel"));
	}

	[Fact]
	public void After_four_idle_seconds_the_two_cubes_of_a_possible_swap_nudge_towards_each_other()
	{
		TestBoard.Play();
		TestBoard.Set(4, 0, 5);
		TestBoard.Set(4, 1, 5);
		TestBoard.Set(3, 2, 5);
		Scene.Engine.NotifyPendingCheckIfCanSwitch();
		TestGame.Run("frames 30");
		// The idle clock is the wall clock: it is put back rather than waited for.
		typeof(GameEngine).GetField("lastMatchTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Scene.Engine, DateTime.Now.AddSeconds(-5));
		TestGame.Run("frames 3");
		Func<int, int, float> offset = (x, y) => Scene.CubeAt(x, y).transform.localPosition.y - Scene.Engine.GetCubePosition(x, y).y;
		Assert.True(offset(3, 2) > 0 && offset(4, 2) < 0);
		Assert.Equal(0, offset(3, 3));
	}

	[Fact]
	public void A_board_with_no_possible_swap_shows_the_no_match_banner_and_is_reshuffled()
	{
		TestBoard.Play();
		Scene.Engine.NotifyPendingCheckIfCanSwitch();
		TestGame.Run("frames 20");
		Assert.Equal("NoMatch1", SavedRecords.SpriteName("VictorySprite(Clone)/sprite"));
		TestGame.Run("frames 400");
		Assert.NotEqual(TestBoard.NoMove.Select((r, i) => "X=" + (8 - i) + ":" + string.Concat(r.Select(c => "   " + c))), TestBoard.Shown());
		Assert.Equal("65", SavedRecords.Text("movesLabel"));
	}

	// A chained cube refills nothing below it: the hole it leaves must not take a swapped cube,
	// or the swap never ends and no later swap is taken.
	[Fact]
	public void A_swapped_cube_beside_a_hole_stays_in_its_cell_and_the_next_swaps_are_taken()
	{
		TestBoard.Play();
		TestBoard.Cube(6, 2).EnableChain1();
		TestBoard.Cube(7, 3).EnableChain1();
		TestBoard.Set(3, 2, 5);
		TestBoard.Set(4, 2, 5);
		TestBoard.Set(5, 1, 5);
		TestGame.Run("swap 5 1 right", "frames 200");
		Assert.Null(Scene.CubeAt(5, 2));
		TestBoard.Set(5, 3, 5);
		TestBoard.Set(6, 4, 5);
		TestBoard.Set(6, 5, 5);
		TestGame.Run("swap 5 3 up", "frames 300");
		Assert.Equal("63", SavedRecords.Text("movesLabel"));
		TestBoard.Set(0, 0, 5);
		TestBoard.Set(0, 1, 5);
		TestBoard.Set(1, 2, 5);
		TestGame.Run("swap 1 2 down", "frames 200");
		Assert.Equal("62", SavedRecords.Text("movesLabel"));
	}

	// Stage 20 is 19 rows high and opens on its top window (rows 10 to 18); a column of the
	// colour below the window takes no part in a row match on the window's bottom row.
	[Fact]
	public void A_row_match_on_the_windows_bottom_row_clears_its_cubes_whatever_lies_below_the_window()
	{
		TestGame.Start(GeneratedLevelsTests.UpTo(20));
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage20", "frames 120", "click PlayButtonObj", "frames 400", "click ReviewWindow(Clone)/closeButton", "frames 60");
		Assert.Equal(10, Scene.Engine.CurrentWindowStartRow);
		foreach (var (x, y) in new[] { (10, 0), (10, 1), (11, 2), (9, 2), (8, 2) })
		{
			GameCube c = Scene.Engine.GetCubeScriptWithTarget(x, y);
			c.SetCubeType(2);
			Scene.Engine.NotifyCubeTypeChangedNoCheck(x, y, 2, c);
		}
		GameCube swapped = TestBoard.Cube(11, 2);
		TestGame.Run("swap 11 2 down", "frames 200");
		Assert.True(swapped == null);
		Assert.Equal(2, Scene.Engine.GetCubeScriptWithTarget(9, 2).GetCubeType());
	}
}
