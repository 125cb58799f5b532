/*
 * Runs one board cube: it builds its overlay sprites in Start, then each Update drives the
 * shrink-out, any pending destroy, movement toward its cell, and the windmill, flower, shake and
 * nudge animations, in that order. Touches go to GameEngine as press, release or a single swap
 * direction. Every destroy request first passes through Hit, which can absorb it by dropping a
 * chain, musk or level. Otherwise DestroyStart sets a pending destroy, which Update turns into
 * DestroyNow and then Removed. The engine learns of cell changes through SetGameCoordinate, of
 * arrivals through CubeAtPosition, and of removals through the Notify* calls.
 */
using UnityEngine;

public partial class GameCube : MonoBehaviour
{
	/// <summary>
	/// The background's starting rotation is saved here so the flower spin and ResetCubeRotation
	/// can restore it exactly. Bowling, pan and windmill pieces are built once, from the cube's
	/// type at this moment.
	/// </summary>
	void Start()
	{
		_back = transform.Find("Background");
		_backRotation = _back.localRotation;
		_cubeBackgroundSprite = _back.GetComponent(typeof(UISprite)) as UISprite;
		UpdateLastCo();
		if (IsBowlingCube()) {
			_bowlingBallSprites = MakePieces(10, "CubeBowlingBall");
		}
		if (IsPanCube()) {
			_panSprites = MakePieces(7, "CubePanWater");
		}
		if (IsWindmillCube()) {
			_windmillSec1 = MakeSection("1");
			_windmillSec2 = MakeSection("2");
			_windmillSec3 = MakeSection("3");
			_windmillSec4 = MakeSection("4");
			_windmillSec5_1 = MakeSection("5-1");
			_windmillSec5_2 = MakeSection("5-2");
			_windmillSec6 = MakeSection("6");
			// A five-section windmill has no sixth one to fill.
			if (WindmillSecNum == 5) {
				_windmillSec6Flag = true;
				_windmillSec6.alpha = 1f;
			}
		}
	}

	/// <summary>
	/// The order of steps matters. A removed cube does nothing. A shrinking cube neither moves nor
	/// animates. A due pending destroy wins over movement, and movement wins over the idle
	/// animations, which write localPosition.
	/// </summary>
	void Update()
	{
		if (_removed) {
			return;
		}
		UpdateLastCo();
		UpdatePowerTips();
		UpdateSpreadIceAnim();
		if (_powerFlag) {
			UpdatePowerAnim();
		}
		if (_destroying) {
			_destroyFrames--;
			// k runs 5/6, 4/6 … 0 over the six frames, and Removed follows on the frame it reaches
			// zero.
			float k = (float)_destroyFrames / DESTROY_FRAMES;
			transform.localScale = new Vector3(k, k, 1);
			if (_destroyFrames <= 0) {
				Removed();
			}
			return;
		}
		// A cube waiting to become a power cube stays until the power-gen pieces have landed; one
		// being swapped until it has landed, as the swap's combos take both swapped cubes' landings.
		if (_pendingDestroy && !PowerToBeFlag && !(_moving && _moveMode == MOVE_SWITCH) && _destroyDelay-- <= 0) {
			DestroyNow();
			return;
		}
		if (_moving) {
			Move();
			return;
		}
		if (_windmillRotateSpeed > 0) {
			// Spins clockwise (negative about z) at _windmillRotateSpeed degrees a second, and the
			// speed drops by 4 every frame. Starting from 360, it stops after 90 frames.
			float a = -_windmillRotateSpeed * Time.deltaTime;
			_back.Rotate(new Vector3(0, 0, 1), a);
			foreach (UISprite s in new UISprite[] { _windmillSec1, _windmillSec2, _windmillSec3, _windmillSec4, _windmillSec5_1, _windmillSec5_2, _windmillSec6 }) {
				s.transform.Rotate(new Vector3(0, 0, 1), a);
			}
			_windmillRotateSpeed -= 4;
		}
		// 20 frames of 18° make one full turn. The saved rotation is then restored, so no drift is
		// left.
		if (_flowerRotateFrames > 0) {
			_flowerRotateFrames--;
			_back.Rotate(new Vector3(0, 0, 1), 18);
			if (_flowerRotateFrames == 0) {
				_back.localRotation = _backRotation;
			}
		}
		// Each shake runs only while its flag is set, and Shake clears it after SHAKE_FRAMES.
		_bearShakeFlag = Shake(_bearShakeFlag, ref _bearFrameIndex, _bearShakeGap);
		_panShakeFlag = Shake(_panShakeFlag, ref _panFrameIndex, _panShakeGap);
		_bowlingShakeFlag = Shake(_bowlingShakeFlag, ref _bowlingFrameIndex, _bowlingShakeGap);
		if (_animFrames > 0) {
			_animFrames--;
			// k climbs over a cycle of 8 frames and falls back: 0.25, 0.5, 0.75, 1, 0.75, …. It is
			// forced to 0 on the last frame so the cube ends exactly on its cell. With _animTotal
			// 8, frames left 7 gives phase 1 and k 0.25, and frames left 4 gives phase 4 and k 1.
			int phase = (_animTotal - _animFrames) % 8;
			float k = _animFrames == 0 ? 0 : (phase < 4 ? phase : 8 - phase) / 4f;
			Vector3 p = GameEngine.GetInstance().GetCubePosition(_xCo, _yCo);
			transform.localPosition = new Vector3(p.x + _animX * k, p.y + _animY * k, p.z);
		}
	}

