using UnityEngine;

/// <summary>
/// Stage loading, the gather targets and the victory and lose rules. Under the board (row = the
/// stage's rows), as LevelDataAutoGen writes it: row [0] mode, [1] moves, [2] target score,
/// [3] full score, [4..7] the four gather numbers ([4] is also the goal count of the enemy, egg,
/// flower, pig, rescue and boss modes); row + 1 [0..3] the trapped fruits' credits (in colour
/// sequence mode, [0..7] the sequence), [colum - 1] 745 when balls are born; row + 2 [0] the
/// colour count, [1..4] the gather types.
/// </summary>
public partial class StageManager {

	public int CurrentStage
	{
		get { return _currentStage; }
	}

	// Loads the stage as the constructor does, its goals started afresh.
	public void ReInitStageData(int stage)
	{
		_currentStage = stage;
		wallNum = StageData.GetInstance().GetStageData(stage, ref _stageData, ref _stageDataArrow, ref _stageDataBorder, ref _stageDataColor, ref _stageDataVolution,
													  ref _stageDataSand, ref _stageDataMud, ref _stageDataPao, ref _stageDataChain, out _stageMode, out _stageMoves, out _cubeTypeCount);
		_stageOrigMoves = _stageMoves;
		row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
		colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();
		GetStageParams();
	}

	private void GetStageParams()
	{
		_targetScore = _stageData[row, 2];
		_fullScore = _stageData[row, 3];
		_gatherTarget1 = _stageData[row, 4];
		_gatherTarget2 = _stageData[row, 5];
		_gatherTarget3 = _stageData[row, 6];
		_gatherTarget4 = _stageData[row, 7];
		_gatherTarget1Enabel = _gatherTarget1 > 0 && _stageData[row + 2, 1] != 0;
		_gatherTarget2Enabel = _gatherTarget2 > 0 && _stageData[row + 2, 2] != 0;
		_gatherTarget3Enabel = _gatherTarget3 > 0 && _stageData[row + 2, 3] != 0;
		_gatherTarget4Enabel = _gatherTarget4 > 0 && _stageData[row + 2, 4] != 0;
		_gatherNum1 = _gatherNum2 = _gatherNum3 = _gatherNum4 = 0;
		_targetEnemyNum = _targetEggNum = _targetFlowerNum = _targetPigNum = _targetRescueNum = _bossTarget = _stageData[row, 4];
		_eggNum = _flowerNum = _pigNum = _rescueNum = 0;
		_bossLifePercent = 1.0f;
		_rescueCredit1 = _stageData[row + 1, 0];
		_rescueCredit2 = _stageData[row + 1, 1];
		_rescueCredit3 = _stageData[row + 1, 2];
		_rescueCredit4 = _stageData[row + 1, 3];
		_colorSeq = new int[MAX_COLOR_SEQ_COUNT];
		_colorSeqCubeType = new int[MAX_COLOR_SEQ_COUNT];
		_colorSeqCount = _targetColorSeqCount = 0;
		for (int i = 0; _stageMode == STAGE_MODE_COLOR_SQE && i < MAX_COLOR_SEQ_COUNT && i < colum; i++)
		{
			_colorSeq[i] = _stageData[row + 1, i];
			if (_colorSeq[i] > 0) _targetColorSeqCount++;
		}
		checkLoseFlag = false;
	}

	public bool IsBirthBall()
	{
		return _stageData[row + 1, colum - 1] == StageData.BACKGROUND_BALL;
	}

	public int GetToppestRow()
	{
		return StageData.GetInstance().GetToppestRow();
	}

	public int GetBottomRow()
	{
		return StageData.GetInstance().GetBottomRow();
	}

	public int GetStageKeyNum()
	{
		return StageData.GetInstance().GetStageKeyNum();
	}

	// The type slot i gathers, 0 for a slot not in use.
	public int GetGatherType(int i)
	{
		return GatherTargetEnable(i) ? _stageData[row + 2, i] : 0;
	}

