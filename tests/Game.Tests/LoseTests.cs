/*
 * Plays stage 1 with one move left, using the WinTests helpers, and checks how the stage ends.
 * Running out of moves leads to the out-of-moves window, then the failed window, then back to the
 * map, while meeting the targets on that same last move wins instead.
 */
using UnityEngine;
using Xunit;

public class LoseTests
{
	[Fact]
	public void Out_of_moves_shows_the_out_of_moves_then_the_failed_window_whose_close_goes_back_to_the_map()
	{
		var sm = WinTests.PlayStage1();
		// With one move left, the single match spends the last move.
		sm.StageMoves = 1;
		WinTests.PlayAMatch(sm);
		WinTests.WaitFor("OutMovesWindow(Clone)");
		// Escape while the stage ends opens no pause window.
		string shown = TestGame.Run("key escape", "frames 10", "show");
		Assert.DoesNotContain("PauseWindow", shown);

		WinTests.WaitFor("StageFailedWindow(Clone)");
		shown = TestGame.Run("frames 60", "show");
		Assert.DoesNotContain("OutMovesWindow", shown);
		Assert.DoesNotContain("board (", shown);
		// The play counts; the life spent on it stays spent; the first failure starts the grace hour.
		Assert.Equal(1, PlayerPrefs.GetInt("SPT1"));
		// One of the five lives has been spent.
		Assert.Equal(4, PlayerPrefs.GetInt("LifeCountRecord"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstFailedRecord"));

		shown = TestGame.Run("click StageFailedWindow(Clone)/closeButton", "frames 100", "show");
		Assert.Contains("views: map (1)", shown);
		Assert.DoesNotContain("StageFailedWindow", shown);
		Assert.Contains("Stage1/stageBg: StageOn", shown);
		// Stage 2 stays locked after the loss.
		Assert.Contains("Stage2/stageBg: StageOff", shown);
		Assert.DoesNotContain("error", shown);
	}

	[Fact]
	public void A_target_met_on_the_last_move_wins_instead()
	{
		var sm = WinTests.PlayStage1();
		sm.StageMoves = 1;
		WinTests.MeetTargets(sm);
		WinTests.PlayAMatch(sm);
		WinTests.WaitFor("StageVictoryWindow(Clone)");
		Assert.DoesNotContain("OutMovesWindow", TestGame.Run("frames 120", "show Windows"));
		// A win on the last move leaves the first-failure record at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("FirstFailedRecord"));
	}
}
