/*
 * Holds the loaded stage's grids, goal counters and move budget, and keeps per-stage progress in
 * PlayerPrefs. A lazily created singleton loads stage 1 from StageData in its constructor, writes
 * the board size back into GameEngine, and then calls GetStageParams; properties expose counts,
 * targets and moves to the rest of the game. Static members cache the highest stage, lock flags
 * and stars in memory after InitRecords reads them once, and write back to PlayerPrefs on every
 * change. Update runs a delayed lose check, and CheckStage reloads a level and logs mismatches
 * between its gather targets and its board contents.
 */
using UnityEngine;


public partial class StageManager {
	
	/// <summary>
	/// Created on the first GetInstance call and reused afterwards.
	/// </summary>
	static StageManager _instance = null;
	
	/// <summary>
	/// Board size, refreshed from StageData whenever a stage is loaded; CloudWallNum and
	/// MushroomNum scan only this row by colum area of the grids.
	/// </summary>
	private int row = 0;
	private int colum = 0;
	
//	this variable means cube type numbers
	private int _cubeTypeCount = 0;
	
	private int _currentStage = 0;
	/// <summary>
	/// Per-layer stage grids, allocated 80 by 12 and filled in place by StageData.GetStageData
	/// through ref parameters.
	/// </summary>
	private int[,] _stageData = null;
	private int[,] _stageDataArrow = null;
	private int[,] _stageDataBorder = null;
	private int[,] _stageDataColor = null;
	private int[,] _stageDataVolution = null;
	private int[,] _stageDataSand = null;
	private int[,] _stageDataMud = null;
	private int[,] _stageDataPao = null;
	private int[,] _stageDataChain = null;
	/// <summary>
	/// Value returned by GetStageData when a stage is loaded.
	/// </summary>
	private int wallNum = 0;
	
	/// <summary>
	/// Mode codes that GetStageData writes out into _stageMode.
	/// </summary>
	public const int STAGE_MODE_SCORE = 1;
	public const int STAGE_MODE_MUD_CLEAR = 2;
	public const int STAGE_MODE_GATHER = 3;
	public const int STAGE_MODE_DIAMOND = 4;
	public const int STAGE_MODE_MUSHROOM = 5;
	public const int STAGE_MODE_RESCUE = 6;
	public const int STAGE_MODE_ENEMY = 7;
	public const int STAGE_MODE_RESCUE_FROM_MUD = 8;
	public const int STAGE_MODE_COLOR_SQE = 9;
	public const int STAGE_MODE_EGG = 10;
	public const int STAGE_MODE_FLOWER = 11;
	public const int STAGE_MODE_PIG = 12;
	public const int STAGE_MODE_BOSS = 13;
	
	
	private int _stageMode = STAGE_MODE_SCORE;
	
	/// <summary>
	/// _stageMoves counts down through the StageMoves setter, while _stageOrigMoves keeps the
	/// loaded budget for TargetMoves and the star bar.
	/// </summary>
	private int _stageMoves = 0;
	private int _stageOrigMoves=0;
	private int _fullScore = 0;
	private int _targetScore = 0;
	
	/// <summary>
	/// Upper bound on the indices that GetColorSeq and GetColorSeqCubeType accept.
	/// </summary>
	private const int MAX_COLOR_SEQ_COUNT = 8;
	private int _colorSeqCount = 0;
	private int _targetColorSeqCount = 0;
	public int[] _colorSeq = null; // cube color
	private int[] _colorSeqCubeType = null; // cube type
	
	/// <summary>
	/// Four gather slots, numbered 1 to 4 by the accessors: collected count, target and enabled
	/// flag for each.
	/// </summary>
	private int _gatherNum1 = 0;
	private int _gatherNum2 = 0;
	private int _gatherNum3 = 0;
	private int _gatherNum4 = 0;
	
	private int _gatherTarget1 = 0;
	private int _gatherTarget2 = 0;
	private int _gatherTarget3 = 0;
	private int _gatherTarget4 = 0;
	
	private bool _gatherTarget1Enabel = false;
	private bool _gatherTarget2Enabel = false;
	private bool _gatherTarget3Enabel = false;
	private bool _gatherTarget4Enabel = false;
	
	private int _targetEnemyNum = 0;
	
	private int _eggNum = 0;
	private int _targetEggNum = 0;
	
	private int _flowerNum = 0;
	private int _targetFlowerNum = 0;
	
	private int _pigNum = 0;
	private int _targetPigNum = 0;
	
	private int _bossTarget = 0;
	private int _bossCubeNum = 0;
	private int _bossCubeType1 = 0;
	private int _bossCubeType2 = 0;
	private int _bossCubeType3 = 0;
	/// <summary>
	/// Multiplier for BossTarget; 1.0 leaves the boss target unscaled.
	/// </summary>
	private float _bossLifePercent = 1.0f;
	
