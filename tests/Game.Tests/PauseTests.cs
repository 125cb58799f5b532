/*
 * Exercises the pause window in stage 1 and the quit question on the map. In a game, the pause
 * button and Escape both open the pause window, giving up asks first, No keeps the paused stage,
 * and Yes fails it, raising SPT1 to 1, before the map returns. On the map, Escape asks to quit
 * unless the stage panel is open, which it closes instead.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
	[Fact]
	public void Pause_or_escape_opens_the_pause_window_continue_plays_on_and_giving_up_fails_the_stage()
	{
		var sm = WinTests.PlayStage1();
		Assert.Contains("window PauseWindow(Clone)", TestGame.Run("click pauseButton", "frames 60", "show Windows"));
		Assert.DoesNotContain("PauseWindow", TestGame.Run("click continueButton", "frames 60", "show Windows"));
		// After Continue the board must still take a match.
		WinTests.PlayAMatch(sm);

		string shown = TestGame.Run("key escape", "frames 60", "click giveUpButton", "frames 60", "show Windows");
		Assert.Contains("Message-Label: " + MessageWindow.MESSAGE_QUIT_LEVEL, shown);
		// A second touch puts up the question again, and it stays.
		Assert.Contains("Message-Label: " + MessageWindow.MESSAGE_QUIT_LEVEL, TestGame.Run("click giveUpButton", "frames 60", "show Windows"));
		// No keeps the stage, still paused.
		shown = TestGame.Run("click NOButton", "frames 60", "show Windows");
		Assert.Contains("window PauseWindow(Clone)", shown);
		Assert.DoesNotContain("MessageWindow", shown);
		// Declining leaves SPT1 at 0; only Yes below raises it to 1.
		Assert.Equal(0, PlayerPrefs.GetInt("SPT1"));

		shown = TestGame.Run("click giveUpButton", "frames 60", "click YESButton", "frames 300", "show Windows");
		Assert.Contains("window StageFailedWindow(Clone)", shown);
		Assert.DoesNotContain("PauseWindow", shown);
		Assert.Equal(1, PlayerPrefs.GetInt("SPT1"));
		shown = TestGame.Run("click StageFailedWindow(Clone)/closeButton", "frames 100", "show");
		Assert.Contains("views: map (1)", shown);
		Assert.DoesNotContain("error", shown);
	}

	[Fact]
	public void Escape_on_the_map_asks_to_quit_and_no_or_a_second_escape_closes_the_question()
	{
		TestGame.Start();
		string shown = TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "key escape", "frames 60", "show Windows");
		Assert.Contains("MessageWindow(Clone)/Message-Label: 确认要退出游戏吗？", shown);
		Assert.Contains("MessageWindow(Clone)/YESButton", shown);
		Assert.Equal(MessageWindow.MESSAGE_CLICK_CLOSE, MessageWindow.GetInstance().Type);
		Assert.DoesNotContain("MessageWindow", TestGame.Run("click NOButton", "frames 60", "show Windows"));
		// The first Escape opens the question and the second closes it.
		Assert.DoesNotContain("MessageWindow", TestGame.Run("key escape", "frames 60", "key escape", "frames 60", "show Windows"));
		// With the stage panel open, Escape closes the panel instead of asking.
		shown = TestGame.Run("click Stage1", "frames 120", "key escape", "frames 120", "show");
		Assert.DoesNotContain("MessageWindow", shown);
		Assert.DoesNotContain("PlayButtonObj", shown);
		// Neither No nor the second Escape may make the engine quit.
		Assert.False(EngineLoop.QuitRequested);
	}
}
