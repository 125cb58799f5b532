/*
 * Counts and detects tile codes in the stage grid. Each query walks rows 0 to GetStageRow()-1 of
 * the _data array, or of the parallel _dataMud and _dataPao layers. It either tallies the cells
 * whose code matches a set of values or returns as soon as one is found. GetStageRow returns 0
 * when _data is null, so the row loops then simply do not run. The grid carries three rows beyond
 * the counted ones, and DiamondForbiddenBirthInColum reads one of them per column to decide
 * whether new pieces may appear there.
 */
using UnityEngine;

public partial class StageData
{
	//
	// 返回关卡格子中的污泥数量
	// 
	public int GetStageTargetMud()
	{
		// A cell counts once when its _data code is one of the mud codes listed below, or when its
		// _dataMud layer holds 18 through 21. The two tests are joined by OR, so a cell matching
		// in both layers still adds only one. The key-cloud-chain mud codes are also counted by
		// GetStageKeyNum.
		int nNum = 0;

		// 扫描整个关卡数据
		for (int i = 0;i < GetStageRow();++i)
		{
			// The column bound comes from the GameEngine singleton rather than from _data, so
			// every method using it relies on that value being no larger than the array's second
			// dimension.
			for (int j = 0;j < GameEngine.GetInstance().colum;++j)
			{
				// The first seven values are raw codes, 18 to 21 and 14 to 16, compared directly.
				// The rest are named codes: BLANK_NO_CUBE_MUD_4, plus the bug, mushroom, chain,
				// musk, fruit enemy and cloud chain codes, each in _MUD_1 to _MUD_4 forms.
				if (_data[i, j] == 18 || _data[i, j] == 19 || _data[i, j] == 20 || _data[i, j] == 21 ||_data[i, j] == 14 || _data[i, j] == 15 || _data[i, j] == 16 || _data[i, j] == BACKGROUND_BLANK_NO_CUBE_MUD_4 ||
					 _data[i, j]==BACKGROUND_BUG_MUD_1|| _data[i, j] == BACKGROUND_BUG_MUD_2 || _data[i, j] == BACKGROUND_BUG_MUD_3 || _data[i, j] == BACKGROUND_BUG_MUD_4 ||
				     _data[i, j] == BACKGROUND_MUSHROOM_1_MUD_1 || _data[i, j] == BACKGROUND_MUSHROOM_1_MUD_2 || _data[i, j] == BACKGROUND_MUSHROOM_1_MUD_3 || _data[i, j] == BACKGROUND_MUSHROOM_1_MUD_4 ||
					 _data[i, j] == BACKGROUND_MUSHROOM_2_MUD_1 || _data[i, j] == BACKGROUND_MUSHROOM_2_MUD_2 || _data[i, j] == BACKGROUND_MUSHROOM_2_MUD_3 || _data[i, j] == BACKGROUND_MUSHROOM_2_MUD_4 ||
					 _data[i, j] == BACKGROUND_MUSHROOM_3_MUD_1 || _data[i, j] == BACKGROUND_MUSHROOM_3_MUD_2 || _data[i, j] == BACKGROUND_MUSHROOM_3_MUD_3 || _data[i, j] == BACKGROUND_MUSHROOM_3_MUD_4 ||
					 _data[i, j] == BACKGROUND_MUSHROOM_4_MUD_1 || _data[i, j] == BACKGROUND_MUSHROOM_4_MUD_2 || _data[i, j] == BACKGROUND_MUSHROOM_4_MUD_3 || _data[i, j] == BACKGROUND_MUSHROOM_4_MUD_4 ||
					 _data[i, j] == BACKGROUND_MUSHROOM_5_MUD_1 || _data[i, j] == BACKGROUND_MUSHROOM_5_MUD_2 || _data[i, j] == BACKGROUND_MUSHROOM_5_MUD_3 || _data[i, j] == BACKGROUND_MUSHROOM_5_MUD_4 ||
					 _data[i, j] == BACKGROUND_CHAIN_1_MUD_1 || _data[i, j] == BACKGROUND_CHAIN_1_MUD_2 || _data[i, j] == BACKGROUND_CHAIN_1_MUD_3 || _data[i, j] == BACKGROUND_CHAIN_1_MUD_4 ||
					 _data[i, j] == BACKGROUND_CHAIN_2_MUD_1 || _data[i, j] == BACKGROUND_CHAIN_2_MUD_2 || _data[i, j] == BACKGROUND_CHAIN_2_MUD_3 || _data[i, j] == BACKGROUND_CHAIN_2_MUD_4 ||
					 _data[i, j] == BACKGROUND_CHAIN_3_MUD_1 || _data[i, j] == BACKGROUND_CHAIN_3_MUD_2 || _data[i, j] == BACKGROUND_CHAIN_3_MUD_3 || _data[i, j] == BACKGROUND_CHAIN_3_MUD_4 ||
					 _data[i, j] == BACKGROUND_CHAIN_4_MUD_1 || _data[i, j] == BACKGROUND_CHAIN_4_MUD_2 || _data[i, j] == BACKGROUND_CHAIN_4_MUD_3 || _data[i, j] == BACKGROUND_CHAIN_4_MUD_4 ||
					 _data[i, j] == BACKGROUND_CHAIN_5_MUD_1 || _data[i, j] == BACKGROUND_CHAIN_5_MUD_2 || _data[i, j] == BACKGROUND_CHAIN_5_MUD_3 || _data[i, j] == BACKGROUND_CHAIN_5_MUD_4 ||
					 _data[i, j] == BACKGROUND_MUSK_1_MUD_1 || _data[i, j] == BACKGROUND_MUSK_1_MUD_2 || _data[i, j] == BACKGROUND_MUSK_1_MUD_3 || _data[i, j] == BACKGROUND_MUSK_1_MUD_4 ||
					 _data[i, j] == BACKGROUND_MUSK_2_MUD_1 || _data[i, j] == BACKGROUND_MUSK_2_MUD_2 || _data[i, j] == BACKGROUND_MUSK_2_MUD_3 || _data[i, j] == BACKGROUND_MUSK_2_MUD_4 ||
					 _data[i, j] == BACKGROUND_MUSK_3_MUD_1 || _data[i, j] == BACKGROUND_MUSK_3_MUD_2 || _data[i, j] == BACKGROUND_MUSK_3_MUD_3 || _data[i, j] == BACKGROUND_MUSK_3_MUD_4 ||
					 _data[i, j] == BACKGROUND_D_MUSK_MUD_1 || _data[i, j] == BACKGROUND_D_MUSK_MUD_2 || _data[i, j] == BACKGROUND_D_MUSK_MUD_3 || _data[i, j] == BACKGROUND_D_MUSK_MUD_4 ||
					 _data[i, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_1 || _data[i, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_2 || _data[i, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_3 || _data[i, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_4 ||
					 _data[i, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_1 || _data[i, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_2 || _data[i, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_3 || _data[i, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_4 ||
					 _data[i, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_1 || _data[i, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_2 || _data[i, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_3 || _data[i, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_4 ||
					 _data[i, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_1 || _data[i, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_2 || _data[i, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_3 || _data[i, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_4 ||
					 _data[i, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_1 || _data[i, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_2 || _data[i, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_3 || _data[i, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_4 ||
					 _data[i, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_1 || _data[i, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_2 || _data[i, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_3 || _data[i, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_4 ||

					 _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_1 || _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_2 || _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_3 || _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_4 ||
					 _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_1 || _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_2 || _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_3 || _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_4 ||
					 _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_1 || _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_2 || _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_3 || _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_4 ||

					 _dataMud[i, j] == 18 || _dataMud[i, j] == 19 || _dataMud[i, j] == 20 || _dataMud[i, j] == 21)
				{
					nNum++;
				}
			}
		}

		// Returns 0 when _data is null, since GetStageRow then reports no rows.
		return nNum;
	}

	public bool HaveWasher()
	{
		// Scans row by row and returns true at the first washer cell; it returns false only after
		// every counted row has been checked.
		for (int i = 0; i < GetStageRow(); ++i)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
			{
				if (_data[i, j] == BACKGROUND_WASHER)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool HaveSoap()
	{
		for (int i = 0; i < GetStageRow(); ++i)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
			{
				if (_data[i, j] == BACKGROUND_SOAP)
				{
					return true;
				}
			}
		}
		return false;
	}

    public bool HaveUFO()
    {
        for (int i = 0; i < GetStageRow(); ++i)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
            {
                // Either of the two UFO codes is enough.
                if (_data[i, j] == BACKGROUND_UFO_1 || _data[i,j] ==BACKGROUND_UFO_2)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool HaveCandyBox()
    {
        for (int i = 0; i < GetStageRow(); ++i)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
            {
                // Any of the four candy box codes counts.
                if (_data[i, j] == BACKGROUND_CANDY_BOX_1 || _data[i,j] ==BACKGROUND_CANDY_BOX_2
                    || _data[i,j] == BACKGROUND_CANDY_BOX_3 || _data[i,j]==BACKGROUND_CANDY_BOX_4)
                {
                    return true;
                }
            }
        }
        return false;
    }

	public bool HaveMushroom45()
	{
		for (int i = 0; i < GetStageRow(); ++i)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
			{
				// Only mushroom codes 4 and 5 are tested; lower mushroom codes never make this
				// true.
				if (_data[i, j] == BACKGROUND_MUSHROOM_4 || _data[i, j] == BACKGROUND_MUSHROOM_5)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool HaveBombChain()
	{
		for (int i = 0; i < GetStageRow(); ++i)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
			{
				// Inclusive range from BACKGROUND_FLOWER_CUBE1_1 up to the literal 601, so every
				// code lying numerically between them matches, whether or not it has a named
				// constant.
				if (_data[i, j] >= BACKGROUND_FLOWER_CUBE1_1 && _data[i, j] <= 601)
				{
					return true;
				}
			}
		}
		return false;
	}

    public int GetCandyPotNum()
    {
        int nNum = 0;
        for (int i = 0; i < GetStageRow(); ++i)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
            {
                // Inclusive range test: any code from BACKGROUND_CANDY_POT_1_1 through
                // BACKGROUND_CANDY_POT_6_4 adds one, so each pot cell counts once whichever
                // numbered variant it holds.
                if (_data[i, j] >= BACKGROUND_CANDY_POT_1_1 && _data[i, j] <= BACKGROUND_CANDY_POT_6_4)
                {
                    nNum++;
                }
            }
        }
        return nNum;
    }

    public bool HaveEggyPot()
    {
        for (int i = 0; i < GetStageRow(); ++i)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
            {
                if (_data[i, j] == BACKGROUND_EGGY_POT  )
                {
                    return true;
                }
            }
        }
        return false;
    }

	public int GetStageTargetPao()
	{
		int nNum = 0;

		// 扫描整个关卡数据
		for (int i = 0; i < GetStageRow(); ++i)
		{
			// Only the separate _dataPao layer is read, so the bubble count does not depend on the
			// base tile code in _data.
			for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
			{
				//泡泡
				if ( _dataPao[i, j] == 18 || _dataPao[i, j] == 19 || _dataPao[i, j] == 20 || _dataPao[i, j] == 21)
				{
					nNum++;
				}
			}
		}

		return nNum;
	}

    public int GetStageTargetFoam()
    {
        int nNum = 0;
        for (int i = 0; i < GetStageRow(); ++i)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
            {
                // Lists each foam block code explicitly, 1_1 through 6_6 plus the six Normal
                // variants. Unlike GetStageFoamColorNum, which uses a numeric range, this counts
                // only these named codes. The FIX codes are left to GetStageTargetFoamFix.
                if (_data[i, j] == BACKGROUND_FOAMBLOCK_1_1 || _data[i, j] == BACKGROUND_FOAMBLOCK_1_2
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_1_3 || _data[i, j] == BACKGROUND_FOAMBLOCK_1_4
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_1_5 || _data[i, j] == BACKGROUND_FOAMBLOCK_1_6
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_2_1 || _data[i, j] == BACKGROUND_FOAMBLOCK_2_2
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_2_3 || _data[i, j] == BACKGROUND_FOAMBLOCK_2_4
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_2_5 || _data[i, j] == BACKGROUND_FOAMBLOCK_2_6
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_3_1 || _data[i, j] == BACKGROUND_FOAMBLOCK_3_2
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_3_3 || _data[i, j] == BACKGROUND_FOAMBLOCK_3_4
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_3_5 || _data[i, j] == BACKGROUND_FOAMBLOCK_3_6
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_4_1 || _data[i, j] == BACKGROUND_FOAMBLOCK_4_2
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_4_3 || _data[i, j] == BACKGROUND_FOAMBLOCK_4_4
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_4_5 || _data[i, j] == BACKGROUND_FOAMBLOCK_4_6
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_5_1 || _data[i, j] == BACKGROUND_FOAMBLOCK_5_2
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_5_3 || _data[i, j] == BACKGROUND_FOAMBLOCK_5_4
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_5_5 || _data[i, j] == BACKGROUND_FOAMBLOCK_5_6
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_6_1 || _data[i, j] == BACKGROUND_FOAMBLOCK_6_2
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_6_3 || _data[i, j] == BACKGROUND_FOAMBLOCK_6_4
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_6_5 || _data[i, j] == BACKGROUND_FOAMBLOCK_6_6

					|| _data[i, j] == BACKGROUND_FOAMBLOCK_Normal_1 || _data[i, j] == BACKGROUND_FOAMBLOCK_Normal_2
					|| _data[i, j] == BACKGROUND_FOAMBLOCK_Normal_3 || _data[i, j] == BACKGROUND_FOAMBLOCK_Normal_4
					|| _data[i, j] == BACKGROUND_FOAMBLOCK_Normal_5 || _data[i, j] == BACKGROUND_FOAMBLOCK_Normal_6)
                {
                    nNum++;
                }
            }
        }

        return nNum;
    }


	public int GetStageTargetEggy()
	{
		int nNum = 0;
		for (int i = 0; i < GetStageRow(); ++i)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
			{
				// Four eggy codes count here; BACKGROUND_EGGY_POT is tested separately by
				// HaveEggyPot.
				if (_data[i, j] == BACKGROUND_EGGY_1 || _data[i, j] == BACKGROUND_EGGY_2
					|| _data[i, j] == BACKGROUND_EGGY_3 || _data[i, j] == BACKGROUND_EGGY_4 )
				{
					nNum++;
				}
			}
		}

		return nNum;
	}

    public int GetStageTargetFoamFix()
    {
        int nNum = 0;
        for (int i = 0; i < GetStageRow(); ++i)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
            {
                // Only the six FIX foam codes count; colored and Normal foam blocks are excluded.
                if (_data[i, j] ==BACKGROUND_FOAMBLOCK_FIX_1 || _data[i,j] == BACKGROUND_FOAMBLOCK_FIX_2
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_FIX_3 || _data[i, j] == BACKGROUND_FOAMBLOCK_FIX_4
                    || _data[i, j] == BACKGROUND_FOAMBLOCK_FIX_5 || _data[i, j] == BACKGROUND_FOAMBLOCK_FIX_6)
                {
                    nNum++;
                }
            }
        }
        
        return nNum;
    }

    public int GetStageFoamColorNum()
    {
        int nNum = 0;
        for (int i = 0; i < GetStageRow(); ++i)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
            {
                // Inclusive numeric range, so every code between BACKGROUND_FOAMBLOCK_1_1 and
                // BACKGROUND_FOAMBLOCK_6_6 counts, named or not. Normal foam codes count here only
                // if their values fall inside that range.
                if (_data[i, j] >= BACKGROUND_FOAMBLOCK_1_1
                    && _data[i, j] <= BACKGROUND_FOAMBLOCK_6_6)
                {
                    nNum++;
                }
            }
        }

        return nNum;
    }

	public int GetStageKeyNum()
	{
		int nNum = 0;
		for (int i = 0; i < GetStageRow(); ++i)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; ++j)
			{
				// A key counts whether it stands alone, sits in one of the three cloud chains, or
				// sits in a cloud chain with any of the four mud forms, so each cell holding a key
				// adds exactly one.
				if (_data[i, j] == BACKGROUND_KEY || _data[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_1 || _data[i,j] ==BACKGROUND_KEY_CLOUD_CHAIN_2||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_3
					  ||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_1||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_2||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_3||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_4
				      ||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_1||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_2||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_3||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_4
					  ||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_1||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_2||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_3||_data[i,j]==BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_4
					
					)
				{
					nNum++;
				}
			}
		}

		return nNum;
	}

	//
	// 返回关卡中的墙壁数量
	// 
	public int GetStageWallNum()
	{
		int nNum = 0;

		// This counter checks _data explicitly; GetStageRow would already yield 0 rows, so the
		// result is the same either way.
		if (_data == null)
		{
			return 0;
		}

		// 扫描整个关卡数据
		for (int i = 0; i < GetStageRow(); ++i)
		{
			// Here the column bound comes from the array's own width, not from the GameEngine
			// column value.
			for (int j = 0; j < GetStageColum(); ++j)
			{
				// 统计所有墙壁
				if (_data[i,j] == 1||_data[i,j]==8||_data[i,j]==9||
					_data[i,j]==BACKGROUND_MUSHROOM_3||
					_data[i,j]==BACKGROUND_MUSHROOM_4||
					_data[i,j]==BACKGROUND_MUSHROOM_5||
					_data[i, j] == BACKGROUND_SUN
					)
				{
					nNum++;
				}
			}
		}

		return nNum;
	}

	//
	// 找到关卡的最高的石头
	//
	public int GetToppestRow()
	{
		// Starts at the largest row index and moves down, treating larger indices as higher. It
		// returns the first row with any cell other than code 1 or the sun code. Example: with 9
		// counted rows, if row 8 is all code 1 and row 7 holds one other code, the result is 7.
		for (int i = GetStageRow() - 1;i >= 0; --i)
		{
			for (int j = 0; j < GetStageColum(); ++j)
			{
				// 跳过空和BACKGROUND_SUN
				if (_data[i, j] != 1 && _data[i, j] != BACKGROUND_SUN )
				{
					return i;
				}
			}
		}

		// When no such cell exists, the top row index is returned. With _data null that is -1,
		// since GetStageRow gives 0.
		return GetStageRow() - 1;
	}

	//
	// 找到关卡的最低的石头
	//
	public int GetBottomRow()
	{
		// Mirror of GetToppestRow, scanning upward from row 0 and returning the first row that
		// holds any cell other than code 1 or the sun code.
		for (int i = 0; i < GetStageRow(); ++i)
		{
			for (int j = 0; j < GetStageColum(); ++j)
			{
				// 跳过空和BACKGROUND_SUN
				if (_data[i, j] != 1 && _data[i, j] != BACKGROUND_SUN)
				{
					return i;
				}
			}
		}

		// Falls back to 0 when no cell qualifies, which is the same value returned when row 0
		// itself qualifies.
		return 0;
	}

	//
	// 得到关卡的行数
	//
	public int GetStageRow()
	{
		if (_data == null)
		{
			return 0;
		}
		// The array holds three rows beyond the ones reported here, and every row loop stops
		// before them. Example: a _data of 12 rows gives 9, so loops visit rows 0 to 8, and rows 9
		// to 11 stay outside all counts.
		return _data.GetLength(0) - 3;
	}

	//
	// 得到关卡的列数
	//
	public int GetStageColum()
	{
		if (_data == null)
		{
			return 0;
		}

		// Full second dimension, with nothing held back, unlike the row count.
		return _data.GetLength(1);
	}

	//
	// 某一列在新的元素诞生前就被石块占据的是禁忌的
	//
	public bool DiamondForbiddenBirthInColum(int c)
	{
		// Out-of-range columns are reported as forbidden. When _data is null, GetStageColum
		// returns 0, so every column is out of range and forbidden.
		if (c < 0
			|| c >= GetStageColum())
		{
			return true;
		}

		// Reads the cell at GetStageRow()+1, the middle of the three rows beyond the counted ones;
		// with 12 rows in _data that is row 10.
		if (_data[GetStageRow() + 1, c] == 0)	// 机器 不处理
		{
			return false;
		}

		// Any nonzero code in that cell forbids new pieces in column c; only 0 allows them.
		return true;
	}
}