	private int _rescueNum = 0;
	private int _targetRescueNum = 0;
	
	private int _rescueCredit1 = 0;
	private int _rescueCredit2 = 0;
	private int _rescueCredit3 = 0;
	private int _rescueCredit4 = 0;
	
	/// <summary>
	/// GetStarsFillAmount uses the same 0.85 and 0.70 ratios, written there as literals.
	/// </summary>
	private const float STAR_3_LEVEL = 0.85f;
	private const float STAR_2_LEVEL = 0.70f;
	
	/// <summary>
	/// PlayerPrefs key prefixes; the stage number is appended, so stage 12 uses the key "SPT12" for
	/// its play count.
	/// </summary>
	public const string STAGE_PLAY_TIMES_RECORD = "SPT";
	private const string STAGE_PLAY_BEST_MOVES = "SPB";
	
	private const string HIGHEST_STAGE_RECORD_PREFIX = "HighestStageRecord";
	private const string LOCK_RECORD_PREFIX = "StageLockRecord";
	private const string STAR_RECORD_PREFIX = "StarLockRecord";
	private const string SCORE_RECORD_PREFIX = "StarScoreRecord";

	// let's record records in memory
	private static int _highestStage = 0;
	private static bool[] _stageLockFlag = null;
	private static int[] _stageStarts = null;
	private static bool _initFlag = false;
	
	/// <summary>
	/// IsFirst60StagesComplete treats any stored value above zero as set.
	/// </summary>
	private const string FIRST_60_STAGES_COMPLETE = "First80StagesComplete";
	
	public const string FIRST_LAUNCH_RECORD_PREFIX = "FirstLaunchRecordPrefix";
	/// <summary>
	/// 1 until DisableFirstLaunch stores 0.
	/// </summary>
	private int firstLaunch = 0;
	

	const string convertFileName = "convertOutPut.txt";

	/// <summary>
	/// Once the flag is set, Update counts frames in checkLoseFrameIndex before it runs the lose
	/// check.
	/// </summary>
	private bool checkLoseFlag = false;
	private int checkLoseFrameIndex = 0;

	
	/// <summary>
	/// InitRecords runs first so the static caches are ready; row and colum from GameEngine are
	/// replaced once the stage's own size is known, and GetStageParams runs only after the grids
	/// and size are in place.
	/// </summary>
	private StageManager() {
		
		InitRecords();
		
		row = GameEngine.GetInstance().row;
		colum = GameEngine.GetInstance().colum;
		
		_currentStage = 1;
		_stageData = new int[80,12];
		_stageDataArrow = new int[80,12];
		_stageDataVolution = new int[80,12];
		_stageDataColor = new int[80,12];
		_stageDataBorder = new int[80,12];
		_stageDataSand = new int[80,12];
		_stageDataMud = new int[80,12];
		_stageDataPao = new int[80,12];
		_stageDataChain = new int[80,12];
		wallNum =StageData.GetInstance().GetStageData(_currentStage,ref _stageData, ref _stageDataArrow,ref _stageDataBorder,ref _stageDataColor, ref _stageDataVolution,
													  ref _stageDataSand, ref _stageDataMud, ref _stageDataPao,ref _stageDataChain,out _stageMode,out _stageMoves, out _cubeTypeCount);
		// Kept apart because _stageMoves changes during play.
		_stageOrigMoves=_stageMoves;
		
		
		// The chained assignment writes the stage size into GameEngine and into this instance, so
		// both agree.
		row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
		colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();
		
		GetStageParams();
		
		// Defaults to 1, so an install with no stored key counts as a first launch.
		firstLaunch = PlayerPrefs.GetInt(FIRST_LAUNCH_RECORD_PREFIX, 1);
		

	}
	
	public int cubeTypeCount{
		get{
			return _cubeTypeCount;	
		}
	}
	
	// public interface
	
	// usefull functions
	public int CubeTypeCount{
		get{
			return _cubeTypeCount;	
		}
	}
	
	/// <summary>
	/// The setter clamps only from above: with a target of 5, setting 7 stores 5; values below the
	/// target are stored as given.
	/// </summary>
	public int ColorSeqCount{
		get {return _colorSeqCount; }
		set {
			_colorSeqCount = value;
			if(_colorSeqCount > _targetColorSeqCount)
				_colorSeqCount = _targetColorSeqCount;
		}
	}
	
	public int TargetColorSeqCount{
		get{ return _targetColorSeqCount; }
	}
	
	/// <summary>
	/// An index outside 0 to 7 returns 0 instead of throwing; inside that range it reads _colorSeq,
	/// which must already be allocated.
	/// </summary>
	public int GetColorSeq(int ti)
	{
		if(ti < 0 || ti >= MAX_COLOR_SEQ_COUNT)
			return 0;
		
		return _colorSeq[ti];
	}
	
	public int GetColorSeqCubeType(int ti)
	{
		if(ti < 0 || ti >= MAX_COLOR_SEQ_COUNT)
			return 0;
		
		return _colorSeqCubeType[ti];
	}
	