	public int GetGatherTarget(int i)
	{
		if (i == 1) return _gatherTarget1;
		if (i == 2) return _gatherTarget2;
		if (i == 3) return _gatherTarget3;
		if (i == 4) return _gatherTarget4;
		return 0;
	}

	/// <summary>
	/// Gathered so far in slot i. Pieces that leave the board with no gather bullet (mushrooms,
	/// musk, enemies, chains, cloud walls, sand) count as the target less those still on the
	/// board; the others count what AddGatherNum was told.
	/// </summary>
	public int GetGatherNum(int i)
	{
		int left = LeftOnBoard(GetGatherType(i));
		if (left >= 0) return Mathf.Max(0, GetGatherTarget(i) - left);
		if (i == 1) return _gatherNum1;
		if (i == 2) return _gatherNum2;
		if (i == 3) return _gatherNum3;
		if (i == 4) return _gatherNum4;
		return 0;
	}

	// How many pieces of a board-counted type are left, or -1 (not board-counted, or the board still being built).
	private int LeftOnBoard(int t)
	{
		if (t == StageData.FRAME_SAND_1) return CountCells(_stageDataSand, StageData.FRAME_SAND_1, StageData.FRAME_SAND_2);
		GameEngine e = GameEngine.GetInstance();
		if (e.IsInitState()) return -1;
		if (Within(t, StageData.BACKGROUND_MUSHROOM_1, StageData.BACKGROUND_MUSHROOM_5)) return e.GetMushroomNum();
		if (Within(t, StageData.BACKGROUND_MUSK_1, StageData.BACKGROUND_D_MUSK)) return e.GetMuskNum();
		if (Within(t, StageData.BACKGROUND_FRUIT_ENEMY_1, StageData.BACKGROUND_FRUIT_ENEMY_3)) return e.CubeEnemyNum();
		if (t == StageData.BACKGROUND_TARGET_CHAIN) return e.GetChainedNum();
		if (Within(t, StageData.BACKGROUND_CLOUD_WALL_1, StageData.BACKGROUND_CLOUD_WALL_3)) return e.GetCloudWallNum();
		return -1;
	}

	private int CountCells(int[,] g, int lo, int hi)
	{
		int n = 0;
		for (int r = 0; r < row; r++)
			for (int c = 0; c < colum; c++)
				if (Within(g[r, c], lo, hi)) n++;
		return n;
	}

	/// <summary>
	/// A gathered piece of type t has arrived (a gather bullet at the banner, a rescued fruit…):
	/// every slot gathering t counts num more; eggs, flowers and pigs also count for their modes.
	/// </summary>
	public void AddGatherNum(int t, int num = 1)
	{
		if (GetGatherType(1) == t) _gatherNum1 += num;
		if (GetGatherType(2) == t) _gatherNum2 += num;
		if (GetGatherType(3) == t) _gatherNum3 += num;
		if (GetGatherType(4) == t) _gatherNum4 += num;
		if (Within(t, StageData.BACKGROUND_EGG_1, StageData.BACKGROUND_EGG_4)) _eggNum += num;
		if (Within(t, StageData.BACKGROUND_FLOWER_1, StageData.BACKGROUND_FLOWER_3)) _flowerNum += num;
		if (t == StageData.BACKGROUND_PIG) _pigNum += num;
	}

	// The banner shows the slots in use.
	public bool NeedUpdateTargetObjs(int i)
	{
		return GatherTargetEnable(i);
	}

	private bool Gathers(int t)
	{
		return Gathers(t, t);
	}

	private bool Gathers(int lo, int hi)
	{
		for (int i = 1; i <= 4; i++)
			if (GatherTargetEnable(i) && Within(GetGatherType(i), lo, hi)) return true;
		return false;
	}

	private bool Unfinished(int lo, int hi)
	{
		int num, target;
		return Unfinished(lo, hi, out num, out target);
	}

	// The first slot gathering a type in lo..hi whose target is not met yet, with its count and target.
	private bool Unfinished(int lo, int hi, out int num, out int target)
	{
		for (int i = 1; i <= 4; i++)
		{
			if (!GatherTargetEnable(i) || !Within(GetGatherType(i), lo, hi)) continue;
			num = GetGatherNum(i);
			target = GetGatherTarget(i);
			if (num < target) return true;
		}
		num = target = 0;
		return false;
	}