	// The cell the cube is drawn over, as the flying power pieces compute theirs.
	void UpdateLastCo()
	{
		// Axes are swapped: the row (_lastCOX) comes from the vertical position and the column
		// from the horizontal one. The int cast truncates, so a y of 1.9 tiles gives row 1.
		_lastCOX = (int)(transform.localPosition.y / GameEngine.GetInstance().tileHeight);
		_lastCOY = (int)(transform.localPosition.x / GameEngine.GetInstance().tileWidth);
	}

	#region Coordinates and moving
	// The board's reflection follows the cell a cube heads for, so HaveCubeWithTarget sees it.
	public void SetGameCoordinate(int x, int y)
	{
		// The old target becomes the previous cell. Callers set the new cell before calling a
		// StartMove*, because Move heads for _xCo/_yCo.
		_prevX = _xCo;
		_prevY = _yCo;
		_xCo = x;
		_yCo = y;
		GameEngine.GetInstance().NotifyMoveCubes(_prevX, _prevY, gameObject, _type, x, y);
	}

	public void StartMove(float speed)
	{
		BeginMove(MOVE_FALL, speed);
	}

	public void StartMoveSlow()
	{
		BeginMove(MOVE_SLOW, 0.5f);
	}

	public void StartMoveSwitch()
	{
		BeginMove(MOVE_SWITCH, 0.8f);
	}

	public void StartReinitFly()
	{
		GameEngine ge = GameEngine.GetInstance();
		// The shuffle flight lasts REINIT_FLY_TIME however far the partner cell is.
		BeginMove(MOVE_REINIT, Vector3.Distance(transform.localPosition, ge.GetCubePosition(_xCo, _yCo)) / (ge.GetCubeFallSpeed() * REINIT_FLY_TIME));
	}

	void BeginMove(int mode, float factor)
	{
		_moveMode = mode;
		_moveFactor = factor;
		_moving = true;
		// Clearing _animFrames stops a running nudge, which would otherwise keep resetting
		// localPosition.
		_animFrames = 0;
	}

