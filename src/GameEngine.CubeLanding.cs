/*
 * Decides where a falling cube finally rests on the grid, settles the result of a swap once both
 * swapped cubes have landed, and runs the board checks once nothing is moving. CubeAtPosition
 * first sends the cube further down or diagonally when a cell is open, returning early in those
 * cases. Otherwise it stores the cube in _data and _cubeData and handles swap state: power
 * combinations, move accounting, and the arrival counter that triggers match checks or ReSwitch.
 * When no cubes are moving and no props are flying, it runs matches, view window, slides, combo
 * text, victory and loss in that order. StartBombCombineCo is the coroutine for the two-bomb
 * combination, and the ShowText helpers spawn animated labels on _powerPanel while the game is
 * playing.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Handles a cube reaching cell (xCo, yCo) with the given type and GameObject. Whenever the
	/// cube is sent on another move it returns before touching the grid, so the steps after the
	/// slide tests only run for a cube that really rests in this cell.
	/// </summary>
	public void CubeAtPosition(int xCo, int yCo, int type, GameObject cube)
	{
		// Local trace switch; while it is false, every debugLog block below is skipped.
		bool debugLog = false;
		if (debugLog)
		{
			UnityEngine.Debug.Log(string.Concat(new object[]
			{
				"CubeAtPosition  enter  [",
				xCo,
				",",
				yCo,
				"]"
			}));
		}
		// Type 27 or a fixed cell takes the cube as it is, with no speed change, fall, slide or
		// swap handling. The only other effect is arming the deferred switch-possibility check
		// with its frame counter reset to 0.
		if (type == 27 || this.IsCubeFixed(xCo, yCo))
		{
			this._data[xCo, yCo] = type;
			this._cubeData[xCo, yCo] = cube;
			this._pendingCheckIfCanSwitch = true;
			this._pendingCheckFrameIndex = 0;
			if (debugLog)
			{
				UnityEngine.Debug.Log("CubeAtPosition  BUG");
			}
			return;
		}
		// Raised on every landing not stored directly, including cubes that go on to fall or
		// slide, and clamped at 2.4; for example 2.35 becomes 2.45 and is cut back to 2.4.
		this.speedFactor += 0.1f;
		if (this.speedFactor > 2.4f)
		{
			this.speedFactor = 2.4f;
		}
		// If the cell at xCo - 1 is open, the cube has not really landed. Rows count down toward
		// _currentWindowStartRow, and the cube is not written into this cell. A swapped cube
		// neither falls on nor slides: both must land on the swapped cells to end the swap.
		if (this.gameInitFinished && !this._switching && xCo > this._currentWindowStartRow && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo) && !this.IsCubeFixed(xCo - 1, yCo) && !this.HaveCubeWithTarget(xCo - 1, yCo) && this._data[xCo - 1, yCo] == 0)
		{
			// Counts the cells handed to FallOneLevel. The loop stops at the first occupied,
			// walled, fixed or targeted cell, or after _currentWindowStartRow.
			int fallCount = 0;
			// Example: xCo = 5, start row 0, rows 4 and 3 empty and row 2 occupied, so
			// FallOneLevel runs for rows 4 and 3 and fallCount ends at 2.
			for (int i = xCo - 1; i >= this._currentWindowStartRow; i--)
			{
				if (this._data[i, yCo] != 0 || StageManager.GetInstance().BackgroundBlockWall(i, yCo) || this.IsCubeFixed(i, yCo) || this.HaveCubeWithTarget(i, yCo))
				{
					break;
				}
				this.FallOneLevel(i, yCo);
				fallCount++;
			}
			// The outer test already checked row xCo - 1 with the same conditions as the loop's
			// first pass, so the count is at least 1 and this return is taken whenever that test
			// passed.
			if (fallCount > 0)
			{
				return;
			}
		}
		// With sliding on, a cube that cannot fall straight may move one row down into a
		// neighbouring column instead of stopping. Four candidate moves are tried, in an order
		// chosen by a coin flip.
		if (this.gameInitFinished && !this._switching && this.slideFlag)
		{
			bool tryLeftFirst;
			// Unity's integer Random.Range excludes the upper bound, so it yields 1 or 2 and each
			// side is tried first about half the time.
			if (UnityEngine.Random.Range(1, 3) == 1)
			{
				tryLeftFirst = true;
			}
			else
			{
				tryLeftFirst = false;
			}
			if (tryLeftFirst)
			{
				if (debugLog)
				{
					UnityEngine.Debug.Log("CubeAtPosition      tempF  TRUE");
				}
				// First candidate: the same-row cell in column yCo - 1 is a wall or fixed cube, so
				// the cube passes around it into the below-left cell. The target must have no
				// wall, no fixed cube and no cube already headed there, the game must be out of
				// the init state, and the coordinates must be valid.
				if ((StageManager.GetInstance().BackgroundBlockWall(xCo, yCo - 1) || this.IsCubeFixed(xCo, yCo - 1)) && !this.HaveCubeWithTarget(xCo - 1, yCo - 1) && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo - 1) && !this.IsCubeFixed(xCo - 1, yCo - 1) && !this.InState(GAME_STATE_INIT) && this.IsValidXY(xCo - 1, yCo - 1))
				{
					// The cube's cell entry is cleared, it is given the diagonal target and starts
					// moving at factor 1, and FallOneLevel then runs for the cell it vacated.
					GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
					this._cubeData[xCo, yCo] = null;
					gameCube.SetGameCoordinate(xCo - 1, yCo - 1);
					gameCube.StartMove(1f);
					this.FallOneLevel(xCo, yCo);
					if (debugLog)
					{
						UnityEngine.Debug.Log(string.Concat(new object[]
						{
							"KKKKKKKKKKK  1 cubeatposition slide from[",
							xCo,
							",",
							yCo,
							"] to left"
						}));
					}
					// The cube is still travelling, so nothing is written into the grid for this
					// landing.
					return;
				}
				// Second candidate: the below-left cell has no cubes above it according to
				// DoNotHaveCubesAbove and no cube targeting it. Unlike the first test, this one
				// does not check that cell for walls or fixed cubes.
				if (this.DoNotHaveCubesAbove(xCo - 1, yCo - 1) && !this.HaveCubeWithTarget(xCo - 1, yCo - 1) && !this.InState(GAME_STATE_INIT) && this.IsValidXY(xCo - 1, yCo - 1))
				{
					GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
					this._cubeData[xCo, yCo] = null;
					gameCube.SetGameCoordinate(xCo - 1, yCo - 1);
					gameCube.StartMove(1f);
					this.FallOneLevel(xCo, yCo);
					if (debugLog)
					{
						UnityEngine.Debug.Log(string.Concat(new object[]
						{
							"KKKKKKKKKKK cubeatposition slide from[",
							xCo,
							",",
							yCo,
							"] to left"
						}));
					}
					return;
				}
				// Same two tests mirrored to column yCo + 1: first around a blocking neighbour,
				// then by DoNotHaveCubesAbove.
				if ((StageManager.GetInstance().BackgroundBlockWall(xCo, yCo + 1) || this.IsCubeFixed(xCo, yCo + 1)) && !this.HaveCubeWithTarget(xCo - 1, yCo + 1) && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo + 1) && !this.IsCubeFixed(xCo - 1, yCo + 1) && !this.InState(GAME_STATE_INIT) && this.IsValidXY(xCo - 1, yCo + 1))
				{
					GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
					this._cubeData[xCo, yCo] = null;
					gameCube.SetGameCoordinate(xCo - 1, yCo + 1);
					gameCube.StartMove(1f);
					this.FallOneLevel(xCo, yCo);
					if (debugLog)
					{
						UnityEngine.Debug.Log(string.Concat(new object[]
						{
							"KKKKKKKKKKK  2 cubeatposition slide from[",
							xCo,
							",",
							yCo,
							"] to left"
						}));
					}
					return;
				}
				if (this.DoNotHaveCubesAbove(xCo - 1, yCo + 1) && !this.HaveCubeWithTarget(xCo - 1, yCo + 1) && !this.InState(GAME_STATE_INIT) && this.IsValidXY(xCo - 1, yCo + 1))
				{
					GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
					this._cubeData[xCo, yCo] = null;
					gameCube.SetGameCoordinate(xCo - 1, yCo + 1);
					gameCube.StartMove(1f);
					this.FallOneLevel(xCo, yCo);
					if (debugLog)
					{
						UnityEngine.Debug.Log(string.Concat(new object[]
						{
							"KKKKKKKKKKK 3 cubeatposition slide from[",
							xCo,
							",",
							yCo,
							"] to right"
						}));
					}
					return;
				}
			}
			else
			{
				if (debugLog)
				{
					UnityEngine.Debug.Log("CubeAtPosition  enter  [8,5]  tempF  FALSE");
				}
				// The other coin outcome runs the same four tests starting on the yCo + 1 side,
				// then the yCo - 1 side.
				if ((StageManager.GetInstance().BackgroundBlockWall(xCo, yCo + 1) || this.IsCubeFixed(xCo, yCo + 1)) && !this.HaveCubeWithTarget(xCo - 1, yCo + 1) && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo + 1) && !this.IsCubeFixed(xCo - 1, yCo + 1) && !this.InState(GAME_STATE_INIT) && this.IsValidXY(xCo - 1, yCo + 1))
				{
					GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
					this._cubeData[xCo, yCo] = null;
					gameCube.SetGameCoordinate(xCo - 1, yCo + 1);
					gameCube.StartMove(1f);
					this.FallOneLevel(xCo, yCo);
					if (debugLog)
					{
						UnityEngine.Debug.Log(string.Concat(new object[]
						{
							"KKKKKKKKKKK  4 cubeatposition slide from[",
							xCo,
							",",
							yCo,
							"] to left"
						}));
					}
					return;
				}
				if (this.DoNotHaveCubesAbove(xCo - 1, yCo + 1) && !this.HaveCubeWithTarget(xCo - 1, yCo + 1) && !this.InState(GAME_STATE_INIT) && this.IsValidXY(xCo - 1, yCo + 1))
				{
					GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
					this._cubeData[xCo, yCo] = null;
					gameCube.SetGameCoordinate(xCo - 1, yCo + 1);
					gameCube.StartMove(1f);
					this.FallOneLevel(xCo, yCo);
					if (debugLog)
					{
						UnityEngine.Debug.Log(string.Concat(new object[]
						{
							"KKKKKKKKKKK 5 cubeatposition slide from[",
							xCo,
							",",
							yCo,
							"] to right"
						}));
					}
					return;
				}
				// Tests on the yCo - 1 side, checked only after both yCo + 1 tests have failed.
				if ((StageManager.GetInstance().BackgroundBlockWall(xCo, yCo - 1) || this.IsCubeFixed(xCo, yCo - 1)) && !this.HaveCubeWithTarget(xCo - 1, yCo - 1) && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo - 1) && !this.IsCubeFixed(xCo - 1, yCo - 1) && !this.InState(GAME_STATE_INIT) && this.IsValidXY(xCo - 1, yCo - 1))
				{
					GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
					this._cubeData[xCo, yCo] = null;
					gameCube.SetGameCoordinate(xCo - 1, yCo - 1);
					gameCube.StartMove(1f);
					this.FallOneLevel(xCo, yCo);
					if (debugLog)
					{
						UnityEngine.Debug.Log(string.Concat(new object[]
						{
							"KKKKKKKKKKK  6 cubeatposition slide from[",
							xCo,
							",",
							yCo,
							"] to left"
						}));
					}
					return;
				}
				if (this.DoNotHaveCubesAbove(xCo - 1, yCo - 1) && !this.HaveCubeWithTarget(xCo - 1, yCo - 1) && !this.InState(GAME_STATE_INIT) && this.IsValidXY(xCo - 1, yCo - 1))
				{
					GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
					this._cubeData[xCo, yCo] = null;
					gameCube.SetGameCoordinate(xCo - 1, yCo - 1);
					gameCube.StartMove(1f);
					this.FallOneLevel(xCo, yCo);
					if (debugLog)
					{
						UnityEngine.Debug.Log(string.Concat(new object[]
						{
							"KKKKKKKKKKK 7 cubeatposition slide from[",
							xCo,
							",",
							yCo,
							"] to left"
						}));
					}
					return;
				}
			}
		}
		// No fall or slide applied, so the cube rests here and its type is recorded.
		this._data[xCo, yCo] = type;
		// A background cell that BackgroundBlockBlankNoCube reports is passed to
		// SetBackgroundBlank once a cube has settled on it.
		if (StageManager.GetInstance().BackgroundBlockBlankNoCube(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);
		}
		this._cubeData[xCo, yCo] = cube;
		if (debugLog)
		{
			UnityEngine.Debug.Log(string.Concat(new object[]
			{
				"CubeAtPosotion  cubedata[",
				xCo,
				",",
				yCo,
				"]=",
				this._cubeData[xCo, yCo]
			}));
		}
		// Read back from _cubeData, so it is the GameCube of the cube just stored; the swap code
		// below relies on it.
		GameCube landedCube = this._cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		// Type 64 landing on the row that GetBottomRow reports gets PendingDiamondGather. The
		// repeated lookup returns the same component.
		if (type == 64 && xCo == StageManager.GetInstance().GetBottomRow())
		{
			landedCube = (this._cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube);
			landedCube.PendingDiamondGather();
		}
		// Runs only during a swap, and only when the cube has landed on one of the two swapped
		// cells. Each of the two arrivals passes through here once and is counted by
		// _switchingCount.
		if (this._switching && ((xCo == this._switchingCube1X && yCo == this._switchingCube1Y) || (xCo == this._switchingCube2X && yCo == this._switchingCube2Y)))
		{
			// A super bomb in the swap marks the swap as passed at once, so it is never reversed.
			// When both power types are 5, both cubes are destroyed, both cell coordinates are
			// copied into the superPowerInvoke fields, and then InvokeSuperPowerAnimCo is started
			// by name.
			if (landedCube.IsPowerSuperBomb())
			{
				this._switchingPass = true;
				if (this._powerCubeType1 == 5 && this._powerCubeType2 == 5)
				{
					this._powerCubeScript1.ResetCubeRotation();
					this._powerCubeScript2.ResetCubeRotation();
					this._powerCubeScript1.DisablePower();
					this._powerCubeScript2.DisablePower();
					this._powerCubeScript1.DestroyMe(0, true);
					this._powerCubeScript2.DestroyMe(0, true);
					this.superPowerInvokeX1 = this._switchingCube1X;
					this.superPowerInvokeY1 = this._switchingCube1Y;
					this.superPowerInvokeX2 = this._switchingCube2X;
					this.superPowerInvokeY2 = this._switchingCube2Y;
					StartCoroutine("InvokeSuperPowerAnimCo");
				}
				else
				{
					// With only one type-5 cube, its power is invoked at its own coordinates with
					// type 5.
					landedCube.ResetCubeRotation();
					this.InvokePowerGemEx(landedCube.GetCOX(), landedCube.GetCOY(), 5, landedCube, -1);
					this._superTargetCubeScript.ResetCubeRotation();
				}
				// Charges the move once: the flag is cleared first, the stage move count drops by
				// one, _movesUsed rises, the banner updates and fruit checking is flagged. The
				// same block recurs below, and because the flag is already cleared, a later block
				// in the same swap does not charge again.
				if (this._userDragFlag)
				{
					this._userDragFlag = false;
					this.ResetCubesOutputNums();
					StageManager.GetInstance().StageMoves--;
					GameTopBannerView.GetInstance().UpdateMoves();
					GameTopBannerView.GetInstance().UpdateStars(0);
					this._movesUsed++;
					this.UpdateUFOLives();
					this._checkFruitsMovingFlag = true;
				}
			}
			else if (this._powerCubesCombine)
			{
				// Combined power cubes mark the swap as passed, so ReSwitch is not called even if
				// no match forms.
				this._switchingPass = true;
				if (this._userDragFlag)
				{
					this._userDragFlag = false;
					this.ResetCubesOutputNums();
					StageManager.GetInstance().StageMoves--;
					GameTopBannerView.GetInstance().UpdateMoves();
					GameTopBannerView.GetInstance().UpdateStars(0);
					this._movesUsed++;
					this.UpdateUFOLives();
					this._checkFruitsMovingFlag = true;
				}
				// Combination branches keyed by the two power types. Most require _switchingCount
				// > 0, which holds only on the second arrival, so their effects run once per swap
				// rather than for both landings.
				if (this._powerCubeType1 == 8 && this._powerCubeType2 == 8 && this._switchingCount > 0)
				{
					this.ResetRotateCubeScriptWithTarget(this._switchingCube1X, this._switchingCube1Y);
					this.ResetRotateCubeScriptWithTarget(this._switchingCube2X, this._switchingCube2Y);
					this._powerCubeScript1.DisablePower();
					this._powerCubeScript2.DisablePower();
					this.DestroyCube(this._switchingCube1X, this._switchingCube1Y, 0);
					this.DestroyCube(this._switchingCube2X, this._switchingCube2Y, 0);
					this.InvokeButterFlyCubeFlag = false;
					// Type 8 with type 8 makes three BirthAButterFlyToCube calls: two from the
					// first cube's cell and one from the second's, all with a last argument of 0.
					this.BirthAButterFlyToCube(this._switchingCube1X, this._switchingCube1Y, this._powerCubeScript1, this._powerCubeScript1.GetCubeType(), 0);
					this.BirthAButterFlyToCube(this._switchingCube1X, this._switchingCube1Y, this._powerCubeScript1, this._powerCubeScript1.GetCubeType(), 0);
					this.BirthAButterFlyToCube(this._switchingCube2X, this._switchingCube2Y, this._powerCubeScript2, this._powerCubeScript2.GetCubeType(), 0);
				}
				if (this._powerCubeType1 == 8 && this._powerCubeType2 == 1 && this._switchingCount > 0)
				{
					this.ResetRotateCubeScriptWithTarget(this._switchingCube1X, this._switchingCube1Y);
					this.ResetRotateCubeScriptWithTarget(this._switchingCube2X, this._switchingCube2Y);
					this._powerCubeScript1.DisablePower();
					this.DestroyCube(this._switchingCube1X, this._switchingCube1Y, 0);
					this.DestroyCube(this._switchingCube2X, this._switchingCube2Y, 0);
					this.InvokeButterFlyCubeFlag = false;
					// Type 8 with type 1 makes one call from the type-8 cube's cell with last
					// argument 1. The pairing with type 2 or 3 below uses 3, and only the type-8
					// cube's power is disabled.
					this.BirthAButterFlyToCube(this._switchingCube1X, this._switchingCube1Y, this._powerCubeScript1, this._powerCubeScript1.GetCubeType(), 1);
				}
				if (this._powerCubeType2 == 8 && this._powerCubeType1 == 1 && this._switchingCount > 0)
				{
					this.ResetRotateCubeScriptWithTarget(this._switchingCube1X, this._switchingCube1Y);
					this.ResetRotateCubeScriptWithTarget(this._switchingCube2X, this._switchingCube2Y);
					this._powerCubeScript2.DisablePower();
					this.DestroyCube(this._switchingCube1X, this._switchingCube1Y, 0);
					this.DestroyCube(this._switchingCube2X, this._switchingCube2Y, 0);
					this.InvokeButterFlyCubeFlag = false;
					this.BirthAButterFlyToCube(this._switchingCube2X, this._switchingCube2Y, this._powerCubeScript2, this._powerCubeScript2.GetCubeType(), 1);
				}
				if (this._powerCubeType1 == 8 && (this._powerCubeType2 == 2 || this._powerCubeType2 == 3) && this._switchingCount > 0)
				{
					this.ResetRotateCubeScriptWithTarget(this._switchingCube1X, this._switchingCube1Y);
					this.ResetRotateCubeScriptWithTarget(this._switchingCube2X, this._switchingCube2Y);
					this._powerCubeScript1.DisablePower();
					this.DestroyCube(this._switchingCube1X, this._switchingCube1Y, 0);
					this.DestroyCube(this._switchingCube2X, this._switchingCube2Y, 0);
					this.InvokeButterFlyCubeFlag = false;
					this.BirthAButterFlyToCube(this._switchingCube1X, this._switchingCube1Y, this._powerCubeScript1, this._powerCubeScript1.GetCubeType(), 3);
				}
				if (this._powerCubeType2 == 8 && (this._powerCubeType1 == 2 || this._powerCubeType1 == 3) && this._switchingCount > 0)
				{
					this.ResetRotateCubeScriptWithTarget(this._switchingCube1X, this._switchingCube1Y);
					this.ResetRotateCubeScriptWithTarget(this._switchingCube2X, this._switchingCube2Y);
					this._powerCubeScript2.DisablePower();
					this.DestroyCube(this._switchingCube1X, this._switchingCube1Y, 0);
					this.DestroyCube(this._switchingCube2X, this._switchingCube2Y, 0);
					this.InvokeButterFlyCubeFlag = false;
					this.BirthAButterFlyToCube(this._switchingCube2X, this._switchingCube2Y, this._powerCubeScript2, this._powerCubeScript2.GetCubeType(), 3);
				}
				if (this._powerCubeType1 == 1 && this._powerCubeType2 == 1 && this._switchingCount > 0)
				{
					this.ResetRotateCubeScriptWithTarget(this._switchingCube1X, this._switchingCube1Y);
					this.ResetRotateCubeScriptWithTarget(this._switchingCube2X, this._switchingCube2Y);
					// Two type-1 cubes start StartBombCombineCo with both cell coordinates, which
					// spaces the bombs out over time.
					base.StartCoroutine(this.StartBombCombineCo(this._switchingCube1X, this._switchingCube1Y, this._switchingCube2X, this._switchingCube2Y));
				}
				// Type 1 with type 2 is gated by landedCube.GetPowerType() == 1 instead of by the
				// arrival count, so it fires on the landing of the type-1 cube. It runs three row
				// powers and then a delayed three-column burst.
				if (this._powerCubeType1 == 1 && this._powerCubeType2 == 2)
				{
					this.ResetRotateCubeScriptWithTarget(this._switchingCube1X, this._switchingCube1Y);
					this.ResetRotateCubeScriptWithTarget(this._switchingCube2X, this._switchingCube2Y);
					if (landedCube.GetPowerType() == 1)
					{
						// Rows are centred on xCo and shifted inward at the edges. At xCo = 0 they
						// are 0, 1, 2. At the top visible row, for example 2 + 8 - 1 = 9 for start
						// row 2 and window size 8, they are 9, 8, 7. Elsewhere they are xCo - 1
						// through xCo + 1.
						if (xCo == 0)
						{
							this.InvokeRowPowerAt(xCo, yCo);
							this.InvokeRowPowerAt(xCo + 1, yCo);
							this.InvokeRowPowerAt(xCo + 2, yCo);
						}
						else if (xCo == this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW - 1)
						{
							this.InvokeRowPowerAt(xCo, yCo);
							this.InvokeRowPowerAt(xCo - 1, yCo);
							this.InvokeRowPowerAt(xCo - 2, yCo);
						}
						else
						{
							this.InvokeRowPowerAt(xCo, yCo);
							this.InvokeRowPowerAt(xCo - 1, yCo);
							this.InvokeRowPowerAt(xCo + 1, yCo);
						}
						// The column centre moves inward by one at yCo = 0 or yCo = colum - 1,
						// mirroring the row choice. The coroutine is started by name, so its
						// centre and 0.5 s delay are passed through the _columPower fields.
						if (yCo == 0)
						{
							this._columPowerCoX = xCo;
							this._columPowerCoY = yCo + 1;
							this._columPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3ColumPowerAtCo");
						}
						else if (yCo == this.colum - 1)
						{
							this._columPowerCoX = xCo;
							this._columPowerCoY = yCo - 1;
							this._columPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3ColumPowerAtCo");
						}
						else
						{
							this._columPowerCoX = xCo;
							this._columPowerCoY = yCo;
							this._columPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3ColumPowerAtCo");
						}
					}
				}
				// Type 1 with type 3 mirrors that case: three column powers now, then a delayed
				// three-row burst through the _rowPower fields and Invoke3RowPowerAtCo.
				if (this._powerCubeType1 == 1 && this._powerCubeType2 == 3)
				{
					this.ResetRotateCubeScriptWithTarget(this._switchingCube1X, this._switchingCube1Y);
					this.ResetRotateCubeScriptWithTarget(this._switchingCube2X, this._switchingCube2Y);
					if (landedCube.GetPowerType() == 1)
					{
						if (yCo == 0)
						{
							this.InvokeColumPowerAt(xCo, yCo);
							this.InvokeColumPowerAt(xCo, yCo + 1);
							this.InvokeColumPowerAt(xCo, yCo + 2);
						}
						else if (yCo == this.colum - 1)
						{
							this.InvokeColumPowerAt(xCo, yCo);
							this.InvokeColumPowerAt(xCo, yCo - 1);
							this.InvokeColumPowerAt(xCo, yCo - 2);
						}
						else
						{
							this.InvokeColumPowerAt(xCo, yCo);
							this.InvokeColumPowerAt(xCo, yCo + 1);
							this.InvokeColumPowerAt(xCo, yCo - 1);
						}
						// The low edge test for the row centre uses 0, while the high edge uses
						// the top row of the current view window.
						if (xCo == 0)
						{
							this._rowPowerCoX = xCo + 1;
							this._rowPowerCoY = yCo;
							this._rowPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3RowPowerAtCo");
						}
						else if (xCo == this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW - 1)
						{
							this._rowPowerCoX = xCo - 1;
							this._rowPowerCoY = yCo;
							this._rowPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3RowPowerAtCo");
						}
						else
						{
							this._rowPowerCoX = xCo;
							this._rowPowerCoY = yCo;
							this._rowPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3RowPowerAtCo");
						}
					}
				}
				// Same as type 1 with type 2, but with the swap order reversed. landedCube still
				// decides which landing fires it.
				if (this._powerCubeType2 == 1 && this._powerCubeType1 == 2)
				{
					this.ResetRotateCubeScriptWithTarget(this._switchingCube1X, this._switchingCube1Y);
					this.ResetRotateCubeScriptWithTarget(this._switchingCube2X, this._switchingCube2Y);
					if (landedCube.GetPowerType() == 1)
					{
						if (xCo == 0)
						{
							this.InvokeRowPowerAt(xCo, yCo);
							this.InvokeRowPowerAt(xCo + 1, yCo);
							this.InvokeRowPowerAt(xCo + 2, yCo);
						}
						else if (xCo == this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW - 1)
						{
							this.InvokeRowPowerAt(xCo, yCo);
							this.InvokeRowPowerAt(xCo - 1, yCo);
							this.InvokeRowPowerAt(xCo - 2, yCo);
						}
						else
						{
							this.InvokeRowPowerAt(xCo, yCo);
							this.InvokeRowPowerAt(xCo - 1, yCo);
							this.InvokeRowPowerAt(xCo + 1, yCo);
						}
						if (yCo == 0)
						{
							this._columPowerCoX = xCo;
							this._columPowerCoY = yCo + 1;
							this._columPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3ColumPowerAtCo");
						}
						else if (yCo == this.colum - 1)
						{
							this._columPowerCoX = xCo;
							this._columPowerCoY = yCo - 1;
							this._columPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3ColumPowerAtCo");
						}
						else
						{
							this._columPowerCoX = xCo;
							this._columPowerCoY = yCo;
							this._columPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3ColumPowerAtCo");
						}
					}
				}
				// Same as type 1 with type 3, with the swap order reversed.
				if (this._powerCubeType2 == 1 && this._powerCubeType1 == 3)
				{
					this.ResetRotateCubeScriptWithTarget(this._switchingCube1X, this._switchingCube1Y);
					this.ResetRotateCubeScriptWithTarget(this._switchingCube2X, this._switchingCube2Y);
					if (landedCube.GetPowerType() == 1)
					{
						if (yCo == 0)
						{
							this.InvokeColumPowerAt(xCo, yCo);
							this.InvokeColumPowerAt(xCo, yCo + 1);
							this.InvokeColumPowerAt(xCo, yCo + 2);
						}
						else if (yCo == this.colum - 1)
						{
							this.InvokeColumPowerAt(xCo, yCo);
							this.InvokeColumPowerAt(xCo, yCo - 1);
							this.InvokeColumPowerAt(xCo, yCo - 2);
						}
						else
						{
							this.InvokeColumPowerAt(xCo, yCo);
							this.InvokeColumPowerAt(xCo, yCo + 1);
							this.InvokeColumPowerAt(xCo, yCo - 1);
						}
						if (xCo == 0)
						{
							this._rowPowerCoX = xCo + 1;
							this._rowPowerCoY = yCo;
							this._rowPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3RowPowerAtCo");
						}
						else if (xCo == this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW - 1)
						{
							this._rowPowerCoX = xCo - 1;
							this._rowPowerCoY = yCo;
							this._rowPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3RowPowerAtCo");
						}
						else
						{
							this._rowPowerCoX = xCo;
							this._rowPowerCoY = yCo;
							this._rowPowerCoDelayTime = 0.5f;
							base.StartCoroutine("Invoke3RowPowerAtCo");
						}
					}
				}
				// Two line powers, 2 or 3 in either order, reset both rotations on each arrival,
				// but NotifySplashAt runs on both cells only on the second arrival.
				if ((this._powerCubeType1 == 2 || this._powerCubeType1 == 3) && (this._powerCubeType2 == 2 || this._powerCubeType2 == 3))
				{
					this.ResetRotateCubeScriptWithTarget(this._switchingCube1X, this._switchingCube1Y);
					this.ResetRotateCubeScriptWithTarget(this._switchingCube2X, this._switchingCube2Y);
					if (this._switchingCount > 0)
					{
						this.NotifySplashAt(this._switchingCube1X, this._switchingCube1Y);
						this.NotifySplashAt(this._switchingCube2X, this._switchingCube2Y);
					}
				}
			}
			// The swap is resolved once both cubes have arrived, when the count reaches 2.
			this._switchingCount++;
			if (this._switchingCount >= 2)
			{
				// Two separate calls, so each swapped cell is checked for a match even when the
				// first already matched.
				bool matched1 = this.CheckDisappear(this._switchingCube1X, this._switchingCube1Y);
				bool matched2 = this.CheckDisappear(this._switchingCube2X, this._switchingCube2Y);
				if (matched1 || matched2)
				{
					this._switchingPass = true;
					if (this._userDragFlag)
					{
						this._userDragFlag = false;
						this.ResetCubesOutputNums();
						StageManager.GetInstance().StageMoves--;
						GameTopBannerView.GetInstance().UpdateMoves();
						GameTopBannerView.GetInstance().UpdateStars(0);
						this._movesUsed++;
						this._checkFruitsMovingFlag = true;
						this.UpdateUFOLives();
					}
				}
				// A power effect or a match ends the swap. Otherwise ReSwitch runs, because
				// nothing justified the swap.
				if (this._switchingPass)
				{
					this._switching = false;
				}
				else
				{
					this.ReSwitch();
				}
			}
		}
		// Every non-returning landing reaches RemoveFalling, whatever happened in the swap code.
		// Outside the init state and with sliding on, CheckEmptyCubeAll also runs on every such
		// landing.
		this.RemoveFalling(cube);
		if (!this.InState(GAME_STATE_INIT) && this.slideFlag)
		{
			this.CheckEmptyCubeAll();
		}
		if (debugLog)
		{
			UnityEngine.Debug.Log(string.Concat(new object[]
			{
				"CubeAtPosotion 1 cubedata[",
				xCo,
				",",
				yCo,
				"]=",
				this._cubeData[xCo, yCo]
			}));
		}
		// Board-wide settlement runs only on a landing after which no cubes are moving and no
		// props are flying. Its early returns skip the switch-possibility check and the re-arm at
		// the end of the method.
		if (!this.HaveMovingCubes() && !this.HavePropsFlying())
		{
			MessageWindow.GetInstance().CheckNextTrainingStepForStage4();
			if (this._userDragMatched)
			{
				this.SyncCubeDatas();
			}
			this.ResetBackgroundBlockFlags();
			// New matches raise matchCombo and end this call before the slide, victory, loss and
			// power-tip steps.
			if (this.CheckDisappearAll())
			{
				if (debugLog)
				{
					UnityEngine.Debug.Log("CubeAtPosotion 1 CheckDisappearAll");
				}
				this.matchCombo++;
				return;
			}
			// Reached only when no match was found; the view window is checked before any slide is
			// tried.
			this.CheckViewWindowMoving();
			if (this.slideFlag && this.CheckEmptyCubeSlide())
			{
				if (debugLog)
				{
					UnityEngine.Debug.Log("CubeAtPosotion 1 CheckEmptyCubeSlide");
				}
				UnityEngine.Debug.Log("CubeAtPosotion   have slide cube");
				return;
			}
			// Runs only when there were no matches and no slides, so the combo text appears once
			// the board has gone still.
			this.ShowComboText();
			// Arms the deferred fruit check with its frame counter at 0 and calls CheckUFORevert,
			// but only when a charged move flagged it.
			if (this._checkFruitsMovingFlag)
			{
				this._pendingCheckFruitsMoveFlag = true;
				this._pendingCheckFruitsFrameIndex = 0;
				this.CheckUFORevert();
			}
			// Victory is tested before loss, so a board that meets both conditions is treated as a
			// win.
			if (StageManager.GetInstance().CheckVictory())
			{
				this.GameVictoryPending();
				if (debugLog)
				{
					UnityEngine.Debug.Log("CubeAtPosotion 1 GameVictoryPending");
				}
				UnityEngine.Debug.Log("CubeAtPosotion   checkVictory  TRUE");
				return;
			}
			if (StageManager.GetInstance().CheckLose())
			{
				this.GameLosePending();
				if (debugLog)
				{
					UnityEngine.Debug.Log("CubeAtPosotion 1 GameLosePending");
				}
				UnityEngine.Debug.Log("CubeAtPosotion   CheckLose  TRUE");
				return;
			}
			this.UpdateAllCubesPowerTips();
			// Stores local clock time once the board has settled without ending the game.
			this.lastMatchTime = DateTime.Now;
		}
		// Also runs on landings where other cubes are still moving. When CheckIfCanSwitch finds no
		// possible swap, GameReinit is called.
		if (!this.CheckIfCanSwitch())
		{
			UnityEngine.Debug.Log("There is no swich you can do. Should restart this game!!!");
			this.OutputLog("There is no swich you can do. Should restart this game!!!");
			this.GameReinit();
		}
		// The deferred switch check is re-armed at frame 0 on every landing that gets this far.
		this._pendingCheckIfCanSwitch = true;
		this._pendingCheckFrameIndex = 0;
		if (debugLog)
		{
			UnityEngine.Debug.Log("CubeAtPosotion  leave");
		}
	}

	/// <summary>
	/// Bombs the four diagonal corners just outside the box spanned by the two cells, 0.15 s apart.
	/// For cells (3,4) and (4,4), X runs 3 to 4 and Y is 4 to 4, so the bombs hit (5,5), (5,3),
	/// (2,5) and (2,3) in that order.
	/// </summary>
	private IEnumerator StartBombCombineCo(int x1, int y1, int x2, int y2)
	{
		float bombTimeGap = 0.15f;
		int minX;
		int maxX;
		if (x1 > x2)
		{
			minX = x2;
			maxX = x1;
		}
		else
		{
			minX = x1;
			maxX = x2;
		}
		int minY;
		int maxY;
		if (y1 > y2)
		{
			minY = y2;
			maxY = y1;
		}
		else
		{
			minY = y1;
			maxY = y2;
		}
		this.InvokeBombPowerAt(maxX + 1, maxY + 1);
		yield return new WaitForSeconds(bombTimeGap);
		this.InvokeBombPowerAt(maxX + 1, minY - 1);
		yield return new WaitForSeconds(bombTimeGap);
		this.InvokeBombPowerAt(minX - 1, maxY + 1);
		yield return new WaitForSeconds(bombTimeGap);
		this.InvokeBombPowerAt(minX - 1, minY - 1);
		yield break;
	}

	/// <summary>
	/// Stores both coordinates. Only the Y value is exposed, through SuperPowerBlockPosY.
	/// </summary>
	public void NotifySuperPowerBlockPos(int xCo, int yCo)
	{
		this._superPowerBlockPosX = xCo;
		this._superPowerBlockPosy = yCo;
	}

	public int SuperPowerBlockPosY
	{
		get
		{
			return this._superPowerBlockPosy;
		}
	}

	/// <summary>
	/// Spawns a floating label at local (xCo, yCo) under _powerPanel. It does nothing when the game
	/// is not playing or the string is empty. The label starts at zero scale, at depth 100 and z of
	/// -10, with an 80 offset and 0.4 s in and last times.
	/// </summary>
	public void ShowGameTextAt(float xCo, float yCo, string str)
	{
		if (!this._gamePlaying)
		{
			return;
		}
		if (!str.Equals(string.Empty))
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.gameTextPrefab) as GameObject;
			gameObject.transform.parent = this._powerPanel.transform;
			gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
			gameObject.transform.localPosition = new Vector3(xCo, yCo, -10f);
			LabelUpInDownOut labelUpInDownOut = gameObject.GetComponent(typeof(LabelUpInDownOut)) as LabelUpInDownOut;
			labelUpInDownOut.LabelText = str;
			labelUpInDownOut.Depth = 100;
			labelUpInDownOut.InYOffsetPos = 80;
			labelUpInDownOut.InTime = 0.4f;
			labelUpInDownOut.LastTime = 0.4f;
		}
	}

	/// <summary>
	/// Same as ShowGameTextAt, but built from numberTextPrefab and with its sprite set to 36 by 36.
	/// </summary>
	public void ShowNumberTextAt(float xCo, float yCo, string str)
	{
		if (!this._gamePlaying)
		{
			return;
		}
		if (!str.Equals(string.Empty))
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.numberTextPrefab) as GameObject;
			gameObject.transform.parent = this._powerPanel.transform;
			gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
			gameObject.transform.localPosition = new Vector3(xCo, yCo, -10f);
			LabelUpInDownOut labelUpInDownOut = gameObject.GetComponent(typeof(LabelUpInDownOut)) as LabelUpInDownOut;
			labelUpInDownOut.LabelText = str;
			labelUpInDownOut.Depth = 100;
			labelUpInDownOut.InYOffsetPos = 80;
			labelUpInDownOut.InTime = 0.4f;
			labelUpInDownOut.LastTime = 0.4f;
			labelUpInDownOut.SetSpriteWidthHeight(36, 36);
		}
	}

	/// <summary>
	/// Shows a banner made of a ComboTextBg sprite with the label on top. The label's depth of 35
	/// is one above the sprite's 34, and the label lasts 0.55 s against the sprite's 0.4 s.
	/// </summary>
	public void ShowGameText(string str)
	{
		if (!this._gamePlaying)
		{
			return;
		}
		UnityEngine.Debug.Log("ShowGameText  enter str=" + str);
		if (!str.Equals(string.Empty))
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.victorySpritePrefab) as GameObject;
			gameObject.transform.parent = this._powerPanel.transform;
			gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
			// Subtracting the panel's local position puts both objects at (320, 420) in the
			// panel's parent space, provided the panel is unscaled.
			gameObject.transform.localPosition = new Vector3(320f - this._powerPanel.transform.localPosition.x, 420f - this._powerPanel.transform.localPosition.y, -10f);
			SpriteUpInDownOut1 spriteUpInDownOut = gameObject.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			spriteUpInDownOut.SpriteName = "ComboTextBg";
			spriteUpInDownOut.Depth = 34;
			spriteUpInDownOut.InYOffsetPos = 1;
			spriteUpInDownOut.InTime = 0.4f;
			spriteUpInDownOut.LastTime = 0.4f;
			gameObject = (UnityEngine.Object.Instantiate(this.gameTextPrefab) as GameObject);
			gameObject.transform.parent = this._powerPanel.transform;
			gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
			gameObject.transform.localPosition = new Vector3(320f - this._powerPanel.transform.localPosition.x, 420f - this._powerPanel.transform.localPosition.y, -10f);
			LabelUpInDownOut labelUpInDownOut = gameObject.GetComponent(typeof(LabelUpInDownOut)) as LabelUpInDownOut;
			labelUpInDownOut.LabelText = str;
			labelUpInDownOut.Depth = 35;
			labelUpInDownOut.InYOffsetPos = 80;
			labelUpInDownOut.InTime = 0.4f;
			labelUpInDownOut.LastTime = 0.55f;
		}
	}
}
