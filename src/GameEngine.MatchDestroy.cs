/*
 * Resolves matched cells on a board grid indexed [x,y], where x is limited to a scrolling window
 * of VIEW_WINDOW_SIZE_ROW rows starting at _currentWindowStartRow. The code also drives the visual
 * side effects around those matches. DestroyCubeByMatch runs once per matched cell with a
 * matchType of 1 or 2. It combines the cube's MatchRowFlag and MatchColumFlag, set by earlier
 * calls, with FormRowMatch and FormColumMatch to decide whether the cell is promoted, kept or
 * destroyed. The IsCubeOfType family reads cubesScriptReflection and cubesTypeReflection, with
 * _data for the type, while destruction and power tips read _cubeData. UpdateAllCubesPowerTips
 * groups same-type cubes by flood fill and shows one hint per group; the remaining methods set up
 * mud, tear down background objects, and spawn victory particles and diamond shadow hints.
 */
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Processes one matched cell and returns the cube's OutputNum when its type is at most 7 and
	/// the stage gathers that type, else 0. Cells that are out of the grid, outside the window or
	/// empty return 0; an empty cell over a blank background block turns it gold first. matchType 1
	/// checks MatchColumFlag and FormColumMatch and then sets MatchRowFlag; matchType 2 is the
	/// mirror. When crossed is true, both flags stay untouched and no promotion happens.
	/// </summary>
	private int DestroyCubeByMatch(int xCo,int yCo,int delayFrames,GameCube lastScript,int matchType,bool crossed = false)
	{
        int ret = 0;
		if( xCo < 0 || xCo >= row )
			return 0;
		if( yCo < 0 || yCo >= colum )
			return 0;
		if( xCo < _currentWindowStartRow || xCo >= (_currentWindowStartRow+VIEW_WINDOW_SIZE_ROW))
			return 0;
		bool logFlag = false;
		if( logFlag )
		   Debug.Log("DestroyCubeByMatch  ["+ xCo +"," + yCo +"] enter   matchType="+matchType);
		if( logFlag )
		   Debug.Log("DestroyCubeByMatch  ["+ xCo +"," + yCo +"]    crossed="+crossed);
		
		int rowMaxNum = 1;
		int first_x,first_y,k;
		int lastRowMaxNum,lastColumMaxNum;
		int type = _data[xCo,yCo];
		{
			// Counts the unbroken same-type run through the cell along the row index into
			// lastRowMaxNum, then along the column index into lastColumMaxNum; first_x and first_y
			// track the lowest index of each run.
			k = xCo-1;
			while( k >= _currentWindowStartRow )
			{
				if( IsCubeOfType(k,yCo,_data[xCo,yCo]) )
				{
					rowMaxNum++;
					first_x = k;
				}
				else
				{
					k = -1;
				}
				k--;
			}
			
			k = xCo +1;
			while( k < (_currentWindowStartRow + VIEW_WINDOW_SIZE_ROW) )
			{
				if( IsCubeOfType(k,yCo,_data[xCo,yCo]) )
				{
					rowMaxNum++;					
				}
				else
				{
					k = 100;
				}
				k++;
			}
			lastRowMaxNum = rowMaxNum;
			rowMaxNum = 1;
			first_y = yCo;
			k = yCo -1;
			while( k >= 0 )
			{
				if( IsCubeOfType(xCo,k,_data[xCo,yCo]) )
				{
					rowMaxNum++;
					first_y = k;
				}
				else
				{
					k = -1;
				}
				k--;
			}
			
			k = yCo +1;
			while( k < colum )
			{
				if( IsCubeOfType(xCo,k,_data[xCo,yCo]) )
				{
					rowMaxNum++;					
				}
				else
				{
					k = 100;
				}
				k++;
			}
			lastColumMaxNum = rowMaxNum;
		}
		
		
			
		// An empty cell still affects the background: a blank background block under it becomes
		// gold, exactly as in DestroyCube.
		if( _cubeData[xCo,yCo] == null )
		{
            if (StageManager.GetInstance().BackgroundBlockBlank(xCo, yCo))
            {
                StageManager.GetInstance().SetBackgroundGold(xCo, yCo);
            }
			return 0;
		}
		GameCube cuescript = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
			if( logFlag )
			   Debug.Log("DestroyCubeByMatch  ["+ xCo +"," + yCo +"]   cuescript.RowMatch="+cuescript.MatchRowFlag);
			if( logFlag )
			   Debug.Log("DestroyCubeByMatch  ["+ xCo +"," + yCo +"]   cuescript.ColumMatch="+cuescript.MatchColumFlag);
				if( cuescript.GetCubeType() <= 7
				   && StageManager.GetInstance().IsCubeTypeInGather(cuescript.GetCubeType()) )
				{
					ret = cuescript.OutputNum;	 
				}
				if( cuescript.IsPowerCube() )
				{
				}
				else
				{
					// Only non-power cubes are rescored: with scoreFactor 3, FruitScore becomes
					// 100 + 30 = 130. Power cubes keep their existing score.
					cuescript.FruitScore = 100 + 10 * scoreFactor;
				}
				cuescript.LastEggScript = lastScript;
		// The cube already carries the flag of a match along the other axis, so this cell lies
		// where two matches cross.
		if( ((matchType == 1)&&(cuescript.MatchColumFlag))
		   || ((matchType == 2) && (cuescript.MatchRowFlag)) )
		{			
			{
				if( crossed == false )
				{
				    // When both flags are already set, nothing happens here, so a repeat visit
				    // does not promote the cube a second time.
				    if (cuescript.MatchRowFlag && cuescript.MatchColumFlag)
				    {
				    }
				    else
				    {
					    // Promotion plays sound effect 41 and sets PowerToBeFlag with
					    // PowerToBeType 1. It then calls PowerGenBulletFromTo, with this cube as
					    // the last argument, for each contiguous same-type neighbour on all four
					    // sides.
					    MusicManager.GetInstance().PlaySE(41, 100, 4);
					    cuescript.PowerToBeFlag = true;
					    cuescript.PowerToBeType = 1;
					    k = xCo + 1;
					    while (k < CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
					    {
						    if (IsCubeOfType(k, yCo, _data[xCo, yCo]))
						    {
							    PowerGenBulletFromTo(k, yCo, cuescript);
						    }
						    else
						    {
							    // Setting k to 100 (or to -1 in the downward scans) acts as a
							    // break at the first rejected cell, because k++ makes it 101; this
							    // holds only while the loop bound is at most 101.
							    k = 100;
						    }
						    k++;
					    }
					    k = xCo - 1;
					    while (k >= CurrentWindowStartRow)
					    {
						    if (IsCubeOfType(k, yCo, _data[xCo, yCo]))
						    {
							    PowerGenBulletFromTo(k, yCo, cuescript);
						    }
						    else
						    {
							    k = -1;
						    }
						    k--;
					    }
					    k = yCo + 1;
					    while (k < colum)
					    {
						    if (IsCubeOfType(xCo, k, _data[xCo, yCo]))
						    {
							    PowerGenBulletFromTo(xCo, k, cuescript);
						    }
						    else
						    {
							    k = 100;
						    }
						    k++;
					    }
					    k = yCo - 1;
					    while (k >= 0)
					    {
						    if (IsCubeOfType(xCo, k, _data[xCo, yCo]))
						    {
							    PowerGenBulletFromTo(xCo, k, cuescript);
						    }
						    else
						    {
							    k = -1;
						    }
						    k--;
					    }

                    }
				}
			}
		}
		else if( ((matchType == 1)&&(FormColumMatch(xCo,yCo)))
		   || ((matchType == 2) && (FormRowMatch(xCo,yCo))) )
		{
		}
		else
		{
			// If FormColumMatch or FormRowMatch finds a run of 3 through the cell on the other
			// axis, the cube is kept alive instead. Because the flag set below is the one the
			// opposite matchType checks, a later call for that axis takes the crossing branch. In
			// every other case the cube is destroyed here after delayFrames.
			if( logFlag )
			   Debug.Log("DestroyCubeByMatch  ["+ xCo +"," + yCo +"]   DestroyMeNormal");
			{
				cuescript.DestroyMeNormal(delayFrames);
			}
		}

		// The flag is set after the branch decision, so a call never sees its own flag; only a
		// call with the other matchType reacts to it.
		if( crossed == false )
		{
			if( matchType == 1 )
			{
				cuescript.MatchRowFlag = true;
			}
			else if( matchType == 2 )
			{
				cuescript.MatchColumFlag = true;
			}
		}
        return ret;
		
	}
	/// <summary>
	/// Counts the same-type run through (xCo,yCo) along the column index, starting at 1 for the
	/// cell itself, and returns true at 3 or more. Example: same-type cells at y 2, 3 and 4, called
	/// at y 3, give 1 + 1 + 1 = 3, so the result is true.
	/// </summary>
	private bool FormRowMatch(int xCo,int yCo)
	{
		int rowMaxNum = 1;
		int i;
		bool logFlag = false;
		if( logFlag )
		   Debug.Log("FormRowMatch ["+ xCo +"," + yCo +"]  enter");
		if( xCo < CurrentWindowStartRow || xCo > (CurrentWindowStartRow+VIEW_WINDOW_SIZE_ROW) )
			return false;
		if( yCo < 0 || yCo >= colum )
			return false;
		// Each scan stops at the first cell IsCubeOfType rejects, so a same-type cell beyond a gap
		// is never added to the run.
		i = yCo+1;
		while( i < colum )
		{
			if( IsCubeOfType(xCo,i,_data[xCo,yCo]) )
			{
				rowMaxNum++;
			}
			else
			{
				i = 100;
			}
			i++;
		}
		i = yCo - 1;
		while( i >= 0 )
		{
			if( IsCubeOfType(xCo,i,_data[xCo,yCo]) )
			{
				rowMaxNum++;
			}
			else
			{
				i = -1;
			}
			i--;
		}
		if( logFlag )
		   Debug.Log("FormRowMatch ["+ xCo +"," + yCo +"]  num="+rowMaxNum);
		if(rowMaxNum >= 3)
		{			
			return true;
		}
		return false;
	}
	/// <summary>
	/// The count starts at 1 to include the cell itself, so a run of 3 or longer cells along the
	/// row index is a match.
	/// </summary>
	private bool FormColumMatch(int xCo,int yCo)
	{		
		int rowMaxNum = 1;
		int i;
		bool logFlag = false;
		if( logFlag )
		   Debug.Log("FormColumMatch ["+ xCo +"," + yCo +"]  enter");
		if( xCo < CurrentWindowStartRow || xCo >= (CurrentWindowStartRow+VIEW_WINDOW_SIZE_ROW) )
			return false;
		if( yCo < 0 || yCo >= colum )
			return false;
		// This scan is clipped to the view window rather than the whole grid, so cells outside the
		// window never lengthen the run.
		i = xCo+1;
		while( i < (CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW) )
		{
			if( IsCubeOfType(i,yCo,_data[xCo,yCo]) )
			{
				rowMaxNum++;
			}
			else
			{
				i = 100;
			}
			i++;
		}
		i = xCo - 1;
		while( i >= CurrentWindowStartRow )
		{
			if( IsCubeOfType(i,yCo,_data[xCo,yCo]) )
			{
				rowMaxNum++;
			}
			else
			{
				i = -1;
			}
			i--;
		}
		if( logFlag )
		   Debug.Log("FormColumMatch ["+ xCo +"," + yCo +"]  num="+rowMaxNum);
		if(rowMaxNum >= 3)
		{			
			return true;
		}
		return false;
	}
	/// <summary>
	/// Destroys one cell with no match bookkeeping and no return value. It uses the same bounds,
	/// window and empty-cell gold handling as DestroyCubeByMatch, then calls DestroyMe with true
	/// after delayFrames.
	/// </summary>
	private void DestroyCube(int xCo,int yCo,int delayFrames = 0)
	{
		if( xCo < 0 || xCo >= row )
			return ;
		if( yCo < 0 || yCo >= colum )
			return ;
		if( xCo < _currentWindowStartRow || xCo >= (_currentWindowStartRow+VIEW_WINDOW_SIZE_ROW))
			return ;
			
		if( _cubeData[xCo,yCo] == null )
		{
            if (StageManager.GetInstance().BackgroundBlockBlank(xCo, yCo))
            {
                StageManager.GetInstance().SetBackgroundGold(xCo, yCo);
            }
			return ;
		}
		GameCube cuescript = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
		if( cuescript.IsPowerCube() )
		{
		}
		else
		{
			cuescript.FruitScore = 100 + 10 * scoreFactor;
		}
		cuescript.DestroyMe(delayFrames,true);
	}
	/// <summary>
	/// A cell matches when its _data equals type or its cube is a bomb of that type. Moving,
	/// super-bomb and musked cubes, and cells whose reflected type is 0 or below, never match.
	/// Unlike IsCubeOfType, this version still accepts destroying egg cubes and applies no
	/// cube-type range filter.
	/// </summary>
	private bool IsCubeOfTypeExDestroying(int xCo,int yCo,int type)
	{
		if( xCo < 0 || xCo >= row )
			return false;
		if( yCo < 0 || yCo >= colum )
			return false;
		if( cubesScriptReflection[xCo,yCo] == null )
			return false;
		
		if( cubesTypeReflection[xCo,yCo] <= 0 )
			return false;
		
		if( cubesScriptReflection[xCo,yCo].IsMoving() )
			return false;
		if( cubesScriptReflection[xCo,yCo].IsPowerSuperBomb() )
		   return false;
		if( cubesScriptReflection[xCo,yCo].IsMusked() )
		   return false;
		return (_data[xCo,yCo] == type)||(cubesScriptReflection[xCo,yCo].IsBombOfCubeType(type));
	}
	
	/// <summary>
	/// Behaves like IsCubeOfTypeExToBeFlag but also rejects chained cubes.
	/// </summary>
	private bool IsCubeOfTypeExChained(int xCo,int yCo,int type)
	{
		if( xCo < 0 || xCo >= row )
			return false;
		if( yCo < 0 || yCo >= colum )
			return false;
		if( cubesScriptReflection[xCo,yCo] == null )
			return false;
		
		if( cubesTypeReflection[xCo,yCo] <= 0 )
			return false;
		
		if( cubesScriptReflection[xCo,yCo].IsMoving() )
			return false;
		if( cubesScriptReflection[xCo,yCo].IsPowerSuperBomb() )
		   return false;
		if( cubesScriptReflection[xCo,yCo].IsEggCube() && cubesScriptReflection[xCo, yCo].IsDestroying())
		   return false;
		if( cubesScriptReflection[xCo,yCo].IsMusked() )
		   return false;
		if( cubesScriptReflection[xCo,yCo].IsChained() )
		   return false;

		return (_data[xCo,yCo] == type)||(cubesScriptReflection[xCo,yCo].IsBombOfCubeType(type));
	}

	/// <summary>
	/// This is the test used by DestroyCubeByMatch, FormRowMatch, FormColumMatch and the promotion
	/// scans. It rejects everything IsCubeOfTypeExToBeFlag rejects, then adds a cube-type range
	/// filter.
	/// </summary>
	private bool IsCubeOfType(int xCo,int yCo,int type)
	{
		if( xCo < 0 || xCo >= row )
			return false;
		if( yCo < 0 || yCo >= colum )
			return false;
		if( cubesScriptReflection[xCo,yCo] == null )
			return false;
		
		if( cubesTypeReflection[xCo,yCo] <= 0 )
			return false;
		
		if( cubesScriptReflection[xCo,yCo].IsMoving() )
			return false;
		if( cubesScriptReflection[xCo,yCo].IsPowerSuperBomb() )
		   return false;
		if( cubesScriptReflection[xCo,yCo].IsEggCube() && cubesScriptReflection[xCo, yCo].IsDestroying())
		   return false;
		if( cubesScriptReflection[xCo,yCo].IsMusked() )
		   return false;
        // Any cube type above 7 fails unless it is 32, 33, 34 or 35. So type 5 and type 33 can
        // still match, while type 8 cannot.
        if( (cubesScriptReflection[xCo, yCo].GetCubeType() != 32)
           && (cubesScriptReflection[xCo, yCo].GetCubeType() != 33)
           && (cubesScriptReflection[xCo, yCo].GetCubeType() != 34)
           && (cubesScriptReflection[xCo, yCo].GetCubeType() != 35)
           && (cubesScriptReflection[xCo, yCo].GetCubeType() > 7))
        {
            return false;
        }

        return (_data[xCo,yCo] == type)||(cubesScriptReflection[xCo,yCo].IsBombOfCubeType(type));
	}
	
	/// <summary>
	/// Identical to IsCubeOfType except that it skips the cube-type range filter.
	/// </summary>
	private bool IsCubeOfTypeExToBeFlag(int xCo,int yCo,int type)
	{
		if( xCo < 0 || xCo >= row )
			return false;
		if( yCo < 0 || yCo >= colum )
			return false;
		if( cubesScriptReflection[xCo,yCo] == null )
			return false;
		
		if( cubesTypeReflection[xCo,yCo] <= 0 )
			return false;
		
		if( cubesScriptReflection[xCo,yCo].IsMoving() )
			return false;
		if( cubesScriptReflection[xCo,yCo].IsPowerSuperBomb() )
		   return false;
		if( cubesScriptReflection[xCo,yCo].IsEggCube() && cubesScriptReflection[xCo, yCo].IsDestroying())
		   return false;
		if( cubesScriptReflection[xCo,yCo].IsMusked() )
		   return false;
		return (_data[xCo,yCo] == type)||(cubesScriptReflection[xCo,yCo].IsBombOfCubeType(type));
	}
	/// <summary>
	/// Returns false for cells outside the grid or without a cube; otherwise it returns the cube's
	/// Trapped flag.
	/// </summary>
	private bool IsTrappedCube(int xCo,int yCo)
	{
		if( xCo < 0 || xCo >= row )
			return false;
		if( yCo < 0 || yCo >= colum )
			return false;
			
		if( _cubeData[xCo,yCo] == null )
			return false;
		GameCube cuescript = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
		if( cuescript.Trapped )
			return true;
		return false;
	}
	
	private void DestroyGameBackground()
	{
        // _backgroundTilePanel is hidden only when _background1Panel exists.
        if (_background1Panel != null)
        {
            _background1Panel.gameObject.SetActive(false);
		    _backgroundTilePanel.gameObject.SetActive(false);
        }
		int childCount = _backgroundPanel.transform.childCount;
		// Destroy takes effect after the current frame's update, so the children stay in place and
		// indexing up to the original childCount visits each one. Children whose names start with
		// NOT are kept.
		for( int i = 0; i < childCount; i ++ )
		{
			if( _backgroundPanel.transform.GetChild(i).name.StartsWith("NOT") == false )
			{
				Destroy(_backgroundPanel.transform.GetChild(i).gameObject);
			}
		}
		DestroyGameTileBackground();
	}
	/// <summary>
	/// Returns "F" when no cube object exists in the cell. There is no bounds check here, so
	/// coordinates outside the arrays throw.
	/// </summary>
	private string GetCubeTypeStringEx(int xCo,int yCo)
	{
		if( _cubeData[xCo,yCo] == null )
			return "F";
		GameCube cuescript = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
		return  cuescript.GetCubeType().ToString();
	}
	public string GetCubeChainType(int xCo,int yCo)
	{
		if( _cubeData[xCo,yCo] == null )
			return "F";
		GameCube cuescript = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
		return  cuescript.GetChainType().ToString();
	}
	/// <summary>
	/// Joins three views of one cell: _data, the cube object's type (or F), and
	/// cubesTypeReflection. When all three are 4, the result reads "4:4:4".
	/// </summary>
	public string GetCubeType(int x, int y)
	{
		return _data[x, y].ToString() + ":" + GetCubeTypeStringEx(x, y) + ":" + cubesTypeReflection[x, y];
	}
	/// <summary>
	/// Reads the same reflection array that the IsCubeOfType family uses, not _cubeData.
	/// </summary>
	public bool	HasCubeObject(int x,int y)
	{
		return cubesScriptReflection[x,y] != null;
	}
	/// <summary>
	/// Clears PowerTipsTargetCube, the visited marker CheckPowerTips depends on, for every cube in
	/// the view window.
	/// </summary>
	public void ResetAllCubesPowerTipsFlag()
	{
		GameCube cuescript;
		for( int i = (_currentWindowStartRow+VIEW_WINDOW_SIZE_ROW-1); i >= _currentWindowStartRow; i-- )
		{
			for( int j = 0; j < colum; j++ )
			{
				if( _cubeData[i,j] == null )
					continue;
				cuescript = _cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube;
				cuescript.PowerTipsFlag = false;
				cuescript.PowerTipsTargetCube = null;
			}
		}
	}
	public void HideAllCubesPowerTips()
	{
		GameCube cuescript;
		for( int i = (_currentWindowStartRow+VIEW_WINDOW_SIZE_ROW-1); i >= _currentWindowStartRow; i-- )
		{
			for( int j = 0; j < colum; j++ )
			{
				if( _cubeData[i,j] == null )
					continue;
				cuescript = _cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube;
				cuescript.HidePowerTips();
			}
		}
	}
	public void UpdateAllCubesPowerTips()
	{
		// This call must come first: CheckPowerTips treats a non-null PowerTipsTargetCube as
		// already counted, so stale targets from the previous update would block the flood fill.
		ResetAllCubesPowerTipsFlag();
		GameCube cuescript;
		int sameBlockNum;
		// Scans the window from its last row down, with columns ascending. The first unvisited
		// cube of a group in this order becomes that group's target.
		for( int i = (_currentWindowStartRow+VIEW_WINDOW_SIZE_ROW-1); i >= _currentWindowStartRow; i-- )
		{
			for( int j = 0; j < colum; j++ )
			{
				if(_cubeData[i,j] == null )
					continue;
				cuescript = _cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube;
				// Cube types above 6 get no tip handling at all.
				if(cuescript.GetCubeType() > 6)
					continue;
				// A non-null target means an earlier cell's flood fill already claimed this cube,
				// so it follows the tip type stored on that target cube.
				if( cuescript.PowerTipsTargetCube != null )
				{
					cuescript.PowerTipsFlag = true;
					if(cuescript.PowerTipsTargetCube.PowerTipsType > 0)
					{
					   cuescript.ShowPowerTips(cuescript.PowerTipsTargetCube.PowerTipsType);
					}
					else
					{
						cuescript.HidePowerTips();
					}
				}
				else
				{
					// For the first cube of a group, the flood fill marks every connected
					// same-type cube, including itself, with this cube as target and returns the
					// group size.
					sameBlockNum = CheckPowerTips(i,j,_data[i,j],cuescript);
					cuescript.PowerTipsTargetBlockNum = sameBlockNum;
					// Thresholds are tested from the largest down, and each is also gated by
					// stage. For example, a group of 10 at stage 3 fails the 11 test and the 9
					// test (which needs stage 4), then passes the 7 test and shows tip 1.
					if(sameBlockNum >= 11 && UserManager.GetInstance().Stage >= 5)
					{
						cuescript.PowerTipsFlag = true;
						cuescript.ShowPowerTips(6);
					}
					else if(sameBlockNum >= 9 && UserManager.GetInstance().Stage >= 4)
					{
						cuescript.PowerTipsFlag = true;
						cuescript.ShowPowerTips(5);
					}
					else if(sameBlockNum >= 7 && UserManager.GetInstance().Stage >= 3)
					{
						cuescript.PowerTipsFlag = true;
						cuescript.ShowPowerTips(1);
					}
					else if(sameBlockNum >=5 && UserManager.GetInstance().Stage >= 2)
					{
						// Random.Range with int arguments excludes the upper bound, so it yields 1
						// or 2 and picks tip 3 or tip 2 about evenly.
						if(Random.Range(1,3)==1)
						{
							cuescript.PowerTipsFlag = true;
							cuescript.ShowPowerTips(3);
						}
						else
						{
							cuescript.PowerTipsFlag = true;
							cuescript.ShowPowerTips(2);
						}
					}
					else
					{
						// Small groups still get the flag but show no tip. So does a start cell
						// the flood fill rejects (a power or musked cube), since its count is 0.
						cuescript.PowerTipsFlag = true;
						cuescript.HidePowerTips();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Recursive four-way flood fill limited to the view window. A cell adds 1 only when it holds a
	/// non-power, non-musked cube whose _data equals type and which has no target yet. Example:
	/// three same-type cubes in an L shape return 3. Recursion depth grows with group size and is
	/// bounded by the window's cell count.
	/// </summary>
	private int CheckPowerTips(int xCo,int yCo,int type,GameCube target)
	{
		int ret = 0;
		if(xCo < _currentWindowStartRow|| xCo >= (_currentWindowStartRow+VIEW_WINDOW_SIZE_ROW) )
			return ret;
		if(yCo < 0 || yCo >= colum )
			return ret;
		if(_cubeData[xCo,yCo] == null )
			return ret;
		GameCube cuescript = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
		if(cuescript.IsPowerCube())
			return ret;
		if(cuescript.IsMusked())
			return ret;
		if(_data[xCo,yCo] != type)
			return ret;
		if(cuescript.PowerTipsTargetCube != null)
			return ret;
		ret++;
		// Marking the cell before the recursive calls stops neighbours from counting it again and
		// prevents endless cycles.
		cuescript.PowerTipsTargetCube = target;
		ret += CheckPowerTips(xCo-1,yCo,type,target);
		ret += CheckPowerTips(xCo+1,yCo,type,target);
		ret += CheckPowerTips(xCo,yCo-1,type,target);
		ret += CheckPowerTips(xCo,yCo+1,type,target);
		return ret;
	}
	
	/// <summary>
	/// For every grid cell, at most one NoCubeMud setting applies, and the first match among 1 to 4
	/// wins. Each FrameMud check then runs independently, so one cell can receive several
	/// SetBackgroundMud calls in order 1 to 4.
	/// </summary>
	private void GamePostInit()
	{
		for(int i = 0;i < row;i ++)
		{
			for(int j = 0;j < colum;j ++)
			{
				if( StageManager.GetInstance().BackgroundBlankNoCubeMud1(i,j) )
				{
					StageManager.GetInstance().SetBackgroundMud1(i,j);
				}
				else if( StageManager.GetInstance().BackgroundBlankNoCubeMud2(i,j) )
				{
					StageManager.GetInstance().SetBackgroundMud2(i,j);
				}
				else if( StageManager.GetInstance().BackgroundBlankNoCubeMud3(i,j) )
				{
					StageManager.GetInstance().SetBackgroundMud3(i,j);
				}
				else if( StageManager.GetInstance().BackgroundBlankNoCubeMud4(i,j) )
				{
					StageManager.GetInstance().SetBackgroundMud4(i,j);
				}
				if( StageManager.GetInstance().BackgroundFrameMud1(i,j) )
				{
					StageManager.GetInstance().SetBackgroundMud1(i,j);
				}
				if( StageManager.GetInstance().BackgroundFrameMud2(i,j) )
				{
					StageManager.GetInstance().SetBackgroundMud2(i,j);
				}
				if( StageManager.GetInstance().BackgroundFrameMud3(i,j) )
				{
					StageManager.GetInstance().SetBackgroundMud3(i,j);
				}
				if( StageManager.GetInstance().BackgroundFrameMud4(i,j) )
				{
					StageManager.GetInstance().SetBackgroundMud4(i,j);
				}
			}
		}
	}

	/// <summary>
	/// Returns true when, in at least one of the four directions, every cell between this one and
	/// the grid edge is a wall. Edge cells qualify at once: for xCo 0 the first loop runs zero
	/// times, foundNotWall stays false, and the method returns true.
	/// </summary>
	private bool IsWallOnBorder(int xCo,int yCo)
	{
		if( xCo < 0 || xCo >= row )
			return false;
		if( yCo < 0 || yCo >= colum )
			return false;
		bool foundNotWall = false;
		for(int i = 0;i < xCo;i ++)
		{
			if(!StageManager.GetInstance().BackgroundWallSingle(i,yCo) )
			{
				foundNotWall = true;
			}
		}
		if(!foundNotWall)
			return true;
		foundNotWall = false;
		for(int i = xCo+1;i < row;i ++)
		{
			if(!StageManager.GetInstance().BackgroundWallSingle(i,yCo) )
			{
				foundNotWall = true;
			}
		}
		if(!foundNotWall)
			return true;
		foundNotWall = false;
		for(int i = 0;i < yCo;i ++)
		{
			if(!StageManager.GetInstance().BackgroundWallSingle(xCo,i) )
			{
				foundNotWall = true;
			}
		}
		if(!foundNotWall)
			return true;
		foundNotWall = false;
		for(int i = yCo+1;i < colum;i ++)
		{
			if(!StageManager.GetInstance().BackgroundWallSingle(xCo,i) )
			{
				foundNotWall = true;
			}
		}
		if(!foundNotWall)
			return true;
		return false;
	}
	
	/// <summary>
	/// Out-of-grid coordinates return true here, the opposite of the bounds checks elsewhere in
	/// this code. Wall and sun cells also count as invalid.
	/// </summary>
	private bool NotValidCube(int xCo,int yCo)
	{
		if( xCo < 0 || xCo >= row )
			return true;
		if( yCo < 0 || yCo >= colum )
			return true;
		if(StageManager.GetInstance().BackgroundWallSingle(xCo,yCo)
            || StageManager.GetInstance().BackgroundSun(xCo, yCo)		
		)
			return true;
		return false;
	}
	
	/// <summary>
	/// Empties _powerPanel as well, which is where the diamond shadow hints and their flashes are
	/// parented. Any child named backgroundNot survives in either panel. Every
	/// _backgroundTileSpriteArray entry is then nulled, so no reference to the destroyed sprites
	/// remains.
	/// </summary>
	private void DestroyGameTileBackground()
	{
		int childCount = _backgroundTilePanel.transform.childCount;
		for( int i = 0; i < childCount; i ++ )
		{
			if(_backgroundTilePanel.transform.GetChild(i).name.Equals("backgroundNot"))
				continue;
			Destroy(_backgroundTilePanel.transform.GetChild(i).gameObject);
		}
		
		childCount = _powerPanel.transform.childCount;
		for( int i = 0; i < childCount; i ++ )
		{
			if(_powerPanel.transform.GetChild(i).name.Equals("backgroundNot"))
				continue;
			Destroy(_powerPanel.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0;i < row;i ++)
		{
			for(int j = 0;j < colum;j ++)
			{
				_backgroundTileSpriteArray[i,j] = null;
			}
		}
	}
	
	/// <summary>
	/// Builds a border of particles every 60 UI units around the screen edge, under GameView. The
	/// "vParticle" lookup there stops a second border from being built.
	/// </summary>
	public void ShowVictoryParticle()
	{
		if(GameView.GetInstance().transform.Find("vParticle") != null)
			return ;
		// Screen pixels multiplied by UICameraSize give the size in UI units. Particles sit at
		// plus or minus half of each dimension around GameView's origin.
		float uiWidth = Screen.width * MyUIRoot.GetInstance().UICameraSize();
		float uiHeight = Screen.height * MyUIRoot.GetInstance().UICameraSize();
		// This loop uses <=, so a point at exactly half the height still gets particles. With
		// uiHeight 600, tmp runs from 0 to 300 in six steps, giving 24 particles. At tmp 0, the
		// upper and lower particles on each side coincide.
		for(int tmp = 0;tmp <= (uiHeight/2);tmp += 60)
		{
			GameObject tmpParticle = Object.Instantiate(gameVictoryParticlePrefab) as GameObject;
			tmpParticle.transform.parent = GameView.GetInstance().transform;
			tmpParticle.transform.localScale = new Vector3(1,1,1);
			tmpParticle.transform.localPosition = new Vector3(-uiWidth/2,tmp,-10);
			tmpParticle.name = "vParticle";
			
			tmpParticle = Object.Instantiate(gameVictoryParticlePrefab) as GameObject;
			tmpParticle.transform.parent = GameView.GetInstance().transform;
			tmpParticle.transform.localScale = new Vector3(1,1,1);
			tmpParticle.transform.localPosition = new Vector3(-uiWidth/2,-tmp,-10);
			tmpParticle.name = "vParticle";
			
			tmpParticle = Object.Instantiate(gameVictoryParticlePrefab) as GameObject;
			tmpParticle.transform.parent = GameView.GetInstance().transform;
			tmpParticle.transform.localScale = new Vector3(1,1,1);
			tmpParticle.transform.localPosition = new Vector3(uiWidth/2,tmp,-10);
			tmpParticle.name = "vParticle";
			
			tmpParticle = Object.Instantiate(gameVictoryParticlePrefab) as GameObject;
			tmpParticle.transform.parent = GameView.GetInstance().transform;
			tmpParticle.transform.localScale = new Vector3(1,1,1);
			tmpParticle.transform.localPosition = new Vector3(uiWidth/2,-tmp,-10);
			tmpParticle.name = "vParticle";
		}
		// This loop uses <, so x never reaches half the width, and the corners are placed only by
		// the vertical loop.
		for(int tmp = 0;tmp < (uiWidth/2);tmp += 60)
		{
			GameObject tmpParticle = Object.Instantiate(gameVictoryParticlePrefab) as GameObject;
			tmpParticle.transform.parent = GameView.GetInstance().transform;
			tmpParticle.transform.localScale = new Vector3(1,1,1);
			tmpParticle.transform.localPosition = new Vector3(tmp,-uiHeight/2,-10);
			tmpParticle.name = "vParticle";
			
			tmpParticle = Object.Instantiate(gameVictoryParticlePrefab) as GameObject;
			tmpParticle.transform.parent = GameView.GetInstance().transform;
			tmpParticle.transform.localScale = new Vector3(1,1,1);
			tmpParticle.transform.localPosition = new Vector3(tmp,uiHeight/2,-10);
			tmpParticle.name = "vParticle";
			
			tmpParticle = Object.Instantiate(gameVictoryParticlePrefab) as GameObject;
			tmpParticle.transform.parent = GameView.GetInstance().transform;
			tmpParticle.transform.localScale = new Vector3(1,1,1);
			tmpParticle.transform.localPosition = new Vector3(-tmp,-uiHeight/2,-10);
			tmpParticle.name = "vParticle";
			
			tmpParticle = Object.Instantiate(gameVictoryParticlePrefab) as GameObject;
			tmpParticle.transform.parent = GameView.GetInstance().transform;
			tmpParticle.transform.localScale = new Vector3(1,1,1);
			tmpParticle.transform.localPosition = new Vector3(-tmp,uiHeight/2,-10);
			tmpParticle.name = "vParticle";
		}
	}
	
	/// <summary>
	/// Because Destroy is deferred, the vParticle objects remain present for the rest of this
	/// frame. A ShowVictoryParticle call in the same frame would still find one and return early.
	/// </summary>
	public void HideVictoryParticle()
	{
		int childCount = GameView.GetInstance().transform.childCount;
		GameObject tmpObj;
		for(int i = 0;i < childCount;i ++)
		{
			tmpObj = GameView.GetInstance().transform.GetChild(i).gameObject;
			if(tmpObj.name.Equals("vParticle"))
			{
				Destroy(tmpObj);
			}
		}
		MessageWindow.GetInstance().CloseTouchToUseWindow();
	}
	
	/// <summary>
	/// Pairs the splash, started at 0.4f, with the particle border; HideGameBackgroundParticle
	/// undoes both.
	/// </summary>
	public void ShowGameBackgroundParticle()
	{
		BackgroundSplashSprite.GetInstance().StartVictorySplash(0.4f);
		ShowVictoryParticle();
	}
	
	public void HideGameBackgroundParticle()
	{
		BackgroundSplashSprite.GetInstance().HideSplash();
		HideVictoryParticle();
	}
	
	/// <summary>
	/// Each call advances a frame counter and relies on GenerateGameDiamondTipsShadow having filled
	/// diamondTipsSprites. Every 5th call flashes the next shadow, offset 15 units right and 15 up.
	/// After the last shadow, the counter idles until it passes 5*diamondTipsNum +
	/// DIMAOND_TIPS_FRAME_GAP_TOTAL, then restarts at 0. Example with 3 shadows: calls 5, 10 and 15
	/// flash shadows 0, 1 and 2.
	/// </summary>
	private void UpdateGameDiamondTipsShadow()
	{
		if(!StageManager.GetInstance().IsGatherDiamond())
			return ;
		diamondTipsFrameIndex ++;
		if(diamondTipsFrameIndex % 5 == 0)
		{
			// The counter is incremented before the modulo test, so diamondTmpIndex is at least 1
			// here and diamondTmpIndex-1 stays in range.
			int diamondTmpIndex = diamondTipsFrameIndex / 5;
		    if(diamondTmpIndex <= diamondTipsNum)
		    {
				GameObject tmp3;
				tmp3 = Object.Instantiate(diamondTipsPrefab) as GameObject;
				tmp3.transform.parent = _powerPanel.transform;
				tmp3.transform.localScale = new Vector3(30,30,1);
				tmp3.transform.localPosition = new Vector3(diamondTipsSprites[diamondTmpIndex-1].transform.localPosition.x+15,diamondTipsSprites[diamondTmpIndex-1].transform.localPosition.y + 15,diamondTipsSprites[diamondTmpIndex-1].transform.localPosition.z);
				tmp3.name = "diamondTipsFlash";
			}
		}
		if(diamondTipsFrameIndex > 5*diamondTipsNum + DIMAOND_TIPS_FRAME_GAP_TOTAL)
		{
			diamondTipsFrameIndex = 0;
		}
	}
	
	/// <summary>
	/// Places one shadow sprite under each column of the stage's bottom row that is neither wall
	/// nor sun, and records its UISprite for the flash cycle. The array is sized to colum, so
	/// diamondTipsNum can never exceed it.
	/// </summary>
	private void GenerateGameDiamondTipsShadow()
	{
		if(!StageManager.GetInstance().IsGatherDiamond())
			return ;
		diamondTipsFrameIndex = 0;
		diamondTipsNum = 0;
		diamondTipsSprites = new UISprite[colum];
		int yCo ;
		int t = StageManager.GetInstance().GetBottomRow();
		for(yCo = 0;yCo < colum;yCo++)
		{
		    if((!StageManager.GetInstance().BackgroundWallSingle(t,yCo))&&(!StageManager.GetInstance().BackgroundSun(t,yCo) ))
		    {
			    GameObject tmp;
				tmp = Object.Instantiate(cubeBackgroundPrefab) as GameObject;
				tmp.transform.parent = _powerPanel.transform;
				tmp.transform.localScale = new Vector3(30,30,1);
				// Horizontal position comes from the column index and vertical position from the
				// row index. The 30-unit sprite is centred in the tile, so tileWidth 70 gives an
				// offset of 20, and it sits 30 units below the row's y.
				tmp.transform.localPosition = new Vector3(yCo * tileWidth + (tileWidth - 30)/2,t * tileHeight - 30,1);
				tmp.name = "DiamondTips";
				UISprite tmpSprite = tmp.GetComponent(typeof(UISprite)) as UISprite;
				tmpSprite.spriteName = "CubeDiamondShadow";
				tmpSprite.depth = 20;
                tmpSprite.alpha = 0.9f;
				diamondTipsSprites[diamondTipsNum++] = tmpSprite;
		    }
		}
	}
}
