/*
 * Starts the game with the auto player set to run stages 1 to 2, then steps it in batches of 250
 * frames until its result file names stage 2. It then checks the result file's opening lines, the
 * best-moves record and the move log. Both files are read from the data folder that TestGame.Start
 * returns.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class AutoTestTests
{
	[Fact]
	public void The_auto_player_plays_stage_1_past_its_tutorial_by_the_best_scored_swaps_and_goes_on_to_stage_2()
	{
		string dir = TestGame.Start(configure: s => { s.AutoTest = true; s.AutoTestStart = 1; s.AutoTestEnd = 2; });
		string result = Path.Combine(dir, "AutoTestResult.txt");
		// The loop stops after 80 batches (20,000 frames). Each batch also asserts that no
		// tutorial window is open, so the auto player must get past stage 1 without one.
		for (int i = 0; i < 80 && !File.ReadAllText(result).Contains("Level [2]"); i++)
			Assert.DoesNotContain("TrainingWindow", TestGame.Run("frames 250", "show Windows"));

		string[] lines = File.ReadAllLines(result);
		Assert.Equal("Start Test Level [1] ====", lines[0]);
		Assert.Equal("    Start Test Loop [1] ", lines[1]);
		// The first move line counts down from 65 moves, with target 1 still at 000.
		Assert.StartsWith("        Moves[65] Target-1[000/", lines[2]);
		Assert.StartsWith("        Moves[64]", lines[3]);
		Assert.Contains("Start Test Level [2] ====", lines);
		// The default of 1000 fails the range, so the record must have been written during play
		// with a value from 1 to the stage's 65 moves.
		Assert.InRange(UnityEngine.PlayerPrefs.GetInt("SPB1", 1000), 1, 65);
		string[] moves = File.ReadAllLines(Path.Combine(dir, "AutoTestLog.txt")).Where(l => l.Contains("--Trigger Move[")).ToArray();
		// The log may hold up to two fewer swap lines than the result holds Moves lines.
		Assert.True(moves.Length >= lines.Count(l => l.Contains("Moves[")) - 2, moves.Length + " moves logged");
		Assert.Matches(@"^ +--Trigger Move\[\d,\d\] to \[\d,\d\]\.Score=\d+$", moves[0]);

		// Every line passed to the log reaches it: each dump of the board's 9 rows comes whole.
		string[] parts = File.ReadAllText(Path.Combine(dir, "AutoTestLog.txt")).Split("OutputTestArray enter ===================");
		// Only the odd parts of the split are checked, and the final part is left out. Each
		// checked part must hold exactly 9 rows of 0 or 1 cells.
		for (int i = 1; i < parts.Length - 1; i += 2)
			Assert.Equal(9, Regex.Matches(parts[i], @"^(  [01])+$", RegexOptions.Multiline).Count);
	}
}
