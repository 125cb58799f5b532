/// <summary>
/// Loads a stage into StageManager's buffers. Under the board, row GetStageRow() holds the mode,
/// the moves and (columns 4..7) the four gather numbers; row +2 holds the colour count and
/// (columns 1..4) the four gather types, as LevelDataAutoGen writes them.
/// </summary>
public partial class StageData {

	private StageData()
	{
		// The default layers are empty grids the size of StageManager's stage buffers.
		stageDefaultArrowData = new int[80, 12];
		stageDefaultBorderData = new int[80, 12];
		stageDefaultColorMuskData = new int[80, 12];
		stageDefaultVolutionData = new int[80, 12];
		stageDefaultSandData = new int[80, 12];
		stageDefaultMudData = new int[80, 12];
		stageDefaultPaoData = new int[80, 12];
		stageDefaultChainData = new int[80, 12];
	}

	public static StageData GetInstance()
	{
		if (_instance == null)
		{
			_instance = new StageData();
		}
		return _instance;
	}

	/// <summary>
	/// Copies the stage's board and layers into the given buffers and returns its wall count. A
	/// stage without an authored board (or any stage while AutoGenerateLevelData is on) is built
	/// by LevelDataAutoGen.
	/// </summary>
	public int GetStageData(int stage, ref int[,] data, ref int[,] dataArrow, ref int[,] dataBorder, ref int[,] dataColor, ref int[,] dataVolution,
	                        ref int[,] dataSand, ref int[,] dataMud, ref int[,] dataPao, ref int[,] dataChain, out int mode, out int moves, out int cubeTypeCount)
	{
		_data = GetStageDataArray(stage);
		if (_data == null || GameEngine.GetInstance().AutoGenerateLevelData)
		{
			// Stage 0 has no case: every layer goes back to its default before the generator sets its own.
			GetStageDataArray(0);
			// Drawn from the stage's own seed and its plays so far, so its panel and its play show one
			// board and each play after a win or a failure is dealt the next; play goes on from the game's draws.
			int next = UnityEngine.Random.Range(0, int.MaxValue);
			UnityEngine.Random.seed = stage + 1000 * UnityEngine.PlayerPrefs.GetInt(StageManager.STAGE_PLAY_TIMES_RECORD + stage, 0);
			if (LevelDataAutoGen.IsTrainingStage(stage))
				LevelDataAutoGen.GetInstance().GetStageDataTraining(stage);
			else
				LevelDataAutoGen.GetInstance().GetStageDataAutoGen(stage);
			UnityEngine.Random.seed = next;
		}

		CopyLayer(_data, data);
		CopyLayer(_dataArrow, dataArrow);
		CopyLayer(_dataBorder, dataBorder);
		CopyLayer(_dataColor, dataColor);
		CopyLayer(_dataVolution, dataVolution);
		CopyLayer(_dataSand, dataSand);
		CopyLayer(_dataMud, dataMud);
		CopyLayer(_dataPao, dataPao);
		CopyLayer(_dataChain, dataChain);

		int r = GetStageRow();
		mode = _data[r, 0];
		moves = _data[r, 1];
		cubeTypeCount = _data[r + 2, 0];

		return GetStageWallNum();
	}

	// A copy, so that play never writes into the stage's own arrays.
	private void CopyLayer(int[,] src, int[,] dst)
	{
		System.Array.Clear(dst, 0, dst.Length);
		for (int i = 0; i < src.GetLength(0); ++i)
		{
			for (int j = 0; j < src.GetLength(1); ++j)
			{
				dst[i, j] = src[i, j];
			}
		}
	}

	// The gather type as the stage data holds it, for index 1..4.
	public int GetGatherTypeEx(int i)
	{
		if (i < 1 || i > 4)
		{
			return 0;
		}
		return _data[GetStageRow() + 2, i];
	}

	// The gather type of a slot in use, that is with a gather number above zero; otherwise 0.
	public int GetGatherType(int i)
	{
		if (GetGatherTypeEx(i) == 0 || _data[GetStageRow(), i + 3] <= 0)
		{
			return 0;
		}
		return GetGatherTypeEx(i);
	}

	// A boss stage is an authored board in boss mode; generated boards are gather mode.
	public bool IsBosstage(int stage)
	{
		// GetStageDataArray resets the layers, so the loaded stage's layers are put back.
		int[,] arrow = _dataArrow, border = _dataBorder, chain = _dataChain, color = _dataColor;
		int[,] mud = _dataMud, pao = _dataPao, sand = _dataSand, volution = _dataVolution;
		int[,] board = GetStageDataArray(stage);
		_dataArrow = arrow; _dataBorder = border; _dataChain = chain; _dataColor = color;
		_dataMud = mud; _dataPao = pao; _dataSand = sand; _dataVolution = volution;
		return board != null && board[board.GetLength(0) - 3, 0] == StageManager.STAGE_MODE_BOSS;
	}

	// Counted as LevelDataAutoGen counts its UFO goal (751).
	public int GetUFOTarget()
	{
		int nNum = 0;
		for (int i = 0; i < GetStageRow(); ++i)
		{
			for (int j = 0; j < GetStageColum(); ++j)
			{
				if (_data[i, j] == BACKGROUND_UFO_1)
				{
					nNum++;
				}
			}
		}
		return nNum;
	}

	// Counted as LevelDataAutoGen counts its flower goal (38): the flowers at their first stage.
	public int GetFlowerTarget()
	{
		int nNum = 0;
		for (int i = 0; i < GetStageRow(); ++i)
		{
			for (int j = 0; j < GetStageColum(); ++j)
			{
				int t = _data[i, j];
				if (t == BACKGROUND_FLOWER_1 || t == BACKGROUND_FLOWER_CUBE1_1 || t == BACKGROUND_FLOWER_CUBE2_1 || t == BACKGROUND_FLOWER_CUBE3_1
					|| t == BACKGROUND_FLOWER_CUBE4_1 || t == BACKGROUND_FLOWER_CUBE5_1 || t == BACKGROUND_FLOWER_CUBE6_1)
				{
					nNum++;
				}
			}
		}
		return nNum;
	}
}
