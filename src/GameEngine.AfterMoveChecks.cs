/*
 * Runs board scans and post-move upkeep over the cube grid (_data, _cubeData, cubesTypeReflection
 * and cubesScriptReflection), bounded by row, colum and the view window that starts at
 * _currentWindowStartRow. CheckFruitsMoving is the per-move entry point. It runs once each time
 * its flag is set and calls a fixed series of feature checks, including the sun and bomb-counter
 * passes here. Then, unless the stage mode is BLOCKS_POWER_BOMB3, it tries to step each trapped
 * fruit into a free neighbouring cell. The other helpers test cells for emptiness or star
 * eligibility, shift a column section sideways, and spawn power effects at a cell.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class GameEngine : MonoBehaviour {
	/// <summary>
	/// Scans every column from the window's first row to the last row and returns true at the first
	/// occupied cell whose script reports an eggy pot. Rows above _currentWindowStartRow are never
	/// examined.
	/// </summary>
	public bool HaveEggyPot() {
		for (int i = _currentWindowStartRow; i<row; i++) {
			for (int j = 0; j<colum; j++) {
				if (cubesTypeReflection[i,j]>0 
				    && cubesScriptReflection[i,j] != null) {
					if (cubesScriptReflection[i,j].IsEggyPotCube()) {
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Uses the same scan as HaveEggyPot, but counts a type-7 cube only when it is not
	/// butterfly-targeted and not already being destroyed, so cubes that are already claimed are
	/// ignored.
	/// </summary>
	public bool HaveCube7() {
		for (int i = _currentWindowStartRow; i<row; i++) {
			for (int j = 0; j<colum; j++) {
				if (cubesTypeReflection[i,j]>0 
				    && cubesScriptReflection[i,j] != null) {
					if (cubesScriptReflection[i,j].GetCubeType() == 7
						&& !cubesScriptReflection[i,j].ButterflyTargeted
						&& !cubesScriptReflection[i,j].IsDestroying()) {
						return true;
					}
				}
			}
		}
		return false;
	}
	
	public void DestoryAllPigs() {
		// Only the BLOCKS_POWER_COLUM stage mode gets past this check; every other mode returns at
		// once.
		if (StageManager.GetInstance().StageMode != BLOCKS_POWER_COLUM) {
			return;
		}
		
		for (int i = _currentWindowStartRow; i<row; i++) {
			for (int j = 0; j<colum; j++) {
				if (cubesTypeReflection[i,j]>0 
				    && cubesScriptReflection[i,j] != null) {
					if (cubesScriptReflection[i,j].IsPigCube()) {
					}
				}
			}
		}
	}
	
	public void MoveColumSecToLeft(int srcCol, int startX, int endX, int destCol) {
		Debug.Log("MoveColumSecToLeft  col[" + srcCol + "]-[" + startX + "," + endX + "] to destCol=" + destCol);
		// Walks the inclusive range from endX down to startX, giving each cube the same row in
		// destCol and starting its move. It then clears the source cell in both _cubeData and
		// _data before calling FallOneLevel on that cell, and skips empty cells.
		for (int i = endX; i>=startX; i--) {
			if (_cubeData[i,srcCol] == null) continue;
			GameCube moveFruit = _cubeData[i,srcCol].GetComponent(typeof(GameCube)) as GameCube;		
			moveFruit.SetGameCoordinate(i, destCol);
			moveFruit.StartMove(1f);
	
			_cubeData[i,srcCol] = null;
			_data[i,srcCol] = 0;
			
			FallOneLevel(i, srcCol);
		}
	}
	
	/// <summary>
	/// Any coordinate outside the grid counts as not empty. Inside the grid, a cell is empty only
	/// if its _data value is 0, it has no background wall and HaveCubeWithTarget reports nothing.
	/// </summary>
	public bool IsEmptyBlock(int xCo, int yCo) {
		if (xCo < 0 || xCo >= row) {
			return false;
		}
		if (yCo < 0 || yCo >= colum) {
			return false;
		}
		
		//don't have cube
		if (_data[xCo, yCo] == 0 
		    && !StageManager.GetInstance().BackgroundBlockWall(xCo,yCo)  
		    && !HaveCubeWithTarget(xCo, yCo)) {
			return true;
		} else {
			return false;
		}
	}
	
	public bool IsEmyptColum(int col, int startX, int endX) {
		if (col<0 || col >= colum) {
			return false;
		}
		
		// Both ends must lie in the visible window [_currentWindowStartRow,
		// _currentWindowStartRow+VIEW_WINDOW_SIZE_ROW). For example, with a start of 10 and a size
		// of 9, only rows 10 to 18 pass. If startX is greater than endX, the loop below never runs
		// and the method returns true.
		if (startX<_currentWindowStartRow || startX >= _currentWindowStartRow+VIEW_WINDOW_SIZE_ROW) {
			return false;
		}
		
		if (endX<_currentWindowStartRow || endX >= _currentWindowStartRow+VIEW_WINDOW_SIZE_ROW) {
			return false;
		}
		
		
		for (int i = startX; i<=endX; i++) {
			if (!IsEmptyBlock(i,col)) {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Rejects cells that are off the grid, have no script, or hold a chained, bug or egg cube. Of
	/// the rest, only cube types up to 7 qualify.
	/// </summary>
	public bool IsValidStar(int xCo, int yCo) {
		if (xCo<0 || xCo>=row) {
			return false;
		}
		if (yCo<0 || yCo >= colum) {
			return false;
		}
		
		if (cubesScriptReflection[xCo,yCo] == null) {
			return false;
		}
		
		if (cubesScriptReflection[xCo,yCo].IsChained()) {
			return false;
		}
		
		if (cubesScriptReflection[xCo,yCo].IsBugCube()) {
			return false;
		}
		
		if (cubesScriptReflection[xCo,yCo].IsEggCube()) {
			return false;
		}
		
		if (cubesScriptReflection[xCo,yCo].GetCubeType()<= 7) {
			return true;
		} else {
			return false;
		}
	}
	
	public void CheckPigDuplicate() {
		if (StageManager.GetInstance().StageMode != BLOCKS_POWER_COLUM) {
			return;
		}
		
		if (HavePigs()) {
			return;
		}
		
		// Caps the spawn at the number of pigs still needed, with a maximum of 3. With PigTarget
		// 10 and PigNum 8, 8+3 exceeds 10, so num is 2. With PigNum 5, num is 3. If PigNum has
		// reached the target, num is 0 or less and nothing spawns.
		int num = 0;
		if (StageManager.GetInstance().PigNum+3 > StageManager.GetInstance().PigTarget) {
			num = StageManager.GetInstance().PigTarget - StageManager.GetInstance().PigNum;
		} else {
			num = 3;
		}
		
		int ang_col, ang_row;
		for (int i = 0;i<num;i++) {
			GameObject go = GetARandomFruit(out ang_col,out ang_row);
			GameCube cube = go.GetComponent(typeof(GameCube)) as GameCube;
	
			// Lowers the chosen fruit by 20 local units and retypes it to 65, so that
			// StartMoveSlow animates it back into place.
			cube.transform.localPosition = new Vector3(cube.transform.localPosition.x, cube.transform.localPosition.y-20f, cube.transform.localPosition.z);
			cube.SetCubeType(65, false);
			cube.StartMoveSlow();
		}
	}
	
	public void CheckSunOutput() {
		// Covers the whole grid rather than only the window. Each sun background cell sends one
		// MagicPower effect to each of its eight neighbours that passes IsValidFruit.
		for (int i = 0; i<row; i++) {
			for (int j = 0; j<colum; j++) {
				if (StageManager.GetInstance().BackgroundSun(i,j)) {
					for (int m=i-1;m<=i+1;m++) {
						for (int n= j-1; n<=j+1;n++) {
							if (!IsValidFruit(m,n)) continue;
							if (m==i&&n==j) continue;
							GameObject effect = GameObject.Instantiate(magicPowerPiecePrefab) as GameObject;
							effect.transform.parent = _gamePanel.transform;
							effect.name = "MagicPower";
							effect.transform.localPosition = GetCubePosition(i,j);
							effect.transform.localScale = new Vector3(1f,1f,1f);
														
							// Builds the vector from the neighbour to the sun and turns it into a
							// Z rotation. Atan only returns -90 to 90 degrees, so a negative x
							// needs the extra -180. For example, (10,10) gives 45, while (-10,10)
							// gives -45-180 = -225. When x is 0, the float division gives
							// ±infinity and Atan yields ±90.
							Vector3 targetPos =effect. transform.localPosition- GetCubePosition(m,n);
							if (targetPos.x>=0){
								effect.transform.Rotate(new Vector3(0,0,1),Mathf.Atan(targetPos.y/targetPos.x)*180f/Mathf.PI);	
							} else {
								effect.transform.Rotate(new Vector3(0,0,1),Mathf.Atan(targetPos.y/targetPos.x)*180f/Mathf.PI-180);	
							}
							
							
							KingBoosterPowerPieceScript effectScript = effect.GetComponent(typeof(KingBoosterPowerPieceScript)) as KingBoosterPowerPieceScript;
							effectScript.TargetPos = GetCubePosition(m,n);
							effectScript.PowerFlag = 6;
							// The effect script receives the neighbour's position and its cube
							// object as its target.
							effectScript.CubeObj = _cubeData[m,n];
						}
					}
				}
			}
		}
	}
	
	public void CheckBombCounter() {
		// Collects all bomb cubes first and then calls UpdateBombCounter on each one. It returns
		// early when no bombs are found.
		ArrayList bombs = new ArrayList();
		foreach (GameObject go in allCubes) {
			GameCube script = go.GetComponent(typeof(GameCube)) as GameCube;
			if (script.IsBombCube()) {
				bombs.Add(go);
			}
		}
		
		if (bombs.Count <=0) return;
		
		int i,j;
		
		for (int k = 0; k<bombs.Count; k++) {
			GameCube script = (bombs[k] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
			i = script.GetCOX();
			j = script.GetCOY();
			script.UpdateBombCounter();
		}
	}
	
	public void CheckFruitsMoving() {
		// Clearing the flag consumes it, so later calls do nothing until it is set again.
		if (!_checkFruitsMovingFlag) return;
		_checkFruitsMovingFlag = false;
		
		CheckBugDuplicate();
		
		CheckSpreadIceSpread();
		
		CheckArrowMove();
		
		CheckColorTypeChange();
		
		CheckMuskMove();

		CheckSandMove();
		
		CheckDMuskJump();
		
		CheckPiggyJump();
		
		CheckSunOutput();
		
		CheckBombCounter();
		
		// Bomb3 stages stop here, so their trapped fruits never move.
		if (StageManager.GetInstance().StageMode == BLOCKS_POWER_BOMB3) {
			return;
		}
		
		GameCube script;
		int n;
		
		if (_trappedFruit1 != null)
		{
			script = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
			// Random.Range(1,5) yields 1 to 4, which picks the first direction: 1 is y-1, 2 is
			// x+1, 3 is y+1 and 4 is x-1. The loop tries the directions cyclically, so starting
			// from 3 the order is 3, 4, 1, 2. Setting k to 10 stops the loop after the first
			// successful move. If no direction is possible, the fruit stays put.
			n = UnityEngine.Random.Range(1,5);
			for (int k = 0; k<4; k++) {
				switch (n) {
				case 1:
					if (CheckFruitCanMoveTo(script.GetCOX(), script.GetCOY()-1)) {
						MoveFruitsTo(_trappedFruit1, script.GetCOX(), script.GetCOY()-1);
						k = 10;
					}
					
					break;
				case 2:
					if (CheckFruitCanMoveTo(script.GetCOX()+1, script.GetCOY())) {
						MoveFruitsTo(_trappedFruit1, script.GetCOX()+1, script.GetCOY());
						k = 10;
					}
					
					break;
				case 3:
					if (CheckFruitCanMoveTo(script.GetCOX(), script.GetCOY()+1)) {
						MoveFruitsTo(_trappedFruit1, script.GetCOX(), script.GetCOY()+1);
						k = 10;
					}					
					break;
				case 4:
					if (CheckFruitCanMoveTo(script.GetCOX()-1, script.GetCOY())) {
						MoveFruitsTo(_trappedFruit1, script.GetCOX()-1, script.GetCOY());
						k = 10;
					}	
					break;
				}
				n++;
				if (n>4) n = 1;
			}
		}
		
		// Applies the same random-direction attempt to the second trapped fruit, independently of
		// the first.
		if (_trappedFruit2 != null)
		{
			script = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
			n = UnityEngine.Random.Range(1,5);
			for (int k = 0; k<4; k++) {
				switch (n) {
				case 1:
					if (CheckFruitCanMoveTo(script.GetCOX(), script.GetCOY()-1)) {
						MoveFruitsTo(_trappedFruit2, script.GetCOX(), script.GetCOY()-1);
						k = 10;
					}
					
					break;
				case 2:
					if (CheckFruitCanMoveTo(script.GetCOX()+1, script.GetCOY())) {
						MoveFruitsTo(_trappedFruit2, script.GetCOX()+1, script.GetCOY());
						k = 10;
					}
					
					break;
				case 3:
					if (CheckFruitCanMoveTo(script.GetCOX(), script.GetCOY()+1)) {
						MoveFruitsTo(_trappedFruit2, script.GetCOX(), script.GetCOY()+1);
						k = 10;
					}					
					break;
				case 4:
					if (CheckFruitCanMoveTo(script.GetCOX()-1, script.GetCOY())) {
						MoveFruitsTo(_trappedFruit2, script.GetCOX()-1, script.GetCOY());
						k = 10;
					}	
					break;
				}
				n++;
				if (n>4) n = 1;
			}
		}
	}
	
	/// <summary>
	/// Ignores cells outside the window, empty cells and cube types above 7. The cube becomes a
	/// power cube before DestroyMe runs, so it is destroyed as a power cube.
	/// </summary>
	private void ChangeToPowerCubeAndInvoke(int xCo, int yCo) {
		if (xCo<_currentWindowStartRow || xCo>=_currentWindowStartRow+VIEW_WINDOW_SIZE_ROW) {
			return;
		}
		if (yCo<0 || yCo >= colum) {
			return;
		}
		
		if (_cubeData[xCo, yCo]==null) return;
		GameCube fc = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		
		if (fc.GetCubeType() > 7 ) return;
		
		fc.ChangeToPowerCube(1, true);
		fc.PowerFruitsLiveOneStepFlag = true;
		fc.DestroyMe(0, true);
	}
	
	/// <summary>
	/// Only acts on cells inside the view window and column range. It shows the bomb effects and
	/// then calls InvokePowerGemEx on the same cell.
	/// </summary>
	private void InvokeBombPowerAt(int xCo, int yCo) {
		if (xCo<_currentWindowStartRow || xCo>=_currentWindowStartRow+VIEW_WINDOW_SIZE_ROW) {
			return;
		}
		if (yCo<0 || yCo >= colum) {
			return;
		}
		
		DisplayBombPowerParticle(xCo, yCo);
		
		InvokePowerGemEx(xCo, yCo, 1, null, -1);
	}
	
	/// <summary>
	/// Does not check bounds, so callers must pass a valid cell. It spawns a star burst and then a
	/// splash named "powerTag" under _powerPanel at the cell's position.
	/// </summary>
	public void DisplayBombPowerParticle(int xCo, int yCo) {
		//播放特效
		GameObject particle = GameObject.Instantiate(bombPowerStarBurstPrefab) as GameObject;
		particle.transform.parent = _powerPanel.transform;
		particle.transform.localPosition = GetCubePosition(xCo, yCo);
		particle.transform.localPosition = new Vector3(particle.transform.localPosition.x,
					particle.transform.localPosition.y,
					particle.transform.localPosition.z);
		particle.transform.localScale = new Vector3(1f,1f,1f);
		
		particle = GameObject.Instantiate(bombSplashPrefab) as GameObject;
		particle.name = "powerTag";
		particle.transform.parent = _powerPanel.transform;
		particle.transform.localPosition = GetCubePosition(xCo, yCo);
		particle.transform.localPosition = new Vector3(particle.transform.localPosition.x,
					particle.transform.localPosition.y,
					particle.transform.localPosition.z);
		
		particle.transform.localScale = new Vector3(1f,1f,1f);
		
		BombPowerScript script = particle.GetComponent(typeof(BombPowerScript)) as BombPowerScript;
		// The splash's BombPowerScript is given a TargetMatrix of 3.
		script.TargetMatrix = 3;
	}
}