	public bool IsGatherCubeTypeAndNotFinished(int t, out int num, out int target)
	{
		return Unfinished(t, t, out num, out target);
	}

	public bool IsCubeTypeInGather(int t)
	{
		return Gathers(t);
	}

	public bool CubeTypeInGather(int t)
	{
		return Gathers(t);
	}

	public int GetGatherPaoNum()
	{
		return GetGatherNum(GatherSlot(StageData.BACKGROUND_PAO_TARGET));
	}

	public int GetGatherPaoTarget()
	{
		return GetGatherTarget(GatherSlot(StageData.BACKGROUND_PAO_TARGET));
	}

	private int GatherSlot(int t)
	{
		for (int i = 1; i <= 4; i++) if (GetGatherType(i) == t) return i;
		return 0;
	}

	// A plain cube colour (1..7) still to gather, 0 if none.
	public int GetUnfinishedCubeType()
	{
		for (int i = 1; i <= 4; i++)
			if (Within(GetGatherType(i), 1, 7) && GetGatherNum(i) < GetGatherTarget(i)) return GetGatherType(i);
		return 0;
	}

	// The egg stage a bird-gathering stage's birds are born at (they replace cube type 4).
	public int GetGatherBirtStartType()
	{
		for (int i = 1; i <= 4; i++)
			if (Within(GetGatherType(i), StageData.BACKGROUND_EGG_1, StageData.BACKGROUND_EGG_4)) return GetGatherType(i);
		return 0;
	}

	public bool IsGather5Power()
	{
		return Gathers(StageData.BACKGROUND_TARGET_5_POWER);
	}

	public bool IsGatherBall()
	{
		return Gathers(StageData.BACKGROUND_BALL);
	}

	public bool IsGatherBallAndNotFinished()
	{
		return Unfinished(StageData.BACKGROUND_BALL, StageData.BACKGROUND_BALL);
	}

	public bool IsGatherBear()
	{
		return Gathers(StageData.BACKGROUND_BEAR);
	}

	public bool IsGatherBird()
	{
		return Gathers(StageData.BACKGROUND_EGG_1, StageData.BACKGROUND_EGG_4);
	}

	public bool IsGatherBirdAndNotFinished()
	{
		return Unfinished(StageData.BACKGROUND_EGG_1, StageData.BACKGROUND_EGG_4);
	}

	public bool IsGatherBowling()
	{
		return Gathers(StageData.BACKGROUND_BOWLING);
	}

	public bool IsGatherBowlingAndNotFinished()
	{
		return Unfinished(StageData.BACKGROUND_BOWLING, StageData.BACKGROUND_BOWLING);
	}

	public bool IsGatherCandy()
	{
		return Gathers(StageData.BACKGROUND_CANDY);
	}

	public bool IsGatherCandyAndNotFinished(out int num, out int target)
	{
		return IsGatherCubeTypeAndNotFinished(StageData.BACKGROUND_CANDY, out num, out target);
	}

	public bool IsGatherChain()
	{
		return Gathers(StageData.BACKGROUND_TARGET_CHAIN);
	}

	public bool IsGatherCube6()
	{
		return Gathers(6);
	}

	public bool IsGatherCube7AndNotFinished()
	{
		return Unfinished(7, 7);
	}

	public bool IsGatherDiamond()
	{
		return Gathers(StageData.BACKGROUND_KEY);
	}

	public bool IsGatherEggy()
	{
		return Gathers(StageData.BACKGROUND_EGGY_4);
	}

	public bool IsGatherEggyAndNotFinished()
	{
		return Unfinished(StageData.BACKGROUND_EGGY_4, StageData.BACKGROUND_EGGY_4);
	}

	public bool IsGatherEnemy()
	{
		return Gathers(StageData.BACKGROUND_FRUIT_ENEMY_1, StageData.BACKGROUND_FRUIT_ENEMY_3);
	}

