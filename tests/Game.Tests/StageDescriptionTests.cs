/*
 * Checks the stage description panel opened from the map. A stage that is open shows its level,
 * play button and each enabled gather target. Stage 2, still locked on a fresh start, opens
 * nothing. The close button hides the panel. A score stage built from an authored board shows its
 * target score and moves, with no gather items.
 */
using UnityEngine;
using Xunit;

public class StageDescriptionTests
{
	[Fact]
	public void An_open_stage_opens_its_panel_with_the_goal_a_locked_one_does_nothing_and_close_hides_it()
	{
		TestGame.Start();
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60");
		string shown = TestGame.Run("click Stage2", "frames 120", "show StageView");
		Assert.DoesNotContain("StageView/wrapper", shown);
		Assert.False(MainView.GetInstance().IsStageViewShow());

		shown = TestGame.Run("click Stage1", "frames 120", "show StageView");
		Assert.Contains("StageView/wrapper/stageLabel: Level 1", shown);
		Assert.Contains("StageView/wrapper/PlayButtonObj: PlayButton", shown);
		var sm = StageManager.GetInstance();
		Assert.Equal(StageManager.STAGE_MODE_GATHER, sm.StageMode);
		// Only the enabled slots among the four are checked for their target text.
		for (int i = 1; i <= 4; i++)
			if (sm.GatherTargetEnable(i))
				Assert.Contains("gatherItem" + i + "/gatherLabel1: " + sm.GetGatherTarget(i), shown);

		shown = TestGame.Run("click StageView/wrapper/closeButton", "frames 60", "show StageView");
		Assert.DoesNotContain("StageView/wrapper", shown);
		Assert.False(MainView.GetInstance().IsStageViewShow());
	}

	[Fact]
	public void A_score_stage_states_its_target_score_and_moves()
	{
		TestGame.Start();
		var board = new int[12, 8];
		for (int j = 0; j < 8; j++) board[0, j] = (j % 4) + 1;
		// Row 9 of this 12-row board holds mode 1, 20 moves and target score 1500; row 11 sets
		// four colours.
		board[9, 0] = 1;
		board[9, 1] = 20;
		board[9, 2] = 1500;
		board[11, 0] = 4;
		StageData.GetInstance().stage1Data = board;
		string shown = TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage1", "frames 120", "show targets");
		Assert.Contains("targets/targetScore/label: Get score : 1500 / You have 20 moves", shown);
		Assert.DoesNotContain("targetGather", shown);
	}
}
