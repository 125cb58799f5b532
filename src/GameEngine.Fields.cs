/*
 * Declares GameEngine's shared state: inspector-set panels, prefabs and tile size, then the board
 * grids, background layer grids, and game, touch, power and autotest fields. The other GameEngine
 * parts read and write these fields. For example, the board builders fill the tile, block and
 * frame grids cell by cell over row by colum, and the per-frame highlight pass walks the tile
 * sprites again. Cells are indexed [row index, column index], and a cell is drawn at x = column ×
 * tileWidth, y = row × tileHeight. Start stores the component as the static instance.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Holds the last GameEngine whose Start has run; it stays null until then.
	/// </summary>
	private static GameEngine _instance;

	// Set in the inspector: the board's panels and the dragged-count label of colour-sequence stages.
	public UIPanel _gamePanel;
	public UIPanel _backgroundPanel;
	public UIPanel _backgroundTilePanel;
	public GameObject _background1Panel;
	public GameObject _powerPanel;
	public GameObject _gameParticleObjs;
	public UISprite _fruitNumDraggedBgSprite;
	public UILabel _fruitsNumDraggedLabel;

	// Set in the inspector: prefabs.
	public GameObject cubePrefab, cubeBackgroundPrefab, cubeTestPrefab, diamondTipsPrefab;
	public GameObject cubePowerPrefab, cubePowerPiecePrefab, cubeIcePowerPiecePrefab, kingCubePowerPiecePrefab, magicPowerPiecePrefab;
	public GameObject cubePowerGenBulletPrefab, superPowerPiecePrefab, prop3BulletPrefab, butterFlyBulletPrefab, superPowerEffectPrefab;
	public GameObject bombPowerStarBurstPrefab, bombSplashPrefab, booster2Prefab, booster3Prefab, booster4Prefab;
	public GameObject fishPowerPrefab_4_1, fishPowerPrefab_4_2_1, fishPowerPrefab_4_2_2, fishPowerPrefab_c_1;
	public GameObject fishPowerPrefab_5_1, fishPowerPrefab_5_2, fishPowerPrefab_5_3, fishPowerPrefab_5_4;
	public GameObject victorySpritePrefab, gameTextPrefab, numberTextPrefab, gameVictoryParticlePrefab, outputStarPrefab;
	public GameObject starScaleOutPrefab, whiteSquareScaleOutPrefab, splashBulletPrefab;
	public GameObject gatherCandyBulletPrefab, gatherGeneralBulletPrefab, gatherGeneralSpriteBulletPrefab;
	public GameObject mudBulletPrefab, ballBulletPrefab, eggyBulletPrefab, piggyBulletPrefab, pumpkinBulletPrefab;
	public GameObject DestroyPaoEffectPrefab, DestroySandEffectPrefab, mudDowngradePrefab, borderDowngradePrefab, downgradeFoamPrefab;
	public GameObject flowerDowngradePrefab, spreadIceBreakPrefab, eggDowngradePrefab, eggyDowngradePrefab, enemyDowngradePrefab;
	public GameObject piggyDowngradePrefab1, piggyDowngradePrefab2, bearDropEffectPrefab, bowlingBallDropPrefab, bowlingBreakPrefab;
	public GameObject mushroomDowngradePrefab, mushroomDowngradePrefab1, mushroomDowngradePrefab2, mushroomDowngradePrefab3, mushroomDowngradePrefab4, mushroomDowngradePrefab5;
	public GameObject panBreakEffectPrefab, panDropEffectPrefab_1, panDropEffectPrefab_2, panDropEffectPrefab_3, panDropEffectPrefab_4, panDropEffectPrefab_5, panDropEffectPrefab_6;
	public GameObject candyPotBreakPrefab, candyPotCoverBreakPrefab1, candyPotCoverBreakPrefab2, candyPotCoverBreakPrefab3, candyPotCoverBreakPrefab4, candyPotCoverBreakPrefab5, candyPotCoverBreakPrefab6;
	public GameObject destroyBallPrefab, destroyUFOPrefab, destroyPiggyPrefab, destroyFoamFixPrefab, destroyFoamEffectNormalPrefab;
	public GameObject destroyFoamEffect1Prefab, destroyFoamEffect2Prefab, destroyFoamEffect3Prefab, destroyFoamEffect4Prefab, destroyFoamEffect5Prefab, destroyFoamEffect6Prefab;
	public GameObject destroyFlowerPrefab1, destroyFlowerPrefab2, destroyFlowerPrefab3, destroyFlowerPrefab4, destroyFlowerPrefab5, destroyFlowerPrefab6, destroyFlowerPrefabUniversal;

	// Tile size in the panels' units: 8 columns of 80 fill the 640 width (the comments' examples use 80).
	public float tileWidth = 80f;
	public float tileHeight = 80f;
	/// <summary>
	/// The board loops run i over 0..row-1 and j over 0..colum-1, so the grids below must be at
	/// least row × colum.
	/// </summary>
	public int row;
	public int colum;

	// Read and set by other scripts.
	public bool ChuiMode;
	public int ChuiX, ChuiY;
	public bool InvokeButterFlyCubeFlag;
	public bool SpreadIceDestroyed;
	// Flash mode: the power hint is an overlay sprite pulsing with the tips frame index.
	public bool PowerTipsFlashWhiteFlag = true;
	/// <summary>
	/// Read-only view of the counter that the power-hint flash pulses with.
	/// </summary>
	public int PowerTipsFrameIndex { get { return _powerTipsFrameIndex; } }
	/// <summary>
	/// The setter writes destroyingCubesFlag directly, so other scripts can raise or clear it
	/// without any further bookkeeping.
	/// </summary>
	public bool DestroyingCubes { get { return destroyingCubesFlag; } set { destroyingCubesFlag = value; } }

	// Board.
	private int[,] _data;
	private GameObject[,] _cubeData;
	private GameCube[,] cubesScriptReflection;
	/// <summary>
	/// UpdateGameFrameColors takes a colour musk's colour from this grid when the value lies in
	/// 1.._cubeTypeCount.
	/// </summary>
	private int[,] cubesTypeReflection;
	private ArrayList allCubes, fallingCubes, allPossibleMovesList;
	private Queue birthQueue;
	private int birthQueueIndex;
	/// <summary>
	/// _cubeTypeCount is the exclusive upper bound + 1 for random fruit colours: Random.Range(1,
	/// _cubeTypeCount + 1) picks 1.._cubeTypeCount.
	/// </summary>
	private int _gameState, _cubeTypeCount, _currentWindowStartRow;
	private int _gameInitIndexX, _gameInitIndexY, _gameInitFrameIndex;
	private bool gameInitFinished, _newGameFlag;
	// False: the cube lookups scan allCubes instead of reading the reflection grids.
	private bool _userCubesReflection;
	private bool slideFlag = true;
	private float speedFactor = 1f;
	private float _cubeMoveSpeed = 600f;
	private Vector3 _orignalPosition;
	private bool _viewWindowSlipping;
	private float viewWindowSpeed = 240f;

	// Background layers.
	private UISprite[,] _backgroundTileSpriteArray;
	/// <summary>
	/// For each playable cell, _backgroundBlockObjs holds the same object as the tile sprite, so
	/// mud bullets aimed at a block land on the tile.
	/// </summary>
	private GameObject[,] _backgroundBlock, _backgroundBlockObjs, _backgroundFrameArrow, _backgroundFrameBorderRight, _backgroundFrameBorderBottom;
	/// <summary>
	/// Each frame grid holds null where its layer is absent. _backgroundFrameColor is set only at
	/// colour-musk cells, the same cells that UpdateGameFrameColors later reads.
	/// </summary>
	private GameObject[,] _backgroundFrameColor, _backgroundFrameVolutionIn, _backgroundFrameVolutionOut, _backgroundFrameSand, _backgroundFramePao;
	/// <summary>
	/// The right and bottom border flags pair with _backgroundFrameBorderRight and
	/// _backgroundFrameBorderBottom, which DisplayBorders fills by border level.
	/// </summary>
	private bool[,] backgroundBlockDestroyFlag, _backgroundFrameBorderRightDestroyFlag, _backgroundFrameBorderBottomDestroyFlag;
	private bool[] shadowRowFlag, shadowColumFlag;
	// Nothing allocates these; sized like StageManager's stage grids.
	private UISprite[,] _backgroundShadowBlock = new UISprite[80, 12];
	private int[,] _backgroundPowerType = new int[80, 12];
	private GameObject[,] _backgroundPowerSprite = new GameObject[80, 12];
	private bool[,] _backgroundPowerGenThisRoundFlag = new bool[80, 12];
	private UISprite[] diamondTipsSprites;
	private int diamondTipsNum, diamondTipsFrameIndex;
	private bool testCube;

	// Game state.
	private bool _gamePlaying, _gamePause, _gamePendingV, _timeBonus, timeMode;
	private bool _pendingGameLose, _pendingGameVictory, _loseAnimingFlag, victoryAnimingFlag, _victoryDialogAniming;
	private int _pendingFrameCount;
	private DateTime _gameStartTime, lastMatchTime, destroyingTime;
	private int _movesUsed, _matchNum, matchCombo, totalJewels, reinitTryTimes;
	private int scoreFactor = 1;
	private int magicFactor;
	private bool _addMovesFlag, _userPlayedThisRound, _videoAdsBonusFlag, _output2Flag;
	private bool stage2PowerFlag, stage3PowerFlag, stage5PowerFlag;
	private int _currentDiamondNum, _leftDiamondNum, _nextDiamondPos;
	private bool _stageBomb1Flag, _stageBomb2Flag, _stageBomb3Flag, _stageBomb5Flag;
	private int _stageBomb1CounterBase, _stageBomb2CounterBase, _stageBomb3CounterBase, _stageBomb5CounterBase;
	private int gatherType1, gatherType2, gatherType3, gatherType4;
	private int powerAmtType1, powerAmtType2, powerAmtType3, powerAmtType4, powerAmtType5;
	private GameObject _trappedFruit1, _trappedFruit2;
	private int _trappedFruit1Type, _trappedFruit2Type;
	private bool _trapped1FruitSelected, _trapped2FruitSelected;
	private int _selectedJewels, _selectedJewelType;

	// Pending checks run by Update.
	private bool _pendingCheckIfCanSwitch, _pendingCheckEmpty, _pendingCheckFruitsMoveFlag, _checkFruitsMovingFlag, _checkTraningPending;
	private int _pendingCheckFrameIndex, _pendingCheckEmptyFrameIndex, _pendingCheckFruitsFrameIndex, _checkTraningPendingFrameIndex;
	private bool _gameReinitFlaging, _gameNewReinitFlaging;
	private int _gameReinitFrameIndex, _gameNewReinitFrameIndex, _gameReinitX, _gameReinitY;
	private bool _splashTime;
	private int _splashTimeIndex, _splashMaxStep, splashBulletNum;
	private bool destroyingCubesFlag, destroyCubeCurrentFrameFlag;
	private int destroyingCubesFrameIndex, destroyingCubesLastIndex;
	private int _powerTipsFrameIndex;
	// Frame-rate sample, see Update.
	private int frames, currentFrameRate;
	private double timeleft;
	private double updateInterval = 0.5;
	private bool escPressed;

	// Touch, swap and hint.
	private int _pressedCubeX, _pressedCubeY, _lastDragX, _lastDragY;
	private bool _switching, _switchingPass, _userDragFlag, _userDragMatched;
	private int _switchingCount, _switchingCube1X, _switchingCube1Y, _switchingCube2X, _switchingCube2Y;
	private bool _powerCubesCombine;
	private int _powerCubeType1, _powerCubeType2;
	private GameCube _powerCubeScript1, _powerCubeScript2, _superTargetCubeScript, _lastEggScript;
	private GameObject _superBombTargetCube;
	private int _superBombTargetCubeType, _superBombTargetPowerType;
	/// <summary>
	/// The hint names one move by its cells and direction; _hintValid tells whether these values
	/// describe a move that is still current.
	/// </summary>
	private int hintX, hintY, hintDirection, hintX1, hintY1, hintX2, hintY2, hintCubeType;
	private bool _hintValid;
	private int shadowDirect, lastShadowDirect, shadowPowerSelectedNum;

	// Powers and flying pieces.
	private bool powerAnimingFlag, _superPowerFlag, _bugDestroyed;
	private int _superPowerFrameIndex, _superPowerBlockPosX, _superPowerBlockPosy;
	private int _5PowerX, _5PowerY, _5PowerCubeType;
	private int superPowerInvokeX1, superPowerInvokeY1, superPowerInvokeX2, superPowerInvokeY2;
	private int superPowerInvokeRecordX, superPowerInvokeRecordY, superPowerInvokeRecordType, superPowerInvokeRecordCubeType;
	private GameCube superPowerInvokeRecordTScript;
	private GameObject cubePowerObj;
	/// <summary>
	/// _cubePower is one power code and _cubePowerX, _cubePowerY the cell it acts on.
	/// </summary>
	private int _cubePower, _cubePowerX, _cubePowerY, _cubePower1Direction;
	private int _rowPowerCoX, _rowPowerCoY, _columPowerCoX, _columPowerCoY;
	private float _rowPowerCoDelayTime, _columPowerCoDelayTime;
	private int fpx1, fpx2, fpx3, fpx4, fpx5, fpy1, fpy2, fpy3, fpy4, fpy5, disType;
	private int fishPowerDisplayCount, fishPower5BulletNum;
	/// <summary>
	/// These count pieces that are still in flight, so each must be decremented when its piece
	/// lands.
	/// </summary>
	private int _powerFlyNum, _powerGenNum, _butterFlyPowerNum, flyingCubePowerCount, flyingPropsNum, flyingBossBullet;
	private int flyingGatherBulletNum, flyingGatherBulletSpriteNum, _eggFlyingNum, _flyingBeansNum, _flyingHoneyNum, _flyingMudNum;
	private int _cubeArrowMovingNum;
	private GameObject particleObj1, particleObj2;

	// Autotest.
	private bool autoTest, autoGenerateLevelData, autoTestCaptureSnapshotFlag, _waitingForNextStepFlag;
	private int autoTestStartLevel, autoTestEndLevel, currentTestStage, loopTime;
	private FileInfo testResultFileInfo, logResultFileInfo;
	/// <summary>
	/// Autotest results and log lines go to these writers, opened on the FileInfo targets above.
	/// </summary>
	private StreamWriter testResultWriter, logResultWriter;
	/// <summary>
	/// The log buffer starts empty, not null, so text can be appended to it right away.
	/// </summary>
	private string outputLogBufferString = "";

	/// <summary>
	/// Start only stores the instance; the board is built later by the game-start path, not here.
	/// </summary>
	void Start()
	{
		_instance = this;
	}
}
