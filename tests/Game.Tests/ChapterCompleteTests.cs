/*
 * Tests the chapter-complete view two ways: by winning stage 21 from a seeded save, and by jumping
 * straight to chosen stages with GotoStage. The first test plays into the stage, fills its targets
 * and makes one match through the WinTests helpers, then follows Next into the view and Home out
 * of it. The second seeds stars for stages 6 to 13 and walks a table of stages, expecting the view
 * only where a new chapter starts.
 */
using System;
using UnityEngine;
using Xunit;

public class ChapterCompleteTests
{
	[Fact]
	public void Winning_the_last_stage_of_a_chapter_shows_the_chapter_complete_view_with_its_stars()
	{
		// Stage 21 ends chapter 2 (stages 14 to 21); 15 to 18 have 3 stars, 21 the win's, the others none.
		TestGame.Start(SavedRecords.DataDir(("StageLockRecord21", 0), ("HighestStageRecord", 20), ("StageTrainedRecordPrefix21", 1),
			("StarLockRecord15", 3), ("StarLockRecord16", 3), ("StarLockRecord17", 3), ("StarLockRecord18", 3)));
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage21", "frames 120", "click PlayButtonObj", "frames 100");
		while (Scene.Engine.IsInitState() || Scene.Engine.IsViewWindowMoving()) TestGame.Run("frames 10");
		var sm = StageManager.GetInstance();
		WinTests.MeetTargets(sm);
		WinTests.PlayAMatch(sm);
		while (Commands.Find("nextButton") == null) TestGame.Run("frames 30");
		// Expected stars are the chapter's mean, using integer division: four stages at 3 plus
		// stage 21's own, over eight stages. For example, a 3-star win gives (12 + 3) / 8 = 1.
		int mean = (4 * 3 + StageManager.StageStars(21)) / 8;

		string shown = TestGame.Run("click nextButton", "frames 150", "show StagePass");
		Assert.True(MainView.GetInstance().IsStagePassViewShow());
		// The label names the chapter of the stage reached, 22: (22 + 2) / 8 = 3.
		Assert.Contains("StagePass/chapterIcon: city3", shown);
		Assert.Contains("StagePass/chapterLabel: Chapter 3 / Complete!", shown);
		// Star i shows exactly when i is at most the mean, so a mean of 1 shows only star1.
		for (int i = 1; i <= 3; i++)
			Assert.Equal(i <= mean, shown.Contains("StagePass/star" + i + ": Star"));
		// The stage view stays open under the chapter view.
		Assert.True(MainView.GetInstance().IsStageViewShow());

		TestGame.Run("click homeButton", "frames 60");
		Assert.False(MainView.GetInstance().IsStagePassViewShow());
		Assert.False(MainView.GetInstance().IsStageViewShow());
		Assert.Empty(EngineLoop.Errors);
	}

	// The view opens when the player reaches, for the first time, a stage where (stage + 2) / 8
	// goes up: 6, 14, 22...; its stars are the mean of the completed chapter's stages.
	[Fact]
	public void The_chapter_view_opens_on_the_first_stage_of_a_chapter_only()
	{
		TestGame.Start();
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60");
		// Stages 6 to 13 make up the chapter completed on reaching 14, so a mean of 3 is expected
		// there.
		for (int s = 6; s <= 13; s++) StageManager.SetStageStars(s, 3);
		// Each tuple holds the stage, the chapter its label should name (0 for no view) and the
		// expected star count. Stages 7, 13 and 15 lie inside a chapter.
		foreach (var (stage, chapter, stars) in new[] { (6, 1, 0), (7, 0, 0), (13, 0, 0), (14, 2, 3), (15, 0, 0) })
		{
			UserManager.GetInstance().Stage = stage;
			// The user's stage and the tween flag are set before GotoStage, so the move counts as
			// reaching that stage.
			UIManager.GetInstance().TweenToNextStageFlag = true;
			FacebookPlayer.GetInstance().GotoStage(stage);
			string shown = TestGame.Run("frames 150", "show StagePass");
			Assert.Equal(chapter > 0, MainView.GetInstance().IsStagePassViewShow());
			if (chapter > 0)
			{
				Assert.Contains("chapterLabel: Chapter " + chapter + " / Complete!", shown);
				Assert.Equal(stars, System.Text.RegularExpressions.Regex.Matches(shown, "StagePass/star\\d: Star").Count);
			}
			// Home closes any view before the next tuple.
			TestGame.Run("click homeButton", "frames 60");
		}
	}
}
