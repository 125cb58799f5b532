using UnityEngine;

public partial class GameCube : MonoBehaviour
{
	// GetPowerType's codes for the swap scores; they are ChangeToPowerCube's first case labels.
	public enum FruitPowerType
	{
		round = 1,
		line = 2,
		column = 3,
		superPower = 5,
		butterfly = 8
	}

	public const float BALL_SPOT_SCALE_TWEEN_TIME = 0.2f;
	public const float MUSK_ALPHA_SPEED = 2.0f;
	public const int POWER_BOMB_SNIFF_FRAME_TOTAL = 30;
	public const int POWER_ROW_SNIFF_FRAME_TOTAL = 30;
	// Passed as PlaySE's volume, which every other caller gives as 100.
	public const int POWER_TIPS_FRAME_COUNT = 100;
	public const int WINDMILL_ROTATE_MAX_SPEED = 360;

	const int MOVE_FALL = 0;
	const int MOVE_SLOW = 1;
	const int MOVE_SWITCH = 2;
	const int MOVE_REINIT = 3;
	const float REINIT_FLY_TIME = 0.4f;
	const int DESTROY_FRAMES = 6;
	const int SHAKE_FRAMES = 12;
	const float DRAG_DISTANCE = 20f;
	// GameEngine.NotifyCubeDragged's codes: 1 row + 1 (up), 2 row - 1, 3 column - 1, 4 column + 1.
	const int TOUCH_DIRECTION_UP = 1;
	const int TOUCH_DIRECTION_DOWN = 2;
	const int TOUCH_DIRECTION_LEFT = 3;
	const int TOUCH_DIRECTION_RIGHT = 4;

	// Set in the inspector.
	public GameObject kingRowPowerDisplayPrefab;
	public GameObject lightingEffectPrefab;
	public GameObject FruitChainPrefab;
	public GameObject GatherBulletPrefab;
	public GameObject cloudDestroyPrefab;
	public GameObject muskDestroyPrefab;

	// Read and set by GameEngine and the bullet scripts.
	public bool Trapped;
	public int TrappedType;
	public int TrappedCredit;
	public int TargetTrappedCredit;
	public int OutputNum = 1;
	public int FruitScore;
	public int FlowerCubeType;
	public int WindmillSecNum;
	public int DestroyedTimesThisRound;
	public bool Covered, CoveredEx, Focus, Selected;
	public bool MatchRowFlag, MatchColumFlag;
	public bool PowerToBeFlag;
	public int PowerToBeType;
	public bool PowerFruitsLiveOneStepFlag = true;
	public bool HaveDestroyed, HaveDestroyedByPower, HaveDestroyedBySuperPower;
	public bool ButterflyTargeted, BallTargetd, PiggyTarget, PumpkinTarget;
	public ButterFlyBulletScript ButterflyScript;
	public GameCube LastEggScript;
	public GameCube PanBaseCube;

	public int PanLevel {
		get { return _panLevel; }
		set { _panLevel = value; }
	}

	public int BearMaxLevel {
		get { return _bearLevel; }
		set { _bearLevel = value; }
	}

	// Board state. _xCo/_yCo is the cell the cube is heading for, _prevX/_prevY the one it is
	// leaving (its own once it has arrived), _lastCOX/_lastCOY the one it is drawn over.
	int _type;
	int _xCo = -1, _yCo = -1, _prevX = -1, _prevY = -1;
	int _lastCOX = -1, _lastCOY = -1;
	int _cubeRandomIndex = -1;
	UISprite _cubeBackgroundSprite;
	Transform _back;
	Quaternion _backRotation;

	// Moving, destroying and the small hop/nudge animations.
	bool _moving;
	int _moveMode;
	float _moveFactor;
	bool _pendingDestroy, _destroying, _removed, _checkWall;
	int _destroyDelay, _destroyFrames;
	int _animFrames, _animTotal;
	float _animX, _animY;
	int _flowerRotateFrames;
	bool _dragSent;
	float _dragX, _dragY;

	// Overlays.
	int _chainType;
	int muskType;
	UISprite _chainSprite, _muskSprite, _spreadIceSprite;
	int _bombCounter;

	// Powers.
	bool _powerFlag, _powerBomb, _powerBomb5, _powerDestroyRow, _powerDestroyColum;
	bool _powerDestroyThisType, _powerDestroyAll, _powerButterFly, _powerLight;
	int _powerFrameIndex;
	UISprite _powerCubeLight, _powerBombArrow1, _powerRowArrow1, _powerRowArrow2;
	UISprite _powerColumArrow1, _powerColumArrow2, _powerSuperCircle1;
	GameObject _powerLightingEffectPrefab;
	bool _powerTipsFlag, _powerTipsAlphaIncreaseFlag;
	int _powerTipsType, _powerTipsTargetBlockNum;
	GameCube _powerTipsTargetCube;
	UISprite _powerTipsSprite;

	// Blockers.
	int _washerLevel, _eggyPotLevel, _ballSpotLevel;
	int _bowlingLevel = 1, _bowlingFrameIndex;
	bool _bowlingShakeFlag;
	float _bowlingShakeGap;
	GameObject[] _bowlingBallSprites;
	int _panLevel, _panFrameIndex;
	bool _panShakeFlag;
	float _panShakeGap;
	GameObject[] _panSprites;
	int _bearLevel, _bearAttackCounter = 3, _bearFrameIndex;
	bool _bearShakeFlag;
	float _bearShakeGap;
	int _windmillRotateSpeed;
	UISprite _windmillSec1, _windmillSec2, _windmillSec3, _windmillSec4, _windmillSec5_1, _windmillSec5_2, _windmillSec6;
	bool _windmillSec1Flag, _windmillSec2Flag, _windmillSec3Flag, _windmillSec4Flag, _windmillSec5Flag, _windmillSec6Flag;
}
