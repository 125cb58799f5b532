/*
 * Spawns one-off effect prefabs under the game panel, usually with a sound effect, and keeps the
 * board bookkeeping in step as cubes are born, move, change type, fall and are destroyed. Two
 * grids are involved: _cubeData holds the cube GameObject per cell, while cubesTypeReflection and
 * cubesScriptReflection hold a type number and the GameCube script per cell, with 0 meaning empty.
 * Those two arrays change only through the Notify calls, which clear a cell only when the cube
 * named still owns it. The remaining methods answer board queries, such as whether a column can
 * still feed cubes downward or a cube may slide in diagonally.
 */
using UnityEngine;
using System;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Levels 1 to 5 each pick their own prefab and place it the same way; any other level spawns
	/// nothing, and no sound is played here.
	/// </summary>
	public void PlayMushroomDowngradeEffect1(Vector3 worldPos,int mushroomLevel)
    {
        GameObject tempGameObj;

        switch (mushroomLevel)
        {
            case 1:
                tempGameObj = Instantiate(mushroomDowngradePrefab1) as GameObject;
                tempGameObj.transform.parent = _gamePanel.transform;
                tempGameObj.transform.localScale = new Vector3(1, 1, 1);
                // The effect sits 0.1 lower on z than the given point, so it is not at the same
                // depth as the cube it marks; for worldPos (2,3,0) it lands at (2,3,-0.1).
                tempGameObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
                break;

            case 2:
                tempGameObj = Instantiate(mushroomDowngradePrefab2) as GameObject;
                tempGameObj.transform.parent = _gamePanel.transform;
                tempGameObj.transform.localScale = new Vector3(1, 1, 1);
                tempGameObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
                break;

            case 3:
                tempGameObj = Instantiate(mushroomDowngradePrefab3) as GameObject;
                tempGameObj.transform.parent = _gamePanel.transform;
                tempGameObj.transform.localScale = new Vector3(1, 1, 1);
                tempGameObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
                break;

            case 4:
                tempGameObj = Instantiate(mushroomDowngradePrefab4) as GameObject;
                tempGameObj.transform.parent = _gamePanel.transform;
                tempGameObj.transform.localScale = new Vector3(1, 1, 1);
                tempGameObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
                break;

            case 5:
                tempGameObj = Instantiate(mushroomDowngradePrefab5) as GameObject;
                tempGameObj.transform.parent = _gamePanel.transform;
                tempGameObj.transform.localScale = new Vector3(1, 1, 1);
                tempGameObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
                break;

            default:
                break;
        }
    }

	public void PlayMushroomDowngradeEffect(Vector3 worldPos)
	{	
		GameObject tempGameObj = Instantiate(mushroomDowngradePrefab)as GameObject;
		tempGameObj.transform.parent = _gamePanel.transform;
		tempGameObj.transform.localScale = new Vector3(1,1,1);
		tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
		// After the world placement the effect is moved half a tile along the panel's local x and
		// y; with tileWidth 80 and tileHeight 60 that adds (40,30) to its local position.
		tempGameObj.transform.localPosition = new Vector3(tempGameObj.transform.localPosition.x + tileWidth / 2,tempGameObj.transform.localPosition.y + tileHeight / 2,tempGameObj.transform.localPosition.z);

		MusicManager.GetInstance().PlaySE(Music_type.GameCubeKill, 100, 4);
	}

	public void PlayBowlingBallDropEffect(Vector3 worldPos)
	{	
		GameObject tempGameObj = Instantiate(bowlingBallDropPrefab)as GameObject;
		tempGameObj.transform.parent = _gamePanel.transform;
		tempGameObj.transform.localScale = new Vector3(1,1,1);
		tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
		
		MusicManager.GetInstance().PlaySE(Music_type.GameBlockFall, 100, 4);
	}	

	public void PlayBowlingBreakEffect(Vector3 worldPos)
	{	
		GameObject tempGameObj = Instantiate(bowlingBreakPrefab)as GameObject;
		tempGameObj.transform.parent = _gamePanel.transform;
		tempGameObj.transform.localScale = new Vector3(1,1,1);
		tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
		
		MusicManager.GetInstance().PlaySE(Music_type.GameBlockFall, 100, 4);
	}    	

	public void PlayPanDropEffect(Vector3 worldPos,int lv)
	{	
        GameObject tempGameObj;

        // The level maps to prefabs in reverse order: lv 1 uses panDropEffectPrefab_6 and lv 5
        // uses panDropEffectPrefab_2, while 6 and any other value fall through to
        // panDropEffectPrefab_1.
        switch (lv)
        {
            case 1:
                tempGameObj = Instantiate(panDropEffectPrefab_6) as GameObject;
                tempGameObj.transform.parent = _gamePanel.transform;
                tempGameObj.transform.localScale = new Vector3(1,1,1);
                tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
                break;

            case 2:
                tempGameObj = Instantiate(panDropEffectPrefab_5) as GameObject;
                tempGameObj.transform.parent = _gamePanel.transform;
                tempGameObj.transform.localScale = new Vector3(1,1,1);
                tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
                break;

            case 3:
                tempGameObj = Instantiate(panDropEffectPrefab_4) as GameObject;
                tempGameObj.transform.parent = _gamePanel.transform;
                tempGameObj.transform.localScale = new Vector3(1,1,1);
                tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
                break;

            case 4:
                tempGameObj = Instantiate(panDropEffectPrefab_3) as GameObject;
                tempGameObj.transform.parent = _gamePanel.transform;
                tempGameObj.transform.localScale = new Vector3(1,1,1);
                tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
                break;

            case 5:
                tempGameObj = Instantiate(panDropEffectPrefab_2) as GameObject;
                tempGameObj.transform.parent = _gamePanel.transform;
                tempGameObj.transform.localScale = new Vector3(1,1,1);
                tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
                break;

            case 6:
            default:
                tempGameObj = Instantiate(panDropEffectPrefab_1) as GameObject;
                tempGameObj.transform.parent = _gamePanel.transform;
                tempGameObj.transform.localScale = new Vector3(1,1,1);
                tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
                break;
        }
		// The sound is outside the switch, so it plays for every lv, including unexpected values.
		MusicManager.GetInstance().PlaySE(Music_type.GameBlockFall, 100, 4);
	}    

	public void PlayPanBreakEffect(Vector3 worldPos)
	{	
		GameObject tempGameObj = Instantiate(panBreakEffectPrefab)as GameObject;
		tempGameObj.transform.parent = _gamePanel.transform;
		tempGameObj.transform.localScale = new Vector3(1,1,1);
		tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);

		MusicManager.GetInstance().PlaySE(Music_type.GameBlockFall, 100, 4);
	}
	public void PlayBearDropEffect(Vector3 worldPos)
	{	
		GameObject tempGameObj = Instantiate(bearDropEffectPrefab)as GameObject;
		tempGameObj.transform.parent = _gamePanel.transform;
		tempGameObj.transform.localScale = new Vector3(1,1,1);
		tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
		MusicManager.GetInstance().PlaySE(Music_type.GameCubeBomb, 100, 4);
	}

	public void PlayEggyDowngradeEffect(Vector3 worldPos)
	{	
		GameObject tempGameObj = Instantiate(eggyDowngradePrefab)as GameObject;
		tempGameObj.transform.parent = _gamePanel.transform;
		tempGameObj.transform.localScale = new Vector3(1,1,1);
		tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
		MusicManager.GetInstance().PlaySE(Music_type.GameBlockFall, 100, 4);
	}    	

	public void PlayEggDowngradeEffect(Vector3 worldPos)
	{		
		GameObject tempGameObj = Instantiate(eggDowngradePrefab)as GameObject;
		tempGameObj.transform.parent = _gamePanel.transform;
		tempGameObj.transform.localScale = new Vector3(1,1,1);
		tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
		MusicManager.GetInstance().PlaySE(Music_type.GameBlockFall, 100, 4);
	}

	public void PlayEnemyDowngradeEffect(Vector3 worldPos)
	{	
		GameObject tempGameObj = Instantiate(enemyDowngradePrefab)as GameObject;
		tempGameObj.transform.parent = _gamePanel.transform;
		tempGameObj.transform.localScale = new Vector3(1,1,1);
		tempGameObj.transform.position = new Vector3(worldPos.x,worldPos.y,worldPos.z - 0.1f);
		MusicManager.GetInstance().PlaySE(Music_type.GameBlockFall, 100, 4);
	}    

	public void PlayPiggyDowngradeEffect(Vector3 worldPos, int magicIndex)
	{	
		GameObject tempGameObj;
        if (magicIndex == 1)
        {
            tempGameObj = Instantiate(piggyDowngradePrefab1) as GameObject;
        }
        else if (magicIndex == 2)
        {
            tempGameObj = Instantiate(piggyDowngradePrefab2) as GameObject;
        }
        else
        {
            // Only magicIndex 1 or 2 produces an effect; any other value leaves before any
            // spawning, placement or sound.
            return;
        }
        tempGameObj.transform.parent = _gamePanel.transform;
        tempGameObj.transform.localScale = new Vector3(1, 1, 1);
        tempGameObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
        MusicManager.GetInstance().PlaySE(Music_type.GameBlockFall, 100, 4);
	}    

	// lets the neighbouring special cubes react when a cube at this position is destroyed
	private void CheckDestroyTypeWall(int xCo,int yCo, int cubeType)
	{
		// Rows below the current window start or past the grid, and columns off the board, are
		// ignored, so no neighbour handler sees an off-board cell.
		if(xCo < _currentWindowStartRow || xCo >= row)
			return;
		if(yCo < 0 || yCo >= colum)
			return;
		
		// Every handler receives the same cell and runs in this fixed order; cubeType is passed on
		// only to the handlers whose reaction depends on what kind of cube was destroyed.
		DestroyEnemyWithTarget(xCo,yCo);
		DestroyBugWithTarget(xCo,yCo);
		GrowFlowerWithTarget(xCo,yCo,cubeType);
		GrowUFOWithTarget(xCo,yCo);
		GrowWasherWithTarget(xCo,yCo);
		GrowEggyWithTarget(xCo,yCo);
        GrowBallSpotWithTarget(xCo,yCo);
        GrowEggyPotWithTarget(xCo,yCo);
        GrowBowlingWithTarget(xCo, yCo);
        GrowBearWithTarget(xCo, yCo);
        GrowPanWithTarget(xCo, yCo,cubeType);
        GrowPumpkinWithTarget(xCo, yCo);
        IncreaseFruitsOutputWithTarget(xCo,yCo);
        GrowHoneyPotWithTarget(xCo, yCo);
        DestroyMushroomWithTarget(xCo, yCo);
        DestroyFoamWithTarget(xCo, yCo, cubeType);
        DestroyCandyBoxWithTarget(xCo, yCo,cubeType);
        DestroyCandyPotWithTarget(xCo, yCo,cubeType);
        GrowHatWithTarget(xCo, yCo,cubeType);
        GrowWindmillWithTarget(xCo, yCo,cubeType);
        DestroyCloudKeyWithTarget(xCo, yCo);
        DestroyCloudCube6WithTarget(xCo, yCo);
        DestroyCloudWallWithTarget(xCo, yCo);
        DestroyMuskWithTarget(xCo, yCo);
	}

	// actually [row,column] mean you index it by [y,x] instead of [x,y]
	private void UpdateCubeObject(int xCo,int yCo)
	{
		;
	}

	// move downward function
	public void NotifyFalling(int xCo, int yCo, GameObject cube)
	{
		// Out-of-grid coordinates are ignored here, unlike NotifyDestroying, which indexes
		// directly.
		if(xCo < 0 || xCo >= row)
			return;
		if(yCo < 0 || yCo >= colum)
			return;
		
		// The slot is cleared only if it still holds this very cube, so a cube that has already
		// moved into the cell is not wiped by a stale notice.
		if(cube.Equals(_cubeData[xCo,yCo]))
		{
			_cubeData[xCo,yCo] = null;
		}
	}

	public void NotifyDestroying(int xCo, int yCo, GameObject cube)
	{
		// No range check is made, so callers must pass in-grid coordinates or the array access
		// throws.
		_data[xCo,yCo] = -1;
	}
	
	// useless now
	private void birthOneCube(int colum)
	{
		
	}

	// useless now
	private void birthOneCubeDo(int colum)
	{
		
	}

	
	private void AddFalling(GameObject obj)
	{
		// Entries are added without a presence check, so the same object can be listed more than
		// once.
		fallingCubes.Add(obj);
	}

	private void RemoveFalling(GameObject obj)
	{
		// Removing an object that is not listed is a no-op.
		if(fallingCubes.Contains(obj))
		{
			fallingCubes.Remove(obj);
		}
	}

	//  special effect because the cubes are slippery
	// from bottom center
	private bool CanSlideFromRight(int xCo,int yCo)
	{
		// The upper limits are row-1 and colum-1 because the diagonal neighbour at (xCo+1, yCo+1)
		// is also read.
		if(xCo < 0 || xCo >= row - 1)
			return false;
		if(yCo < 0 || yCo >= colum - 1)
			return false;
		
		// Neither the target cell nor the diagonal source cell may be a background wall or hold a
		// fixed cube.
		if(StageManager.GetInstance().BackgroundBlockWall(xCo,yCo) ||
		   IsCubeFixed(xCo,yCo))
		{
			return false;
		}
		if(StageManager.GetInstance().BackgroundBlockWall(xCo+1,yCo+1) ||
		   IsCubeFixed(xCo+1,yCo+1))
		{
			return false;
		}
		
		// A slide is reported only when DoNotHaveCubesAbove says false for the source cell,
		// meaning that cell or the column above it can still supply a cube.
		if(DoNotHaveCubesAbove(xCo+1,yCo+1))
			return false;
		
		return true;
	}
	//  special effect because the cubes are slippery
	// from bottom center
	private bool CanSlideFromLeft(int xCo,int yCo)
	{		
		if(xCo < 0 || xCo >= row - 1)
			return false;
		// The lower column limit is 1 because this mirror case reads the diagonal neighbour at
		// (xCo+1, yCo-1).
		if(yCo < 1 || yCo >= colum)
			return false;
		
		if(StageManager.GetInstance().BackgroundBlockWall(xCo,yCo) ||
		   IsCubeFixed(xCo,yCo))
		{
			return false;
		}
		if(StageManager.GetInstance().BackgroundBlockWall(xCo+1,yCo-1) ||
		   IsCubeFixed(xCo+1,yCo-1))
		{
			return false;
		}
		
		if(DoNotHaveCubesAbove(xCo+1,yCo-1))
			return false;
		
		return true;
	}

	public GameObject GetCubeWithTarget(int xCo, int yCo)
	{
		// Linear scan of allCubes by each cube's own coordinates; the first match wins and null
		// comes back when none match, so the cost grows with the number of cubes.
		foreach(GameObject go in allCubes)
		{
			GameCube gsccript = go.GetComponent(typeof(GameCube)) as GameCube;
			if(gsccript.GetCOX() == xCo && gsccript.GetCOY() == yCo)
			{
				return go;
			}
		}
		return null;
	}

	public bool DoNotHaveCubesUp(int xCo, int yCo)
	{
		// Cells outside the visible window or off the board count as having nothing beyond them,
		// so the answer is true.
		if(xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
			return true;
		if(yCo < 0 || yCo >= colum)
			return true;
		
		// Only background walls are checked, not cubes: any non-wall cell between the row above
		// and the window's top returns false. With window start 10 and size 9, xCo 17 checks row
		// 18 alone and xCo 18 checks nothing and returns true.
		for(int i = xCo + 1; i < (CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW); i ++)
		{
			if(!StageManager.GetInstance().BackgroundBlockWall(i,yCo))
			{
				return false;
			}
		}
		return true;
	}

	public bool DoNotHaveCubesDown(int xCo, int yCo)
	{
		if(xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
			return true;
		if(yCo < 0 || yCo >= colum)
			return true;
		
		// Walks from the row below down to the window start; the first non-wall cell makes the
		// answer false.
		for(int i = xCo - 1; i >= CurrentWindowStartRow; i --)
		{
			if(!StageManager.GetInstance().BackgroundBlockWall(i,yCo))
			{
				return false;
			}
		}
		return true;
	}

	public bool DoNotHaveCubesRight(int xCo, int yCo)
	{
		if(xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
			return true;
		if(yCo < 0 || yCo >= colum)
			return true;
		
		// Same test along the row, over columns yCo+1 to colum-1.
		for(int i = yCo + 1; i < colum; i ++)
		{
			if(!StageManager.GetInstance().BackgroundBlockWall(xCo,i))
			{
				return false;
			}
		}
		return true;
	}

	public bool DoNotHaveCubesLeft(int xCo, int yCo)
	{
		if(xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
			return true;
		if(yCo < 0 || yCo >= colum)
			return true;
		// Same test along the row, over columns yCo-1 down to 0.
		for(int i = yCo - 1; i >= 0; i --)
		{
			if(!StageManager.GetInstance().BackgroundBlockWall(xCo,i))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Tells whether nothing can come down into this cell from its column; unlike the
	/// Up/Down/Left/Right family, off-board input returns false here.
	/// </summary>
	private bool DoNotHaveCubesAbove(int xCo, int yCo)
	{
		int backX;
		int backY;
		bool DEBUG = false;
		if(DEBUG)
			Debug.Log("DoNotHaveCubesAbove   enter [" + xCo + "," + yCo + "]");
		bool willReturn = true;
		if(xCo < 0 || xCo >= row)
		{
			return false;
		}
		if(yCo < 0 || yCo >= colum)
		{
			return false;
		}
		// When BackgroundFrameVolumOut reports a linked cell for the next row up, a fallable cube
		// there means something can still arrive, so the answer is false.
		if(StageManager.GetInstance().BackgroundFrameVolumOut(xCo+1,yCo,out backX,out backY))
		{
			if(IsFallableCube(backX,backY))
			{
				return false;
			}
		}
		// A wall or fixed cube in the cell itself, or a cube already present in it, also gives
		// false.
		if(StageManager.GetInstance().BackgroundBlockWall(xCo,yCo) ||
		   IsCubeFixed(xCo,yCo))
		{
			if(DEBUG)
				Debug.Log("DoNotHaveCubesAbove  FALSE  wall block");
			return false;
		}
		if(HaveCubeWithTargetExChained(xCo,yCo))
		{
			if(DEBUG)
				Debug.Log("DoNotHaveCubesAbove  FALSE  HaveCubeWithTarget");
			return false;
		}
		bool fetchWallAlready = false;
		// Climbs the column one row at a time; each step first looks for a cube, then for a
		// fallable cube in the linked cell, then for a blocker, then for a diagonal slide.
		for(int i = xCo + 1; i < (row); i ++)
		{
			
			// if an abstacle in-between exists, we have reason to believe the cube can not move down
			if(HaveCubeWithTargetExChained(i,yCo))
			{
				if(DEBUG)
					Debug.Log("DoNotHaveCubesAbove  HaveCubeWithTarget [" + i + "," + yCo + "]");
				return false;
			}
			
			if(StageManager.GetInstance().BackgroundFrameVolumOut(i+1,yCo,out backX,out backY))
			{
				if(IsFallableCube(backX,backY))
				{
					return false;
				}
			}
			// Reaching a wall or fixed cube ends the search with true, because nothing past that
			// blocker can pass down through it.
			if(StageManager.GetInstance().BackgroundBlockWall(i,yCo) ||
		   	  IsCubeFixed(i,yCo))
			{
				return true;
			}
			// A cell that could be refilled by a diagonal slide counts as a supply, so the answer
			// is false.
			if(CanSlideFromLeft(i,yCo) || CanSlideFromRight(i,yCo))
			{
				if(DEBUG)
					Debug.Log("DoNotHaveCubesAbove  FALSE  CanSlideFromLeft or right");
				return false;
			}
		}
		
		// Running off the top of the grid without finding a cube or a blocker gives true.
		return true;
		
	}

	// this method is used to update the cube type reflection 2-d array
	// this methos is complementary with the others method 
	public void NotifyDestroyCubes(int xCo, int yCo, GameObject cube)
	{
		bool DEBUG =false;
		if(xCo == 0 && yCo == 1)
		{
			DEBUG = false;
		}
		if(xCo == 0 && yCo == 6)
		{
			DEBUG = false;
		}
		if(DEBUG)
			Debug.Log("NotifyDestroyCubes  [" + xCo + "," + yCo + "]"
		           + "   enter  cubesTypeReflection[xCo,yCo]=" + cubesTypeReflection[xCo,yCo]);
		// A type value of 0 or less marks an empty cell, which is left alone.
		if(cubesTypeReflection[xCo,yCo]  > 0)
		{
			// Only the cube recorded for the cell may clear it; if another cube has taken the cell
			// since, both arrays keep the newer occupant.
			if(cube.Equals(cubesScriptReflection[xCo,yCo].gameObject))
			{
				if(DEBUG)
					Debug.Log("NotifyDestroyCubes  [" + xCo + "," + yCo + "] set to null");
				cubesTypeReflection[xCo,yCo] = 0;
				cubesScriptReflection[xCo,yCo] = null;
			}
		}
		
		if(DEBUG)
			Debug.Log("NotifyDestroyCubes  [" + xCo + "," + yCo + "]"
			     + "   leave  cubesTypeReflection[xCo,yCo]=" + cubesTypeReflection[xCo,yCo]);
	}

	public void NotifyCubeBirth(GameObject cube, int cubeType, int xCo, int yCo)
	{
		bool DEBUG = false;
		if(DEBUG)
			Debug.Log("NotifyCubeBirth  [" + xCo +   "," + yCo + "] set to cube"
		          + "  row=" + row);
		
		// Overwrites whatever was recorded in the cell, without checking for an earlier occupant.
		cubesTypeReflection[xCo,yCo] = cubeType;
		cubesScriptReflection[xCo,yCo] = cube.GetComponent(typeof(GameCube)) as GameCube;
	}

	public void NotifyMoveCubes(int lastX, int lastY, GameObject cube, int cubeType, int xCo, int yCo)
	{
		bool DEBUG = false;
		if(xCo == 0 && yCo == 1)
		{
			DEBUG = false;
		}
		if(xCo == 0 && yCo == 6)
		{
			DEBUG = false;
		}
		
		// A negative lastX or lastY means there is no previous cell to clear; otherwise the old
		// cell is emptied only if it still names this cube.
		if(lastX >= 0 && lastY >= 0 && cubesTypeReflection[lastX,lastY]>0)
		{
			if(cube.Equals(cubesScriptReflection[lastX,lastY].gameObject))
			{
				if(DEBUG)
					Debug.Log("NotifyMoveCubes  [" + lastX +   "," + lastY + "] set to null");
				cubesTypeReflection[lastX,lastY] = 0;
				cubesScriptReflection[lastX,lastY] = null;
			}
		}
		if(DEBUG)
			Debug.Log("NotifyMoveCubes  [" + xCo +   "," + yCo + "] set to cube");
		
		// The new cell is written after the old one is cleared, so a move onto the same cell still
		// ends with the cube recorded, e.g. from (3,2) to (3,2).
		cubesTypeReflection[xCo,yCo] = cubeType;
		cubesScriptReflection[xCo,yCo] =cube.GetComponent(typeof(GameCube)) as GameCube;
		if(DEBUG)
			Debug.Log("NotifyMoveCubes  leave  [" + xCo +   "," + yCo + "]"
              + "  cubesTypeReflection[xCo,yCo]=" + cubesTypeReflection[xCo,yCo]);
	}

	public void NotifyCubeTypeChange(int xCo, int yCo, GameObject cube, int cubeType)
	{
		bool DEBUG = false;
		if(xCo == 0 && yCo == 1)
		{
			DEBUG = false;
		}
		if(xCo == 0 && yCo == 6)
		{
			DEBUG = false;
		}
		if(DEBUG)
			Debug.Log("NotifyCubeTypeChange  [" + xCo +   "," + yCo + "] set to cube");
		// Only the type number changes; the recorded script reference for the cell is kept as it
		// is.
		cubesTypeReflection[xCo,yCo] = cubeType;
	}

	public GameCube GetCubeScriptWithTarget(int xCo, int yCo)
	{
		if(xCo < 0 || xCo >= row)
			return null;
		if(yCo < 0 || yCo >= colum)
			return null;
		
		// Reads the GameObject grid _cubeData, not the reflection arrays, so the two can disagree
		// while cubes are in motion.
		if(_cubeData[xCo,yCo] == null)
			return null;
		GameCube cubeScript = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
		return cubeScript;
	}

	/// <summary>
	/// Returns the same result as GetCubeScriptWithTarget: null for off-board or empty cells,
	/// otherwise the cell's GameCube.
	/// </summary>
	public GameCube ResetRotateCubeScriptWithTarget(int xCo, int yCo)
	{
		if(xCo < 0 || xCo >= row)
			return null;
		if(yCo < 0 || yCo >= colum)
			return null;
		
		if(_cubeData[xCo,yCo] == null)
			return null;
		GameCube cubeScript = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
		return cubeScript;
	}

	private bool CubeValid(int xCo, int yCo)
	{
		if(xCo < 0 || xCo >= row)
			return false;
		if(yCo < 0 || yCo >= colum)
			return false;
		
		if(_cubeData[xCo,yCo] == null)
			return false;
		GameCube cubeScript = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
		// A cube counts as usable only when it is in range, present, neither moving nor being
		// destroyed, and not fixed.
		if(cubeScript.IsMoving() || cubeScript.IsDestroying())
			return false;
		if(cubeScript.IsFixedCube())
			return false;
		return true;
	}
	
	private bool IsDiamondCube(int xCo, int yCo)
	{
		if(xCo < _currentWindowStartRow || xCo >= row)
			return false;
		if(yCo < 0 || yCo >= colum)
			return false;
		
		// Uses the reflection arrays; an empty entry (0 or less) is not a match.
		if(cubesTypeReflection[xCo,yCo] <= 0)
			return false;
		GameCube cubeScript = cubesScriptReflection[xCo,yCo];
		// The recorded script must still report this same cell as its coordinates, so an entry
		// that points to a cube now elsewhere is rejected.
		if(cubeScript.GetCOX() != xCo || cubeScript.GetCOY() != yCo)
			return false;
		if(cubeScript.IsMoving() )
			return false;
		// Only a settled cube whose GetCubeType returns 64 is reported as true.
		if(cubeScript.GetCubeType() == 64)
		{
			return true;
		}
		
		
		return false;
	}
}
