/*
 * Starts a round by resetting per-round counters and flags, switching the engine to
 * GAME_STATE_INIT and reloading stage data through StageManager. It then offsets the board panels
 * to center the stage's used area, picks gather types or a starting key column for some stage
 * modes, applies booster effects, and builds the view window, cube arrays and background.
 * GenerateRandomType chooses each new cube's type from _cubeTypeCount and the stage flags. In
 * state 1 it rerolls draws that would line up with cubes already in allCubes. Otherwise it may
 * return the special types 745, 64 or the stage bomb codes, which IsTheSameType pairs with base
 * types.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class GameEngine : MonoBehaviour 
{
	#region Game Config

	public void GameStart()
	{
        GameTopBannerView.GetInstance().PreInit();
        reinitTryTimes = 0;

        _addMovesFlag = false;
        _movesUsed = 0;
        _matchNum = 0;
        VideoAdsBonusFlag = false;

        _stageBomb1Flag = false; //关卡炸弹
        _stageBomb2Flag = false;
        _stageBomb3Flag = false;
        _stageBomb5Flag = false;

        gameInitFinished = false;
        _switching = false;

        _checkFruitsMovingFlag = false;

        _userPlayedThisRound = false;

        lastMatchTime = DateTime.Now;

        _newGameFlag = true;
		
		GameView.GetInstance().Score = 0;
		matchCombo = 0;

		totalJewels = 0;

        stage3PowerFlag = true;
        stage2PowerFlag = true;

        _currentDiamondNum = 0;

        ToState(GAME_STATE_INIT);
		
		// The start time is kept when a round is already playing, so restarting mid-play keeps the
		// first start time.
		if(!_gamePlaying)
		{
			_gameStartTime = DateTime.Now;
		}
        _gamePause = false;
        _pendingGameLose = false;
        _gamePlaying = true;
        _gamePendingV = false;

		// Stage data must be reinitialized before CubeTypeCount, TargetDiamondNum and the gaps
		// below are read, or they would hold the previous stage's values.
		StageManager.GetInstance().ReInitStageData(GameView.GetInstance().Stage);
        _cubeTypeCount = StageManager.GetInstance().CubeTypeCount;

        _leftDiamondNum = StageManager.GetInstance().TargetDiamondNum;

        int leftGap = StageManager.GetInstance().GetLeftGap();
        int rightGap = StageManager.GetInstance().GetRightGap();
        int topGap = StageManager.GetInstance().GetTopGap();
        int bottomGap = StageManager.GetInstance().GetBottomGap();
        // The resulting offset works out to (rightGap - leftGap) * tileWidth / 2; e.g. leftGap 2,
        // rightGap 0, tileWidth 80 gives gapX 160 and x = 80 - 160 = -80, half the empty width,
        // which centers the used columns.
        float gapX = (leftGap + rightGap) * this.tileWidth;
        float gapY = (topGap + bottomGap) * this.tileHeight;
        // Boards of up to 9 rows are centered on both axes; taller boards are only centered
        // horizontally and keep y at 0.
        if (row <= 9)
        {
            _gamePanel.transform.localPosition = new Vector3(gapX / 2 - leftGap * this.tileWidth, gapY / 2 - bottomGap * this.tileHeight, 0);
            _backgroundPanel.transform.localPosition = new Vector3(gapX / 2 - leftGap * this.tileWidth, gapY / 2 - bottomGap * this.tileHeight, 0);
            _backgroundTilePanel.transform.localPosition = new Vector3(gapX / 2 - leftGap * this.tileWidth, gapY / 2 - bottomGap * this.tileHeight, 0);
            _powerPanel.transform.localPosition = new Vector3(gapX / 2 - leftGap * this.tileWidth, gapY / 2 - bottomGap * this.tileHeight, -10);
            _gameParticleObjs.transform.localPosition = new Vector3(gapX / 2 - leftGap * this.tileWidth, gapY / 2 - bottomGap * this.tileHeight, 0);
        }
        else
        {
            _gamePanel.transform.localPosition = new Vector3(gapX / 2 - leftGap * this.tileWidth, 0, 0);
            _backgroundPanel.transform.localPosition = new Vector3(gapX / 2 - leftGap * this.tileWidth, 0, 0);
            _backgroundTilePanel.transform.localPosition = new Vector3(gapX / 2 - leftGap * this.tileWidth, 0, 0);
            _powerPanel.transform.localPosition = new Vector3(gapX / 2 - leftGap * this.tileWidth, 0, -10);
            _gameParticleObjs.transform.localPosition = new Vector3(gapX / 2 - leftGap * this.tileWidth, 0, 0);
        }
        if (StageManager.GetInstance().StageMode == 3)
        {
            GenerateGatherType();
        }
        if (StageManager.GetInstance().StageMode == 4 || StageManager.GetInstance().IsGatherDiamond())
        {
            GenerateDiamondPos();
        }

        // The five extra moves are added before UpdateMoves below, so the banner shows the boosted
        // count.
        if (JMBoosterPanel.GetInstance().IsBoostEnable(1))
        {
            StageManager.GetInstance().StageMoves += 5;    //add 5 steps
        }
        if (JMBoosterPanel.GetInstance().IsBoostEnable(3))
        {
            _output2Flag = true;
        }
        else _output2Flag = false;

		GameTopBannerView.GetInstance().UpdateMoves();

        InitViewWindow();

		InitCubeData();
        GenerateGameBackground();

        InitCubeFocus();
	}

    private void InitCubeFocus()
    {
    }

    /// <summary>
    /// Allocates every per-cell grid at row by colum and empties the spawn and cube lists,
    /// discarding whatever the previous round left.
    /// </summary>
    private void InitCubeData()
	{
        _data = new int[row, colum];
        _cubeData = new GameObject[row, colum];
        _backgroundBlockObjs = new GameObject[row, colum];

        birthQueue = new Queue();
        fallingCubes = new ArrayList();
        allCubes = new ArrayList();

		cubesTypeReflection = new int[row,colum];
        cubesScriptReflection = new GameCube[row, colum];

		
		for(int i = 0; i < row; i ++)
		{
			for(int j = 0; j < colum ; j ++)
			{
                cubesTypeReflection[i, j] = 0;
			}
		}

		_gameInitIndexX = 0;
		_gameInitIndexY = 0;
		_gameInitFrameIndex = 0;
		// -1 marks that no cube is currently pressed.
		_pressedCubeX = -1;
		_pressedCubeY = -1;
	}
	#endregion
	
	#region Game Engine Main Procedure
	/// <summary>
	/// Returns the state being left, so a caller can restore it later.
	/// </summary>
	private int ToState(int newState)
	{
		int result = _gameState;
		_gameState = newState;
		return result;
	}
	
	private bool InState(int state)
	{
		return _gameState == state;
	}
	
	/// <summary>
	/// Centers the object horizontally in column yCo and puts it one row above the board; e.g. yCo
	/// 0 with tileWidth 80 gives x = 40.
	/// </summary>
	private void SetBirthPlace(GameObject obj, int xCo, int yCo)
	{
		obj.transform.localPosition = new Vector3(
		                                          (yCo + 1) * tileWidth - tileWidth / 2f
		                                          , (row + 1) * tileHeight
		                                          , 0);
	}
	#endregion
	
	#region Private Util Method
	/// <summary>
	/// Returns -1 for an out-of-range cell (xCo is the row, yCo the column) or for a cell with no
	/// cube object; otherwise it returns the type stored in _data.
	/// </summary>
	public int GetCubeTypeEx(int xCo, int yCo)
	{
		if( xCo < 0 || xCo >= row ||  yCo < 0 || yCo >= colum) return -1;
		if(_cubeData[xCo, yCo] == null) return -1;
		return _data[xCo, yCo];
	}

    /// <summary>
    /// GenerateRandomType reads this count to keep at most one type-64 cube live at a time.
    /// </summary>
    public int CurrentDiamondNum
    {
        get
        {
            return _currentDiamondNum;
        }
        set
        {
            _currentDiamondNum = value;
        }
    }

    /// <summary>
    /// Stores a random column of the topmost row in _nextDiamondPos, or -1 when every column is
    /// excluded.
    /// </summary>
    private void GenerateDiamondPos()
    {
        int top = StageManager.GetInstance().GetToppestRow();
        System.Func<int, bool> noKey = c => StageManager.GetInstance().GetBackgroundBlockType(top, c) > 7 || StageManager.GetInstance().IsDiamondForbiddenBirthInColum(c) || StageManager.GetInstance().BackgroundBlockWall(top, c);
        // With no column that takes one, the board starts without a key.
        if (System.Linq.Enumerable.All(System.Linq.Enumerable.Range(0, colum), noKey))
        {
            _nextDiamondPos = -1;
            return;
        }
        _nextDiamondPos = UnityEngine.Random.Range(0, colum);
        // Rerolls the column until the cell on the topmost row, where the key goes, has a
        // background type of 7 or less, is not a wall and allows diamonds.
        while (noKey(_nextDiamondPos))
        {
            _nextDiamondPos = UnityEngine.Random.Range(0, colum);
        }
    }

    /// <summary>
    /// Finds the type by scanning allCubes for a cube at those coordinates instead of reading
    /// _data; the first match wins, and -1 means no cube is there, including for out-of-range
    /// coordinates.
    /// </summary>
    private int GetCubeTypeEx1(int xCo, int yCo)
    {
        foreach (GameObject obj in allCubes)
        {
            GameCube cObj = obj.GetComponent(typeof(GameCube)) as GameCube;
            if (cObj.GetCOX() == xCo && cObj.GetCOY() == yCo)
            {
                return cObj.GetCubeType();
            }
        }
        return -1;
    }

    /// <summary>
    /// Each of the codes 111, 136, 161 and 186 matches one base type (1, 2, 3, 5) in either order;
    /// e.g. (136, 2) is true but (111, 136) is false.
    /// </summary>
    public bool IsTheSameType(int t1, int t2)
    {
        if (t1 == t2)
        {
            return true;
        }
        if ((t1 == 111 && t2 == 1))
        {
            return true;
        }
        if ((t1 == 136 && t2 == 2))
        {
            return true;
        }
        if ((t1 == 161 && t2 == 3))
        {
            return true;
        }
        if ((t1 == 186 && t2 == 5))
        {
            return true;
        }
        if ((t2 == 111 && t1 == 1))
        {
            return true;
        }
        if ((t2 == 136 && t1 == 2))
        {
            return true;
        }
        if ((t2 == 161 && t1 == 3))
        {
            return true;
        }
        if ((t2 == 186 && t1 == 5))
        {
            return true;
        }
        return false;
    }
	

	private int GenerateRandomType(int xCo, int yCo)
	{
        // Random.Range with int arguments excludes the maximum, so this draws 1 to _cubeTypeCount
        // inclusive.
        int type = UnityEngine.Random.Range(1, _cubeTypeCount + 1);
		if(InState(1))
		{
			int DownDown = -1;
			int UpUp = -1;
			int LeftLeft = -1;
			int RightRight = -1;
			int DownLeft = -1;
			int DownRight = -1;
			// Reads the two cubes below in this column, the two to the left in this row, and the
			// two diagonals below.
			DownDown = GetCubeTypeEx1(xCo - 1, yCo);
            // The gather-bird start type is compared as 4, because a drawn 4 is turned into that
            // start type further down.
            if (StageManager.GetInstance().IsGatherBird() && DownDown == StageManager.GetInstance().GetGatherBirtStartType())
            {
                DownDown = 4;
            }
			UpUp = GetCubeTypeEx1(xCo - 2, yCo);
            if (StageManager.GetInstance().IsGatherBird() && UpUp == StageManager.GetInstance().GetGatherBirtStartType())
            {
                UpUp = 4;
            }
			LeftLeft = GetCubeTypeEx1(xCo, yCo - 1);
            if (StageManager.GetInstance().IsGatherBird() && LeftLeft == StageManager.GetInstance().GetGatherBirtStartType())
            {
                LeftLeft = 4;
            }
            RightRight = GetCubeTypeEx1(xCo, yCo - 2);
            if (StageManager.GetInstance().IsGatherBird() && RightRight == StageManager.GetInstance().GetGatherBirtStartType())
            {
                RightRight = 4;
            }
            DownLeft = GetCubeTypeEx1(xCo - 1, yCo - 1);
            if (StageManager.GetInstance().IsGatherBird() && DownLeft == StageManager.GetInstance().GetGatherBirtStartType())
            {
                DownLeft = 4;
            }
            DownRight = GetCubeTypeEx1(xCo - 1, yCo + 1);
            if (StageManager.GetInstance().IsGatherBird() && DownRight == StageManager.GetInstance().GetGatherBirtStartType())
            {
                DownRight = 4;
            }
            // Rerolls when the draw would make three in a column, three in a row, or a 2x2 block
            // with the cubes below, left and below-left; e.g. DownDown 2, UpUp 2 and a drawn 2
            // force a reroll.
            while ((IsTheSameType(type, DownDown) && IsTheSameType(type, UpUp))
					|| (IsTheSameType(type, LeftLeft) && IsTheSameType(type, RightRight))
                    || (IsTheSameType(type, DownDown) && IsTheSameType(type, LeftLeft) && IsTheSameType(type, DownLeft)))
			{
				type = UnityEngine.Random.Range(1, _cubeTypeCount + 1);
			}
		}
		else if(StageManager.GetInstance().IsBirthBall() &&  UnityEngine.Random.Range(1,_cubeTypeCount + 2) == _cubeTypeCount + 1 && GetBallNum() <= 10)//保证一定数量的数组生成
		{
			type = 745;
		}

        // Type 64 is placed only outside state 1, on the topmost row, in a column that allows it,
        // while stage targets remain and none is currently counted. It returns at once so nothing
        // below can overwrite it.
        if(!InState(1) && xCo == StageManager.GetInstance().GetToppestRow() && !StageManager.GetInstance().IsDiamondForbiddenBirthInColum(yCo) )
		{
            if (StageManager.GetInstance().StageMode == 4 || StageManager.GetInstance().IsGatherDiamond())
            {
                if (_leftDiamondNum > 0)
                {
                    if (_currentDiamondNum < 1)
                    {
                        type = 64;
                        _currentDiamondNum++;
                        _leftDiamondNum--;
                        return type;
                    }
                }
            }
		}

        if (StageManager.GetInstance().IsGatherBird() && type == 4)
        {
            type = StageManager.GetInstance().GetGatherBirtStartType();
        }

        // A type-64 result skips the bomb rolls below.
        if (type == 64)
        {
            return type;
        }

        // Range(1, 30) yields 1 to 29, so each enabled bomb has a 1 in 29 chance. The checks run
        // in order, so an earlier bomb type takes priority over later ones.
        if(!InState(1) && _stageBomb1Flag && UnityEngine.Random.Range(1, 30) == 2)
        {
            type = 111;
            return type;
        }
        if (!InState(1) && _stageBomb2Flag && UnityEngine.Random.Range(1, 30) == 2)
        {
            type = 136;
            return type;
        }
        if (!InState(1) && _stageBomb3Flag && UnityEngine.Random.Range(1, 30) == 2)
        {
            type = 161;
            return type;
        }
        // Bomb type 186 also needs at least five cube types in the stage.
        if (!InState(1) && StageManager.GetInstance().cubeTypeCount >= 5 
            && _stageBomb5Flag && UnityEngine.Random.Range(1, 30) == 2)
        {
            type = 186;
            return type;
        }
		return type;
	}

    public int GetMagicFactor()
    {
        return magicFactor;
    }

	/// <summary>
	/// Scans only the rows of the current view window and skips cells that are being destroyed.
	/// Every cell is still checked after a hit, so CheckDisappear runs on all of them, and the
	/// result is true if any returned true.
	/// </summary>
	public bool CheckDisappearAll()
	{
        bool result = false;
		for (int i = _currentWindowStartRow; i < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW; i++) 
		{			
			for (int j = 0; j < colum; j++) {
				if(ISDestroying(i, j)) continue;
				if(CheckDisappear(i, j))
				{
					result = true;
				}
			}
		}
        return result;
	}

    /// <summary>
    /// Creates the bullet under _gamePanel at the source cell's position, scaled to one tile, at
    /// 70% alpha, and gives its script the target cube.
    /// </summary>
    private void PowerGenBulletFromTo(int srcX, int srcY, GameCube targetCubeScript)
    {
        GameObject bulletObj = GameObject.Instantiate(cubePowerGenBulletPrefab) as GameObject;
        bulletObj.transform.parent = _gamePanel.transform;
        bulletObj.transform.localPosition = GetCubePosition(srcX, srcY);
        bulletObj.transform.localScale = new Vector3(tileWidth, tileHeight, 1);
        UISprite uiSprite = bulletObj.GetComponent(typeof(UISprite)) as UISprite;
        uiSprite.alpha = 0.7f;
        CubePowerGenBulletScript bulletScr = bulletObj.GetComponent(typeof(CubePowerGenBulletScript)) as CubePowerGenBulletScript;
        bulletScr.TargetCubeScript = targetCubeScript;
    }
    #endregion
}