	/// <summary>
	/// Slots are numbered 1 to 4; any other index reports false.
	/// </summary>
	public bool GatherTargetEnable(int i)
	{
		if(i==1) return _gatherTarget1Enabel;
		if(i==2) return _gatherTarget2Enabel;
		if(i==3) return _gatherTarget3Enabel;
		if(i==4) return _gatherTarget4Enabel; 
		return false;
	}
		
	/// <summary>
	/// Scaled by BossLifePercent and truncated: a _bossTarget of 50 at 0.45 gives (int)22.5 = 22.
	/// </summary>
	public int BossTarget{
		get{
			return (int)(_bossTarget * BossLifePercent);	
		}
	}
	
	/// <summary>
	/// Any index other than 1 to 4 falls back to slot 1's credit.
	/// </summary>
	public int GetRescueCredit(int ind)
	{
		if(ind==1)	return _rescueCredit1;
		if(ind==2)	return _rescueCredit2;
		if(ind==3)	return _rescueCredit3;
		if(ind==4)	return _rescueCredit4;
		return _rescueCredit1;
	}
	
	public int RescueNum{
		get{
			return _rescueNum;	
		}
		set{
			_rescueNum++;
		}
	}
	
	public int TargetRescueNum{
		get{
			return _targetRescueNum;
		}	
	}
	
	public int PigNum{
		get{
			return _pigNum;	
		}
	}
	
	public int PigTarget{
		get{
			return _targetPigNum;	
		}
	}
	
	public int FlowerNum{
		get{
			return _flowerNum;	
		}
	}
	
	public int FlowerTarget{
		get{
			return _targetFlowerNum;	
		}
	}
	
	public int EggNum{
		get{
			return _eggNum;	
		}
	}
	
	public int EggTarget{
		get{
			return _targetEggNum;	
		}
	}
	
	/// <summary>
	/// Read live from GameEngine on every call instead of being stored here.
	/// </summary>
	public int EnemyNum{
		get{
			return GameEngine.GetInstance().CubeEnemyNum();
		}
	}
	
	/// <summary>
	/// Recounted on every read: cells of _stageData inside row by colum whose code is 96, 97 or 98.
	/// </summary>
	public int CloudWallNum{
		get
		{
			int num = 0;
			for(int i=0;i<row;i++)
			{
				for(int j=0;j<colum;j++)
				{
					if(_stageData[i,j]==96 ||_stageData[i,j]==97 ||_stageData[i,j]==98)
						num++;
				}
			}
			return num;	
		}
	}
	
	
	/// <summary>
	/// Recounted on every read by scanning the row by colum area of _stageData.
	/// </summary>
	public int MushroomNum{
		get
		{
			int num = 0;
			for(int i=0;i<row;i++)
			{
				for(int j=0;j<colum;j++)
				{
					if(_stageData[i,j]==8||_stageData[i,j]==9||
						_stageData[i,j]==STAGE_MODE_EGG||
						_stageData[i,j]==STAGE_MODE_FLOWER||
						_stageData[i,j]==STAGE_MODE_PIG)
						num++;
				}
			}
			return num;	
		}
	}
	
	public int TargetEnemyNum{
		get{
			return _targetEnemyNum;
		}
	}
	
	/// <summary>
	/// Asks GameEngine for each of the four slots and returns true as soon as one has gather type
	/// 64.
	/// </summary>
	public bool IsDiamondGather()
	{
		if(GameEngine.GetInstance().GetGatherType(1)==64) return true;
		if(GameEngine.GetInstance().GetGatherType(2)==64) return true;
		if(GameEngine.GetInstance().GetGatherType(3)==64) return true;
		if(GameEngine.GetInstance().GetGatherType(4)==64) return true;
		return false;	
	}
	
	public bool IsDiamondForbiddenBirthInColum( int c ) { return StageData.GetInstance().DiamondForbiddenBirthInColum( c ); }
	
	/// <summary>
	/// The first slot from 1 to 4 whose gather type is 64 supplies the count, using this class's
	/// GetGatherType; 0 if no slot matches.
	/// </summary>
	public int DiamondNum{
		get{
			if(GetGatherType(1)==64) return _gatherNum1;
			if(GetGatherType(2)==64) return _gatherNum2;
			if(GetGatherType(3)==64) return _gatherNum3;
			if(GetGatherType(4)==64) return _gatherNum4;				
			return 0;	
		}
	}
		
	public int TargetDiamondNum{
		get{
			if(GetGatherType(1)==64) return _gatherTarget1;
			if(GetGatherType(2)==64) return _gatherTarget2;
			if(GetGatherType(3)==64) return _gatherTarget3;
			if(GetGatherType(4)==64) return _gatherTarget4;				
			return 0;	
		}
	}
	
