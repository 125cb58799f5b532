using System.Linq;
using UnityEngine;

/// <summary>
/// Stage 2 with its tutorial done (a full 9 x 8 board), its cubes then coloured through the
/// game's own setters: rows are written top row (X=8) first, one digit a cube.
/// </summary>
public static class TestBoard
{
	// Diagonal stripes of four colours: no line of three, no square and no swap that makes one.
	public static readonly string[] NoMove = { "12341234", "41234123", "34123412", "23412341", "12341234", "41234123", "34123412", "23412341", "12341234" };

	public static void Play(params string[] rows)
	{
		TestGame.Start(SavedRecords.DataDir(("HighestStageRecord", 1), ("StageLockRecord2", 0), ("StageTrainedRecordPrefix2", 1)));
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage2", "frames 120", "click PlayButtonObj", "frames 400");
		Set(rows.Length > 0 ? rows : NoMove);
	}

	public static GameCube Cube(int x, int y)
	{
		GameObject cube = Scene.CubeAt(x, y);
		return cube == null ? null : cube.GetComponent(typeof(GameCube)) as GameCube;
	}

	public static void Set(params string[] rows)
	{
		for (int i = 0; i < rows.Length; i++)
			for (int y = 0; y < rows[i].Length; y++)
				Set(8 - i, y, rows[i][y] - '0');
	}

	public static void Set(int x, int y, int type)
	{
		GameCube cube = Cube(x, y);
		cube.SetCubeType(type);
		Scene.Engine.NotifyCubeTypeChangedNoCheck(x, y, type, cube);
	}

	// The board as `show` prints it, one line a row, top row first.
	public static string[] Shown()
	{
		return TestGame.Run("show").Split('\n').Where(l => l.StartsWith("  X=")).Select(l => l.Trim()).ToArray();
	}
}
