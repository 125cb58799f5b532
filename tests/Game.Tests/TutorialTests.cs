/*
 * Plays tutorial stages through TestGame as a player would: close the daily bonus window, pick a
 * stage, press play, wait a set number of frames, then read what `show` prints. The tests check
 * the tutorial messages, which cubes are covered, the power cubes and which windows open or close
 * over time. Each test calls TestGame.Start, some with saved records so the chosen stage can be
 * opened. The last test loads stage data straight through StageManager and checks the background
 * type of every cell of a 9 x 8 grid.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	/// <summary>
	/// Calls GetComponent on whatever CubeAt returns with no null check, unlike TestBoard.Cube.
	/// </summary>
	static GameCube Cube(int x, int y)
	{
		return Scene.CubeAt(x, y).GetComponent(typeof(GameCube)) as GameCube;
	}

	[Fact]
	public void Stage_1_teaches_the_first_swap_with_the_other_cubes_covered()
	{
		TestGame.Start();
		string shown = TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage1", "frames 120", "click PlayButtonObj", "frames 300", "show");
		Assert.Contains("TrainingWindow(Clone)/message: 交换小动物来消除。", shown);
		Assert.Contains("GameView/GameHint: HintHand", shown);
		Assert.True(MessageWindow.GetInstance().IsStageTrained(1));
		// Only these four cells stay uncovered; the loop checks that every other cell of the 9 x 8
		// grid is covered.
		var open = new[] { (2, 3), (3, 3), (3, 4), (3, 5) };
		for (int x = 0; x < 9; x++)
			for (int y = 0; y < 8; y++)
				Assert.Equal(!open.Contains((x, y)), Cube(x, y).Covered);

		// A covered cube does not move; the scripted swap lines up three and the next banner follows.
		int moves = StageManager.GetInstance().StageMoves;
		// A swap from a covered cell must leave StageMoves unchanged.
		TestGame.Run("swap 0 0 up", "frames 60");
		Assert.Equal(moves, StageManager.GetInstance().StageMoves);
		shown = TestGame.Run("swap 3 3 down", "frames 200", "show Windows");
		Assert.Contains("TrainingWindowEx(Clone)/message: 干得好，继续收集需要的小动物来完成这个关卡！", shown);
		Assert.False(Cube(0, 0).Covered);
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void Stage_3_teaches_the_swap_of_two_power_cubes_on_its_first_play()
	{
		TestGame.Start(GeneratedLevelsTests.UpTo(3));
		string shown = TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage3", "frames 120", "click PlayButtonObj", "frames 300", "show Windows");
		Assert.Contains("TrainingWindow(Clone)/message: 任意两个带能量的小动物交换可以产生更大的能量。", shown);
		// The two cells swapped next must both hold power cubes.
		Assert.True(Cube(3, 3).IsPowerCube() && Cube(3, 4).IsPowerCube());
		shown = TestGame.Run("swap 3 3 right", "frames 300", "show Windows");
		Assert.Contains("TrainingWindowEx(Clone)/message: 干得好，继续收集需要的小动物来完成这个关卡！", shown);
		Assert.False(Cube(0, 0).Covered);
	}

	[Fact]
	public void On_stage_12_the_target_banner_closes_itself_and_the_review_prompt_opens_the_store()
	{
		TestGame.Start(SavedRecords.DataDir(("StageLockRecord12", 0), ("HighestStageRecord", 11)));
		string shown = TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage12", "frames 120", "click PlayButtonObj", "frames 200", "show Windows");
		Assert.Contains("window StageTargetBanner(Clone)", shown);
		// With no click, the banner must be gone after 200 more frames and the review window must
		// be open.
		shown = TestGame.Run("frames 200", "show Windows");
		Assert.DoesNotContain("StageTargetBanner", shown);
		Assert.Contains("window ReviewWindow(Clone)", shown);
		// Clearing the log means the OpenURL line found below can only come from the review button
		// click.
		EngineLoop.Log.Clear();
		shown = TestGame.Run("click ReviewWindow(Clone)/reviewButton", "frames 60", "show Windows");
		Assert.Contains(EngineLoop.Log, l => l.StartsWith("Application.OpenURL: itms-apps://") && l.Contains("viewContentsUserReviews"));
		Assert.DoesNotContain("ReviewWindow", shown);
	}

	// The stages GameEngine colours from its 9 x 8 tables are boards of 9 rows with a cube on
	// every cell that the scripts uncover and hint.
	[Fact]
	public void The_tutorial_stages_are_nine_rows_without_walls_bugs_or_mushrooms()
	{
		TestGame.Start();
		var sm = StageManager.GetInstance();
		// Each stage is loaded in turn into the same started game, with no frames run between
		// loads.
		foreach (int stage in new[] { 1, 2, 4, 6, 14, 21, 27, 381 })
		{
			sm.ReInitStageData(stage);
			Assert.Equal(9, Scene.Engine.row);
			for (int x = 0; x < 9; x++)
				for (int y = 0; y < 8; y++)
				{
					int t = sm.GetBackgroundBlockType(x, y);
					// Any background type of 1, 13, 27 or 8 to 12 fails, and the message names the
					// stage, the cell and the type.
					Assert.False(t == 1 || t == 13 || t == 27 || (t >= 8 && t <= 12), "stage " + stage + " cell " + x + "," + y + ": " + t);
				}
		}
	}
}
