/*
 * Builds boards through TestBoard and makes power cubes, either by lining up shapes or through
 * ChangeToPowerCube, then checks what each power clears. Cubes are captured as GameObjects before
 * the swap. A cleared cube no longer appears in All(), so an empty intersection means every listed
 * cube is gone. A moves label of "64" after the swap shows the count the single swap left.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpecialPiecesTests
{
	/// <summary>
	/// Collects what Scene.CubeAt returns for every cell, x from 0 to 8 and y from 0 to 7.
	/// </summary>
	static List<GameObject> All()
	{
		var cubes = new List<GameObject>();
		for (int x = 0; x < 9; x++)
			for (int y = 0; y < 8; y++)
				cubes.Add(Scene.CubeAt(x, y));
		return cubes;
	}

	static GameObject At(int x, int y) { return Scene.CubeAt(x, y); }


	/// <summary>
	/// Keeps only the cubes whose GameCube reports a power.
	/// </summary>
	static GameCube[] Powers()
	{
		return All().Select(c => c.GetComponent(typeof(GameCube)) as GameCube).Where(c => c.IsPowerCube()).ToArray();
	}

	// Row 4 lines up 5 5 5 when the cube at (3,2), given the power, is swapped up.
	static void PowerInALine(int power)
	{
		TestBoard.Play();
		TestBoard.Set(4, 0, 5);
		TestBoard.Set(4, 1, 5);
		TestBoard.Set(3, 2, 5);
		// The power is given after the colour is set, so the cube moved by the swap is itself part
		// of the match.
		TestBoard.Cube(3, 2).ChangeToPowerCube(power, false);
	}

	[Fact]
	public void Four_down_make_a_row_cube_five_a_super_cube_L_and_T_a_bomb_and_a_square_a_butterfly()
	{
		// Each entry lists the cells set to colour 5 and the swap that completes the shape. For
		// the first entry, (4,2) moving right fills (4,3), so x 2..5 in column 3 make four and a
		// row cube (2) is expected.
		var shapes = new (int power, (int, int)[] cells, string swap)[]
		{
			(2, new[] { (2, 3), (3, 3), (5, 3), (4, 2) }, "swap 4 2 right"),
			(5, new[] { (4, 0), (4, 1), (4, 3), (4, 4), (3, 2) }, "swap 3 2 up"),
			(1, new[] { (4, 0), (4, 1), (5, 2), (6, 2), (3, 2) }, "swap 3 2 up"),
			(1, new[] { (4, 0), (4, 2), (5, 1), (6, 1), (3, 1) }, "swap 3 1 up"),
			(8, new[] { (4, 0), (5, 0), (5, 1), (3, 1) }, "swap 3 1 up"),
		};
		foreach (var (power, cells, swap) in shapes)
		{
			TestBoard.Play();
			foreach (var (x, y) in cells) TestBoard.Set(x, y, 5);
			TestGame.Run(swap, "frames 200");
			// Exactly one power cube must remain, and it must be of the expected type.
			Assert.Equal(new[] { power }, Powers().Select(c => c.GetPowerType()));
		}
	}

	[Fact]
	public void A_row_cube_clears_its_row_a_bomb_the_cells_around_it_and_a_butterfly_flies_to_one_more_cube()
	{
		PowerInALine(2);
		// Row 4 without (4,2), whose cube the swap replaces, plus the moving cube from (3,2) that
		// lands there.
		List<GameObject> row = Enumerable.Range(0, 8).Select(y => At(4, y)).Where(c => c != At(4, 2)).Append(At(3, 2)).ToList();
		TestGame.Run("swap 3 2 up", "frames 300");
		Assert.Empty(All().Intersect(row));

		PowerInALine(1);
		// The matched (4,0), the moving cube, and the 3 by 3 block x 3..5, y 1..3 around (4,2);
		// (4,4) lies two columns away and must survive.
		var around = new List<GameObject> { At(4, 0), At(3, 2) };
		for (int x = 3; x <= 5; x++)
			for (int y = 1; y <= 3; y++)
				around.Add(At(x, y));
		GameObject outside = At(4, 4);
		TestGame.Run("swap 3 2 up", "frames 300");
		Assert.Empty(All().Intersect(around));
		Assert.Contains(outside, All());

		PowerInALine(8);
		var matched = new[] { At(4, 0), At(4, 1), At(3, 2) };
		TestGame.Run("swap 3 2 up");
		Transform bullet = null;
		// Waits up to 60 single frames for the butterfly's bullet to appear under the game panel,
		// then reads the cube it flies to.
		for (int i = 0; i < 60 && bullet == null; i++)
		{
			TestGame.Run("frames 1");
			bullet = Scene.UIRoot.transform.Find("GameView/Board/GamePanel/ButterFlyBullet");
		}
		GameObject target = (bullet.GetComponent(typeof(ButterFlyBulletScript)) as ButterFlyBulletScript).CubeObj;
		Assert.DoesNotContain(target, matched);
		TestGame.Run("frames 300");
		Assert.DoesNotContain(target, All());
	}

	[Fact]
	public void A_super_cube_swapped_with_any_cube_clears_every_cube_of_that_colour()
	{
		TestBoard.Play();
		TestBoard.Set(3, 2, 5);
		TestBoard.Cube(3, 2).ChangeToPowerCube(5, false);
		List<GameObject> threes = All().Where(c => (c.GetComponent(typeof(GameCube)) as GameCube).GetCubeType() == 3).ToList();
		TestGame.Run("swap 3 2 up", "frames 300");
		Assert.Empty(All().Intersect(threes));
		Assert.Equal("64", SavedRecords.Text("movesLabel"));
	}

	[Fact]
	public void Two_power_cubes_swapped_fire_together_a_bomb_and_a_row_cube_clearing_three_rows_and_three_columns()
	{
		TestBoard.Play();
		TestBoard.Cube(3, 2).ChangeToPowerCube(1, false);
		TestBoard.Cube(4, 2).ChangeToPowerCube(2, false);
		// Every cell with x 3..5, plus the cells below them with x 0..2 and y 1..3; (1,5) falls in
		// neither set.
		var cross = new List<GameObject>();
		for (int x = 0; x < 9; x++)
			for (int y = 0; y < 8; y++)
				if (x >= 3 && x <= 5 || x < 3 && y >= 1 && y <= 3)
					cross.Add(At(x, y));
		GameObject outside = At(1, 5);
		TestGame.Run("swap 3 2 up", "frames 400");
		Assert.Empty(All().Intersect(cross));
		Assert.Contains(outside, All());
		Assert.Equal("64", SavedRecords.Text("movesLabel"));
	}

	[Fact]
	public void A_butterfly_with_no_cube_left_to_fly_to_is_spent_and_play_goes_on()
	{
		PowerInALine(GameCubeEnum.PWER_BUTTERFLY);
		// Every cube is already taken by another butterfly.
		foreach (GameObject c in All()) (c.GetComponent(typeof(GameCube)) as GameCube).ButterflyTargeted = true;
		var matched = new[] { At(4, 0), At(4, 1), At(3, 2) };
		TestGame.Run("swap 3 2 up", "frames 300");
		Assert.Empty(All().Intersect(matched));
		Assert.Equal("64", SavedRecords.Text("movesLabel"));
	}

	[Fact]
	public void Two_swapped_butterflies_fire_together_even_when_one_is_hit_on_its_way()
	{
		TestBoard.Play();
		TestBoard.Cube(3, 2).ChangeToPowerCube(GameCubeEnum.PWER_BUTTERFLY, false);
		TestBoard.Cube(4, 2).ChangeToPowerCube(GameCubeEnum.PWER_BUTTERFLY, false);
		var pair = new[] { At(3, 2), At(4, 2) };
		// After two frames the swap is under way, and the first butterfly is then destroyed
		// directly by a super power.
		TestGame.Run("swap 3 2 up", "frames 2");
		// A butterfly that took aim before the swap reaches its moving target.
		GameCube hit = pair[0].GetComponent(typeof(GameCube)) as GameCube;
		hit.PowerFruitsLiveOneStepFlag = true;
		hit.DestroyMeBySuperPower(false);
		TestGame.Run("frames 300");
		Assert.Empty(All().Intersect(pair));
		Assert.Equal("64", SavedRecords.Text("movesLabel"));
	}
}