	// Straight toward the cell's position at GetCubeMoveSpeed() * factor a frame. On arrival the
	// engine takes the cube: CubeAtPosition, or NotifyCubeReinitAtPosition after a shuffle flight.
	void Move()
	{
		GameEngine ge = GameEngine.GetInstance();
		Vector3 target = ge.GetCubePosition(_xCo, _yCo);
		Vector3 d = target - transform.localPosition;
		// Only the x/y distance is measured. z moves in proportion along d and lands exactly at
		// the target's z on arrival.
		float dist = Mathf.Sqrt(d.x * d.x + d.y * d.y);
		float step = ge.GetCubeMoveSpeed() * _moveFactor;
		// A cube within one step snaps onto the target, so it never overshoots or oscillates.
		if (dist > step) {
			transform.localPosition = transform.localPosition + d * (step / dist);
			return;
		}
		transform.localPosition = target;
		_moving = false;
		// The cell is marked as reached and _lastCO refreshed before the engine is told, so the
		// engine reads the settled state.
		_prevX = _xCo;
		_prevY = _yCo;
		UpdateLastCo();
		if (_moveMode == MOVE_REINIT) {
			ge.NotifyCubeReinitAtPosition(_xCo, _yCo, _type, gameObject);
		} else {
			ge.CubeAtPosition(_xCo, _yCo, _type, gameObject);
		}
	}

	public void JumpPiggyToCube(GameCube target)
	{
		// The target's cell is read before it is overwritten. The two cubes then trade cells and
		// both glide slowly.
		int x = target.GetCOX();
		int y = target.GetCOY();
		target.SetGameCoordinate(_xCo, _yCo);
		target.StartMoveSlow();
		SetGameCoordinate(x, y);
		StartMoveSlow();
	}

	public void MoveDMuskToCube(GameCube target)
	{
		// The musk passes to the target, and the engine is told that this cell is no longer
		// musked.
		DisableMusk();
		target.EnableDMusk();
		GameEngine.GetInstance().NotifyCubeNMusked(_xCo, _yCo, this);
	}

	public void PendingDiamondGather()
	{
		// The diamond leaves the board; one fewer is in play, so a new one can be born.
		GameEngine.GetInstance().CurrentDiamondNum--;
		DestroyStart(0, false);
	}

	#endregion