	public float BossLifePercent{
		get{ return _bossLifePercent; }
		set{ _bossLifePercent = value; }
	}
	
	public int StageMode{
		get{ return _stageMode; }
	}
	
	public int TargetMoves{
		get{ return _stageOrigMoves; }
	}
	
	/// <summary>
	/// Clamped at zero, so a decrement past the last move leaves 0.
	/// </summary>
	public int StageMoves{
		get{ return _stageMoves; }
		set{
			_stageMoves = value;
			if(_stageMoves < 0)
				_stageMoves = 0;
		}
	}
	
	public int FullScore{
		get{ return _fullScore; }	
	}
	
	public int TargetScore{
		get { return _targetScore; } 
	}
	

	/// <summary>
	/// Called each frame; once checkLoseFlag is set, the check fires on the call where the index
	/// exceeds CHECK_LOSE_DELAY_FRAME, and the flag is cleared before CheckLoseDo so one arming
	/// gives one check.
	/// </summary>
	public void Update()
	{
		if(checkLoseFlag)
		{
			checkLoseFrameIndex ++;
			if(checkLoseFrameIndex > CHECK_LOSE_DELAY_FRAME )
			{
				checkLoseFlag = false;
				if(CheckLoseDo())
				{
					GameEngine.GetInstance().GameLosePending();
				}
			}
		}
	}

	
	/// <summary>
	/// Fills four star-bar segments from the moves left; below user stage 10 every segment stays
	/// full. With TargetMoves 25 the steps are (int)3.75 = 3 and (int)7.5 = 7; at 5 moves left f1 =
	/// f2 = 1, f3 = (5 - 3) / (7 - 3) = 0.5 and f4 = 0.
	/// </summary>
	public void GetStarsFillAmount(out float f1, out float f2, out float f3, out float f4) 
	{
		f1 = f2 = f3 = f4 = 1.0f;
		//for players whose level is below 10, we display one star.
		if( UserManager.GetInstance().Stage < 10)
			return;
		int threeStarStep = (int)( TargetMoves * (1.0f - 0.85f) );
		int twoStarStep = (int)( TargetMoves * (1.0f - 0.7f) );
		if( StageMoves < threeStarStep ) 
		{
			f1 = 1.0f;
			f2 = StageMoves*1.0f/threeStarStep;
			f3 = f4 = 0.0f;
		} 
		else if( StageMoves < twoStarStep ) 
		{
			f1 = 1.0f;
			f2 = 1.0f;
			f3 = (StageMoves - threeStarStep)*1.0f/(twoStarStep - threeStarStep);
			f4 = 0.0f;
		} 
		else
		{
			f3 = f2 = f1 = 1.0f;
			f4 = ( StageMoves - twoStarStep )*1.0f/( TargetMoves - twoStarStep );
		}
	}
	
	// score board
	
	public void RecordStageVictory(int level, int usedMoves)
	{
		int timesPlayed = PlayerPrefs.GetInt(STAGE_PLAY_TIMES_RECORD + level, 0);
		
		timesPlayed ++;
		PlayerPrefs.SetInt(STAGE_PLAY_TIMES_RECORD + level, timesPlayed);
		
		int bestMoves = PlayerPrefs.GetInt(STAGE_PLAY_BEST_MOVES + level, 1000);
		if(usedMoves < bestMoves)
		{
			PlayerPrefs.SetInt(STAGE_PLAY_BEST_MOVES + level,usedMoves);
		}

		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// A loss only increments the play count; the best moves stay unchanged.
	/// </summary>
	public void RecordStageLose(int level)
	{
		int timesPlayed = PlayerPrefs.GetInt(STAGE_PLAY_TIMES_RECORD + level, 0);
		timesPlayed ++;
		PlayerPrefs.SetInt(STAGE_PLAY_TIMES_RECORD + level, timesPlayed);

		PlayerPrefs.Save();
	}
	
	public int GetStagePlayedTimes(int level)
	{
		return PlayerPrefs.GetInt(STAGE_PLAY_TIMES_RECORD + level, 0);
	}
	public int GetStageBestMoves(int level)
	{
		return PlayerPrefs.GetInt(STAGE_PLAY_BEST_MOVES + level, 1000);
	}
	
	/// <summary>
	/// Returns 0 for a stage outside 1 to STAGE_NUM or with no saved score.
	/// </summary>
	public static int StageScore(int stage)
	{
		if(stage<1 || stage > MapPanel.STAGE_NUM)
			return 0;
		int s = PlayerPrefs.GetInt(SCORE_RECORD_PREFIX + stage.ToString(),0);
		return s;
	}
	
	/// <summary>
	/// Writes only when the new score is higher than the stored one, so a saved best never drops.
	/// </summary>
	public static void SetStageScore(int stage, int score)
	{
		if(stage<1 || stage > MapPanel.STAGE_NUM)
			return;
		int s = PlayerPrefs.GetInt(SCORE_RECORD_PREFIX + stage.ToString(),0);
		if(s>=score)
			return;
		
		PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + stage.ToString(),score);
		PlayerPrefs.Save();

	}
	
	
	/// <summary>
	/// Runs its body once per process because of _initFlag; every static accessor calls it first,
	/// so their order does not matter. The stored highest stage is capped at STAGE_NUM - 1.
	/// </summary>
	public static void InitRecords()
	{
		if(!_initFlag)
		{
			_initFlag = true;
			
			//highest stage
			_highestStage = PlayerPrefs.GetInt(HIGHEST_STAGE_RECORD_PREFIX, 0);
			//few exception handling
			if(_highestStage > MapPanel.STAGE_NUM -1)
				_highestStage = MapPanel.STAGE_NUM - 1;
			
			
			// Sized STAGE_NUM + 1 so the stage number is the index; index 0 is unused.
			_stageLockFlag = new bool[MapPanel.STAGE_NUM+1];
			//mark first stage as unlocked so we do not need to do checking for stage 1
			_stageLockFlag[1] = false;
			for(int i=2; i<= MapPanel.STAGE_NUM; i++)
			{
				// A missing key defaults to 1, so every stage from 2 upward counts as locked until
				// saved otherwise; stage 1 is never read from PlayerPrefs.
				int k = PlayerPrefs.GetInt(LOCK_RECORD_PREFIX + i.ToString(),1);
				_stageLockFlag[i] = k==1? true:false;
			}
			
			_stageStarts = new int[MapPanel.STAGE_NUM+1];
			for(int i=1; i<=MapPanel.STAGE_NUM; i++)
			{
				_stageStarts[i] = PlayerPrefs.GetInt(STAR_RECORD_PREFIX + i.ToString(),0);
			}
		}
	}
	