	public bool IsGatherEnemyAndNotFinished(out int num, out int target)
	{
		return Unfinished(StageData.BACKGROUND_FRUIT_ENEMY_1, StageData.BACKGROUND_FRUIT_ENEMY_3, out num, out target);
	}

	public bool IsGatherFlower()
	{
		return Gathers(StageData.BACKGROUND_FLOWER_1, StageData.BACKGROUND_FLOWER_3);
	}

	public bool IsGatherFlowerAndNotFinished(out int num, out int target)
	{
		return Unfinished(StageData.BACKGROUND_FLOWER_1, StageData.BACKGROUND_FLOWER_3, out num, out target);
	}

	public bool IsGatherFoam()
	{
		return Gathers(StageData.BACKGROUND_FOAMBLOCK_1_1);
	}

	public bool IsGatherFoamAndNotFinished(out int num, out int target)
	{
		return IsGatherCubeTypeAndNotFinished(StageData.BACKGROUND_FOAMBLOCK_1_1, out num, out target);
	}

	public bool IsGatherFoamFix()
	{
		return Gathers(StageData.BACKGROUND_FOAMBLOCK_FIX_1);
	}

	public bool IsGatherHat()
	{
		return Gathers(StageData.BACKGROUND_HAT);
	}

	public bool IsGatherHatAndNotFinished(out int num, out int target)
	{
		return IsGatherCubeTypeAndNotFinished(StageData.BACKGROUND_HAT, out num, out target);
	}

	public bool IsGatherHoneyAndNotFinished(out int num, out int target)
	{
		return IsGatherCubeTypeAndNotFinished(StageData.BACKGROUND_HONEY, out num, out target);
	}

	public bool IsGatherMud()
	{
		return Gathers(StageData.BACKGROUND_MUD_1);
	}

	public bool IsGatherMushroom()
	{
		return Gathers(StageData.BACKGROUND_MUSHROOM_1, StageData.BACKGROUND_MUSHROOM_5);
	}

	public bool IsGatherMushroomAndNotFinished()
	{
		return Unfinished(StageData.BACKGROUND_MUSHROOM_1, StageData.BACKGROUND_MUSHROOM_5);
	}

	public bool IsGatherMushroomAndNotFinished(out int num, out int target)
	{
		return Unfinished(StageData.BACKGROUND_MUSHROOM_1, StageData.BACKGROUND_MUSHROOM_5, out num, out target);
	}

	public bool IsGatherMusk()
	{
		return Gathers(StageData.BACKGROUND_MUSK_1, StageData.BACKGROUND_D_MUSK);
	}

	public bool IsGatherMuskAndNotFinished(out int num, out int target)
	{
		return Unfinished(StageData.BACKGROUND_MUSK_1, StageData.BACKGROUND_D_MUSK, out num, out target);
	}

	public bool IsGatherPan()
	{
		return Gathers(StageData.BACKGROUND_PAN);
	}

	public bool IsGatherPanAndNotFinished()
	{
		return Unfinished(StageData.BACKGROUND_PAN, StageData.BACKGROUND_PAN);
	}

	public bool IsGatherPanAndNotFinished(out int num, out int target)
	{
		return IsGatherCubeTypeAndNotFinished(StageData.BACKGROUND_PAN, out num, out target);
	}

	public bool IsGatherPao()
	{
		return Gathers(StageData.BACKGROUND_PAO_TARGET);
	}

	public bool IsGatherPiggy()
	{
		return Gathers(StageData.BACKGROUND_PIGGY_1);
	}

	public bool IsGatherPiggyAndNotFinished()
	{
		return Unfinished(StageData.BACKGROUND_PIGGY_1, StageData.BACKGROUND_PIGGY_1);
	}

	public bool IsGatherRescue()
	{
		return Gathers(StageData.BACKGROUND_BLANK_TRAPPED_FRUIT);
	}

	public bool IsGatherRescueInMud()
	{
		return Gathers(StageData.BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT);
	}

