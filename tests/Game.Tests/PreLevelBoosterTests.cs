/*
 * Opens stage 1's panel, switches boosters in the boosters view and plays, collecting what the
 * board announces through LabelUpInDownOut labels on the power panel. The total price and the
 * map's booster icons follow the switches, and of the boosters left on only 1 and 3 change the
 * game, with five more moves and Output x2.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PreLevelBoosterTests
{
	// Opens stage 1's panel and returns the stage's own moves.
	static int OpenStage1()
	{
		TestGame.Start();
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage1", "frames 120");
		return StageManager.GetInstance().StageMoves;
	}

	// Plays the open stage and returns the texts the board shows as it comes up.
	static HashSet<string> Play()
	{
		var texts = new HashSet<string>();
		TestGame.Run("click PlayButtonObj");
		// Samples the power panel every 10 frames over 300 frames; the HashSet keeps each text
		// once however many samples saw it.
		for (int i = 0; i < 30; i++)
		{
			TestGame.Run("frames 10");
			foreach (Transform t in Scene.Engine._powerPanel.transform)
				if (t.GetComponent(typeof(LabelUpInDownOut)) is LabelUpInDownOut l) texts.Add(l.LabelText);
		}
		return texts;
	}

	[Fact]
	public void Boosters_switched_off_before_a_stage_are_left_out_of_its_game()
	{
		int moves = OpenStage1();
		string shown = TestGame.Run("click chooseBoostButton", "frames 10", "show");
		Assert.Contains("views: boosters (6)", shown);
		// With the default switches the total is 700, and turning off 1 and 3 takes 350 of it
		// away.
		Assert.Contains("totalPriceLabel: 700", shown);
		shown = TestGame.Run("click switch1", "click switch3", "show BoostView");
		Assert.Contains("switch1: switchOff", shown);
		Assert.Contains("switch2: switchOn", shown);
		Assert.Contains("switch3: switchOff", shown);
		Assert.Contains("totalPriceLabel: 350", shown);

		shown = TestGame.Run("click backButton", "frames 10", "show boosters");
		Assert.Contains("views: map (1)", shown);
		Assert.Contains("boosters/booster1: switchOff", shown);
		Assert.Contains("boosters/booster2: switchOn", shown);
		Assert.Contains("boosters/booster3: switchOff", shown);
		// With 1 and 3 off nothing is announced and the moves stay at the stage's own.
		Assert.Empty(Play());
		Assert.Equal(moves.ToString(), SavedRecords.Text("movesLabel"));
	}

	[Fact]
	public void Only_boosters_1_and_3_act_on_the_game_five_more_moves_and_output_x2()
	{
		int moves = OpenStage1();
		// Turning off 2 and 4 leaves 1 and 3 acting.
		TestGame.Run("click chooseBoostButton", "frames 10", "click switch2", "click switch4", "click backButton", "frames 10");
		Assert.Equal(new HashSet<string> { "+5 Moves", "Output x2" }, Play());
		Assert.Equal((moves + 5).ToString(), SavedRecords.Text("movesLabel"));
	}
}
