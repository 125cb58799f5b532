/*
 * Plays stages to a win and checks the victory window, rewards, stars and what Next leads to. It
 * also holds helpers that the other test classes share. PlayStage1 writes records into a new data
 * folder, starts the game and waits until the board takes swaps. MeetTargets fills every enabled
 * target, PlayAMatch makes one real swap whose move lets the win be judged, and WaitFor steps
 * frames until the named window shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WinTests
{
	[Fact]
	public void Meeting_the_target_shows_the_victory_window_pays_coins_and_next_goes_on_to_stage_2()
	{
		var sm = PlayStage1();
		MeetTargets(sm);
		PlayAMatch(sm);
		WaitFor("StageVictoryWindow(Clone)");
		// Escape while the stage ends opens no pause window over the result.
		string shown = TestGame.Run("key escape", "frames 60", "show StageVictoryWindow");
		Assert.DoesNotContain("PauseWindow", shown);
		Assert.Contains("usedMovesLabel: 1", shown);
		// Three stars (any stage below 10) on a first win: 200.
		Assert.Contains("rewardCoinsLabel: 200", shown);
		Assert.Contains("totalPlayedLabel: 1", shown);
		Assert.Contains("star3: star3", shown);

		// Next as a round of leftover moves starts flying.
		while (Scene.Engine.SplashBulletNum > 0) TestGame.Run("frames 1");
		while (Scene.Engine.SplashBulletNum == 0) TestGame.Run("frames 1");
		shown = TestGame.Run("click nextButton", "frames 200", "show");
		Assert.Contains("views: map (1)", shown);
		Assert.Contains("Stage1/stageBg: StageStar3", shown);
		// Stage 2 is no longer locked.
		Assert.DoesNotContain("Stage2/stageBg: StageOff", shown);
		Assert.Contains("stageLabel: Level 2", shown);
		Assert.Contains("coinsLabel: 200", shown);
		Assert.Contains("livesLabel: 5", shown);
		Assert.DoesNotContain("error", shown);
	}

	[Fact]
	public void The_window_pays_only_the_rise_in_stars_and_shows_the_plays_and_best_moves()
	{
		// Seeds 2 stars, 2 earlier plays and a best of 7 moves for stage 1.
		var sm = PlayStage1(("StarLockRecord1", 2), ("SPT1", 2), ("SPB1", 7));
		MeetTargets(sm);
		PlayAMatch(sm);
		WaitFor("StageVictoryWindow(Clone)");
		string shown = TestGame.Run("frames 10", "show");
		// Going from 2 stars to 3 pays 100, against 200 for a first 3-star win.
		Assert.Contains("rewardCoinsLabel: 100", shown);
		Assert.Contains("totalPlayedLabel: 3", shown);
		// This win's single move beats the seeded best of 7.
		Assert.Contains("bestLabel: 1", shown);
		Assert.Equal(3, PlayerPrefs.GetInt("StarLockRecord1"));
		Assert.Equal(100, PlayerPrefs.GetInt(UserManager.CORNS_RECORD));
	}

	[Fact]
	public void Leftover_moves_are_spent_behind_the_window_then_the_score_is_kept_even_after_an_early_next()
	{
		var sm = PlayStage1();
		MeetTargets(sm);
		PlayAMatch(sm);
		WaitFor("StageVictoryWindow(Clone)");
		// Next is clicked only 30 frames into the window, so the leftover moves may still be in
		// flight when stage 2 is opened.
		Assert.DoesNotContain("error", TestGame.Run("frames 30", "click nextButton", "frames 100", "click PlayButtonObj", "frames 100"));
		while (Scene.Engine.IsInitState() || Scene.Engine.IsViewWindowMoving()) TestGame.Run("frames 10");

		Assert.Equal(2, GameView.GetInstance().Stage);
		MeetTargets(sm);
		// Leaves 8 moves for the leftover round to spend after the win.
		sm.StageMoves = 8;
		PlayAMatch(sm);
		WaitFor("StageVictoryWindow(Clone)");
		// This is the score when the window opens. The saved stage score must end up higher, once
		// every leftover move is spent and movesLabel reads 0.
		int score = GameView.GetInstance().Score;
		for (int i = 0; i < 150 && StageManager.StageScore(2) == 0; i++) TestGame.Run("frames 10");
		Assert.Contains("movesLabel: 0", TestGame.Run("show movesLabel"));
		Assert.True(StageManager.StageScore(2) > score);
	}

	[Fact]
	public void The_last_target_met_over_a_board_at_rest_wins_without_another_swap()
	{
		var sm = PlayStage1(("UserCornsRecord", 300));
		// Puts target 1 one short, so clearing one more item of its kind meets it.
		sm.AddGatherNum(sm.GetGatherType(1), sm.GetGatherTarget(1) - 1);
		// The hammer clears a cube on mud; the board settles before the mud reaches the banner.
		TestGame.Run("frames 150", "click boost1", "tap 7 5", "tap 7 5", "frames 50");
		Assert.False(Scene.Engine.HaveMovingCubes());
		// The board is at rest with target 1 still short, so the win that WaitFor expects comes
		// with no swap made.
		Assert.True(sm.GetGatherNum(1) < sm.GetGatherTarget(1));
		WaitFor("StageVictoryWindow(Clone)");
	}

	[Fact]
	public void Next_after_a_win_of_the_last_stage_leaves_the_game_for_the_map()
	{
		// Opens every stage up to the last one, so the last one can be picked on the map.
		TestGame.Start(GeneratedLevelsTests.UpTo(MapPanel.STAGE_NUM));
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage" + MapPanel.STAGE_NUM, "frames 120", "click PlayButtonObj", "frames 100");
		while (Scene.Engine.IsInitState() || Scene.Engine.IsViewWindowMoving()) TestGame.Run("frames 10");
		var sm = StageManager.GetInstance();
		MeetTargets(sm);
		PlayAMatch(sm);
		WaitFor("StageVictoryWindow(Clone)");
		string shown = TestGame.Run("frames 30", "click nextButton", "frames 200", "show");
		Assert.Contains("views: map (1)", shown);
		Assert.DoesNotContain("board (", shown);
		// The user's stage stays at the last stage instead of moving past it.
		Assert.Equal(MapPanel.STAGE_NUM, UserManager.GetInstance().Stage);
	}

	[Fact]
	public void Stars_are_three_below_stage_10_and_then_go_by_the_share_of_moves_left()
	{
		TestGame.Start();
		var sm = StageManager.GetInstance();
		// Sets the stage, reloads its data and the moves left, then has the banner recompute its
		// stars from zero.
		Func<int, int, int> stars = (stage, left) =>
		{
			UserManager.GetInstance().Stage = stage;
			sm.ReInitStageData(stage);
			sm.StageMoves = left;
			GameTopBannerView.GetInstance().UpdateStars(0);
			return GameTopBannerView.GetInstance().GetStageStars();
		};
		Assert.Equal(3, stars(9, 0));
		sm.ReInitStageData(12);
		// The thresholds use integer division. With TargetMoves of 40, three is 6 and two is 12,
		// so 4 moves left give one star, 7 and 10 give two, and 13 give three.
		int three = sm.TargetMoves * 15 / 100, two = sm.TargetMoves * 30 / 100;
		// Fewer than 15% of the stage's moves left: one star; fewer than 30%: two; else three.
		Assert.Equal(1, stars(12, three - 2));
		Assert.Equal(2, stars(12, three + 1));
		Assert.Equal(2, stars(12, two - 2));
		Assert.Equal(3, stars(12, two + 1));
	}

	// Runs frames until the window shows.
	internal static void WaitFor(string window)
	{
		// Waits at most 100 batches of 5 frames; after that the assert fails.
		for (int i = 0; i < 100 && !Scene.ActiveViews().Contains("window " + window); i++) TestGame.Run("frames 5");
		Assert.Contains("window " + window, Scene.ActiveViews());
	}

	// Stage 1 with its tutorial done, played from the map; returns once the board takes swaps.
	internal static StageManager PlayStage1(params (string key, int value)[] records)
	{
		// GAME_DATA_DIR is set to the new folder before the records are written, so the records
		// saved below belong to the folder that Start then opens.
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", TestGame.NewDataDir());
		PlayerPrefs.SetInt("StageTrainedRecordPrefix1", 1);
		foreach (var (key, value) in records) PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
		TestGame.Start(Environment.GetEnvironmentVariable("GAME_DATA_DIR"));
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage1", "frames 120", "click PlayButtonObj", "frames 100");
		while (Scene.Engine.IsInitState() || Scene.Engine.IsViewWindowMoving()) TestGame.Run("frames 10");
		return StageManager.GetInstance();
	}

	static int TypeAt(int x, int y)
	{
		GameObject g = Scene.CubeAt(x, y);
		// Returns -1 for an empty cell, which never equals a fruit kind from 1 to 7.
		return g == null ? -1 : (g.GetComponent(typeof(GameCube)) as GameCube).GetCubeType();
	}

	// Swaps of two plain fruits that line up three of a kind, plain threes first (no power piece).
	static IEnumerable<string> Matches()
	{
		var found = new List<(int, string)>();
		// Scans the 9 visible rows from the window's start row, pairing each cell with the one
		// above (x + 1) and the one to its right.
		int r0 = Scene.Engine.CurrentWindowStartRow;
		for (int x = r0; x < r0 + 9; x++)
			for (int y = 0; y < Scene.Engine.colum; y++)
				foreach (var (dx, dy, dir) in new[] { (1, 0, "up"), (0, 1, "right") })
				{
					int a = TypeAt(x, y), b = TypeAt(x + dx, y + dy);
					// Only two different plain kinds from 1 to 7 are swapped. A pair of equal
					// kinds would change nothing.
					if (a < 1 || a > 7 || b < 1 || b > 7 || a == b) continue;
					// t reads the board as if the two cubes had already swapped places.
					Func<int, int, int> t = (i, j) => i == x && j == y ? b : i == x + dx && j == y + dy ? a : TypeAt(i, j);
					// run counts same-kind cells stepping away from (i, j) in one direction, not
					// counting (i, j) itself.
					Func<int, int, int, int, int> run = (i, j, di, dj) => { int n = 0, c = t(i, j); while (t(i += di, j += dj) == c) n++; return n; };
					int most = 0;
					foreach (var (i, j) in new[] { (x, y), (x + dx, y + dy) })
					{
						int h = run(i, j, 0, 1) + run(i, j, 0, -1), v = run(i, j, 1, 0) + run(i, j, -1, 0);
						// Two matching cells beside a moved cube make a line of three. A line in
						// both directions adds 9, so L and T shapes sort after plain lines: h 2
						// with v 2 scores 11, against 2 for a plain three.
						if (h >= 2 || v >= 2) most = Math.Max(most, Math.Max(h, v) + (h >= 2 && v >= 2 ? 9 : 0));
					}
					if (most > 0) found.Add((most, "swap " + x + " " + y + " " + dir));
				}
		return found.OrderBy(f => f.Item1).Select(f => f.Item2);
	}

	// Plays the first matching swap the board takes (one move spent).
	internal static void PlayAMatch(StageManager sm)
	{
		int moves = sm.StageMoves;
		foreach (string swap in Matches())
		{
			TestGame.Run(swap, "frames 40");
			// If the move count did not change, the swap was refused, and the next candidate is
			// tried.
			if (sm.StageMoves != moves) return;
		}
		Assert.Fail("no swap was taken");
	}

	internal static void MeetTargets(StageManager sm)
	{
		for (int i = 1; i <= 4; i++)
			if (sm.GatherTargetEnable(i)) sm.AddGatherNum(sm.GetGatherType(i), sm.GetGatherTarget(i));
	}
}