	public bool IsGatherSand()
	{
		return Gathers(StageData.FRAME_SAND_1);
	}

	public bool IsGatherSandAndNotFinished()
	{
		return Unfinished(StageData.FRAME_SAND_1, StageData.FRAME_SAND_1);
	}

	public bool IsGatherSpreadIce()
	{
		return Gathers(StageData.BACKGROUND_SPREAD_ICE);
	}

	public bool IsGatherSpreadIceAndNotFinished(out int num, out int target)
	{
		return IsGatherCubeTypeAndNotFinished(StageData.BACKGROUND_SPREAD_ICE, out num, out target);
	}

	public bool IsGatherTrapped()
	{
		return Gathers(StageData.BACKGROUND_BLANK_TRAPPED_FRUIT, StageData.BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT);
	}

	public bool IsGatherUFO()
	{
		return Gathers(StageData.BACKGROUND_UFO_2);
	}

	public bool IsGatherUFOAndNotFinished()
	{
		return Unfinished(StageData.BACKGROUND_UFO_2, StageData.BACKGROUND_UFO_2);
	}

	public bool IsGatherUFOAndNotFinished(out int num, out int target)
	{
		return IsGatherCubeTypeAndNotFinished(StageData.BACKGROUND_UFO_2, out num, out target);
	}

	public bool IsGatherWindmill()
	{
		return Gathers(StageData.BACKGROUND_WINDMILL);
	}

	public bool IsGatherWindmillAndNotFinished(out int num, out int target)
	{
		return IsGatherCubeTypeAndNotFinished(StageData.BACKGROUND_WINDMILL, out num, out target);
	}

	/// <summary>
	/// The stage's goal by its mode. A board still being built is never won.
	/// </summary>
	public bool CheckVictory()
	{
		if (GameEngine.GetInstance().IsInitState()) return false;
		switch (_stageMode)
		{
		case STAGE_MODE_SCORE: return GameView.GetInstance().Score >= _targetScore;
		case STAGE_MODE_MUD_CLEAR: return CountCells(_stageData, StageData.BACKGROUND_MUD_1, StageData.BACKGROUND_MUD_4) == 0;
		case STAGE_MODE_GATHER:
			for (int i = 1; i <= 4; i++)
				if (GatherTargetEnable(i) && GetGatherNum(i) < GetGatherTarget(i)) return false;
			return true;
		case STAGE_MODE_DIAMOND: return DiamondNum >= TargetDiamondNum;
		case STAGE_MODE_MUSHROOM: return GameEngine.GetInstance().GetMushroomNum() == 0;
		case STAGE_MODE_RESCUE:
		case STAGE_MODE_RESCUE_FROM_MUD: return _rescueNum >= _targetRescueNum;
		case STAGE_MODE_ENEMY: return EnemyNum == 0;
		case STAGE_MODE_COLOR_SQE: return _colorSeqCount >= _targetColorSeqCount;
		case STAGE_MODE_EGG: return _eggNum >= _targetEggNum;
		case STAGE_MODE_FLOWER: return _flowerNum >= _targetFlowerNum;
		case STAGE_MODE_PIG: return _pigNum >= _targetPigNum;
		case STAGE_MODE_BOSS: return _bossLifePercent <= 0;
		}
		return false;
	}

	/// <summary>
	/// Lost: no moves left and the goal not met. While gather bullets still fly (they may yet meet
	/// the goal) the answer waits: Update judges again CHECK_LOSE_DELAY_FRAME frames later.
	/// </summary>
	public bool CheckLose()
	{
		if (!CheckLoseDo()) return false;
		if (GameEngine.GetInstance().HaveGatherBulletFlying() || GameEngine.GetInstance().HaveGatherBulletSpriteFlying())
		{
			if (!checkLoseFlag) checkLoseFrameIndex = 0;
			checkLoseFlag = true;
			return false;
		}
		return true;
	}

	public bool CheckLoseDo()
	{
		return StageMoves <= 0 && !CheckVictory();
	}

	public bool IsPendingCheckLose()
	{
		return checkLoseFlag;
	}
}
