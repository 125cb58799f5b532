/*
 * Loads stage layouts through StageData.GetStageData into nine 80 by 12 grids. Stage boards also
 * carry settings in their last three rows. On a board with r cell rows, [r,0] is the mode, [r,1]
 * the moves and [r+2,0] the colour count, so a 12-row board has 9 cell rows. A board set through
 * stage7Data or stage1Data replaces the generated one.
 */
using UnityEngine;
using Xunit;

public class StageDataTests
{
	/// <summary>
	/// The grids are larger than any board here and are filled in place through ref.
	/// </summary>
	int[,] data = new int[80, 12], arrow = new int[80, 12], border = new int[80, 12], color = new int[80, 12], volution = new int[80, 12],
		sand = new int[80, 12], mud = new int[80, 12], pao = new int[80, 12], chain = new int[80, 12];

	int Load(int stage, out int mode, out int moves, out int colours)
	{
		return StageData.GetInstance().GetStageData(stage, ref data, ref arrow, ref border, ref color, ref volution, ref sand, ref mud, ref pao, ref chain,
			out mode, out moves, out colours);
	}

	[Fact]
	public void A_stage_without_an_authored_board_loads_the_generated_one()
	{
		TestGame.Start();
		int mode, moves, colours;
		Load(5, out mode, out moves, out colours);
		var sd = StageData.GetInstance();
		int[,] generated = sd._data;
		int r = sd.GetStageRow();
		// The cell rows are the array's first dimension less the three settings rows.
		Assert.Equal(generated.GetLength(0) - 3, r);
		Assert.Equal(generated.GetLength(1), sd.GetStageColum());
		Assert.Equal(StageManager.STAGE_MODE_GATHER, mode);
		Assert.Equal(generated[r, 1], moves);
		Assert.Equal(generated[r + 2, 0], colours);
		for (int i = 0; i < generated.GetLength(0); i++)
			for (int j = 0; j < generated.GetLength(1); j++)
				Assert.Equal(generated[i, j], data[i, j]);
		Assert.Equal(sd._dataMud[0, 0], mud[0, 0]);
	}

	[Fact]
	public void Gather_slots_without_a_number_have_no_type_and_the_mud_target_counts_the_board()
	{
		TestGame.Start();
		StageManager.GetInstance().ReInitStageData(1);
		var sd = StageData.GetInstance();
		int r = sd.GetStageRow();
		// Stage 1's first gather slot is level-1 mud; slot 5 has no type.
		Assert.Equal(StageData.BACKGROUND_MUD_1, sd.GetGatherTypeEx(1));
		Assert.Equal(0, sd.GetGatherTypeEx(5));
		// Zeroing [r,4] makes GetGatherType(1) give 0 while slot 2 still agrees with
		// GetGatherTypeEx.
		sd._data[r, 4] = 0;
		Assert.Equal(0, sd.GetGatherType(1));
		Assert.Equal(sd.GetGatherTypeEx(2), sd.GetGatherType(2));

		int muddy = 0;
		for (int i = 0; i < r; i++)
			for (int j = 0; j < sd.GetStageColum(); j++)
				if (sd._dataMud[i, j] >= 18 && sd._dataMud[i, j] <= 21) muddy++;
		Assert.Equal(muddy, sd.GetStageTargetMud());
	}

	[Fact]
	public void An_authored_board_is_loaded_as_written_and_a_boss_mode_board_makes_a_boss_stage()
	{
		TestGame.Start();
		var sd = StageData.GetInstance();
		var board = new int[12, 8];
		// The top row reads 1 2 3 4 1 2 3 4, so data[0,2] must be 3.
		for (int j = 0; j < 8; j++) board[0, j] = (j % 4) + 1;
		board[9, 0] = StageManager.STAGE_MODE_BOSS;
		board[9, 1] = 25;
		board[11, 0] = 4;
		sd.stage7Data = board;
		// The boss mode in row 9 alone makes stage 7 a boss stage; stage 8 is unaffected.
		Assert.True(sd.IsBosstage(7));
		Assert.False(sd.IsBosstage(8));

		int mode, moves, colours;
		Load(7, out mode, out moves, out colours);
		Assert.Equal(StageManager.STAGE_MODE_BOSS, mode);
		Assert.Equal(25, moves);
		Assert.Equal(4, colours);
		Assert.Equal(9, sd.GetStageRow());
		Assert.Equal(3, data[0, 2]);
	}
}
