/*
 * Supplies the AI's move search and move scoring, limited to the rows of the visible view window.
 * GetAllPossibleMoves fills allPossibleMovesList by trying each legal swap of a cube with an
 * orthogonal neighbour on the shared _data grid. It writes that grid in place and then restores
 * it. DestroyCubeScore, DestroyTargetScore and GrowCubeScore turn a cell into points from its cube
 * kind and the stage's unfinished gather goals. CheckCubePower, DestroySingleCube,
 * DestroyAndGrowAroundCube and GrowAroundCube mark caller-owned destroyFlag, growFlag and growType
 * grids. GrowAroundCube packs growType as decimal digits, and GrowCubeScore's cubeType parameter
 * unpacks that format digit by digit.
 */
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	// AI move functions

	private void GetAllPossibleMoves()
	{
		// The list is cleared before the guards, so each early return leaves it empty rather than
		// holding moves from an earlier board. Every guard below ends the search while the board
		// is changing: splashing, not initialised, init state, view window moving, game time not
		// playing, cubes being destroyed, or cubes moving.
		allPossibleMovesList.Clear();
		int i,j,k;
		bool debugFlag = false;
		if (debugFlag == true)
		{
			OutputLog("GetAllPossibleMoves  enter");
		}
		// check if anything is splashing
		if (Splashing)
		{
			if (debugFlag == true)
			{
				OutputLog("GetAllPossibleMoves  splashing");
			}
			return;
		}
	
		if (!gameInitFinished)
		{
			if (debugFlag == true)
			{
				OutputLog("GetAllPossibleMoves  !gameInitFinished");
			}
			return;
		}
	
		if (InState(GAME_STATE_INIT) == true)
		{
			if (debugFlag == true)
			{
				OutputLog("GetAllPossibleMoves  in state GAME_STATE_INIT");
			}
			return;
		}

		if (IsViewWindowMoving())
		{
			if (debugFlag == true)
			{
				OutputLog("GetAllPossibleMoves  IsViewWindowMoving");
			}
			return;
		}

		if (!GameTimePlaying())
		{
			if (debugFlag == true)
			{
				OutputLog("GetAllPossibleMoves  !GameTimePlaying");
			}
			return;
		}

		if (destroyingCubesFlag == true)
		{
			if (debugFlag == true)
			{
				OutputLog("GetAllPossibleMoves  DestroyingCubes");
			}
			return;
		}

		if (IsViewWindowMoving())
		{
			if (debugFlag == true)
			{
				OutputLog("GetAllPossibleMoves  IsViewWindowMoving");
			}
			return;
		}
				
		if (HaveMovingCubes())
		{
			if (debugFlag == true)
			{
				OutputLog("GetAllPossibleMoves  have moving cubes");
			}
			return;
		}
		
		// Rows cover only the view window, from _currentWindowStartRow for VIEW_WINDOW_SIZE_ROW
		// rows, while columns cover the whole board width.
		for (i = _currentWindowStartRow; i < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW; i++)
		{
			for (j = 0; j < colum; j++)
			{
				if (debugFlag == true)	
				{
					OutputLog("[" + i + "," + j + "] loop once");
				}
				
				// Walls, blank cells and mushroom, foam, fixed-foam and hat cells are skipped, as
				// are empty, non-clickable and chained cubes. None of these can start a swap.
				int self_cubeType;
				GameCube targetScr, selfScr;
				// ignore this cube if it is divsion wall or blank
				if (StageManager.GetInstance().BackgroundBlockWall(i,j) ||
					StageManager.GetInstance().BackgroundBlockBlankNoCube(i,j) ||
					IsCubeMushroom(i,j) || 
					IsCubeFoam(i,j) || 
					IsCubeFoamFix(i,j) ||
					IsCubeHat(i,j))
				{
					if (debugFlag == true)
					{
						OutputLog("[" + i + "," + j + "] foam 1");
					}
					continue;
				}
				
				if (_cubeData[i,j] == null)
				{
					if (debugFlag)
						OutputLog("[" + i + "," + j + "] cubeData null");
					continue;
				}
				
				// GetComponent's result is used without a null check, so every non-null _cubeData
				// entry must carry a GameCube.
				selfScr = _cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube;
				if (selfScr.IsNonClickableCube())
				{
					if (debugFlag)
						OutputLog("[" + i + "," + j + "] IsNonClickableCube");
					continue;
				}
				
				if (selfScr.IsChained())
				{
					if (debugFlag)
						OutputLog("[" + i + "," + j + "] IsChained");
					continue;
				}
				
				self_cubeType = selfScr.GetCubeType();
				// k holds this cell's real value while each direction overwrites _data[i,j] in
				// place. Each direction must restore k before the next one, or the next check and
				// the rest of the search would see a corrupted board.
				k = _data[i,j];// temperarily storage current data
				// down exchange first
				if (i >= 1 + _currentWindowStartRow)
				{
					// Simulates the swap by placing the neighbour's value in this cell while
					// IsPossibleMove receives the neighbour's coordinates and this cell's old
					// value k. The i >= start+1 bound keeps row i-1 inside the view window.
					_data[i,j] = _data[i-1,j];
					if (!IsCubeChained(i-1,j) &&
						!StageManager.GetInstance().BackgroundBlockWall(i-1,j) && 
						!IsCubeMushroom(i-1,j) && 
						_cubeData[i-1,j] != null &&
						CheckFrameBorder(i, j, 4) == false &&
						IsPossibleMove(i-1,j,k,selfScr) == true)
					{
						if (debugFlag == true)
						{
							OutputLog("GetAllPossibleMoves 1  i=" + i + ",j=" + j + " - DOWN");
						}
						targetScr = _cubeData[i-1, j].GetComponent(typeof(GameCube)) as GameCube;
						MoveOV newMoveOV = new MoveOV(selfScr, targetScr, 4);
						allPossibleMovesList.Add(newMoveOV);
						
						// restore old valie after each evaluation
						_data[i,j] = k;
					}
				}
				
				// restore old value after the first if 
				_data[i,j] = k;
				// up exchange
				if (i < row - 1)
				{
					// Unlike the i-1 case, this bound uses only the board height row, so i+1 can
					// be one row past the view window's last row.
					_data[i,j] = _data[i+1,j];
					if (!IsCubeChained(i+1,j) && 
						!StageManager.GetInstance().BackgroundBlockWall(i+1,j) && 
						!IsCubeMushroom(i+1,j) && 
						_cubeData[i+1,j] != null &&
						CheckFrameBorder(i, j, 3) == false &&
						IsPossibleMove(i+1,j,k,selfScr) == true)
					{
						if (debugFlag == true)
						{
							OutputLog("GetAllPossibleMoves 3  i=" + i + ",j=" + j + " - UP");
						}
						targetScr = _cubeData[i+1, j].GetComponent(typeof(GameCube)) as GameCube;
						MoveOV newMoveOV = new MoveOV(selfScr, targetScr, 4);
						allPossibleMovesList.Add(newMoveOV);
						
						// restore old valie after each evaluation
						_data[i,j] = k;
					}
				}
				
				// restore old value after the second if 
				_data[i,j] = k;
				// left exchange
				if (j >= 1)
				{
					// j >= 1 keeps column j-1 on the board. A neighbour that is chained, a wall, a
					// mushroom or empty cannot be swapped with, and CheckFrameBorder returning
					// true also blocks the move.
					_data[i,j] = _data[i,j-1];
					if (!IsCubeChained(i,j-1) && 
						!StageManager.GetInstance().BackgroundBlockWall(i,j-1) && 
						!IsCubeMushroom(i,j-1) && 
						_cubeData[i,j-1] != null &&
						CheckFrameBorder(i, j, 1) == false &&
						IsPossibleMove(i,j-1,k,selfScr) == true)
					{
						if (debugFlag == true)
						{
							OutputLog("GetAllPossibleMoves 5  i=" + i + ",j=" + j + " - LEFT");
						}
						targetScr = _cubeData[i, j-1].GetComponent(typeof(GameCube)) as GameCube;
						MoveOV newMoveOV = new MoveOV(selfScr, targetScr, 4);
						allPossibleMovesList.Add(newMoveOV);
						
						// restore old valie after each evaluation
						_data[i,j] = k;
					}
				}

				// restore old value after the third if 
				_data[i,j] = k;
				// right exchange
				if (j < colum - 1)
				{
					// Same test as the other directions, mirrored to column j+1, which stays on
					// the board while j < colum-1.
					_data[i,j] = _data[i,j+1];
					if (!IsCubeChained(i,j+1) && 
						!StageManager.GetInstance().BackgroundBlockWall(i,j+1) && 
						!IsCubeMushroom(i,j+1) && 
						_cubeData[i,j+1] !=  null &&
						CheckFrameBorder(i, j, 2) == false &&
						IsPossibleMove(i,j+1,k,selfScr) == true)
					{
						if (debugFlag == true)
						{
							OutputLog("GetAllPossibleMoves 7  i=" + i + ",j=" + j + " - RIGHT");
						}
						targetScr = _cubeData[i, j+1].GetComponent(typeof(GameCube)) as GameCube;
						MoveOV newMoveOV = new MoveOV(selfScr, targetScr, 4);
						allPossibleMovesList.Add(newMoveOV);
						
						// restore old valie after each evaluation
						_data[i,j] = k;
					}
				}
				
				// restore old value after the fourth if 
				_data[i,j] = k;
			}
		}
	}


	/// <summary>
	/// Scores a special target cube by trying its kinds in a fixed order; the first branch that
	/// matches returns. Most branches pay only while the stage's matching gather goal is
	/// unfinished, and a cube that fits none of them scores 0.
	/// </summary>
	private int  DestroyTargetScore(int xCo, int yCo, GameCube cubeScript)
	{
		// Every gather query writes these two out values, so each branch reads only the values
		// from its own query.
		int gatherTemp= 0, gatherTempToGot = 0;
		if(cubeScript.IsBugCube())
		{
			return 200;
		}
		
		else if(cubeScript.IsCloudWallCube())
		{
			return 80;
		}
						
		else if(cubeScript.IsMushroomCube())
		{
			// A mushroom still scores a flat 80 when no mushroom goal is pending, unlike the
			// branches below, which fall through.
			if( StageManager.GetInstance().IsGatherMushroomAndNotFinished(out gatherTemp, out gatherTempToGot))
			{
				int bonusPoint= 0;
				// Bonus formula used throughout: gatherTemp is capped at gatherTempToGot, then
				// scaled to 0..120 and truncated. Example: 3 and 10 give 3*120/10 = 36, so this
				// branch returns 176 and a 60-based branch returns 96.
				if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
				// When gatherTempToGot is 0 or 200 or more, the bonus stays 0. This check also
				// avoids dividing by zero.
				if(gatherTempToGot > 0 && gatherTempToGot < 200)
				{
					bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
				}
				return 140 + bonusPoint;
			}
			return 80;
		}

		else if(cubeScript.IsCandyBoxCube() && StageManager.GetInstance().IsGatherCandyAndNotFinished(out gatherTemp, out gatherTempToGot))
		{
			// The goal check sits inside the branch condition. A candy box with no pending candy
			// goal therefore falls on to the later branches and usually ends at 0.
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			return 60 + bonusPoint;
		}
		
		else if(cubeScript.IsHoneyPotCube() && StageManager.GetInstance().IsGatherHoneyAndNotFinished(out gatherTemp, out gatherTempToGot))
		{
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			return 60 + bonusPoint;
		}

		else if(cubeScript.IsPumpkinCube() && StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(7, out gatherTemp, out gatherTempToGot))
		{
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			return 60 + bonusPoint;
		}

		else if(cubeScript.IsBearCubeAll() && StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(773, out gatherTemp, out gatherTempToGot))
		{
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			return 60 + bonusPoint;
		}

		else if(cubeScript.IsEnemyCube() && StageManager.GetInstance().IsGatherEnemyAndNotFinished(out gatherTemp, out gatherTempToGot))
		{
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			return 60 + bonusPoint;
		}
		
		else if(cubeScript.IsUFOCube() && StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(751, out gatherTemp, out gatherTempToGot))
		{
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			// A UFO that IsUFOCube2 reports swaps the 60 base for
			// MOVE_SCORE_NON_NORMAL_TARGET_UFO_MATCH. The same bonus is still added.
			if(cubeScript.IsUFOCube2())
			{
				return MOVE_SCORE_NON_NORMAL_TARGET_UFO_MATCH + bonusPoint;
			}
			return 60 + bonusPoint;
		}

		else if(cubeScript.IsWasherCube() && StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(789, out gatherTemp, out gatherTempToGot))
		{
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			return 60 + bonusPoint;
		}
		
		else if(cubeScript.IsEggyCube() && StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(763, out gatherTemp, out gatherTempToGot))
		{
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			return 60 + bonusPoint;
		}
		
		else if(cubeScript.IsEggyPotCube() && StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(763, out gatherTemp, out gatherTempToGot))
		{
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			return 60 + bonusPoint;
		}
		
		else if(cubeScript.IsBallSpotCube() && StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(745, out gatherTemp, out gatherTempToGot))
		{
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			
			// Each ball already on the board takes away 20, so the result can fall to zero or
			// below. Example: with no bonus and 3 balls, 60 - 60 = 0.
			int currentBallNum = GetBallNum();
			return 60 + bonusPoint - (currentBallNum * 20);
		}

		else if(cubeScript.IsBowlingCubeAll() && StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(765, out gatherTemp, out gatherTempToGot))
		{
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			return 60 + bonusPoint;
		}

		else if(cubeScript.IsBearCubeAll() && StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(773, out gatherTemp, out gatherTempToGot))
		{
			int bonusPoint= 0;
			if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
			if(gatherTempToGot > 0 && gatherTempToGot < 200)
			{
				bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
			}
			return 60 + bonusPoint;
		}
		
		// Reached when no branch matched, or when the cube's kind matched but its goal was not
		// pending.
		return 0;
	}


	/// <summary>
	/// Scores destroying the cube at [xCo,yCo]. Chained and bug cubes get fixed values, ice, musk
	/// and chained honey depend on their goals, normal colour types 7 and below add colour and
	/// background goals, and every other type goes to DestroyTargetScore.
	/// </summary>
	private int DestroyCubeScore(int xCo, int yCo)
	{
		// Cells outside the view window rows, off the board's columns, or without a cube score 0,
		// so callers may pass neighbour coordinates without checking them.
		if (xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
		{
			return 0;
		}

		if (yCo < 0 || yCo >= colum)
		{
			return 0;
		}
		
		if (_cubeData[xCo, yCo] == null)
		{
			return 0;
		}
		GameCube cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		int gatherTemp= 0, gatherTempToGot = 0;
		// The order decides which score a cube with several traits receives. The chained checks
		// come first, so a chained cube always scores 120.
		if(cubeScript.IsChainedSingle())
		{
			return 120;
		}
		else if(cubeScript.IsCloudChained())
		{
			return 120;
		}
		else if(cubeScript.IsBugCube())
		{
			return 200;
		}
		
		else if(cubeScript.IsMuskSpreadIce())
		{
			// Spread ice scores 200 even with no pending goal, and 260 plus bonus while one is
			// pending.
			if( StageManager.GetInstance().IsGatherSpreadIceAndNotFinished(out gatherTemp, out gatherTempToGot))
			{
				int bonusPoint= 0;
				if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
				if(gatherTempToGot > 0 && gatherTempToGot < 200)
				{
					bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
				}
				return 260 + bonusPoint;
			}

			return 200;
		}
		
		else if(cubeScript.IsMusked())
		{
			if(StageManager.GetInstance().IsGatherMuskAndNotFinished(out gatherTemp, out gatherTempToGot))
			{
				int bonusPoint= 0;
				if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
				if(gatherTempToGot > 0 && gatherTempToGot < 200)
				{
					bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
				}
				return 60 + bonusPoint;
			}
			return 0;	
		}
		
		else if(cubeScript.IsChainHoney())
		{
			if(StageManager.GetInstance().IsGatherHoneyAndNotFinished(out gatherTemp, out gatherTempToGot))
			{
				int bonusPoint= 0;
				if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
				if(gatherTempToGot > 0 && gatherTempToGot < 200)
				{
					bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
				}
				return 60 + bonusPoint;
			}
			return 0;
		}
		
		else if (cubeScript.GetCubeType() <= 7)		// cube normal pick color type
		{
		
			// The colour goal and the background goal below add together. Example: a type 3 goal
			// is pending and OutputNum is 2, giving 40. A pending mud goal with 5 and 20 adds
			// 60+30, giving 130 in all.
			int score = 0;

			if(StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(cubeScript.GetCubeType(), out gatherTemp, out gatherTempToGot))
			{
				// OutputNum multiplies the colour reward, so a cube that yields 2 counts scores 40
				// instead of 20.
				score += 20 * cubeScript.OutputNum;
			}
			
			// Only the first matching background goal applies, since these are else-if branches:
			// mud under the cell first, then pao, then sand.
			if(StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(18, out gatherTemp, out gatherTempToGot)
				&& StageManager.GetInstance().BackgroundFrameMudAll(xCo, yCo))
			{
				int bonusPoint= 0;
				if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
				if(gatherTempToGot > 0 && gatherTempToGot < 200)
				{
					bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
				}
				score += 60 + bonusPoint;
			}
			else if(StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(789, out gatherTemp, out gatherTempToGot)
				&& StageManager.GetInstance().BackgroundFramePaoAll(xCo, yCo))
			{
				// The pao case gives a flat 30 with no progress bonus.
				score += 30;
			}
			else if(StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(664, out gatherTemp, out gatherTempToGot)
				&& StageManager.GetInstance().BackgroundFrameSandAll(xCo, yCo))
			{
				int bonusPoint= 0;
				if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
				if(gatherTempToGot > 0 && gatherTempToGot < 200)
				{
					bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
				}
				score += 60 + bonusPoint;
			}
		
			return score;
		}
		else		// other cube type
		{
			// Types above 7 are special targets, scored by kind in DestroyTargetScore.
			return DestroyTargetScore(xCo, yCo, cubeScript);
		}
	}

	/// <summary>
	/// Scores the effect of neighbouring matches on the cube at [xCo,yCo]. cubeType packs one
	/// decimal digit per match, as GrowAroundCube writes them, and each digit is scored by whether
	/// the cube answers to that colour.
	/// </summary>
	private int GrowCubeScore(int xCo, int yCo, int cubeType)
	{
		int gatherTemp= 0, gatherTempToGot = 0;
		if (xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
		{
			return 0;
		}

		if (yCo < 0 || yCo >= colum)
		{
			return 0;
		}
		
		if (_cubeData[xCo, yCo] == null)
		{
			return 0;
		}

		GameCube cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		
		// appearing ufo (cube)
		if (cubeScript.IsUFOCube())
		{
			// A UFO scores only while the UFO goal is pending; otherwise it returns 0 without
			// trying the later branches.
			if(StageManager.GetInstance().IsGatherUFOAndNotFinished(out gatherTemp, out gatherTempToGot))
			{
				int tempCubeType = cubeType;
				// Digits are read lowest first. Example: cubeType 31 is handled as 1 and then 3,
				// after which tempCubeType becomes 0 and the loop ends.
				int firstDigit = tempCubeType % 10;	
				int returnValue = 0;					
				// A zero digit ends the loop. GrowAroundCube appends only digits 1 to 7, so in
				// practice the loop ends once all digits are read, and cubeType 0 scores 0.
				while (firstDigit > 0)
				{		
					// For a UFO the digit's value is never compared; every digit adds the same
					// amount for the UFO's kind. Example: a type-2 UFO with cubeType 31 scores
					// 2*(1200+bonus).
					if (cubeScript.IsUFOCube2())
					{
						int bonusPoint= 0;
						if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
						if(gatherTempToGot > 0 && gatherTempToGot < 200)
						{
							bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
						}
						returnValue += 1200 + bonusPoint;
					}
					else if (cubeScript.IsUFOCube1())
					{
						int bonusPoint= 0;
						if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
						if(gatherTempToGot > 0 && gatherTempToGot < 200)
						{
							bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
						}
						returnValue += 240 + bonusPoint;
					}
					else
					{
						// A UFO that neither IsUFOCube2 nor IsUFOCube1 reports still adds
						// MOVE_SCORE_NON_NORMAL_TARGET_WINDMILL_NOT_MATCH for each digit.
						returnValue += MOVE_SCORE_NON_NORMAL_TARGET_WINDMILL_NOT_MATCH;
					}
					tempCubeType /= 10;
					firstDigit = tempCubeType % 10;
				}
				return returnValue;
			}
			return 0;
		}
		else if (cubeScript.IsWindmillCube())	// appearing windmill (cube)
		{
			if(StageManager.GetInstance().IsGatherWindmillAndNotFinished(out gatherTemp, out gatherTempToGot))
			{
				int tempCubeType = cubeType;
				int firstDigit = tempCubeType % 10;	
				int returnValue = 0;					
				while (firstDigit > 0)
				{	
					// A windmill adds the match constant plus the bonus for each digit it accepts,
					// and the not-match constant for each digit it rejects, so every digit counts.
					if (cubeScript.IsWindmillOfCubeType(firstDigit))
					{
						int bonusPoint= 0;
						if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
						if(gatherTempToGot > 0 && gatherTempToGot < 200)
						{
							bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
						}
						returnValue += MOVE_SCORE_NON_NORMAL_TARGET_WINDMILL_MATCH + bonusPoint;
					}
					else
					{
						returnValue += MOVE_SCORE_NON_NORMAL_TARGET_WINDMILL_NOT_MATCH;
					}
					tempCubeType /= 10;
					firstDigit = tempCubeType % 10;
				}
				return returnValue;
			}
			return 0;
		}
		else if (cubeScript.IsPanCubeAll())	// appearing watering can (cube)
		{
			if(StageManager.GetInstance().IsGatherPanAndNotFinished(out gatherTemp, out gatherTempToGot))
			{
				int tempCubeType = cubeType;
				int firstDigit = tempCubeType % 10;
				int returnValue = 0;	
		
				while (firstDigit > 0)
				{
					// For pans, and for the foam, flower, candy pot and hat branches below, only
					// matching digits add 60 plus the bonus. A digit that does not match adds
					// nothing.
					if (cubeScript.IsPanOfCubeType(firstDigit))
					{
						int bonusPoint= 0;
						if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
						if(gatherTempToGot > 0 && gatherTempToGot < 200)
						{
							bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
						}
						returnValue += 60 + bonusPoint;
					}
					
					tempCubeType /= 10;
					firstDigit = tempCubeType % 10;	
				}
				return returnValue;
			}
			return 0;
		}
		else if (cubeScript.IsFoamCube())	// appearing foam (background)
		{
			if(StageManager.GetInstance().IsGatherFoamAndNotFinished(out gatherTemp, out gatherTempToGot))
			{
				int tempCubeType = cubeType;
				int firstDigit = tempCubeType % 10;
				int returnValue = 0;
		
				while (firstDigit > 0)
				{	
					if (cubeScript.IsFoamOfCubeType(firstDigit))
					{
						int bonusPoint= 0;
						if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
						if(gatherTempToGot > 0 && gatherTempToGot < 200)
						{
							bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
						}
						returnValue += 60 + bonusPoint;
					}
					
					tempCubeType /= 10;
					firstDigit = tempCubeType % 10;
				}
				return returnValue;
			}
			return 0;
		} 
		else if (cubeScript.IsFlowerCube())	// appearing flower (background)
		{
			if(StageManager.GetInstance().IsGatherFlowerAndNotFinished(out gatherTemp, out gatherTempToGot))
			{
				int tempCubeType = cubeType;
				int firstDigit = tempCubeType % 10;
				int returnValue = 0;
		
				while (firstDigit > 0)
				{	
					if (cubeScript.IsFlowerOfCubeType(firstDigit))
					{
						int bonusPoint= 0;
						if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
						if(gatherTempToGot > 0 && gatherTempToGot < 200)
						{
							bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
						}
						returnValue += 60 + bonusPoint;
					}
					
					tempCubeType /= 10;
					firstDigit = tempCubeType % 10;
				}
				return returnValue;
			}
			return 0;
		}
		else if (cubeScript.IsCandyPotCube())	// appearing candy pot
		{
			if(StageManager.GetInstance().IsGatherCandyAndNotFinished(out gatherTemp, out gatherTempToGot))
			{
				int tempCubeType = cubeType;
				int firstDigit = tempCubeType % 10;
				int returnValue = 0;
					
				while (firstDigit > 0)
				{	
					if (cubeScript.IsCandyPotOfCubeType(firstDigit))
					{
						int bonusPoint= 0;
						if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
						if(gatherTempToGot > 0 && gatherTempToGot < 200)
						{
							bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
						}
						returnValue += 60 + bonusPoint;
					}
					tempCubeType /= 10;
					firstDigit = tempCubeType % 10;
				}
				return returnValue;
			}
			return 0;
		}
		else if (cubeScript.IsHatCube())	// appearing hat (background)
		{
			if(StageManager.GetInstance().IsGatherHatAndNotFinished(out gatherTemp, out gatherTempToGot))
			{
				int tempCubeType = cubeType;
				int firstDigit = tempCubeType % 10;
				int returnValue = 0;
		
				while (firstDigit > 0)
				{	
					if (cubeScript.IsHatOfCubeType(firstDigit))
					{
						int bonusPoint= 0;
						if(gatherTemp > gatherTempToGot)	gatherTemp= gatherTempToGot;
						if(gatherTempToGot > 0 && gatherTempToGot < 200)
						{
							bonusPoint = (int)(gatherTemp * 1.0f*120.0f/gatherTempToGot);
						}
						returnValue += 60 + bonusPoint;
					}
					
					tempCubeType /= 10;
					firstDigit = tempCubeType % 10;
				}
				return returnValue;
			}
			return 0;
		}
		else if (cubeScript.IsEnemyCube() || cubeScript.IsBugCube() ||  cubeScript.IsUFOCube() ||  cubeScript.IsWasherCube() || cubeScript.IsEggCube() || cubeScript.IsEggyCube() || cubeScript.IsEggyPotCube() || cubeScript.IsBallSpotCube() || cubeScript.IsBowlingCubeAll() || cubeScript.IsBearCubeAll() || cubeScript.IsPumpkinCube() || cubeScript.IsHoneyPotCube() || cubeScript.IsMushroomCube() || cubeScript.IsCandyBoxCube() || cubeScript.IsCloudWallCube() || cubeScript.IsMusked())
		{
			// Other target kinds score the same as being destroyed directly, whatever the digits
			// in cubeType.
			return DestroyTargetScore(xCo, yCo, cubeScript);
		}
		
		// Plain cubes, and targets with no branch above, gain nothing from growth.
		return 0;
	}

	/// <summary>
	/// Marks the cells that the power of the cube at [xCo,yCo] would destroy, as read from
	/// tempCubeData. The growFlag and growType parameters are not touched here.
	/// </summary>
	private void CheckCubePower(int xCo, int yCo, ref bool[,] destroyFlag, ref bool[,] growFlag, 
								ref int[,] growType, int totalRow, int totalColum, ref GameObject[,] tempCubeData)
	{
		
		if (xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
		{
			return;
		}

		if (yCo < 0 || yCo >= totalColum)
		{
			return;
		}
		
		if (tempCubeData[xCo, yCo] == null)
		{
			return;
		}

		GameCube cubeScript = tempCubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		// Power 1 marks the 3x3 block, 2 every column of row xCo, 3 every row of column yCo. Power
		// 8 and all other values mark nothing.
		int cubePower = cubeScript.GetPowerType();
		
		switch (cubePower)
		{
			case 1 :
				// destroy 9 cubes
				for (int i = xCo - 1; i <= xCo + 1; i++)
				{
					for (int j = yCo - 1; j <= yCo + 1; j++)
					{
						// Edge cells of the block are clipped by DestroySingleCube. Only flags are
						// set, so a destroyed cube's own power does not chain into further powers
						// here.
						DestroySingleCube(i, j, ref destroyFlag, totalRow, totalColum);
					}
				}
				break;
			case 2 :
				// destroy colum
				for (int i = 0; i < totalColum; i++)
				{
					// Marks each column of row xCo.
					DestroySingleCube(xCo, i, ref destroyFlag, totalRow, totalColum);
				}
				break;
			case 3 :
				// destroy row
				for (int i = 0; i < totalRow; i++)
				{
					// Loops over all board rows; DestroySingleCube drops the rows outside the view
					// window.
					DestroySingleCube(i, yCo, ref destroyFlag, totalRow, totalColum);
				}
				break;
			case 8 :
				// destroy near cubes of same colors
				break;
			default : break;
		}
	}

	/// <summary>
	/// Sets destroyFlag at [xCo,yCo], silently ignoring cells outside the view window rows or the
	/// columns 0..totalColum-1.
	/// </summary>
	private void DestroySingleCube(int xCo, int yCo, ref bool[,] destroyFlag, int totalRow, int totalColum)
	{
		if (xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
		{
			return;
		}

		if (yCo < 0 || yCo >= totalColum)
		{
			return;
		}

		destroyFlag[xCo, yCo] = true;
	}

	/// <summary>
	/// Marks one cell as destroyed, fires its power once, then marks its four neighbours for
	/// growth. destroyFlag, growFlag and growType are filled by repeated calls.
	/// </summary>
	private void DestroyAndGrowAroundCube(int xCo, int yCo, ref bool[,] destroyFlag, ref bool[,] growFlag, 
											ref int[,] growType, int totalRow, int totalColum, ref GameObject[,] tempCubeData)
	{
		bool debugFlag = false;
		// Forcing the flag on means every call logs and dumps the whole destroyFlag grid through
		// OutputTestArray.
		debugFlag = true;
		if(debugFlag)
			OutputLog("DestroyAndGrowAroundCube  enter [" + xCo + "," + yCo + "]");

		if (xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
		{
			return;
		}

		if (yCo < 0 || yCo >= totalColum)
		{
			return;
		}

		// The check comes before the flag is set, so a cell's power fires only the first time it
		// is reached. Setting the flag first would stop powers from ever firing.
		if (!destroyFlag[xCo, yCo])
		{
			CheckCubePower(xCo, yCo, ref destroyFlag, ref growFlag, ref growType, totalRow, totalColum, ref tempCubeData);	
		}

		destroyFlag[xCo, yCo] = true;
		if(debugFlag) 	
		{
			OutputLog("DestroyAndGrowAroundCube  set [" + xCo + "," + yCo + "]  to true");
			OutputTestArray(ref destroyFlag, totalRow, totalColum);		
		}
		// set grow flag around 
		GrowAroundCube(xCo, yCo, ref growFlag, ref growType, totalRow, totalColum);
	}
	
	/// <summary>
	/// Reads the live _cubeData, not the caller's tempCubeData. There is no window check here, so
	/// the caller must pass [xCo,yCo] already inside the board.
	/// </summary>
	private void GrowAroundCube(int xCo, int yCo, ref bool[,] growFlag, ref int[,] growType, int totalRow, int totalColum)
	{
		if (_cubeData[xCo, yCo] == null)
		{
			return;
		}

		// special function according to the growing cube type
		int newCo_i, newCo_j;
		GameCube cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		
		// left
		newCo_i = xCo - 1;
		newCo_j = yCo;
		if (newCo_i >= 0 && 
			newCo_i < totalRow && 
			newCo_j >= 0 && 
			newCo_j < totalColum)
		{
			// All four neighbours inside the board get growFlag, whatever the cube's type. Only
			// colour types 1 to 7 append a digit to growType.
			growFlag[newCo_i,newCo_j] = true;
			if (cubeScript.GetCubeType() > 0 && cubeScript.GetCubeType() <= 7)
			{
				// Example: a neighbour at 0 becomes 3 from a type-3 cube, then 35 when a type-5
				// cube next to it is also destroyed. Values with more than nine digits can
				// overflow int.
				growType[newCo_i, newCo_j] = growType[newCo_i,newCo_j] * 10 + cubeScript.GetCubeType();
			}
		}
		// up
		newCo_i = xCo;
		newCo_j = yCo + 1;
		if (newCo_i >= 0 && 
			newCo_i < totalRow && 
			newCo_j >= 0 && 
			newCo_j < totalColum)
		{
			growFlag[newCo_i,newCo_j] = true;
			if (cubeScript.GetCubeType() > 0 && cubeScript.GetCubeType() <= 7)
			{
				growType[newCo_i, newCo_j] = growType[newCo_i,newCo_j] * 10 + cubeScript.GetCubeType();
			}			
		}
		// down
		newCo_i = xCo;
		newCo_j = yCo - 1;
		if (newCo_i >= 0 && 
			newCo_i < totalRow && 
			newCo_j >= 0 && 
			newCo_j < totalColum)
		{
			growFlag[newCo_i,newCo_j] = true;	
			if (cubeScript.GetCubeType() > 0 && cubeScript.GetCubeType() <= 7)
			{
				growType[newCo_i, newCo_j] = growType[newCo_i,newCo_j] * 10 + cubeScript.GetCubeType();
			}			
		}
		// right
		newCo_i = xCo + 1;
		newCo_j = yCo;
		if (newCo_i >= 0 && 
			newCo_i < totalRow && 
			newCo_j >= 0 && 
			newCo_j < totalColum)
		{
			growFlag[newCo_i,newCo_j] = true;	
			if (cubeScript.GetCubeType() > 0 && cubeScript.GetCubeType() <= 7)
			{
				growType[newCo_i, newCo_j] = growType[newCo_i,newCo_j] * 10 + cubeScript.GetCubeType();
			}			
		}
	}

	/// <summary>
	/// Reports whether [xCo,yCo] holds cubeType in tempData, treating cells outside the window rows
	/// or columns as no match.
	/// </summary>
	private bool IsSameCubeType(int cubeType, int xCo, int yCo, ref int[,] tempData, ref GameObject[,] tempCubeData)
	{
		if (xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
		{
			return false;
		}

		if (yCo < 0 || yCo >= colum)
		{
			return false;
		}
		
		// A musked cube never matches. An empty cell skips this check and is judged by tempData
		// alone.
		if (tempCubeData[xCo, yCo] != null)
		{
			GameCube cubeScript = tempCubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
			if (cubeScript.IsMusked())
			{
				return false;
			}
		}
			
		return tempData[xCo, yCo] == cubeType;
	}
}
