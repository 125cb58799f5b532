using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

/// <summary>
/// Stages without an authored board are LevelDataAutoGen's, one board per stage number.
/// </summary>
public class GeneratedLevelsTests
{
	// A data folder whose records open every stage up to this one, as earlier play would.
	internal static string UpTo(int stage)
	{
		var records = new List<(string, object)> { ("HighestStageRecord", stage) };
		for (int i = 2; i <= stage; i++) records.Add(("StageLockRecord" + i, 0));
		return SavedRecords.DataDir(records.ToArray());
	}

	static StageData Load(int stage)
	{
		int[,] d = new int[80, 12], a = new int[80, 12], b = new int[80, 12], c = new int[80, 12], v = new int[80, 12];
		int[,] s = new int[80, 12], m = new int[80, 12], p = new int[80, 12], ch = new int[80, 12];
		int mode, moves, colours;
		StageData.GetInstance().GetStageData(stage, ref d, ref a, ref b, ref c, ref v, ref s, ref m, ref p, ref ch, out mode, out moves, out colours);
		return StageData.GetInstance();
	}

	static int Count(int[,] g, int rows, Func<int, bool> what)
	{
		int n = 0;
		for (int i = 0; i < rows; i++)
			for (int j = 0; j < 8; j++)
				if (what(g[i, j])) n++;
		return n;
	}

	[Fact]
	public void A_stage_shows_the_generators_targets_on_its_panel_and_in_play()
	{
		TestGame.Start(UpTo(9));
		string panel = TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage9", "frames 120", "show targetGather");
		string play = TestGame.Run("click PlayButtonObj", "frames 300", "show gathergrid");

		var sd = Load(9);
		int r = sd.GetStageRow();
		Assert.Equal(new[] { 18, 8, 8, 8 }, Enumerable.Range(1, 4).Select(i => sd._data[r + 2, i]));
		Assert.Contains("gatherItem1/gather1: CubeMudGather", play);
		Assert.Contains("gatherItem2/gather2: CubeMushroom1", play);
		for (int i = 1; i <= 4; i++)
		{
			Assert.Contains("gatherItem" + i + "/gatherLabel1: " + sd._data[r, i + 3], panel);
			Assert.Contains("gatherLabel" + i + ": " + sd._data[r, i + 3], play);
		}
	}

	// Stage 37's first board has no move: ten reshuffles fail it, as GameReinitNew says.
	[Fact]
	public void A_stage_failed_for_want_of_moves_is_dealt_another_board_at_its_next_play()
	{
		TestGame.Start(UpTo(37));
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage37", "frames 120", "click PlayButtonObj", "frames 1800");
		Assert.Contains("window StageFailedWindow(Clone)", Scene.ActiveViews());
		Assert.Equal(1, StageManager.GetInstance().GetStagePlayedTimes(37));
		TestGame.Run("click StageFailedWindow(Clone)/closeButton", "frames 100", "click Stage37", "frames 120", "click PlayButtonObj", "frames 1800");
		Assert.Contains("views: game (2)", TestGame.Run("show Windows"));
		Assert.DoesNotContain("window StageFailedWindow(Clone)", Scene.ActiveViews());
	}

