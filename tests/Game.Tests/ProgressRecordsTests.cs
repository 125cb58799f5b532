/*
 * Checks that progress written during play is read back after restarting on the same data folder.
 * That progress is stage stars, the next stage's lock, play count, best moves and the saved board.
 * The board test also shows that a stored board record of the wrong length is replaced by the
 * defaults at the next start.
 */
using System;
using UnityEngine;
using Xunit;

public class ProgressRecordsTests
{
	[Fact]
	public void A_win_stays_on_the_map_and_in_the_stage_records_at_the_next_start()
	{
		var sm = WinTests.PlayStage1();
		string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
		WinTests.MeetTargets(sm);
		WinTests.PlayAMatch(sm);
		while (Commands.Find("nextButton") == null) TestGame.Run("frames 30");
		// The stars are read before leaving, so the map after the restart can be compared with
		// them.
		int stars = StageManager.StageStars(1);
		// The leftover moves clear cubes behind the window; the win stays one play.
		TestGame.Run("frames 900", "click nextButton", "frames 120");

		TestGame.Start(dir);
		string shown = TestGame.Run("show AAATempO");
		Assert.Contains("Stage1/stageBg: StageStar" + stars, shown);
		Assert.DoesNotContain("Stage2/stageBg: StageOff", shown);
		Assert.Contains("Stage3/stageBg: StageOff", shown);
		Assert.Equal(1, StageManager.HighestStage);
		Assert.Equal(1, StageManager.GetInstance().GetStagePlayedTimes(1));
		Assert.Equal(1, StageManager.GetInstance().GetStageBestMoves(1));
	}

	// The saved board and scores come back at the next start; a record of another length is
	// replaced by the defaults.
	[Fact]
	public void The_board_record_is_saved_and_read_back_through_DataManager()
	{
		string dir = TestGame.Start();
		// Fills the 9 by 8 board with 1..5; cell i goes to row i/8 and column i%8, so i=13 gives
		// [1,5] = 4.
		int[,] board = new int[9, 8];
		for (int i = 0; i < 72; i++) board[i / 8, i % 8] = i % 5 + 1;
		RecordManager.GetInstance().SaveGame(3, 7, 1234, board, true);

		TestGame.Start(dir);
		var record = RecordManager.GetInstance();
		int[,] read = new int[9, 8];
		record.ReadCubeDataFromRecord(read);
		Assert.Equal(board, read);
		Assert.True(record.HasRecord() && record.CubesAllNew);
		Assert.Equal((3, 7, 1234), (record.ScoreFactor, record.TotalJewels, record.Score));
		record.RemoveSavedGame();

		TestGame.Start(dir);
		Assert.False(RecordManager.GetInstance().HasRecord());
		// A 10-byte record cannot hold a board, so the next start falls back to score factor 1 and
		// score 0 and rewrites the record at 654 bytes.
		DataManager.saveRecord("CubeDataRecord", new byte[10]);
		TestGame.Start(dir);
		Assert.Equal((1, 0), (RecordManager.GetInstance().ScoreFactor, RecordManager.GetInstance().Score));
		Assert.Equal(654, DataManager.loadRecord("CubeDataRecord").Length);
	}
}
