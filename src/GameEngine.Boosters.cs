/*
 * Runs boosters and power gems on a match-3 board whose cells live in _cubeData, indexed [row,
 * column]. InvokeMagicBoosterAt spawns booster prefabs or adds moves, and InvokePowerGemEx
 * dispatches on a power type to area blasts, butterfly shots, row and column powers, or the
 * color-clearing coroutine SuperPowerInvokeCo. ShowShadowAt marks rows and columns through
 * SetCubePowerShadowByRow and SetCubePowerShadowByColum, which call each other and spread through
 * unselected power cubes; shadowRowFlag and shadowColumFlag stop repeats. SetCubeCredits then
 * scores the two trapped fruits, and the trapped-target helpers track which of them are selected.
 */
using System;
using System.Collections;
using Assets.Scripts.Match3.Game.GameLogic.Beat;
using Fruit.LogisticsScripts.GameLogicScripts.Level;
using GameLogic.GameLogic.Boost;
using GameLogic.GameLogic.Game.Controller;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Dispatches on boostIndex 2 to 5, and indices 1 and above 5 do nothing. xCo is used only by
	/// booster 2, yCo only by booster 4, and targetType only by booster 3. Boosters 2, 3 and 4 each
	/// end by resetting the booster buttons and background block flags and hiding the background
	/// particle.
	/// </summary>
	public void InvokeMagicBoosterAt (int boostIndex, int xCo, int yCo, int targetType = 0)
	{
		GameObject gObj;
		switch (boostIndex) {
		case 1:
			break;
		case 2:
			gObj = (GameObject)Instantiate (booster2Prefab);
			// The object is parented to the game panel before its local position is set, so the
			// position is relative to the panel; the later GetCubePosition(xCo, 0) value replaces
			// the first one.
			gObj.transform.parent = _gamePanel.transform;
			gObj.name = "MagicPower";
			gObj.transform.localPosition = new Vector3 (200, -45, 0);
			gObj.transform.localScale = new Vector3 (1, 1, 1);
			gObj.transform.localPosition = GetCubePosition (xCo, 0);
			GameBottomBannerView.GetInstance ().ResetAllBoosters ();

			ResetBackgroundBlockFlags ();
			GetInstance ().HideGameBackgroundParticle ();
			break;
		case 3:
			// Only rows inside the visible window, from CurrentWindowStartRow up to but not
			// including CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW, are scanned across every
			// column. Each matching cube that is not a super bomb gets its own bullet; three
			// visible cubes of targetType 2 give three bullets.
			for (int xx = CurrentWindowStartRow; xx < CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW; xx++) {
				for (int yy = 0; yy < colum; yy++) {
					if (_cubeData [xx, yy] == null) {
						continue;
					}
					GameCube cubeScript = _cubeData [xx, yy].GetComponent (typeof(GameCube)) as GameCube;
					
					if (cubeScript.GetCubeType () ==  targetType && !cubeScript.IsPowerSuperBomb ()) {
						gObj = (GameObject)Instantiate (booster3Prefab);
						gObj.transform.parent = _gamePanel.transform;
						gObj.name = "MagicPower";
						gObj.transform.localPosition = cubeScript.transform.localPosition;
						gObj.transform.localScale = new Vector3 (1, 1, 1);
						Boost3BulletScript bulletScript = gObj.GetComponent (typeof(Boost3BulletScript)) as Boost3BulletScript;
						// The bullet is told which cube it flies to; the cube is not destroyed
						// here.
						bulletScript.TargetCube = cubeScript;
					}
				}
			}

			GameBottomBannerView.GetInstance ().ResetAllBoosters ();
			// UseBoost(3) is called after ResetAllBoosters, and booster 3 is the only case that
			// calls UseBoost here.
			GameBottomBannerView.GetInstance ().UseBoost (3);
		
			ResetBackgroundBlockFlags ();
			GetInstance ().HideGameBackgroundParticle ();
			break;
		case 4:
			gObj = (GameObject)Instantiate (booster4Prefab);
			gObj.transform.parent = _gamePanel.transform;
			gObj.name = "MagicPower";
			gObj.transform.localPosition = new Vector3 (200, CurrentWindowStartRow * tileHeight - 45, 0);
			gObj.transform.localScale = new Vector3 (1, 1, 1);
			gObj.transform.localPosition = GetCubePosition (0, yCo);
			GameBottomBannerView.GetInstance ().ResetAllBoosters ();
			ResetBackgroundBlockFlags ();
			GetInstance ().HideGameBackgroundParticle ();
			break;
		case 5:
		// +3 moves
			StageManager.GetInstance ().StageMoves += 3;
			GameBottomBannerView.GetInstance ().ResetAllBoosters ();
			ShowGameText ("+3 Moves");
			// Unlike the other boosters, no prefab is spawned and the background particle is left
			// as is.
			ResetBackgroundBlockFlags ();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// The coroutine is started by its string name with one argument, which also allows
	/// StopCoroutine("PowerLast") to stop it.
	/// </summary>
	public void StartPowerLastForSeconds (float se)
	{
		StartCoroutine ("PowerLast", se);
	}
	/// <summary>
	/// PowerBirth runs at once and PowerDestroy runs after the given seconds of scaled game time.
	/// InvokePowerGemEx uses 0.1 s for butterflies, 0.5 s for the big bomb and
	/// GAME_TILE_BACKGROUND_MATCH_ALPHA for the bomb.
	/// </summary>
	private IEnumerator PowerLast (float seconds)
	{
		PowerBirth ();
		yield return new WaitForSeconds (seconds);
		PowerDestroy ();
	}
	/// <summary>
	/// Reads the superPowerInvokeRecord fields written by case 5 of InvokePowerGemEx, so they must
	/// be set before it starts. It picks a color, sends a flying piece to each matching cube in the
	/// visible window 0.03 s apart, waits, destroys the cubes, and then raises _superPowerFlag.
	/// </summary>
	private IEnumerator SuperPowerInvokeCo ()
	{
		MusicManager.GetInstance ().PlaySE (44, 100, 4);

		int elimateType = UnityEngine.Random.Range (1, _cubeTypeCount + 1);
		// PowerAnimingFlag stays true for the whole run, including every wait, and is cleared only
		// on the last line.
		PowerAnimingFlag = true;
		superPowerInvokeRecordTScript.FruitScore = 1500;
		int tempCubeType;

        // If a target cube was chosen, its type is used. Otherwise the triggering gem's own type
        // is used, and only in that branch is it stored in _superBombTargetCubeType.
        if (_superBombTargetCube != null) {
			GameCube tempCubeScript = _superBombTargetCube.GetComponent (typeof(GameCube)) as GameCube;
            
            tempCubeType = tempCubeScript.GetCubeType ();
		} else {
            tempCubeType = superPowerInvokeRecordTScript.GetCubeType ();
            _superBombTargetCubeType = tempCubeType;
		}

        ArrayList tempCubes = new ArrayList ();
		foreach (GameObject cube in allCubes) {
			GameCube cubeScript = cube.GetComponent (typeof(GameCube)) as GameCube;
            if (cubeScript != null) {
                int xxx = cubeScript.GetCOX ();
                int yyy = cubeScript.GetCOY ();
                // Example of the window test: with a start row of 4 and a window of 9 rows, only
                // rows 4 to 12 pass. Super bombs are excluded even when they share the color.
                if (IsTheSameType (cubeScript.GetCubeType (), tempCubeType) && !cubeScript.IsPowerSuperBomb () && xxx >= _currentWindowStartRow && xxx < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW) {
                    tempCubes.Add (cubeScript);	
                }
            }
		}
		float time = GAME_TILE_BACKGROUND_POWER_ALPHA;
		// This second pass repeats the type, super-bomb and window test using GetLastX and
		// GetLastY instead of GetCOX and GetCOY, and the flying piece aims at those coordinates.
		for (int i=0; i<tempCubes.Count; i++) {
			GameCube cubeScript = tempCubes [i] as GameCube;
            if (cubeScript != null) {
                int xxx = cubeScript.GetLastX ();
                int yyy = cubeScript.GetLastY ();
                if (IsTheSameType (cubeScript.GetCubeType (), tempCubeType) && !cubeScript.IsPowerSuperBomb () && xxx >= _currentWindowStartRow && xxx < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW) {
                    SuperPowerPieceFlyFromTo1 (superPowerInvokeRecordX, superPowerInvokeRecordY, xxx, yyy, cubeScript);
					// Flights are staggered, so ten cubes take about 0.3 s before the final wait.
					yield return new WaitForSeconds (0.03f);
				}
			}
		}
        if (_superBombTargetCube != null) {
			GameCube cubeScript = _superBombTargetCube.GetComponent (typeof(GameCube)) as GameCube; 
			SuperPowerPieceFlyFromTo1 (superPowerInvokeRecordX, superPowerInvokeRecordY, cubeScript.GetLastX (), cubeScript.GetLastY (), cubeScript);
		}
		
		// The delay reuses the GAME_TILE_BACKGROUND_POWER_ALPHA constant as a number of seconds.
		yield return new WaitForSeconds (time);

        // The gem at the recorded cell is removed only when the cleared color differs from the
        // recorded cubeType and the cell is occupied. Its power is disabled before it is
        // destroyed.
        if (tempCubeType != superPowerInvokeRecordCubeType && _cubeData [superPowerInvokeRecordX, superPowerInvokeRecordY] != null) {
			GameCube pCubeScript = _cubeData [superPowerInvokeRecordX, superPowerInvokeRecordY].GetComponent (typeof(GameCube)) as GameCube;
			pCubeScript.DisablePower ();
			pCubeScript.DestroyMeBySuperPower (false);
		}

		// Destruction comes only after every flight and the wait, so all pieces are launched
		// before any cube is removed.
		foreach (GameCube tempCubeScript in tempCubes) {
			tempCubeScript.DestroyMeBySuperPower (false);
		}
		// This leaves the same flag, frame index and target power type that case 9 of
		// InvokePowerGemEx sets, so both super-power paths end in one state.
		_superPowerFlag = true;
		_superPowerFrameIndex = 0;
		MessageWindow.GetInstance().CloseTrainingBanner();
		_superBombTargetPowerType = -1;
		PowerAnimingFlag = false;
	}
	/// <summary>
	/// type selects the effect, tScript is the triggering gem, and cubeType is forwarded to
	/// butterflies or recorded for the super power. Only case 1 null-checks tScript, so cases 6, 7
	/// and 8 need a non-null tScript.
	/// </summary>
	public void InvokePowerGemEx (int xCo, int yCo, int type, GameCube tScript, int cubeType = -1)
	{
		GameCube gameCube;
		int target_x;
		int target_y;
		GameObject cube;
		switch (type) {
		case 7:
		// Small Butterfly
			tScript.FruitScore = 800;
			MusicManager.GetInstance ().PlaySE (53, 100, 3);
			// The butterfly's target is a random fruit chosen using the gem's own cube type. Cases
			// 7 and 8 run the same steps.
			cube = GetARandomFruitForButterFly (out target_x, out target_y, tScript.GetCubeType());
			ButterFlyBulletFlyFromToCube (xCo, yCo, cube, cubeType);
			MessageWindow.GetInstance().CloseTrainingBanner();
			StartCoroutine ("PowerLast", 0.1f);

			break;
		case 8:
		// Big Butterfly
			tScript.FruitScore = 800;
			MusicManager.GetInstance ().PlaySE (53, 100, 3);
			cube = GetARandomFruitForButterFly (out target_x, out target_y, tScript.GetCubeType());
			ButterFlyBulletFlyFromToCube (xCo, yCo, cube, cubeType);

			MessageWindow.GetInstance().CloseTrainingBanner();
			StartCoroutine ("PowerLast", 0.1f);
			break;
		case 6:
		// Big bomb
			tScript.FruitScore = 800;
			MusicManager.GetInstance ().PlaySE (42, 100, 4);
			
			// This covers a 5 by 5 square, 25 cells, from xCo+2 and yCo+2 down to xCo-2 and yCo-2.
			// Near an edge the range includes coordinates outside the board, which are passed on
			// unchanged; a gem at (0,0) covers -2 to 2 on both axes.
			for (int cx = xCo + 2; cx >= xCo - 2; cx--) {
				for (int cy = yCo + 2; cy >= yCo - 2; cy--) {
					DestroyCubeByPower (cx, cy);
				}
			}
			MessageWindow.GetInstance().CloseTrainingBanner();
			StartCoroutine ("PowerLast", 0.5f);
			break;
		case 1:
		// Bomb
			if (tScript != null) {
				tScript.FruitScore = 800;
			}
			MusicManager.GetInstance ().PlaySE (42, 100, 4);

			// This covers a 3 by 3 square, nine cells, centred on the gem.
			for (int cx = xCo + 1; cx >= xCo - 1; cx--) {
				for (int cy = yCo + 1; cy >= yCo - 1; cy--) {
					DestroyCubeByPower (cx, cy);
				}
			}
            MessageWindow.GetInstance().CloseTrainingBanner();
            StartCoroutine ("PowerLast", GAME_TILE_BACKGROUND_MATCH_ALPHA);
			break;
		case 9:
		// Super bomb
			MusicManager.GetInstance ().PlaySE (44, 100, 4);
			// Every cube in allCubes whose IsNonBoosterCanDestroy() is false gets a flying piece,
			// with no window limit. Unlike case 5, no coroutine runs and no cube is destroyed
			// here.
			foreach (GameObject cube1 in allCubes) {
				gameCube = cube1.GetComponent (typeof(GameCube)) as GameCube;
				if (gameCube != null) {
					int cx = gameCube.GetCOX ();
					int cy = gameCube.GetCOY ();
					if (gameCube.IsNonBoosterCanDestroy () == false) {
                        SuperPowerPieceFlyFromTo1 (xCo, yCo, cx, cy, gameCube);
                    }
				}
			}
            if (_superBombTargetCube != null) {
				SuperPowerPieceFlyFromToCube1 (xCo, yCo, _superBombTargetCube);
			}
			_superPowerFlag = true;
			_superPowerFrameIndex = 0;
			MessageWindow.GetInstance().CloseTrainingBanner();
			_superBombTargetPowerType = -1;
			break;
		case 5:
			// The super power's inputs go into fields that the coroutine reads throughout, even
			// after its waits. A second type-5 call while one is running overwrites them for the
			// running one too.
			superPowerInvokeRecordX = xCo;
			superPowerInvokeRecordY = yCo;
			superPowerInvokeRecordType = type;
			superPowerInvokeRecordTScript = tScript;
			superPowerInvokeRecordCubeType = cubeType; 
			StartCoroutine ("SuperPowerInvokeCo");
			break;
		case 3:
			MusicManager.GetInstance ().PlaySE (43, 100, 4);
			// Type 3 fires a column power and type 2 a row power, and both receive the gem's own
			// cell.
			InvokeColumPowerAt(xCo, yCo);
			break;
		case 2:
			MusicManager.GetInstance ().PlaySE (43, 100, 4);
			InvokeRowPowerAt(xCo, yCo);
			break;
		case 4:
			break;
		default:
			break;
		}

	}
	
	public int TotalJewels {
		get { return totalJewels; }
	}
	
	public int ScoreFactor {
		get { return scoreFactor; }
	}
	
	public void InvokeSkillMagic (int xCo, int yCo, int type)
	{
	}
	
	public void NotifyGamePlayOn ()
	{
		// The pending switch check restarts counting from frame 0 whenever play resumes.
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
		_gamePlaying = true;
		_addMovesFlag = true;
	}
	
	/// <summary>
	/// Moves _gameStartTime later by the given seconds, which shortens the measured elapsed time.
	/// The shift is capped at the whole seconds already elapsed. Example: 7.8 s after start,
	/// AddTime(10) gives _s = 7, so the start moves 7 s later and elapsed becomes 0.8 s.
	/// </summary>
	public void AddTime (float second)
	{
		DateTime now = DateTime.Now;
		double _ms = now.Subtract (_gameStartTime).TotalMilliseconds;
		int _s = (int)(_ms / 1000);
		if (second > _s) {
			second = _s;
		}
		_gameStartTime = _gameStartTime.AddSeconds (second);
	}
	
	private bool CheckCanMove (int xCo, int yCo)
	{
        // Can move if the cube is just up, down, or left or right of selected
		if (_pressedCubeX == xCo && _pressedCubeY == yCo) { 
            return false;
		}
		// A negative pressed coordinate means nothing is pressed. Otherwise the move is allowed
		// only when the Manhattan distance is exactly 1: with (3,4) pressed, (3,5) passes and
		// (4,5) does not.
		if (_pressedCubeX >= 0 && _pressedCubeY >= 0 &&
            Mathf.Abs (xCo - _pressedCubeX) + Mathf.Abs (yCo - _pressedCubeY) == 1) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Fires a row power at column yCo for each flagged row, then a column power at row xCo for
	/// each flagged column, before the shadow reset call.
	/// </summary>
	public void PowerShadowAt (int xCo, int yCo)
	{
		
		for (int i = 0; i < row; i++) {
			if (IsRowPower (i)) {
				InvokeRowPowerAt (i, yCo);
			}
		}
		
		for (int i = 0; i < colum; i++) {
			if (IsColumPower (i)) {
				InvokeColumPowerAt (xCo, i);
			}
		}
		
		SetAllCubePowerUnShadow ();
	}
	
	private bool IsRowPower (int r)
	{
		if (r < 0 || r >= row) {
			return false;
		}
		
		return shadowRowFlag [r];
	}

    private bool IsColumPower(int c)
    {
		if (c < 0 || c >= colum) {
			return false;
		}
		
		return shadowColumFlag [c];
	}

	/// <summary>
	/// Returns true for any row inside the board. In ShowShadowAt, the choice of xCo+k over xCo-k
	/// therefore depends only on bounds: with 9 rows and xCo = 8, row 7 is chosen.
	/// </summary>
	private bool HaveFruitInRow(int r)
	{
		if (r < 0 || r >= row) {
			return false;
		}

		return true;
	}

	private bool HaveFruitInColum(int c)
	{
		if (c < 0 || c >= colum) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Returns false for every input, so the shadow branch in SetCubeCredits does not assign
	/// credits.
	/// </summary>
	private bool IsBackgroundShadow(int xCo, int yCo)
	{
        if (xCo<0 || xCo >= row) {
			return false;
		}
		if (yCo < 0 || yCo >= colum) {
			return false;
		}

		return false;
	}

    /// <summary>
    /// Credits are the selected count, plus 5 for each shadow power, plus 1. Example: 4 selected
    /// and 2 shadow powers give 4 + 10 + 1 = 15; with nothing selected the result is 0.
    /// </summary>
    private int GetSelectedCredits()
    {
		if (_selectedJewels > 0) { 
			return _selectedJewels + shadowPowerSelectedNum * 5 + 1;
		}

        return 0;
    }

	/// <summary>
	/// Considers only trapped fruits that are flagged as selected and are of type cType. When both
	/// qualify, Random.Range(1, 31) returns an int from 1 to 30 (the upper bound is exclusive),
	/// which has 15 odd and 15 even values, so each fruit has a 50% chance.
	/// </summary>
	public GameObject GetRandomTrappedTarget(int cType)
	{
		if (_trapped1FruitSelected && _trapped2FruitSelected) {
			if (_trappedFruit1Type == cType && _trappedFruit2Type == cType) {
				int f = UnityEngine.Random.Range (1, 31);
				if (f % 2 == 1) {
					return _trappedFruit1;
				} else {
					return _trappedFruit2;
				}
			} else if (_trappedFruit1Type == cType) {
					return _trappedFruit1;
			    } else if (_trappedFruit2Type == cType) {
					    return _trappedFruit2;
				    }
		} else if (_trapped1FruitSelected && _trappedFruit1Type == cType) {
			    return _trappedFruit1;
		    } else if (_trapped2FruitSelected && _trappedFruit2Type == cType) {
				    return _trappedFruit2;
					} else {
						return null;
					}

		return null;
	}

	/// <summary>
	/// Same choice as the typed overload, with no type filter; it returns null when neither fruit
	/// is flagged.
	/// </summary>
	public GameObject GetRandomTrappedTarget()
	{
		if (_trapped1FruitSelected && _trapped2FruitSelected) {
			int f = UnityEngine.Random.Range (1, 31);
			if (f % 2 == 1) {
				return _trappedFruit1;
			} else {
				return _trappedFruit2;
			}
		
		} else if (_trapped1FruitSelected) {
			return _trappedFruit1;
		} else if (_trapped2FruitSelected) {
			return _trappedFruit2;
		}
		return null;
	}

	/// <summary>
	/// Must run before a batch of StoreTrappedTargetsEx calls, because those calls only ever set
	/// the flags to true.
	/// </summary>
	private void ResetStoreTrappedTargetsEx()
	{
		_trapped1FruitSelected = false;
		_trapped2FruitSelected = false;
	}

	/// <summary>
	/// Cells outside the board or empty are ignored. A flag is set when the cell holds the exact
	/// object of that trapped fruit.
	/// </summary>
	private void StoreTrappedTargetsEx(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row) {
			return;
		}
		if (yCo < 0 || yCo >= colum) {
			return;
		}
		if (_cubeData[xCo, yCo] == null) {
			return;
		}

		if (_cubeData[xCo, yCo].Equals(_trappedFruit1)) {
			_trapped1FruitSelected = true;
        }
		if (_cubeData[xCo, yCo].Equals(_trappedFruit2)) {
			_trapped2FruitSelected = true;
        }
	}

	/// <summary>
	/// Unlike the Ex variant, this rewrites both flags from each fruit's Selected state, and an
	/// absent fruit counts as not selected.
	/// </summary>
	private void StoreTrappedTargets()
	{
		GameCube gameCube;
		if (_trappedFruit1 != null) {
			gameCube = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
			if (gameCube.Selected) {
				_trapped1FruitSelected = true;
			} else {
				_trapped1FruitSelected = false;
			}
		} else {
			_trapped1FruitSelected = false;
		}

		if (_trappedFruit2 != null) {
			gameCube = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
			if (gameCube.Selected) {
				_trapped2FruitSelected = true;
			} else {
				_trapped2FruitSelected = false;
			}
		} else {
			_trapped2FruitSelected = false;
		}
	}

	public bool IsTrappedFruitsMoving()
	{
		GameCube gameCube;
		if (_trappedFruit1 != null) {
			gameCube = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
			if (gameCube.IsMoving()) {
				return true;
			}
		}
		
		if (_trappedFruit2 != null) {
			gameCube = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
			if (gameCube.IsMoving()) {
				return true;
			}
		}

		return false;
	}

	private void UpdateCubeCredits()
	{
        // Credits apply only in stage modes 6 and 8 and in the two gather-rescue modes; every
        // other mode returns at once. SetCubeCredits uses the same guard.
        if (StageManager.GetInstance().StageMode != 6 &&
            StageManager.GetInstance().StageMode != 8 && 
            !StageManager.GetInstance().IsGatherRescue() && !StageManager.GetInstance().IsGatherRescueInMud()) {
			return;
		}

		GameCube gameCube;
		if (_trappedFruit1 != null) {
			gameCube = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
			gameCube.UpdateTrappedCredit();
		}
		
		if (_trappedFruit2 != null) {
			gameCube = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
			gameCube.UpdateTrappedCredit();
		}
	}

	/// <summary>
	/// Each trapped fruit gets GetSelectedCredits() if selected, five per shadow power if its cell
	/// is shadowed, and 0 otherwise.
	/// </summary>
	private void SetCubeCredits()
	{
        if (StageManager.GetInstance().StageMode != 6 &&
            StageManager.GetInstance().StageMode != 8 && 
            !StageManager.GetInstance().IsGatherRescue() && !StageManager.GetInstance().IsGatherRescueInMud()) {
			return;
		}

		GameCube gameCube;
		if (_trappedFruit1 != null) {
			gameCube = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
			if (gameCube.Selected) {
				gameCube.TrappedCredit = GetSelectedCredits();
            } else if (IsBackgroundShadow(gameCube.GetCOX(), gameCube.GetCOY())) {
				gameCube.TrappedCredit = shadowPowerSelectedNum * 5;
            } else {
				gameCube.TrappedCredit = 0;
            }
		}

		if (_trappedFruit2 != null) {
			gameCube = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
			if (gameCube.Selected) {
				gameCube.TrappedCredit = GetSelectedCredits();
            } else if (IsBackgroundShadow(gameCube.GetCOX(), gameCube.GetCOY())) {
				gameCube.TrappedCredit = shadowPowerSelectedNum * 5;
			} else {
				gameCube.TrappedCredit = 0;
            }
		}
	}

    /* 
    * 其他影响是 shadowDirect 的值，1是横，2是竖
    */ 
	public void ShowShadowAt (int xCo = -1, int yCo = -1)
    {
        if (xCo < 0) xCo = _lastDragX;
        if (yCo < 0) yCo = _lastDragY;

		//  这里开启遍历，先清除所有背景图标色
		SetAllCubePowerUnShadow();	
		
		if (shadowPowerSelectedNum == 1) {
            // Any shadowDirect other than 1 is treated as a column.
            if (shadowDirect == 1){
                SetCubePowerShadowByRow(xCo);
            }else {
                SetCubePowerShadowByColum(yCo);
            }
        } else if (shadowPowerSelectedNum > 1) {
            switch (shadowPowerSelectedNum) {
                case 2:
				SetCubePowerShadowByRow(xCo);
                SetCubePowerShadowByColum(yCo);
                break;
                case 3:
				SetCubePowerShadowByRow(xCo);
                SetCubePowerShadowByColum(yCo);
                if(lastShadowDirect == 1 ){   // 横向叉号第3个点
                    if (HaveFruitInRow(xCo+1)) {
						SetCubePowerShadowByRow(xCo+1);
					} else {
						SetCubePowerShadowByRow(xCo-1);
					}
                } else{     // 纵向叉号第3个点
					if (HaveFruitInColum(yCo-1)) {
						SetCubePowerShadowByColum(yCo-1);
					} else {
						SetCubePowerShadowByColum(yCo+1);
					}
                }
                break;
                case 4:
				SetCubePowerShadowByRow(xCo);
				SetCubePowerShadowByColum(yCo);
				if (HaveFruitInRow(xCo+1)) {
					SetCubePowerShadowByRow(xCo+1);
				} else {
					SetCubePowerShadowByRow(xCo-1);
				}

				if (HaveFruitInColum(yCo-1)) {
					SetCubePowerShadowByColum(yCo-1);
				} else {
					SetCubePowerShadowByColum(yCo+1);
				}
                break;
                case 5:
				SetCubePowerShadowByRow(xCo);
				SetCubePowerShadowByColum(yCo);
				
				if (HaveFruitInRow(xCo+1)) {
					SetCubePowerShadowByRow(xCo+1);
				} else {
					SetCubePowerShadowByRow(xCo-1);
				}
				if (HaveFruitInColum(yCo-1)) {
					SetCubePowerShadowByColum(yCo-1);
				} else {
					SetCubePowerShadowByColum(yCo+1);
				}
				if(lastShadowDirect == 1) {// 横向加号第5个点
					if (HaveFruitInRow(xCo+2)) {
						SetCubePowerShadowByRow(xCo+2);
					} else {
						SetCubePowerShadowByRow(xCo-2);
					}
				} else {// 纵向加号第5个点
					if (HaveFruitInColum(yCo-2)) {
						SetCubePowerShadowByColum(yCo-2);
					} else {
						SetCubePowerShadowByColum(yCo+2);
					}
				}
                break;
            case 6:
                SetCubePowerShadowByRow(xCo);
                SetCubePowerShadowByColum(yCo);
                if (HaveFruitInRow(xCo + 1)) {
					SetCubePowerShadowByRow(xCo+1);
				} else {
					SetCubePowerShadowByRow(xCo-1);
				}
                if (HaveFruitInColum(yCo-1)){
					SetCubePowerShadowByColum(yCo-1);
				}  else{
					SetCubePowerShadowByColum(yCo+1);
				}
                if (HaveFruitInRow(xCo+2)){
					SetCubePowerShadowByRow(xCo+2);
				} else{
					SetCubePowerShadowByRow(xCo-2);
				}
                if (HaveFruitInColum(yCo - 2)){
					SetCubePowerShadowByColum(yCo - 2);
				} else{
					SetCubePowerShadowByColum(yCo + 2);
				}
                break;
			case 7:
				SetCubePowerShadowByRow(xCo);
				SetCubePowerShadowByColum(yCo);
				if (HaveFruitInRow(xCo+1)) {
					SetCubePowerShadowByRow(xCo+1);
				} else {
					SetCubePowerShadowByRow(xCo-1);
				}
				if (HaveFruitInColum(yCo-1)){
					SetCubePowerShadowByColum(yCo-1);
				}  else{
					SetCubePowerShadowByColum(yCo+1);
				}
				if (HaveFruitInRow(xCo+2)){
					SetCubePowerShadowByRow(xCo+2);
				} else{
					SetCubePowerShadowByRow(xCo-2);
				}
				if (HaveFruitInColum(yCo - 2)){
					SetCubePowerShadowByColum(yCo - 2);
				} else{
					SetCubePowerShadowByColum(yCo + 2);
				}
				if(lastShadowDirect == 1 ){
					if (HaveFruitInRow(xCo+3)){
						SetCubePowerShadowByRow(xCo+3);
					} else{
						SetCubePowerShadowByRow(xCo-3);
					}
				} else {
					if (HaveFruitInColum(yCo-3)){
						SetCubePowerShadowByColum(yCo-3);
					} else{
						SetCubePowerShadowByColum(yCo+3);
					}
				}   
				break;
            case 8:
				SetCubePowerShadowByRow(xCo);
                SetCubePowerShadowByColum(yCo);
                if (HaveFruitInRow(xCo+1)) {
					SetCubePowerShadowByRow(xCo+1);
				} else {
					SetCubePowerShadowByRow(xCo-1);
				}
                if (HaveFruitInColum(yCo-1)){
					SetCubePowerShadowByColum(yCo-1);
				}  else{
					SetCubePowerShadowByColum(yCo+1);
				}
                if (HaveFruitInRow(xCo+2)){
					SetCubePowerShadowByRow(xCo+2);
				} else{
					SetCubePowerShadowByRow(xCo-2);
				}
                if (HaveFruitInColum(yCo - 2)){
					SetCubePowerShadowByColum(yCo - 2);
				} else{
					SetCubePowerShadowByColum(yCo + 2);
				}

				if (HaveFruitInRow(xCo+3)){
					SetCubePowerShadowByRow(xCo+3);
				} else{
					SetCubePowerShadowByRow(xCo-3);
				}
				if (HaveFruitInColum(yCo - 3)){
					SetCubePowerShadowByColum(yCo - 3);
				} else{
					SetCubePowerShadowByColum(yCo + 3);
				}
                break;  
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
				// From 9 to 16 selected powers, every row and every column is shadowed.
				for (int i=0; i<row; i++)
				{
					SetCubePowerShadowByRow(i);
				}

				for (int i=0; i<colum; i++)
				{
					SetCubePowerShadowByColum(i);
				}

				break;          
		    default:
                break;
            }
        }

        // Credits are recomputed after the shadows change, so trapped fruits reflect the new
        // pattern.
        SetCubeCredits ();
	}
	
	private bool IsSelectedCube (int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row) {
			return false;
		}
		if (yCo < 0 || yCo >= colum) {
			return false;
		}
        if (_cubeData[xCo, yCo] == null) {
			return false;
		}
        GameCube cubeScript = _cubeData [xCo, yCo].GetComponent (typeof(GameCube)) as GameCube;
        return cubeScript.Selected;
	}

	private bool IsPowerCube (int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row) {
			return false;
		}
		if (yCo < 0 || yCo >= colum) {
			return false;
		}
		if (_cubeData [xCo, yCo] == null) {
			return false;
		}
		GameCube cubeScript = _cubeData [xCo, yCo].GetComponent (typeof(GameCube)) as GameCube;
		return cubeScript.IsPowerCube ();
	}
	
	/// <summary>
	/// The flag is set before the loop, which ends the mutual recursion. Shadowing row r finds an
	/// unselected power cube at (r,c) and shadows column c; that column meets (r,c) again and calls
	/// back for row r, which returns at once because the flag is set.
	/// </summary>
	public void SetCubePowerShadowByRow(int r)
	{
		if (r<0 || r>=row) {
			return;
		}
		if (shadowRowFlag[r]) { // If this row already has Shadow, skip it
			return;
		}
		shadowRowFlag[r] = true;
		for (int c = 0; c < colum; c++) {
			SetCubePowerShadow(r, c, true);
			if (IsPowerCube (r, c) && !IsSelectedCube (r, c)) {
				SetCubePowerShadowByColum (c);
			}
		}
	}
	
	/// <summary>
	/// Mirror of SetCubePowerShadowByRow; an unselected power cube in the column spreads the shadow
	/// across its row.
	/// </summary>
	public void SetCubePowerShadowByColum(int c)
	{
		if (c<0 || c>=colum) { 
			return;
		}
		if (shadowColumFlag[c]) {   // If this column already has Shadow, skip it
			return;
		}
		shadowColumFlag[c] = true;
		
		for (int r = 0; r < row; r++) {
			SetCubePowerShadow(r, c, true);
			if (IsPowerCube (r, c) && !IsSelectedCube (r, c)) {
				SetCubePowerShadowByRow (r);
			}
		}
	}
	
	public void SetCubePowerShadow(int xCo, int yCo, bool _enable)
	{
		if (xCo<0 || xCo>=row) {
			return;
		}
		if (yCo<0 || yCo>=colum) {
			return;
		}
		// The cell is tinted only when a background block exists there, but the color is written
		// to the matching shadow block with alpha GAME_TILE_BACKGROUND_POWER_ALPHA.
		if (_backgroundBlock[xCo, yCo] != null) {
			_backgroundShadowBlock [xCo, yCo].color = new Color (0, 0.5f, 0.1f, GAME_TILE_BACKGROUND_POWER_ALPHA);
		}
	}

	public void SetAllCubePowerUnShadow()
	{
	}

	public int SelectedJewels {
		get { return _selectedJewels; }
	}

	public bool Stage3PowerFlag {
		get { return stage3PowerFlag; }
	}

	public bool Stage2PowerFlag {
		get { return stage2PowerFlag; }
	}

	public bool Stage5PowerFlag {
		get { return stage5PowerFlag; }
	}

	public void NotifyCubePowerFlyStarted()
	{
		// Counts flying power pieces; each start must be paired with a stop.
		flyingCubePowerCount ++;
	}

	public void NotifyCubePowerFlyStopped()
	{
		flyingCubePowerCount --;

		// The stage 3 training step advances once the count drops to zero or below, but
		// stage3PowerFlag is cleared on every stop.
		if (flyingCubePowerCount <= 0 && UserManager.GetInstance().Stage == 3) {
			MessageWindow.GetInstance().CheckNextTrainingStepForStage3();
		}
		stage3PowerFlag = false;
	}

	
	void FixedUpdate ()
	{
	} 

	/// <summary>
	/// Clears the five per-type counters; GetPowerAmtType maps types 1 to 5 onto them and returns 0
	/// for any other type.
	/// </summary>
	private void ReinitPowerAmtType ()
	{
		powerAmtType1 = 0;
		powerAmtType2 = 0;
		powerAmtType3 = 0;
		powerAmtType4 = 0;
		powerAmtType5 = 0;
	}
	
	private int GetPowerAmtType (int pType)
	{
        switch (pType){
		case 1:
			return powerAmtType1;
		case 2:
			return powerAmtType2;
		case 3:
			return powerAmtType3;
		case 4:
			return powerAmtType4;
		case 5:
			return powerAmtType5;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Sums OutputNum for selected cubes of the selected jewel type from the window start to the
	/// last board row. It then adds unselected cubes of that type on shadow cells whose alpha is
	/// above 0.7, and the unselected test keeps any cube from being counted twice.
	/// </summary>
	private int GetFruitNumDraggedSelected()
	{
		int num = 0;
		foreach (GameObject cube in allCubes) {
            GameCube gameCube = cube.GetComponent (typeof(GameCube)) as GameCube;
            if (gameCube.GetCOX () < _currentWindowStartRow || gameCube.GetCOX () >= row) {
				continue;
			}

			if ( gameCube.Selected && IsTheSameType(gameCube.GetCubeType(), _selectedJewelType) ) {
				num += gameCube.OutputNum;
			}
		}
		
		for (int xCo = _currentWindowStartRow; xCo < row; xCo++) {
			for (int yCo = 0; yCo < colum; yCo++) {
                if (_backgroundShadowBlock [xCo, yCo] != null && _backgroundShadowBlock [xCo, yCo].alpha > 0.7 && _cubeData [xCo, yCo] != null) {
                    GameCube gameCube = _cubeData [xCo, yCo].GetComponent (typeof(GameCube)) as GameCube;
                    if (!gameCube.Selected && IsTheSameType (gameCube.GetCubeType (), _selectedJewelType)) {
                        num += gameCube.OutputNum;
                    }
				}
			}
		}
		return num;
	}
	
	/// <summary>
	/// Acts only in stage mode 9. The color sequence advances one step when its current target is
	/// no larger than the dragged count; for example, a target of 5 with 6 dragged fruits advances
	/// it.
	/// </summary>
	private void UpdateFruitNumDragged (int count)
	{
        if (StageManager.GetInstance().StageMode != 9) {
            return;
		}
        if (StageManager.GetInstance().GetColorSeq(StageManager.GetInstance().ColorSeqCount) > GetFruitNumDraggedSelected()) {
            return;   
		}

		StageManager.GetInstance().ColorSeqCount ++;
	}
}