	[Fact]
	public void Generated_stages_follow_the_generators_rules_for_their_number()
	{
		TestGame.Start();
		var gen = LevelDataAutoGen.GetInstance();
		var table = (int[,])typeof(LevelDataAutoGen).GetField("stageAndTarget", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gen);
		for (int stage = 1; stage <= 500; stage++)
		{
			var sd = Load(stage);
			int r = sd.GetStageRow();
			Assert.True(r >= 9 && r <= 24 && sd.GetStageColum() == 8, "stage " + stage + " size");
			Assert.Equal((3, 60, 5), (sd._data[r, 0], sd._data[r, 1], sd._data[r + 2, 0]));
			var open = Enumerable.Range(0, table.GetLength(0)).Where(i => table[i, 0] <= stage).Select(i => table[i, 1]).DefaultIfEmpty(18).ToList();
			for (int i = 1; i <= 4; i++)
			{
				int goal = sd._data[r + 2, i];
				Assert.True(open.Contains(goal) || i == 4 && goal >= 1 && goal <= 4, "stage " + stage + " goal " + goal);
				int n = sd._data[r, i + 3];
				if (goal == 18) Assert.Equal(Count(sd._dataMud, r, t => t >= 18 && t <= 21), n);
				if (goal == 8) Assert.Equal(Count(sd._data, r, t => t >= 8 && t <= 12), n);
			}
			if (r > 9) Assert.Equal(0, Count(sd._dataArrow, r, t => t != 0));
			if (stage < 100) Assert.Equal(0, Count(sd._dataBorder, r, t => t != 0));
			if (stage < 70) Assert.Equal(0, Count(sd._dataColor, r, t => t != 0));
		}
		// A bowling or pan piece with no free 2x2 block left is left out, not written past the playfield.
		foreach (var (stage, plays) in new[] { (200, 5), (271, 5) })
		{
			UnityEngine.PlayerPrefs.SetInt(StageManager.STAGE_PLAY_TIMES_RECORD + stage, plays);
			var sd = Load(stage);
			int r = sd.GetStageRow();
			Assert.Equal((3, 60, 1000), (sd._data[r, 0], sd._data[r, 1], sd._data[r, 2]));
		}

		// One board per stage, whatever the game's own draws; the next stage is another.
		int[,] first = (int[,])Load(23)._data.Clone();
		UnityEngine.Random.seed = 99;
		Assert.Equal(first, Load(23)._data);
		Assert.NotEqual(first, Load(24)._data);
	}

	[Fact]
	public void Every_cube_cell_of_a_generated_board_can_be_refilled()
	{
		TestGame.Start();
		var gen = LevelDataAutoGen.GetInstance();
		var blocked = typeof(LevelDataAutoGen).GetMethod("IsCubeFixedOrOutSideOrEmpty", BindingFlags.NonPublic | BindingFlags.Instance);
		Func<int, int, bool> isBlocked = (x, y) => (bool)blocked.Invoke(gen, new object[] { x, y });
		for (int stage = 1; stage <= 320; stage++)
		{
			var sd = Load(stage);
			int r = sd.GetStageRow();
			var v = sd._dataVolution;
			for (int x = 0; x < r; x++)
				for (int y = 0; y < 8; y++)
				{
					// A volution exit takes its cubes from (-v / 100, -v % 100): never from a row under the cell it feeds (x - 1).
					if (v[x, y] < 0) Assert.False(-v[x, y] / 100 < x, "stage " + stage + " volution at " + x + "," + y);
					bool fed = x == r - 1 || v[x + 1, y] < 0 || v[x + 1, y] == StageData.FRAME_VOLUTION_MAGIC
						|| !isBlocked(x + 1, y) || !isBlocked(x + 1, y - 1) || !isBlocked(x + 1, y + 1);
					Assert.True(sd._data[x, y] != 0 || fed, "stage " + stage + " cell " + x + "," + y);
				}
		}
	}

	// An arrow leads to the next cell of its path (1 left, 2 right, 3 up, 4 down, with the end cell
	// in a path's start); a path's end leads back to its start (-(direction * 10000 + start)).
	[Fact]
	public void Every_generated_arrow_leads_on_to_another_cell_of_its_path()
	{
		TestGame.Start();
		foreach (var (stage, plays) in new[] { (159, 0), (65, 1), (103, 2) })
		{
			UnityEngine.PlayerPrefs.SetInt(StageManager.STAGE_PLAY_TIMES_RECORD + stage, plays);
			var a = Load(stage)._dataArrow;
			for (int x = 0; x < 9; x++)
				for (int y = 0; y < 8; y++)
				{
					int v = a[x, y], tx = x, ty = y;
					if (v == 0) continue;
					int step = v >= 10000 ? v / 10000 : v;
					if (v < 0) (tx, ty) = (-v % 10000 / 100, -v % 100);
					else if (step == 1 || step == 2) ty += step == 1 ? -1 : 1;
					else if (step == 3 || step == 4) tx += step == 3 ? 1 : -1;
					Assert.True((tx, ty) != (x, y) && tx >= 0 && tx < 9 && ty >= 0 && ty < 8 && a[tx, ty] != 0, "stage " + stage + " arrow " + v + " at " + x + "," + y);
				}
		}
	}
}