	/// <summary>
	/// The setter only raises the value; on a raise it saves to PlayerPrefs and then calls
	/// DataServerManager.UploadUserData.
	/// </summary>
	public static int HighestStage
	{
		get{
			InitRecords();
			return _highestStage;
		}
		set{
			InitRecords();
			if(_highestStage < value)
			{
				_highestStage = value;
				PlayerPrefs.SetInt(HIGHEST_STAGE_RECORD_PREFIX, value);
				PlayerPrefs.Save();
				DataServerManager.GetInstance().UploadUserData();
			}
			
		}
	}
	
	/// <summary>
	/// Stages outside 1 to STAGE_NUM report as locked.
	/// </summary>
	public static bool StageLocked(int stage)
	{
		if(stage<1 || stage> MapPanel.STAGE_NUM)
			return true;
		InitRecords();
		return _stageLockFlag[stage];
	}
	
	/// <summary>
	/// Writes PlayerPrefs first and then the cache, so the two hold the same value after the call.
	/// </summary>
	public static void SetStageLocked(int stage, bool locked)
	{
		if(stage<1 || stage> MapPanel.STAGE_NUM)
			return;
		
		InitRecords();
		PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + stage.ToString(),locked==true? 1:0);
		PlayerPrefs.Save();
		_stageLockFlag[stage] = locked;
	}
	
	
	public static int StageStars(int stage){
		if(stage<1 || stage > MapPanel.STAGE_NUM)
			return 0;
		
		InitRecords();
		return _stageStarts[stage];
	}
	
	/// <summary>
	/// Ignores star counts at or below the cached value, so stars can only rise.
	/// </summary>
	public static void SetStageStars(int stage, int star)
	{
		if(stage<1 || stage > MapPanel.STAGE_NUM)
			return;
		InitRecords();
		if(_stageStarts[stage] >= star)
			return;
		
		_stageStarts[stage] = star;
		PlayerPrefs.SetInt(STAR_RECORD_PREFIX +stage.ToString(),star);
		PlayerPrefs.Save();
	}

	public bool IsFirst60StagesComplete()
	{
		int hasrescue = PlayerPrefs.GetInt( FIRST_60_STAGES_COMPLETE, 0 );
		if(hasrescue > 0) return true;
		return false;
	}
	
	public void First60StagesComplete()
	{
		PlayerPrefs.SetInt( FIRST_60_STAGES_COMPLETE, 1 );
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Lazily creates the single instance; its first creation loads stage 1.
	/// </summary>
	public static StageManager GetInstance()
	{
		if(_instance == null)
			_instance = new StageManager();
		return _instance;
	}
	
	
	public bool IsFirstLaunch()
	{
		return firstLaunch == 1;
	}
	
	/// <summary>
	/// Stored as 0, so the next session's constructor reads it as not a first launch.
	/// </summary>
	public void DisableFirstLaunch()
	{
		firstLaunch = 0;
		PlayerPrefs.SetInt(FIRST_LAUNCH_RECORD_PREFIX, firstLaunch);
		PlayerPrefs.Save();
	}
	

	
	
	/// <summary>
	/// Number of frames Update waits after checkLoseFlag is set before CheckLoseDo runs.
	/// </summary>
	private const int CHECK_LOSE_DELAY_FRAME = 30;
	private void CheckStages()
	{
	}

	/// <summary>
	/// Accepts zero or negative values, plain codes 1 to 7, and the listed codes; anything else is
	/// reported invalid by CheckStage.
	/// </summary>
	private bool IsValidTarget(int target)
	{
		// check for multiple targets
		if(target <= 0) return true;
		if(target >=1 && target <= 7) return true;
		
		if(target == 18
		|| target == 22
		|| target == 8
		|| target == 23
		|| target == 24
		|| target == 25
		|| target == 26
		|| target == 32
		|| target == 33
		|| target == 38
		|| target == 64
		|| target == 86
		|| target == 602
		|| target == 664
		|| target == 702
		|| target == 747
		|| target == 745
		|| target == 751
		|| target == 759
		|| target == 763
		|| target == 765
		|| target == 789
		|| target == 716
			) return true;
		
		return false;
	}
	
	
	
	/// <summary>
	/// Reloads the given level into the same grids and fields, overwriting the current stage state,
	/// then logs each inconsistency with Debug.Log; nothing is returned and no check stops the
	/// others.
	/// </summary>
	private void CheckStage(int level){

		wallNum =StageData.GetInstance().GetStageData(level, ref _stageData,
											ref _stageDataArrow, ref _stageDataBorder, 
											ref _stageDataColor, ref _stageDataVolution,
											ref _stageDataSand, ref _stageDataMud,ref _stageDataPao, ref _stageDataChain,
											out _stageMode, out _stageMoves, out _cubeTypeCount);
		//record orig moves
		_stageOrigMoves=_stageMoves;
		
		row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
		colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();
		GetStageParams();
		
		//---1
		{
			if(IsBirthBall())
			{
				Debug.Log( "Stage "+ level + " birth balls!");
			}
		}
		
		
		//---2 Candy
		{
			if( IsGatherCandy() &&  ! StageData.GetInstance().HaveCandyBox())
			{
				// Takes the target from the last slot whose type is 716, defaulting to slot 1's
				// target when none of slots 2 to 4 match.
				int num = _gatherTarget1;
				if(GetGatherType(2)==716)
					num = _gatherTarget2;
				if(GetGatherType(3)==716)
					num = _gatherTarget3;
				if(GetGatherType(4)==716)
					num = _gatherTarget4;
				
				// Each candy pot supplies three: 4 pots allow 12, so a target of 15 is logged.
				int fnum = StageData.GetInstance().GetCandyPotNum() * 3;
				if ( num  > fnum)
				{
					Debug.Log( "Stage "+ level + 
					" gather candies but not enough candy pots. gather num=" + num + 
					",  candy pots num=" + StageData.GetInstance().GetCandyPotNum() );
				}
			}
		}
		//---2 Candy
		
		
		//---4 UFO
		{
			if( IsGatherUFO())
			{
				// For slots of type 751 the target must equal StageData's UFO count exactly.
				int num = StageData.GetInstance().GetUFOTarget();
				if( StageData.GetInstance().GetGatherType(1)==751 &&  num != _gatherTarget1)
				{
					Debug.Log( "Stage "+ level + " UFO number wrong!" + "====target="+ num + " and gather=" + _gatherTarget1);
				}
				if( StageData.GetInstance().GetGatherType(2)==751 &&  num != _gatherTarget2)
				{
					Debug.Log( "Stage "+ level + " UFO number wrong!" + "====target="+ num + " and gather=" + _gatherTarget2);
				}
				if( StageData.GetInstance().GetGatherType(3)==751 &&  num != _gatherTarget3)
				{
					Debug.Log( "Stage "+ level + " UFO number wrong!" + "====target="+ num + " and gather=" + _gatherTarget3);
				}
				if( StageData.GetInstance().GetGatherType(4)==751 &&  num != _gatherTarget4)
				{
					Debug.Log( "Stage "+ level + " UFO number wrong!" + "====target="+ num + " and gather=" + _gatherTarget4);
				}
			}
		}
		//---4
		
		//---7 FLOWER
		{
			if( IsGatherFlower())
			{
				// For slots of type 38 a log appears only when the stage holds fewer flowers than
				// the slot's target.
				int num = StageData.GetInstance().GetFlowerTarget();
				if( StageData.GetInstance().GetGatherType(1)==38 &&  num < _gatherTarget1)
				{
					Debug.Log( "Stage "+ level + " flower number wrong!" + "====target="+ num + " and gather=" + _gatherTarget1);
				}
				if( StageData.GetInstance().GetGatherType(2)==38 &&  num < _gatherTarget2)
				{
					Debug.Log( "Stage "+ level + " flower number wrong!" + "====target="+ num + " and gather=" + _gatherTarget2);
				}
				if( StageData.GetInstance().GetGatherType(3)==38 &&  num < _gatherTarget3)
				{
					Debug.Log( "Stage "+ level + " flower number wrong!" + "====target="+ num + " and gather=" + _gatherTarget3);
				}
				if( StageData.GetInstance().GetGatherType(4)==38 &&  num < _gatherTarget4)
				{
					Debug.Log( "Stage "+ level + " flower number wrong!" + "====target="+ num + " and gather=" + _gatherTarget4);
				}
			}
		}
		//---7
		
		
		//--9 eggy
		{
			if( IsGatherEggy() && !StageData.GetInstance().HaveEggyPot())
			{
				int num = StageData.GetInstance().GetStageTargetEggy();
				if( StageData.GetInstance().GetGatherType(1)==763 &&  num < _gatherTarget1)
				{
					Debug.Log( "Stage "+ level + " eggy number wrong!" + "====target="+ num + " and gather=" + _gatherTarget1);
				}
				if( StageData.GetInstance().GetGatherType(2)==763 &&  num < _gatherTarget2)
				{
					Debug.Log( "Stage "+ level + " eggy number wrong!" + "====target="+ num + " and gather=" + _gatherTarget2);
				}
				if( StageData.GetInstance().GetGatherType(3)==763 &&  num < _gatherTarget3)
				{
					Debug.Log( "Stage "+ level + " eggy number wrong!" + "====target="+ num + " and gather=" + _gatherTarget3);
				}
				if( StageData.GetInstance().GetGatherType(4)==763 &&  num < _gatherTarget4)
				{
					Debug.Log( "Stage "+ level + " eggy number wrong!" + "====target="+ num + " and gather=" + _gatherTarget4);
				}
			}
		}
		//---9 eggy
		
		
		//--9 Pao
		{
			if( IsGatherPao() && !StageData.GetInstance().HaveSoap() &&  !StageData.GetInstance().HaveWasher())
			{
				int num = StageData.GetInstance().GetStageTargetPao();
				if( StageData.GetInstance().GetGatherType(1)==789 &&  num < _gatherTarget1 && StageData.GetInstance().HaveWasher())
				{
					Debug.Log( "Stage "+ level + " pao number wrong!" + "====target="+ num + " and gather=" + _gatherTarget1);
				}
				if( StageData.GetInstance().GetGatherType(2)==789 &&  num < _gatherTarget2 && StageData.GetInstance().HaveWasher())
				{
					Debug.Log( "Stage "+ level + " pao number wrong!" + "====target="+ num + " and gather=" + _gatherTarget2);
				}
				if( StageData.GetInstance().GetGatherType(3)==789 &&  num < _gatherTarget3 && StageData.GetInstance().HaveWasher())
				{
					Debug.Log( "Stage "+ level + " pao number wrong!" + "====target="+ num + " and gather=" + _gatherTarget3);
				}
				if( StageData.GetInstance().GetGatherType(4)==789 &&  num < _gatherTarget4 && StageData.GetInstance().HaveWasher())
				{
					Debug.Log( "Stage "+ level + " pao number wrong!" + "====target="+ num + " and gather=" + _gatherTarget4);
				}
			}
		}
		//---9 pao
		
		// ---9 Mud
		{
			// For slots of type 18 a log appears when the stage's mud count is below the slot's
			// target.
			if( IsGatherMud() )
			{
				int num = StageData.GetInstance().GetStageTargetMud();
				if( StageData.GetInstance().GetGatherType(1)==18 &&  num < _gatherTarget1)
				{
					Debug.Log( "Stage "+ level + " mud number wrong!" + "====target="+ num + " and gather=" + _gatherTarget1);
				}
				if( StageData.GetInstance().GetGatherType(2)==18 &&  num < _gatherTarget2)
				{
					Debug.Log( "Stage "+ level + " mud number wrong!" + "====target="+ num + " and gather=" + _gatherTarget2);
				}
				if( StageData.GetInstance().GetGatherType(3)==18 &&  num < _gatherTarget3)
				{
					Debug.Log( "Stage "+ level + " mud number wrong!" + "====target="+ num + " and gather=" + _gatherTarget3);
				}
				if( StageData.GetInstance().GetGatherType(4)==18 &&  num < _gatherTarget4)
				{
					Debug.Log( "Stage "+ level + " mud number wrong!" + "====target="+ num + " and gather=" + _gatherTarget4);
				}
			}
		}//-------9
		
		// Gather Bird
		if( IsGatherBird() && cubeTypeCount < 4 )
		{
				Debug.Log( "Stage "+level+" Egg & Cube Type Count < 4====");
		}
		
		if( IsGatherBird() )
		{
			if( StageData.GetInstance().GetGatherType(1)==4)
			{
				Debug.Log( "Stage "+ level + " Egg & Cube4 wrong!====");
			}
			if( StageData.GetInstance().GetGatherType(2)==4)
			{
				Debug.Log( "Stage "+ level + " Egg & Cube4 wrong!====");
			}
			if( StageData.GetInstance().GetGatherType(3)==4)
			{
				Debug.Log( "Stage "+ level + " Egg & Cube4 wrong!====");
			}
			if( StageData.GetInstance().GetGatherType(4)==4)
			{
				Debug.Log( "Stage "+ level + " Egg & Cube4 wrong!====");
			}
		}
		
		if( IsGatherBird() )
		{
			if( StageData.GetInstance().GetGatherType(1)==759)
			{
				Debug.Log( "Stage "+ level + " Egg & Windmill wrong!====");
			}
			if( StageData.GetInstance().GetGatherType(2)==759)
			{
				Debug.Log( "Stage "+ level + " Egg & Windmill wrong!====");
			}
			if( StageData.GetInstance().GetGatherType(3)==759)
			{
				Debug.Log( "Stage "+ level + " Egg & Windmill wrong!====");
			}
			if( StageData.GetInstance().GetGatherType(4)==759)
			{
				Debug.Log( "Stage "+ level + " Egg & Windmill wrong!====");
			}
		}
		
		if( IsGatherBird() )
		{
			if( StageData.GetInstance().GetGatherType(1)==769)
			{
				Debug.Log( "Stage "+ level + " Egg & Pan wrong!====");
			}
			if( StageData.GetInstance().GetGatherType(2)==769)
			{
				Debug.Log( "Stage "+ level + " Egg & Pan wrong!====");
			}
			if( StageData.GetInstance().GetGatherType(3)==769)
			{
				Debug.Log( "Stage "+ level + " Egg & Pan wrong!====");
			}
			if( StageData.GetInstance().GetGatherType(4)==769)
			{
				Debug.Log( "Stage "+ level + " Egg & Pan wrong!====");
			}
		}
		
		if( IsGatherBird() )
		{
			if( StageData.GetInstance().GetGatherTypeEx(1)==35)
			{
				Debug.Log( "Stage "+ level + " Egg Target wrong!====");
			}
			if( StageData.GetInstance().GetGatherTypeEx(2)==35)
			{
				Debug.Log( "Stage "+ level + " Egg Target wrong!====");
			}
			if( StageData.GetInstance().GetGatherTypeEx(3)==35)
			{
				Debug.Log( "Stage "+ level + " Egg Target wrong!====");
			}
			if( StageData.GetInstance().GetGatherTypeEx(4)==35)
			{
				Debug.Log( "Stage "+ level + " Egg Target wrong!====");
			}
		}
		
		// Extended types below 6 are checked against CubeTypeCount: with 4 cube types, a target of
		// type 5 is logged, while types 6 and above are skipped here.
		if( StageData.GetInstance().GetGatherTypeEx(1) < 6
		&& ( StageData.GetInstance().GetGatherTypeEx(1) > CubeTypeCount )
		)
		{
			Debug.Log( "Stage "+ level + " Gather target >> CubeTypeCount _+_+_++_+__+" );
		}
		
		if( StageData.GetInstance().GetGatherTypeEx(2) < 6
		&& ( StageData.GetInstance().GetGatherTypeEx(2) > CubeTypeCount )
		)
		{
			Debug.Log( "Stage "+ level + " Gather target >> CubeTypeCount _+_+_++_+__+" );
		}
		
		if( StageData.GetInstance().GetGatherTypeEx(3) < 6
		&& ( StageData.GetInstance().GetGatherTypeEx(3) > CubeTypeCount )
		)
		{
			Debug.Log( "Stage "+ level + " Gather target >> CubeTypeCount _+_+_++_+__+" );
		}
		
		if( StageData.GetInstance().GetGatherTypeEx(4) < 6
		&& ( StageData.GetInstance().GetGatherTypeEx(4) > CubeTypeCount )
		)
		{
			Debug.Log( "Stage "+ level + " Gather target >> CubeTypeCount _+_+_++_+__+" );
		}
		
		// Each of the four slots' extended gather types goes through IsValidTarget.
		if( !IsValidTarget( StageData.GetInstance().GetGatherTypeEx(1) ) )
		{
			Debug.Log( "Stage "+ level + " target [1] is invalid _+_+_++_+__+" );
		}
		if( !IsValidTarget( StageData.GetInstance().GetGatherTypeEx(2) ) )
		{
			Debug.Log( "Stage "+ level + " target [2] is invalid _+_+_++_+__+" );
		}
		if( !IsValidTarget( StageData.GetInstance().GetGatherTypeEx(3) ) )
		{
			Debug.Log( "Stage "+ level + " target [3] is invalid _+_+_++_+__+" );
		}
		if( !IsValidTarget( StageData.GetInstance().GetGatherTypeEx(4) ) )
		{
			Debug.Log( "Stage "+ level + " target [4] is invalid _+_+_++_+__+" );
		}
	}
	
}
