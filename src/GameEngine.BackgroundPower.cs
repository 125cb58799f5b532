/*
 * Fires the background power stored on a grid cell when that cell is hit, if the cell lies inside
 * the current window and its power was not generated this round. The cell's power type picks the
 * effect. Type 2 clears a row and type 3 clears a column. Type 1 spawns burst and splash effects
 * and destroys the 3x3 block around the cell. Type 5 stores the cell and cube type in shared
 * fields and starts a coroutine. Each branch plays a sound and, when a sprite is present, destroys
 * it and resets the cell's type to 0.
 */
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    public void TryToInvokeBgPower(int xCo, int yCo, int cType)
	{
		// Rows below _currentWindowStartRow are ignored, so only cells in the current window can
		// fire.
		if(xCo < _currentWindowStartRow || xCo >= row)
			return;
		if(yCo < 0 || yCo >= colum)
			return;
		if(_backgroundPowerType[xCo,yCo] > 0)
		{
		}
		// A power created this same round, or a cell whose type is 0 or less, does nothing.
		if (  _backgroundPowerGenThisRoundFlag[xCo,yCo] || _backgroundPowerType[xCo,yCo] <= 0)
			return;

		int powerType = _backgroundPowerType[xCo,yCo];
		
		switch(powerType)
		{
			
		case 2:
		{
			//invoke line power
			if ( _backgroundPowerSprite[xCo, yCo] != null)
			{
				Destroy(_backgroundPowerSprite[xCo, yCo].gameObject);
				_backgroundPowerSprite[xCo, yCo] = null;
				// Setting the type to 0 makes any later call on this cell return at the check
				// above.
				_backgroundPowerType[xCo, yCo] = 0;
			}

		    MusicManager.GetInstance().PlaySE(43, 100, 4);
				
			InvokeRowPowerAt(xCo, yCo );
			break;
		}
		case 3:
		{
			//invoke column power
			if ( _backgroundPowerSprite[xCo, yCo] != null)
			{
				Destroy(_backgroundPowerSprite[xCo, yCo].gameObject);
				_backgroundPowerSprite[xCo, yCo] = null;
				_backgroundPowerType[xCo, yCo] = 0;
			}

		    MusicManager.GetInstance().PlaySE(43, 100, 4);
				
			InvokeColumPowerAt(xCo, yCo );
			break;
		}
		case 1:
		{
						//boom!
						GameObject starBurst =  Instantiate(bombPowerStarBurstPrefab);
						
						starBurst.transform.parent = _powerPanel.transform;
						
						
						// Half of tileWidth is added to both x and y to centre the effect on the
						// tile.
						starBurst.transform.localPosition = new Vector3(_backgroundPowerSprite[xCo,yCo].transform.localPosition.x + tileWidth/2
						                                                ,_backgroundPowerSprite[xCo,yCo].transform.localPosition.y + tileWidth/2,
						_backgroundPowerSprite[xCo,yCo].transform.localPosition.z -50);//-50 is just a gap to avoid gen with the future cube
						
						
						starBurst.transform.localScale = new Vector3(1.0f,1.0f,1);
						
						
						
						//Another nice glow circle...
						GameObject splash =  Instantiate(bombSplashPrefab);
						
						splash.transform.parent = _powerPanel.transform;
						
						
						splash.transform.localScale = new Vector3(1.0f,1.0f,1);
						
						splash.name = "powerTag";
						
						splash.transform.localPosition = new Vector3(_backgroundPowerSprite[xCo,yCo].transform.localPosition.x + tileWidth/2
						                                             ,_backgroundPowerSprite[xCo,yCo].transform.localPosition.y + tileWidth/2,
						_backgroundPowerSprite[xCo,yCo].transform.localPosition.z);

						BombPowerScript bombPow = splash.GetComponent(typeof(BombPowerScript)) as BombPowerScript;

						bombPow.TargetMatrix = 3;
						
						
						MusicManager.GetInstance().PlaySE(42, 100, 4);

						// The loops cover nine cells, including the centre, and the indices are
						// not clamped here. For example, (4,2) covers rows 3 to 5 and columns 1 to
						// 3.
						for(int bx = xCo - 1; bx <= xCo + 1; bx++)
						{
							for(int by = yCo - 1; by <= yCo + 1; by++)
							{
								DestroyCubeByPower( bx, by);
							}
						}

						// The sprite is removed only after both effects have read its local
						// position.
						if ( _backgroundPowerSprite[xCo, yCo] != null)
						{
							Debug.Log ("Destroy  bomb   power sprite");
							Destroy(_backgroundPowerSprite[xCo, yCo].gameObject);
							_backgroundPowerSprite[xCo, yCo] = null;
							_backgroundPowerType[xCo, yCo] = 0;
						}
					
		  	
		  		break;
		  	
		}
		case 5:
		{
			// The cell and cube type go into fields because the coroutine is started by name and
			// receives no arguments.
			_5PowerX = xCo;
			_5PowerY = yCo;
			_5PowerCubeType = cType;
			StartCoroutine("Start5PowerAnim");
			
		    MusicManager.GetInstance().PlaySE(48, 100, 4);

			if ( _backgroundPowerSprite[xCo, yCo] != null)
			{
				Destroy(_backgroundPowerSprite[xCo, yCo].gameObject);
				_backgroundPowerSprite[xCo, yCo] = null;
				_backgroundPowerType[xCo, yCo] = 0;
			}
			
		  	break;
		}
		}//end of switch
		
	}

	}