	#region Input
	// NGUI: press, drag, release. The first drag past DRAG_DISTANCE asks the engine for a swap.
	void OnPress(bool pressed)
	{
		// Covered cubes ignore the press, the release and drags.
		if (Covered) {
			return;
		}
		if (pressed) {
			_dragSent = false;
			_dragX = 0;
			_dragY = 0;
			// A booster selected on the bottom banner takes the tap, and no swap follows it.
			if (GameBottomBannerView.GetInstance().InvokeSelectedBoostAt(this)) {
				_dragSent = true;
				return;
			}
			// A release always reaches the engine, even when the press was taken by a booster.
			GameEngine.GetInstance().NotifyCubePress(_xCo, _yCo, this, transform.localPosition);
		} else {
			GameEngine.GetInstance().NotifyCubeRelease(_xCo, _yCo);
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (Covered || _dragSent) {
			return;
		}
		_dragX += delta.x;
		_dragY += delta.y;
		// The threshold applies per axis. The dominant axis picks the direction, and a tie counts
		// as vertical. A drag of (-25, 10) gives left. _dragSent limits each press to one swap
		// request.
		if (Mathf.Abs(_dragX) < DRAG_DISTANCE && Mathf.Abs(_dragY) < DRAG_DISTANCE) {
			return;
		}
		_dragSent = true;
		int direction;
		if (Mathf.Abs(_dragX) > Mathf.Abs(_dragY)) {
			direction = _dragX < 0 ? TOUCH_DIRECTION_LEFT : TOUCH_DIRECTION_RIGHT;
		} else {
			direction = _dragY > 0 ? TOUCH_DIRECTION_UP : TOUCH_DIRECTION_DOWN;
		}
		GameEngine.GetInstance().NotifyCubeDragged(_xCo, _yCo, direction, gameObject);
	}

	#endregion

	#region Destroying
	/// <summary>
	/// Unlike the other entry points, this one sets no per-turn flag and tells Hit it is a normal
	/// match, which matters to eggs and to bowling, pan and bear cubes.
	/// </summary>
	public void DestroyMeNormal(int delayFrames)
	{
		if (IsDestroying()) {
			return;
		}
		if (!Hit(true)) {
			DestroyStart(delayFrames, true);
		}
	}

	// Each way of being hit counts once a turn (ResetBackgroundBlockFlags clears the flags).
	public void DestroyMe(int delayFrames, bool checkWall)
	{
		if (IsDestroying() || HaveDestroyed) {
			return;
		}
		HaveDestroyed = true;
		if (!Hit(false)) {
			DestroyStart(delayFrames, checkWall);
		}
	}

	public void DestroyMeByPower(bool checkWall)
	{
		if (IsDestroying() || HaveDestroyedByPower) {
			return;
		}
		HaveDestroyedByPower = true;
		if (!Hit(false)) {
			DestroyStart(0, checkWall);
		}
	}

	public void DestroyMeBySuperPower(bool checkWall)
	{
		if (IsDestroying() || HaveDestroyedBySuperPower) {
			return;
		}
		HaveDestroyedBySuperPower = true;
		if (!Hit(false)) {
			DestroyStart(0, checkWall);
		}
	}

	// The engine reports this removal itself (DestroyCubeIm).
	public void DestroyMeIm()
	{
		_removed = true;
		_moving = false;
		Destroy(gameObject);
	}

	// A hit the cube absorbs: true when it stays on the board.
	bool Hit(bool normalMatch)
	{
		GameEngine ge = GameEngine.GetInstance();
		// A power cube made during this step lives through it.
		if (_powerFlag && !PowerFruitsLiveOneStepFlag) {
			return true;
		}
		if (Trapped || IsDiamondCube() || IsWindmillCube()) {
			return true;
		}
		if (CheckChainDestroy()) {
			return true;
		}
		if (IsMusked()) {
			DestroyMeMusk();
			return true;
		}
		// The match's centre egg hatches one level instead of going.
		if (normalMatch && LastEggScript == this && In(32, 34)) {
			ChangeLevel(_type + 1);
			ge.NotifyEggGrowedAt(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
			ge.PlayEggDowngradeEffect(transform.position);
			return true;
		}
		if (IsMushroomCube()) DestroyMeMushroom();
		else if (IsFoamCube()) DestroyMeFoam();
		else if (IsFoamCubeFix()) DestroyMeFoamFix();
		else if (IsCloudWallCube()) DestroyMeCloudWall();
		else if (IsWasherCube()) DestroyMeWasher();
		else if (IsSoapCube()) DestroyMeSoap();
		else if (IsBowlingCubeAll()) DestroyMeBowling(normalMatch);
		else if (IsPanCubeAll()) DestroyMePan(normalMatch);
		else if (IsBearCubeAll()) DestroyMeBear(normalMatch);
		else if (IsEggyPotCube()) DestroyMeEggyPot();
		else if (IsBallSpotCube()) DestroyMeBallSpot();
		else if (IsFlowerCube()) DestroyMeFlower();
		else if (IsHoneyPotCube()) DestroyMeHoneyPot();
		else if (IsCandyBoxCube()) DestroyMeCandyBox();
		else if (IsCandyPotCube()) DestroyMeCandyPot();
		else if (IsPiggyCube()) DestroyMePiggy();
		else if (In(25, 26)) {
			ChangeLevel(_type - 1);
			ge.PlayEnemyDowngradeEffect(transform.position);
		} else if (IsUFOCube1() || In(760, 761)) {
			ChangeLevel(_type + 1);
			if (IsEggyCube()) {
				ge.PlayEggyDowngradeEffect(transform.position);
			}
		} else if (IsPumpkinCube()) {
			// The pumpkin ripens in four steps, then sows beans and starts again.
			ChangeLevel(_type == 63 ? 60 : _type + 1);
			if (_type == 60) {
				ge.GrowPumpkingRandom(_xCo, _yCo);
			}
		} else {
			return false;
		}
		return true;
	}

	public void DestroyMePiggy()
	{
		// Above 747 the piggy steps down one type instead of going. For example, 749 becomes 748
		// and the effect receives 2.
		if (_type > 747) {
			ChangeLevel(_type - 1);
			GameEngine.GetInstance().PlayPiggyDowngradeEffect(transform.position, _type - 746);
		} else {
			DestroyStart(0, true);
		}
	}

	void ChangeLevel(int t)
	{
		ChangeCubeType(t);
		GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(_xCo, _yCo, t, this);
		// The butterfly mark is cleared when the cube changes level.
		ButterflyTargeted = false;
	}

	public void ChangeCubeType(int t)
	{
		SetCubeType(t, false);
	}

	// A destroy waits delayFrames (ChangeToPowerCube can still cancel it), then the cube marks its
	// cell (NotifyDestroying), sets its power off, scores, shrinks for DESTROY_FRAMES and is removed.
	void DestroyStart(int delayFrames, bool checkWall)
	{
		// A later call replaces an earlier delay and wall flag, since only the latest values are
		// kept.
		_pendingDestroy = true;
		_destroyDelay = delayFrames;
		_checkWall = checkWall;
	}

	void DestroyNow()
	{
		GameEngine ge = GameEngine.GetInstance();
		_pendingDestroy = false;
		_destroying = true;
		_moving = false;
		_destroyFrames = DESTROY_FRAMES;
		// The cell is marked first, then any power fires with the cube's current type, then its
		// score is added.
		ge.NotifyDestroying(_xCo, _yCo, gameObject);
		if (ButterflyTargeted && ButterflyScript != null) {
			ButterflyScript.NotifyTargetDestroyed();
		}
		if (_powerFlag) {
			ge.InvokePowerGemEx(_xCo, _yCo, GetPowerType(), this, _type);
		}
		GameView.GetInstance().Score += FruitScore;
	}

	void Removed()
	{
		GameEngine ge = GameEngine.GetInstance();
		Vector3 pos = transform.position;
		_removed = true;
		// Hats and piggies spawn their follow-ups. Other types above 7 may fly to the gather
		// counter, with every eggy level counted as BACKGROUND_EGGY_4.
		if (IsHatCube()) {
			ge.BirthAHatRandom(_xCo, _yCo, pos, In(753, 758) ? _type - StageData.BACKGROUND_HAT : 0);
		} else if (IsPiggyCube()) {
			ge.BirthAPiggyBulletRandom(_xCo, _yCo, pos);
		} else if (_type > 7) {
			Gather(IsEggyCube() ? StageData.BACKGROUND_EGGY_4 : _type);
		}
		// Exactly one removal notice goes to the engine, chosen by kind, and only the last branch
		// passes the wall flag.
		if (IsBugCube()) {
			ge.BugDestroyed = true;
			ge.NotifyBugDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
		} else if (IsBallCube()) {
			ge.PlayBallDestroyEffect(pos);
			ge.NotifyBallDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
		} else if (IsEnemyCube()) {
			ge.PlayEnemyDowngradeEffect(pos);
			ge.NotifyEnemyDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
		} else {
			if (IsUFOCube()) {
				ge.PlayUFODestroyEffect(pos);
			}
			ge.NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY, _checkWall);
		}
		Destroy(gameObject);
	}

	void Gather(int t)
	{
		if (StageManager.GetInstance().IsCubeTypeInGather(t)) {
			GameEngine.GetInstance().GatherWithType(transform.position, t);
		}
	}

	#endregion

	#region Chains, musks and the number label
	// A chain takes the hit: a cloud chain loses a level, any other chain comes off.
	public bool CheckChainDestroy()
	{
		if (!IsChained()) {
			return false;
		}
		MusicManager.GetInstance().PlaySE(45, POWER_TIPS_FRAME_COUNT, 4);
		ButterflyTargeted = false;
		// A cloud chain above level 1 drops one level and still absorbs the hit. At level 1, or
		// for any other chain, the chain comes off and the engine is told.
		if (IsCloudChained() && _chainType > StageData.BACKGROUND_CLOUD_CHAIN_1) {
			SetChain(_chainType - 1);
		} else {
			SetChain(0);
			GameEngine.GetInstance().NotifyCubeNChained(_xCo, _yCo, _type, gameObject);
		}
		return true;
	}

	void SetChain(int t)
	{
		_chainType = t;
		if (t == 0) {
			_chainSprite = RemoveOverlay(_chainSprite);
		} else if (IsCloudChained()) {
			// The sprite number is the level's offset from its first chain constant plus one.
			_chainSprite = Overlay(_chainSprite, "Chain", "CubeCloudChain" + (t - StageData.BACKGROUND_CLOUD_CHAIN_1 + 1), 18);
		} else if (IsChainHoney()) {
			_chainSprite = Overlay(_chainSprite, "Chain", "CubeHoney", 18);
		} else {
			_chainSprite = Overlay(_chainSprite, "Chain", "CubeChain" + (t - StageData.BACKGROUND_CHAIN_1 + 1), 18);
		}
	}

	public void EnableChain1()
	{
		SetChain(StageData.BACKGROUND_CHAIN_1);
	}

	public void EnableChain2()
	{
		SetChain(StageData.BACKGROUND_CHAIN_2);
	}

	public void EnableChain3()
	{
		SetChain(StageData.BACKGROUND_CHAIN_3);
	}

	public void EnableChain4()
	{
		SetChain(StageData.BACKGROUND_CHAIN_4);
	}

	public void EnableChain5()
	{
		SetChain(StageData.BACKGROUND_CHAIN_5);
	}

	public void EnableChainCloud1()
	{
		SetChain(StageData.BACKGROUND_CLOUD_CHAIN_1);
	}

	public void EnableChainCloud2()
	{
		SetChain(StageData.BACKGROUND_CLOUD_CHAIN_2);
	}

	public void EnableChainCloud3()
	{
		SetChain(StageData.BACKGROUND_CLOUD_CHAIN_3);
	}

	public void EnableChainHoney()
	{
		SetChain(StageData.BACKGROUND_HONEY);
	}

	void SetMusk(int t)
	{
		muskType = t;
		// Musk 4 draws the DMusk sprite, 1 to 3 draw numbered sprites, and 0 removes the sprite.
		// Depth 19 puts musk above the chain at 18.
		_muskSprite = t == 0 ? RemoveOverlay(_muskSprite) : Overlay(_muskSprite, "Musk", t == 4 ? "CubeDMusk" : "CubeMusk" + t, 19);
	}

	public void EnableMusk1()
	{
		SetMusk(1);
	}

	public void EnableMusk2()
	{
		SetMusk(2);
	}

	public void EnableMusk3()
	{
		SetMusk(3);
	}

	public void EnableDMusk()
	{
		SetMusk(4);
	}

	public void DisableMusk()
	{
		SetMusk(0);
	}

	public void EnableMuskSpreadIce()
	{
		// Spread ice reuses muskType 5 but draws its own sprite field.
		muskType = 5;
		_spreadIceSprite = Overlay(_spreadIceSprite, "SpreadIce", "CubeSpreadIce", 19);
		// UpdateSpreadIceAnim fades it in.
		_spreadIceSprite.alpha = 0;
	}

	public void SetBombCounter(int n)
	{
		_bombCounter = n;
		UpdateLabel();
	}

	// One count a move; at zero the bomb goes off.
	public void UpdateBombCounter()
	{
		_bombCounter--;
		// The label shows the new count before the check, so a count of 1 shows 0 and the bomb
		// then goes off.
		UpdateLabel();
		if (_bombCounter <= 0) {
			DestroyMeBomb();
		}
	}

	public void DisableBomb()
	{
		_bombCounter = 0;
		Label().text = "";
	}

	public void PlayBombEffect()
	{
		DisplayBombPowerParticle();
		MusicManager.GetInstance().PlaySE(42, POWER_TIPS_FRAME_COUNT, 4);
	}

	public void DisplayBombPowerParticle()
	{
		GameEngine.GetInstance().DisplayBombPowerParticle(_xCo, _yCo);
	}

	public void OutputUpdate()
	{
		DestroyedTimesThisRound = 0;
		UpdateLabel();
	}

	public void TrappedRefill()
	{
		TrappedCredit = 0;
		UpdateLabel();
	}

	public void UpdateTrappedCredit()
	{
		// Enough credit frees the fruit: it leaves the board like a destroyed one.
		if (Trapped && TrappedCredit >= TargetTrappedCredit) {
			Trapped = false;
			GameEngine.GetInstance().NotifyTrappedCubeDestroyed(_xCo, _yCo, this, _lastCOX, _lastCOY);
			DestroyStart(0, true);
		}
		UpdateLabel();
	}

	UILabel Label()
	{
		return transform.Find("Label").GetComponent(typeof(UILabel)) as UILabel;
	}

	// The cube's one number: a bomb's count, a trapped fruit's credit, or an output above 1.
	void UpdateLabel()
	{
		// Only one number fits, in priority order: bomb count, trapped credit, then an output
		// above 1.
		string text = "";
		if (IsBombCube()) {
			text = _bombCounter.ToString();
		} else if (Trapped) {
			text = TrappedCredit + "/" + TargetTrappedCredit;
		} else if (OutputNum > 1) {
			text = "x" + OutputNum;
		}
		Label().text = text;
	}

	#endregion

	#region Powers and effects
	public void DisablePower()
	{
		_powerFlag = _powerBomb = _powerBomb5 = _powerDestroyRow = _powerDestroyColum = false;
		_powerDestroyThisType = _powerDestroyAll = _powerButterFly = false;
		// The arrow and light sprites are destroyed and their fields nulled, so a later
		// ChangeToPowerCube builds fresh ones. SetCubeType then redraws the plain type.
		foreach (UISprite s in new UISprite[] { _powerCubeLight, _powerBombArrow1, _powerRowArrow1, _powerRowArrow2, _powerColumArrow1, _powerColumArrow2, _powerSuperCircle1 }) {
			RemoveOverlay(s);
		}
		_powerCubeLight = _powerBombArrow1 = _powerRowArrow1 = _powerRowArrow2 = null;
		_powerColumArrow1 = _powerColumArrow2 = _powerSuperCircle1 = null;
		if (_powerLightingEffectPrefab != null) {
			Destroy(_powerLightingEffectPrefab);
			_powerLightingEffectPrefab = null;
		}
		SetCubeType(_type, false);
	}

	// A power cube scrolled out of the view hands its power to a fruit still in it.
	public void FruitPowerFlyToRandomFruit()
	{
		int x, y;
		GameObject target = GameEngine.GetInstance().GetARandomFruitForEggy(out x, out y);
		if (target == null) {
			return;
		}
		// The power type is read before DisablePower clears the flags that GetPowerType relies on.
		int power = GetPowerType();
		DisablePower();
		(target.GetComponent(typeof(GameCube)) as GameCube).ChangeToPowerCube(power, false);
	}

	public void InvokeCubeAttack()
	{
		GameEngine.GetInstance().InvokeSkillMagic(_xCo, _yCo, _type);
	}

	public void DisplaySuperPowerLightAnim()
	{
		AddSprite("superLight", "CubePowerSuperLight", 130).gameObject.AddComponent<SuperPowerLightScript>();
	}

	public void DisplayPowerHitEffect()
	{
		AddSprite("powerHit", "CubeWhiteSquare", 20).gameObject.AddComponent<WhiteSquareScaleOut>();
	}

	public void ShowDestroyStarParticle()
	{
		GameEngine.GetInstance().PlayStarEffect(transform.position);
	}

	public void ReinitTypes()
	{
		if (IsNonCanReinitCube()) {
			return;
		}
		// The integer Random.Range excludes its upper bound, so types 1 to cubeTypeCount are
		// drawn.
		int t = Random.Range(1, StageManager.GetInstance().cubeTypeCount + 1);
		SetCubeType(t, false);
		GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(_xCo, _yCo, t, this);
	}

	public void ResetCubeRotation()
	{
		_flowerRotateFrames = 0;
		_back.localRotation = _backRotation;
	}

	public void StartFlowerRotate()
	{
		_flowerRotateFrames = 20;
	}

	// Hops and nudges: the cube swings out from its cell and back, times times.
	void Nudge(float x, float y, int times)
	{
		// A nudge does not start while the cube is moving or dying. Each swing takes 8 frames, so
		// ShowHint's two swings take 16.
		if (_moving || IsDestroying()) {
			return;
		}
		_animX = x;
		_animY = y;
		_animTotal = _animFrames = 8 * times;
	}

	public void SniffSelectJump()
	{
		Nudge(0, 8, 1);
	}

	public void SniffStageJump()
	{
		Nudge(0, 20, 1);
	}

	public void ShowHint()
	{
		Nudge(0, 6, 2);
	}

	// Directions as GameEngine's DIRECTION_*: 1 left, 2 right, 3 up (row + 1), 4 down.
	public void ShowHintSniff(int direction, int times)
	{
		// For example, direction 3 gives an offset of (0, 10), so the cube swings toward the row
		// above.
		Nudge(direction == 1 ? -10 : direction == 2 ? 10 : 0, direction == 3 ? 10 : direction == 4 ? -10 : 0, times);
	}

	bool Shake(bool on, ref int frame, float gap)
	{
		if (!on) {
			return false;
		}
		frame++;
		bool more = frame < SHAKE_FRAMES;
		Vector3 p = GameEngine.GetInstance().GetCubePosition(_xCo, _yCo);
		// The cube alternates between +gap and -gap on even and odd frames, and is recentred on
		// frame SHAKE_FRAMES when the shake ends. The frame counter is not reset here.
		transform.localPosition = new Vector3(p.x + (more ? (frame % 2 == 0 ? gap : -gap) : 0), p.y, p.z);
		return more;
	}

	#endregion

	#region Overlay sprites (copies of kingRowPowerDisplayPrefab, as ChangeToPowerCube makes them)
	UISprite AddSprite(string objName, string sprite, int depth)
	{
		GameObject go = (GameObject)Instantiate(kingRowPowerDisplayPrefab);
		go.name = objName;
		go.transform.parent = transform;
		go.transform.localPosition = new Vector3(0, 0, -1);
		// The sprite is scaled to one tile and set at z -1, in front of the cube's own background.
		go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
		UISprite s = go.GetComponent(typeof(UISprite)) as UISprite;
		s.spriteName = sprite;
		s.depth = depth;
		s.alpha = 1;
		return s;
	}

	UISprite Overlay(UISprite s, string objName, string sprite, int depth)
	{
		// An existing overlay is reused and only its sprite name changes, so repeated calls never
		// stack copies.
		if (s == null) {
			return AddSprite(objName, sprite, depth);
		}
		s.spriteName = sprite;
		return s;
	}

	UISprite RemoveOverlay(UISprite s)
	{
		// Returning null lets callers clear their field in the same assignment.
		if (s != null) {
			Destroy(s.gameObject);
		}
		return null;
	}

	UISprite MakeSection(string n)
	{
		UISprite s = AddSprite("windmillSec" + n, "CubeWindmill-" + n, 16);
		s.alpha = 0;
		return s;
	}

	// Pieces spread over the 2x2 block whose lower-left cell is this cube.
	GameObject[] MakePieces(int n, string sprite)
	{
		GameObject[] pieces = new GameObject[n];
		float w = GameEngine.GetInstance().tileWidth;
		float h = GameEngine.GetInstance().tileHeight;
		for (int i = 0; i < n; i++) {
			UISprite s = AddSprite(sprite + i, sprite, 16);
			// i % 5 picks one of five columns at -0.3w to 1.3w, and i / 5 picks the row. For
			// example, i = 7 sits at (0.5w, h). Ten bowling pieces fill two rows, and seven pan
			// pieces fill one row plus two.
			s.transform.localPosition = new Vector3(w * (-0.3f + 0.4f * (i % 5)), h * (i / 5), -1);
			s.transform.localScale = new Vector3(w / 3, h / 3, 1);
			pieces[i] = s.gameObject;
		}
		return pieces;
	}

	#endregion
}
