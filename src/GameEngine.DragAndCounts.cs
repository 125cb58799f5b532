/*
 * Turns a drag gesture into a cube swap after a long chain of gate checks, and handles cleanup
 * when special cubes leave the board. The drag path starts from the pressed cell and picks the
 * neighbour from the direction code. It then rejects blocked or busy targets, records super bomb
 * and power cube pairings, and hands off to Switch. The removal handlers clear the cell in _data
 * and call FallOneLevel, and some of them walk up the column through empty cells. Counting helpers
 * scan allCubes, and the cell lookups either scan allCubes or read the reflection arrays,
 * depending on _userCubesReflection.
 */
using UnityEngine;
using System;

public partial class GameEngine : MonoBehaviour
{
	public void NotifyCubeDragged (int xCo, int yCo, int direction, GameObject cube)
 	{		
		// The swap target starts at the pressed cube's cell, not at xCo/yCo, and the direction
		// switch below moves it by one cell.
		int tx = _pressedCubeX;
		int ty = _pressedCubeY;
		// Fixed to false, so the Debug.Log branches never run; OutputLog still records every
		// rejection reason.
		bool debug=false;
 		
		if(!_gamePlaying || _loseAnimingFlag){
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged _gamePlaying");	
			}
			
			OutputLog("GameEngine NotifyCubeDragged _gamePlaying");
			return;
		}
		// With no moves left the drag is refused. A lose check runs only when one is not already
		// pending, and the braceless inner if means GameLosePending fires only when CheckLose also
		// returns true.
		if(StageManager.GetInstance().StageMoves<=0)
		{
			if(!StageManager.GetInstance().IsPendingCheckLose())
				if(StageManager.GetInstance().CheckLose())
			{
				GameLosePending();				
			}
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged StageMoves<0");
			}
			OutputLog("GameEngine NotifyCubeDragged StageMoves<0");
 			return ;
		}
		
		// Only rows inside the visible window, [_currentWindowStartRow, _currentWindowStartRow +
		// VIEW_WINDOW_SIZE_ROW), accept drags; the column range is checked later, for the target
		// only.
		if(xCo<_currentWindowStartRow || xCo>=_currentWindowStartRow+ VIEW_WINDOW_SIZE_ROW){
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged out ViewWindow");	
			}
			OutputLog("GameEngine NotifyCubeDragged out ViewWindow");
			return;
		}
		
		if(victoryAnimingFlag || _victoryDialogAniming){
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged victoryAnimingFlag");	
			}
			OutputLog("GameEngine NotifyCubeDragged victoryAnimingFlag");
			return;
		}
		if(BossAtttacking){
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged  BossAtttacking");	
			}
			OutputLog("GameEngine NotifyCubeDragged  BossAtttacking");
			return;
		}
		if(IsViewWindowMoving()){
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged ViewWindow moving");	
			}
			OutputLog("GameEngine NotifyCubeDragged ViewWindow moving");
			return;
		}
		
		if(_pendingGameLose || _pendingGameVictory || _gamePendingV){
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged _pendingGameVictory");	
			}
			OutputLog("GameEngine NotifyCubeDragged _pendingGameVictory");
			return;
		}	
		
		if(HaveMovingCubes()){
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged HaveMovingCubes");	
			}
			OutputLog("GameEngine NotifyCubeDragged HaveMovingCubes");
			return;			
		}		
		
		if(DestroyingCubes){
			if(debug)
			{
				Debug.Log("GameEngine NotifyCubeDragged DestroyingCubes");
			}
			OutputLog("GameEngine NotifyCubeDragged DestroyingCubes");
			return ;
		}
		
		if(ISDestroying(xCo,yCo)){
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged ISDestroying(xCo,yCo)");	
			}
			OutputLog("GameEngine NotifyCubeDragged ISDestroying(xCo,yCo)");
			return ;
		}		
		if(IsCubeChained(xCo,yCo))
		{
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged BackgroundBlockDChain");	
			}
			OutputLog("GameEngine NotifyCubeDragged BackgroundBlockDChain");
 			return ;
		} 
		
		if(_switching)
		{
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged _switching");	
			}
			
			OutputLog("GameEngine NotifyCubeDragged _switching");
			return ;
		} 
		
		// A lose check also runs here while moves remain, and a pending loss blocks the swap.
		if(StageManager.GetInstance().CheckLose())
		{
			GameLosePending();
			OutputLog("GameEngine NotifyCubeDragged GameLosePending");
 			return ;
		} 
		
		// Direction codes map as 3 to y-1, 4 to y+1, 2 to x-1 and 1 to x+1, and 0 aborts. For
		// example, pressing (4,2) with direction 1 targets (5,2).
		switch (direction)
		{
			case 0:
				if(debug){
					Debug.Log("GameEngine NotifyCubeDragged TOUCH_DIRECTION_NONE");	
				}
				
				OutputLog("GameEngine NotifyCubeDragged TOUCH_DIRECTION_NONE");
				return;
			case 3:
				ty = _pressedCubeY-1;
				break;
			case 4:
				ty = _pressedCubeY+1;
				break;
			case 2:
				tx = _pressedCubeX-1;
				break;
			case 1:
				tx = _pressedCubeX+1;
				break;
		}
		
		
		// The target must also fall inside the visible row window. For example, with start row 3
		// and window size 9, tx=12 is rejected.
		if(tx<_currentWindowStartRow || tx>=_currentWindowStartRow+VIEW_WINDOW_SIZE_ROW)
		{
			OutputLog("GameEngine NotifyCubeDragged tx="+tx+",_currentWindowStartRow");
			OutputLog("GameEngine NotifyCubeDragged _pressedCubeX="+_pressedCubeX+",_pressedCubeY="+_pressedCubeY);
			
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged tx="+tx+",_currentWindowStartRow");
				
				Debug.Log("GameEngine NotifyCubeDragged _pressedCubeX="+_pressedCubeX+",_pressedCubeY="+_pressedCubeY);
			}
			return;
		}
		
		if(ty<0 || ty>=colum)
		{	
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged tx<0");	
			}
			
			OutputLog("GameEngine NotifyCubeDragged tx<0");
			return;
		}
		
		// A negative type in _data marks a cell that cannot take part in a swap.
		if(_data[tx,ty]<0)
		{
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged _data[tx,ty]<0");	
			}
			
			OutputLog("GameEngine NotifyCubeDragged _data[tx,ty]<0");
			return;
		}
		if(_cubeData[tx,ty]==null)
		{
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged _cubeData[tx,ty]==null");	
			}
			
			OutputLog("GameEngine NotifyCubeDragged _cubeData[tx,ty]==null");
			return;
		}
		
		if(IsCubeChained(tx,ty))
		{
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged BackgroundBlockDChain(tx,ty)");	
			}
			
			OutputLog("GameEngine NotifyCubeDragged BackgroundBlockDChain(tx,ty)");
			return;
		}
		
		GameCube targetCubeScript = _cubeData[tx,ty].GetComponent(typeof(GameCube)) as GameCube;
		// A target that is moving, falling, being destroyed or covered cannot be swapped into.
		if(targetCubeScript.IsMoving() || targetCubeScript.IsFalling() || targetCubeScript.IsDestroying() || targetCubeScript.Covered)
		{			
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged targetCubeScript.Covered");	
			}
			
			OutputLog("GameEngine NotifyCubeDragged targetCubeScript.Covered");
			return ;
		} 		
		
		if(targetCubeScript.IsNonDraggableCube()){
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged targetCubeScript.IsEnemyCube()");	
			}
			
			OutputLog("GameEngine NotifyCubeDragged targetCubeScript.IsEnemyCube()");
			return ;
			
		}
		
		GameCube cubeScript = cube.GetComponent (typeof(GameCube)) as GameCube;
		// Each drag direction is mapped to a border side code (3 to 1, 4 to 2, 2 to 4, 1 to 3).
		// When CheckFrameBorder reports a border on that side, the dragged cube plays a hint with
		// that code and no swap happens.
		switch(direction){
		case 3:
			if(CheckFrameBorder(xCo,yCo,1)){								
				cubeScript.ShowHintSniff(1,1);
				return;
			}						
		break;
		case 4:
			if(CheckFrameBorder(xCo,yCo,2))
			{				
				cubeScript.ShowHintSniff(2,1);	
				return;
			}						
		break;
		case 2:
			if(CheckFrameBorder(xCo,yCo,4))
			{					
				cubeScript.ShowHintSniff(4,1);
				return;
			}						
		break;
		case 1:
			if(CheckFrameBorder(xCo,yCo,3))
			{				
				cubeScript.ShowHintSniff(3,1);	
				return;
			}						
		break;
		}
		
		if(cubeScript.IsNonDraggableCube()){
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged cubeScript.IsEnemyCube()");	
			}
			
			OutputLog("GameEngine NotifyCubeDragged cubeScript.IsEnemyCube()");
			return ;
			
		}
		if(ISDestroying(tx,ty))
		{
			if(debug){
				Debug.Log("GameEngine NotifyCubeDragged ISDestroying(tx,ty)");	
			}
			
			OutputLog("GameEngine NotifyCubeDragged ISDestroying(tx,ty)");
			return ;
		}	
		
		// Stored trapped-target state is reset before the super bomb blocks below may set the
		// trapped fruit flags again.
		ResetStoreTrappedTargetsEx();
		
		// A super bomb is never swapped with a diamond cube, whichever of the two is dragged.
		if(cubeScript.IsPowerSuperBomb())
		{
			if(targetCubeScript.IsDiamondCube()){
				if(debug){
					Debug.Log("GameEngine NotifyCubeDragged targetCubeScript.IsDiamondCube()");	
				}
				
				OutputLog("GameEngine NotifyCubeDragged targetCubeScript.IsDiamondCube()");
				return ;
			}
		}	
		
		if(targetCubeScript.IsPowerSuperBomb())
		{
			if(cubeScript.IsDiamondCube()){
				if(debug){
					Debug.Log("GameEngine NotifyCubeDragged cubeScript.IsDiamondCube()");	
				}
				
				OutputLog("GameEngine NotifyCubeDragged cubeScript.IsDiamondCube()");
				return ;
			}
		}
		
		
		// When the dragged cube is a super bomb, the cube in the target cell becomes its target.
		// Its type and power type are kept, and a trapped fruit flag is raised if the type matches
		// either trapped fruit type.
		if(cubeScript.IsPowerSuperBomb())
		{
			_superBombTargetCube = _cubeData[tx,ty];
			_superBombTargetCubeType = targetCubeScript.GetCubeType();
			_superTargetCubeScript = targetCubeScript;
			if(_superBombTargetCubeType==_trappedFruit1Type)
				_trapped1FruitSelected=true;
			if(_superBombTargetCubeType==_trappedFruit2Type)
				_trapped2FruitSelected=true;
			
			_superBombTargetPowerType = targetCubeScript.GetPowerType();
		}
		
		
		
		// tmp keeps the dragged cube's script while cubeScript briefly points at the target cell's
		// cube. If both cubes are super bombs, this second block overwrites the first and the
		// dragged cube becomes the stored target.
		GameCube tmp = cubeScript;
		cubeScript = _cubeData[tx,ty].GetComponent(typeof(GameCube)) as GameCube;
		if(cubeScript.IsPowerSuperBomb()){			
			_superBombTargetCube = cube ;
			Debug.Log("GameEngine   NotfiyCubeDragged   store target cube 2");
			_superBombTargetCubeType = tmp.GetCubeType();
			_superTargetCubeScript = tmp;
			if(_superBombTargetCubeType==_trappedFruit1Type)
				_trapped1FruitSelected=true;
			if(_superBombTargetCubeType==_trappedFruit2Type)
				_trapped2FruitSelected=true;
			_superBombTargetPowerType = tmp.GetPowerType();
			Debug.Log("NotifycubeDragged 1   store targetcube  enter   power type="+tmp.GetPowerType());						
		}				
		
		// cubeScript is restored to the dragged cube, and its type and object are written back
		// into its own cell so the grids match it before Switch runs.
		cubeScript = cube.GetComponent (typeof(GameCube)) as GameCube;
		
		_data[xCo,yCo] = cubeScript.GetCubeType(); 
		_cubeData[xCo,yCo] = cube;
		
		// Both power types are always recorded. The scripts are stored only when both cubes are
		// power cubes; otherwise _powerCubeScript1/2 keep their earlier values.
		if(cubeScript.IsPowerCube() && targetCubeScript.IsPowerCube())
		{
			_powerCubesCombine = true;
			_powerCubeType1 = cubeScript.GetPowerType();
			_powerCubeType2 = targetCubeScript.GetPowerType();			
			_powerCubeScript1 = cubeScript;
			_powerCubeScript2 = targetCubeScript;
		}
		else			
		{
			_powerCubesCombine = false;
			_powerCubeType1 = cubeScript.GetPowerType();
			_powerCubeType2 = targetCubeScript.GetPowerType();
		}

	
		// The drag origin is kept in _lastDragX/_lastDragY, and the match-tracking state is reset:
		// the hint is hidden, scoreFactor goes back to 1 and the drag is marked as not yet
		// matched.
		_lastDragX = xCo;
		_lastDragY = yCo;
		ResetBackgroundBlockFlags();

		GameHint.GetInstance().Hide();
		lastMatchTime = System.DateTime.Now;
		
		scoreFactor = 1;
		
		_userDragFlag = true;
		_userDragMatched = false;		
		
		if(debug){
			Debug.Log("NotifyCubeDragged swich cueb leave  playing="+_gamePlaying+", pause="+_gamePause);	
		}
		OutputLog("NotifyCubeDragged swich cueb leave  playing="+_gamePlaying+", pause="+_gamePause);
		
		BugDestroyed=false;
		SpreadIceDestroyed=false;
		
		// Switch runs last, after every flag above is set, so the swap logic sees the fresh drag
		// state.
		Switch(tx,ty);
 	}
	
	/// <summary>
	/// 蘑菇掉落
	/// </summary>
	public void NotifyMushroomDestroyed(int xCo,int yCo,int lastX,int lastY){
		// Clears the cell, then checks whether the cell one row lower in index (xCo-1) is inside
		// the window, is not a wall, is not fixed, holds no cube object and has type 0.
		_data[xCo,yCo] = 0;
		if(xCo>_currentWindowStartRow && 
			!StageManager.GetInstance().BackgroundBlockWall(xCo-1,yCo) &&
			!IsCubeFixed(xCo-1,yCo)&&
			!HaveCubeWithTarget(xCo-1,yCo)&&
			_data[xCo-1,yCo]==0){
			_data[xCo,yCo] = 0;
			FallOneLevel(xCo,yCo);
			int index = 0;
			// Walks toward lower row indices and calls FallOneLevel on each empty, unblocked cell,
			// stopping at the first cell that fails. For example, with xCo=5, window start 2, rows
			// 4 and 3 empty and row 2 filled, FallOneLevel runs for 5, 4 and 3.
			for(int i=xCo-1;i>=_currentWindowStartRow;i--){
				if(_data[i,yCo]==0&&!StageManager.GetInstance().BackgroundBlockWall(i,yCo)&& !IsCubeFixed(i,yCo) && !HaveCubeWithTarget(i,yCo)){
					index++;
					FallOneLevel(i,yCo);
				}else{
					break;
				}
			}
		}else{
			// When the neighbouring cell is blocked or filled, only this cell falls.
			FallOneLevel(xCo,yCo);
		}
	}
	
	/// <summary>
	/// 墙体掉落
	/// </summary>
	public void NotifyWallDestroyed(int xCo,int yCo,int lastX,int lastY){
		// Uses the same column walk as the mushroom handler above, starting from the cleared wall
		// cell.
		_data[xCo,yCo] = 0;
		if(xCo>_currentWindowStartRow && 
			!StageManager.GetInstance().BackgroundBlockWall(xCo-1,yCo) &&
			!IsCubeFixed(xCo-1,yCo)&&
			!HaveCubeWithTarget(xCo-1,yCo)&&
			_data[xCo-1,yCo]==0){
			_data[xCo,yCo] = 0;
			FallOneLevel(xCo,yCo);
			int index = 0;
			for(int i=xCo-1;i>=_currentWindowStartRow;i--){
				if(_data[i,yCo]==0&&!StageManager.GetInstance().BackgroundBlockWall(i,yCo)&& !IsCubeFixed(i,yCo) && !HaveCubeWithTarget(i,yCo)){
					index++;
					FallOneLevel(i,yCo);
				}else{
					break;
				}
			}
		}else{
			FallOneLevel(xCo,yCo);
		}
	}

	/// <summary>
	/// 获取花朵数量
	/// </summary>
	public int GetFlowerNum(){
		GameCube cubescript;
		int num=0;
		// Entries that are null are skipped; every other entry is expected to carry a GameCube
		// component.
		foreach(GameObject cube in allCubes){
			if(cube == null)
				continue;

			cubescript = cube.GetComponent (typeof(GameCube)) as GameCube;
			if(cubescript.IsFlowerCube()){
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// 获取蛋数量
	/// </summary>
	public int GetEggNum(){
		GameCube cubescript;
		int num=0;
		foreach(GameObject cube in allCubes){
			if(cube == null)
				continue;

			cubescript = cube.GetComponent (typeof(GameCube)) as GameCube;
			if(cubescript.IsEggCube()){
				num++;
			}
		}
		return num;
	}
	
	/// <summary>
	/// 获取Musked数量
	/// </summary>
	public int GetMuskNum(){
		GameCube cubescript;
		int num=0;
		foreach(GameObject cube in allCubes){
			if(cube == null)
				continue;

			cubescript = cube.GetComponent (typeof(GameCube)) as GameCube;
			if(cubescript.IsMusked()){
				num++;
			}
		}
		return num;
	}
	
	/// <summary>
	/// 获取Chained数量
	/// </summary>
	public int GetChainedNum(){
		GameCube cubescript;
		int num=0;
		foreach(GameObject cube in allCubes){
			if(cube == null)
				continue;

			cubescript = cube.GetComponent (typeof(GameCube)) as GameCube;
			// A cube counts once if any of the five chain levels is set.
			if(cubescript.IsChain1()|| cubescript.IsChain2() || cubescript.IsChain3() || cubescript.IsChain4() || cubescript.IsChain5()){
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// 获取小猪数量
	/// </summary>
	public int GetPiggyNum(){
		GameCube cubescript;
		int num=0;
		foreach(GameObject cube in allCubes){
			if(cube == null)
				continue;

			cubescript = cube.GetComponent (typeof(GameCube)) as GameCube;
			if(cubescript.IsPiggyCube()){
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// 获取蘑菇数量
	/// </summary>
	public int GetMushroomNum(){
		GameCube cubescript;
		int num=0;
		foreach(GameObject cube in allCubes){
			if(cube == null)
				continue;

			cubescript = cube.GetComponent (typeof(GameCube)) as GameCube;
			if(cubescript.IsMushroomCube()){
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// 获取墨鱼球数量
	/// </summary>
	public int GetBallNum(){
		GameCube cubescript;
		int num=0;
		foreach(GameObject cube in allCubes){
			if(cube == null)
				continue;

			cubescript = cube.GetComponent (typeof(GameCube)) as GameCube;
			if(cubescript.IsBallCube()){
				num++;
			}
		}
		return num;
	}
	
	/// <summary>
	/// 获取泡泡数量
	/// </summary>
	public int GetFoamNum(){
		GameCube cubescript;
		int num=0;
		foreach(GameObject cube in allCubes){
			if(cube == null)
				continue;

			cubescript = cube.GetComponent (typeof(GameCube)) as GameCube;
			if(cubescript.IsFoamCube()){
				num++;
			}
		}
		return num;
	}
	
	/// <summary>
	/// 获取泡泡定身数量
	/// </summary>
	public int GetFoamFixNum(){
		GameCube cubescript;
		int num=0;
		foreach(GameObject cube in allCubes){
			if(cube == null)
				continue;

			cubescript = cube.GetComponent (typeof(GameCube)) as GameCube;
			// IsFoamCubeFix is a separate test from IsFoamCube, so a cube may be counted by one of
			// these two methods and not the other.
			if(cubescript.IsFoamCubeFix()){
				num++;
			}
		}
		return num;
	}
	
	/// <summary>
	/// 获取云墙数量
	/// </summary>
	public int GetCloudWallNum(){
		GameCube cubescript;
		int num=0;
		foreach(GameObject cube in allCubes){
			if(cube == null)
				continue;

			cubescript = cube.GetComponent (typeof(GameCube)) as GameCube;
			if(cubescript.IsCloudWallCube()){
				num++;
			}
		}
		return num;
	}
	
	/// <summary>
	/// 判断指定的位置是否存在cube
	/// </summary>
	private bool HaveCubeWithTargetExChained(int xCo,int yCo)
	{
		// Without reflection, this scans allCubes and matches on GetCOX/GetCOY. Cubes that are
		// non-normal with a target, chained or musked are ignored.
		if(!_userCubesReflection)
		{
			foreach(GameObject _cube in allCubes)
			{
				GameCube cubescript = _cube.GetComponent (typeof(GameCube)) as GameCube;
				if(cubescript.IsNonNormalCubeWithTarget())
					continue;
				if(cubescript.IsChained())
					continue;
				if(cubescript.IsMusked())
					continue;
				
				if(cubescript.GetCOX() == xCo && cubescript.GetCOY() == yCo)
					return true;
			}
			return false;
		}
		
		// In reflection mode, coordinates outside row × colum return false before the arrays are
		// indexed.
		if(xCo<0 || xCo>=row)
			return false;
		if(yCo<0 ||  yCo>=colum)
			return false;
		
		// A positive reflected type means a cube occupies the cell, and that cube is then filtered
		// by the same three tests as the scan.
		if(cubesTypeReflection[xCo,yCo]>0)
		{
			GameCube cubescript = cubesScriptReflection[xCo,yCo];
			if(cubescript.IsNonNormalCubeWithTarget())
				return false;
			if(cubescript.IsChained())
				return false;
			if(cubescript.IsMusked())
				return false;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 获取给定Cube的Y轴位置
	/// </summary>
	/// <returns>
	/// The cube position Y with target.
	/// </returns>
	/// <param name='xCo'>
	/// X co.
	/// </param>
	/// <param name='yCo'>
	/// Y co.
	/// </param>
	float GetCubePosYWithTarget(int xCo,int yCo)
	{
		// Returns the local y of the cube at the cell, raised to at least row*tileHeight -
		// tileHeight/2, or -1 when none is found. For example, with row=9 and tileHeight=80 the
		// floor is 680, so y=500 reports 680 and y=750 reports 750.
		if(!_userCubesReflection)
		{
			foreach(GameObject _cube in allCubes)
			{
			GameCube cubescript = _cube.GetComponent (typeof(GameCube)) as GameCube;
					
				if(cubescript.GetCOX() == xCo && cubescript.GetCOY() == yCo){
					if(cubescript.transform.localPosition.y < row*tileHeight - tileHeight/2)
						return row*tileHeight - tileHeight/2;
					
					return cubescript.transform.localPosition.y;
				}
			}
        	return -1;
		}
		
		if(xCo<0 || xCo>=row)
			return -1;
		if(yCo<0 ||  yCo>=colum)
			return -1;
		
		// The reflection path also needs a non-null script before it reads the transform.
		if(cubesTypeReflection[xCo,yCo]>0 && cubesScriptReflection[xCo,yCo]!=null)
		{
			
			if(cubesScriptReflection[xCo,yCo].transform.localPosition.y < row*tileHeight - tileHeight/2)
				return row*tileHeight - tileHeight/2;
			
			return cubesScriptReflection[xCo,yCo].transform.localPosition.y;
		}
		return -1;
	}
	
	private bool HaveCubeWithTargetExDestroying(int xCo,int yCo)
	{
		// Finds a cube at the cell, ignoring cubes that are non-normal with a target or already
		// being destroyed.
		if(!_userCubesReflection)
		{
			foreach(GameObject _cube in allCubes)
			{
				GameCube cubescript = _cube.GetComponent (typeof(GameCube)) as GameCube;
				if(cubescript.IsNonNormalCubeWithTarget())
					continue;
				if(cubescript.IsDestroying())
					continue;
				
				if(cubescript.GetCOX() == xCo && cubescript.GetCOY() == yCo)
					return true;
			}
			return false;
		}
		
		if(xCo<0 || xCo>=row)
			return false;
		if(yCo<0 ||  yCo>=colum)
			return false;
		
		// The reflection path requires both a positive type and a non-null script before it
		// applies the two filters.
		if(cubesTypeReflection[xCo,yCo]>0 && cubesScriptReflection[xCo,yCo]!=null)
		{
			GameCube cubescript = cubesScriptReflection[xCo,yCo];
			if(cubescript.IsNonNormalCubeWithTarget())
				return false;
			if(cubescript.IsDestroying())
				return false;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 获取Cube的Y轴位置
	/// </summary>
	/// <returns>
	/// The cube position Y with target ex.
	/// </returns>
	/// <param name='xCo'>
	/// X co.
	/// </param>
	/// <param name='yCo'>
	/// Y co.
	/// </param>
	public float GetCubePosYWithTargetEx(int xCo,int yCo)
	{
		// Same lookup as GetCubePosYWithTarget, but it returns the raw local y with no floor; -1
		// again means no cube.
		if(!_userCubesReflection)
		{
			foreach(GameObject _cube in allCubes)
			{
				GameCube cubescript = _cube.GetComponent (typeof(GameCube)) as GameCube;
				
				if(cubescript.GetCOX() == xCo && cubescript.GetCOY() == yCo)
					return cubescript.transform.localPosition.y;
			}
			return -1;
		}
		
		if(xCo<0 || xCo>=row)
			return -1;
		if(yCo<0 ||  yCo>=colum)
			return -1;
		
		if(cubesTypeReflection[xCo,yCo]>0 && cubesScriptReflection[xCo,yCo]!=null)
		{
			GameCube cubescript = cubesScriptReflection[xCo,yCo];
			return cubescript.transform.localPosition.y;
		}
		return -1;
	}
	
	/// <summary>
	/// 判断指定的Cube是否存在Target
	/// </summary>
	/// <returns>
	/// The cube with target.
	/// </returns>
	/// <param name='xCo'>
	/// X co.
	/// </param>
	/// <param name='yCo'>
	/// Y co.
	/// </param>
	private bool HaveCubeWithTarget(int xCo,int yCo)
	{
		// The broadest occupancy test here: only cubes that are non-normal with a target are
		// ignored. The column walks in the removal handlers use it to stop at cells that still
		// hold a cube object.
		if(!_userCubesReflection)
		{
			foreach(GameObject _cube in allCubes)
			{
				GameCube cubescript = _cube.GetComponent (typeof(GameCube)) as GameCube;
				if(cubescript.IsNonNormalCubeWithTarget())
					continue;
				
				if(cubescript.GetCOX() == xCo && cubescript.GetCOY() == yCo)
					return true;
			}
			return false;
		}
		
		if(xCo<0 || xCo>=row)
			return false;
		if(yCo<0 ||  yCo>=colum)
			return false;
		
		// In reflection mode, a positive type is taken as occupied; the script is read without a
		// null test.
		if(cubesTypeReflection[xCo,yCo]>0)
		{
			GameCube cubescript = cubesScriptReflection[xCo,yCo];
			if(cubescript.IsNonNormalCubeWithTarget())
				return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// 设定检测是否可以切换
	/// </summary>
	public void NotifyPendingCheckIfCanSwitch()
	{
		// Raises the pending switch check and sets _pendingCheckFrameIndex back to 0, so its frame
		// count starts over on each call.
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex=0;
	}
	
	/// <summary>
	/// 墨鱼球掉落
	/// </summary>
	public void NotifyBallDestroyed (int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		// The cube leaves allCubes before NotifyDestroyCubes is called, so the counting helpers no
		// longer see it.
		_data[xCo,yCo] = 0;
		allCubes.Remove (cube);		
		GetInstance().NotifyDestroyCubes(xCo,yCo,cube);
		
		// Only this one cell falls, with no column walk, and a switch check is then queued the
		// same way NotifyPendingCheckIfCanSwitch does it.
		FallOneLevel(xCo,yCo);
		
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}

	/// <summary>
	/// 蘑菇雷掉落
	/// </summary>
	public void NotifyMushroomDestroyed (int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		// Unlike the four-argument overload, this one also removes the cube object and reports the
		// destruction before running the column walk.
		_data[xCo,yCo] = 0;
		allCubes.Remove(cube);		
		GetInstance().NotifyDestroyCubes(xCo,yCo,cube);
		if(xCo>_currentWindowStartRow && 
			!StageManager.GetInstance().BackgroundBlockWall(xCo-1,yCo) &&
			!IsCubeFixed(xCo-1,yCo)&&
			!HaveCubeWithTarget(xCo-1,yCo)&&
			_data[xCo-1,yCo]==0){
			_data[xCo,yCo] = 0;
			FallOneLevel(xCo,yCo);
			int index = 0;
			for(int i=xCo-1;i>=_currentWindowStartRow;i--){
				if(_data[i,yCo]==0&&!StageManager.GetInstance().BackgroundBlockWall(i,yCo)&& !IsCubeFixed(i,yCo) && !HaveCubeWithTarget(i,yCo)){
					index++;
					FallOneLevel(i,yCo);
				}else{
					break;
				}
			}
		}else{
			FallOneLevel(xCo,yCo);
		}
	}
	
	public void NotifyBugDestroyed (int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		// Removes and reports the bug cube, then drops the column with the same walk as the
		// mushroom handler.
		_data[xCo,yCo] = 0;
		allCubes.Remove(cube);		
		GetInstance().NotifyDestroyCubes(xCo,yCo,cube);
		if(xCo>_currentWindowStartRow && 
			!StageManager.GetInstance().BackgroundBlockWall(xCo-1,yCo) &&
			!IsCubeFixed(xCo-1,yCo)&&
			!HaveCubeWithTarget(xCo-1,yCo)&&
			_data[xCo-1,yCo]==0){
			_data[xCo,yCo] = 0;
			FallOneLevel(xCo,yCo);
			int index = 0;
			for(int i=xCo-1;i>=_currentWindowStartRow;i--){
				if(_data[i,yCo]==0&&!StageManager.GetInstance().BackgroundBlockWall(i,yCo)&& !IsCubeFixed(i,yCo) && !HaveCubeWithTarget(i,yCo)){
					index++;
					FallOneLevel(i,yCo);
				}else{
					break;
				}
			}
		}else{
			FallOneLevel(xCo,yCo);
		}
	}

	/// <summary>
	/// 怪物掉落
	/// </summary>
	public void NotifyEnemyDestroyed (int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		// Same steps as the ball handler: clear, remove, report, drop one cell, then queue a
		// switch check.
		_data[xCo,yCo] = 0;
		allCubes.Remove (cube);		
		GetInstance().NotifyDestroyCubes(xCo,yCo,cube);
		FallOneLevel(xCo,yCo);
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}
	
	/// <summary>
	/// 蛋的成长
	/// </summary>
	public void NotifyEggGrowedAt (int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		// An out-of-range last position is replaced by the current cell. The test accepts values
		// from 0 to row and 0 to colum inclusive, so lastX=-1 resets both values to xCo and yCo.
		if(lastX<0 || lastX>row){
			lastX = xCo;
			lastY = yCo;
		}
		if(lastY<0 || lastY>colum){
			lastX = xCo;
			lastY = yCo;
		}
	}

	public void NotifyTrappedCubeDestroyed (int xCo, int yCo,GameCube cube, int lastX, int lastY)
	{
		// CheckDestroyTypeWall runs with the destroyed cube's type on the four orthogonal
		// neighbours of the last position (lastX, lastY), not of xCo/yCo.
		CheckDestroyTypeWall(lastX-1,lastY,cube.GetCubeType());
		CheckDestroyTypeWall(lastX+1,lastY,cube.GetCubeType());
		CheckDestroyTypeWall(lastX,lastY-1,cube.GetCubeType());
		CheckDestroyTypeWall(lastX,lastY+1,cube.GetCubeType());		
	}
}
