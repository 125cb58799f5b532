/*
 * Applies one hit to a board cube according to its special kind. Each public DestroyMe method
 * first checks that the cube is of its own kind, and most of them then let CheckChainDestroy end
 * the hit before anything else changes. A hit then does one of three things: it steps the cube
 * down a level by changing its type or a level counter, it cycles the cube through its types, or,
 * at the last level, it reports the cube to GameEngine and destroys the GameObject. Bowling, pan
 * and bear cubes span several cells; hits on their helper cells are routed to the base cell, and
 * when the base cell breaks it also clears the three neighbouring cells. Sounds, effects and
 * top-banner targets are updated along the way through the MusicManager, GameEngine and
 * GameTopBannerView singletons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameCube : MonoBehaviour
{
	/// <summary>
	/// Spawns the musk break effect as a child of this cube at local z -10 with unit scale. Because
	/// it stays parented, Unity moves it with the cube and destroys it along with the cube.
	/// </summary>
	void PlayMuskDestroyEffect()
	{
		GameObject go = Instantiate(muskDestroyPrefab) as GameObject;
		go.transform.parent = this.transform;
		go.transform.localPosition = new Vector3(0f, 0f, -10f);
		go.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	//--Bomb&Chain
	#region BombAndChain
	public void DestroyMeBomb(bool checkChain = true)
	{
		// Cubes that are not bombs ignore the call. When checkChain is true and CheckChainDestroy
		// returns true, the hit ends there and the bomb does not fire. Passing false skips that
		// check.
		if (!IsBombCube())
		{
			return;
		}
		if (checkChain)
		{
			if (CheckChainDestroy())
			{
				return;
			}
		}
		
		// Each bomb type plays its effect, reports the blast with NotifyBombAt and disables the
		// bomb, and only then changes the cube's type. Because of this order, NotifyBombAt
		// receives the bomb's own _type, not the new one.
		switch (_type)
		{
			case 111:
				{
					PlayBombEffect();
					GameEngine.GetInstance().NotifyBombAt(_xCo, _yCo, _type, this);
					DisableBomb();
					
					SetCubeType(27);
                    GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(_xCo, _yCo, _type, this);
				}
				break;
			
			case 136:
				{
					PlayBombEffect();
					GameEngine.GetInstance().NotifyBombAt(_xCo, _yCo, _type, this);
					DisableBomb();
					
					SetCubeType(27);
     
                  // Integer UnityEngine.Random.Range excludes its upper bound, so Range(1,2)
                  // returns 1 and the EnableChain1 branch is the one taken.
                  int tempBombRandomDirection = UnityEngine.Random.Range(1,2);
                   switch(tempBombRandomDirection)
                    {
                    case 1:
                    {
                      EnableChain1();
                      break;
                    }
                    
                    case 2:
                    {
                      EnableChain2();
                      break;
                    }
                    
                    case 3:
                    {
                       EnableChain3();
                      break;
                    }
                    
                    case 4:
                    {
                       EnableChain4();
                      break;
                    }
                    
                    case 5:
                    {
                      EnableChain5();
                      break;
                    }                    
                    }
                    // Sent last, after the new type and the chain are both in place on this cube.
                    GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(_xCo, _yCo, _type, this);
				}
				break;
			
			case 161:
				{
					PlayBombEffect();
					GameEngine.GetInstance().NotifyBombAt(_xCo, _yCo, _type, this);
					DisableBomb();
					
					SetCubeType(27);
                    // Same integer Range(1,2) as above, so the result is 1 and EnableChainCloud1
                    // runs.
                    int tempRandomCloudBomb = UnityEngine.Random.Range(1,2);
                    switch(tempRandomCloudBomb)
                    {
                    case 1:
                    {
                      EnableChainCloud1();
                      break;
                    }
                    
                    case 2:
                    {
                      EnableChainCloud2();
                      break;
                    }
                    
                    case 3:
                    {
                      EnableChainCloud3();
                      break;
                    }
                    }
                    GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(_xCo, _yCo, _type, this);
				}
				break;
            // The mushroom bomb has no SetCubeType(27) step. It becomes a mushroom type with
            // OutputNum 1, and the engine is told through NotifyCubeChangeToMushroom with the
            // GameObject instead of a type-change notice.
            case 186:
                {
                    PlayBombEffect();
					GameEngine.GetInstance().NotifyBombAt(_xCo, _yCo, _type, this);
					DisableBomb();
                    
                    // Range(1,2) yields 1 here too, so the cube becomes type 8.
                    int tempRandomMushroomBomb = UnityEngine.Random.Range(1,2);
                    switch(tempRandomMushroomBomb)
                    {
                    case 1:
                    {
                      SetCubeType(8);
                      OutputNum = 1;
                      break;
                    }
                    
                    case 2:
                    {
                      SetCubeType(9);
                      OutputNum = 1;
                      break;
                    }
                    
                    case 3:
                    {
                      SetCubeType(10);
                      OutputNum = 1;
                      break;
                    }
                    
                    case 4:
                    {
                        SetCubeType(11);
                        OutputNum = 1;
                      break;
                    }
                    
                    case 5:
                    {
                       SetCubeType(12);
                       OutputNum = 1;
                       break;
                    }
                    }
                    
                    GameEngine.GetInstance().NotifyCubeChangeToMushroom(_xCo, _yCo, this.gameObject);

                }
                break;
				
		}
	}
    
    

	#endregion
	
	//--Mushroom--
	#region Mushroom
	public void DestroyMeMushroom()
	{
		// Mushroom hits step down one level at a time. Levels 5, 4, 3 and 2 become types 11, 10, 9
		// and 8, and each of those steps clears ButterflyTargeted. Only level 1 is removed.
		if (!IsMushroomCube())
		{
			return;
		}
		
		if (CheckChainDestroy())
		{
			return;
		}
		
		MusicManager.GetInstance().PlaySE(45, POWER_TIPS_FRAME_COUNT, 4);
		
		// The checks run from the highest level down, so each hit takes exactly one branch. The
		// effect receives the level being left: a level 3 mushroom becomes type 9 and the effect
		// gets 3.
		if (IsMushroom5())
		{
			SetCubeType(11);
			ButterflyTargeted = false;
			
			GameEngine.GetInstance().PlayMushroomDowngradeEffect1(transform.position, 5);
		}
		else if (IsMushroom4())
		{
			SetCubeType(10);
			ButterflyTargeted = false;
			
			GameEngine.GetInstance().PlayMushroomDowngradeEffect1(transform.position, 4);
		}
		else if (IsMushroom3())
		{
			SetCubeType(9);
			ButterflyTargeted = false;
			
			GameEngine.GetInstance().PlayMushroomDowngradeEffect1(transform.position, 3);
		}
		else if (IsMushroom2())
		{
			SetCubeType(8);
			ButterflyTargeted = false;
			
			GameEngine.GetInstance().PlayMushroomDowngradeEffect1(transform.position, 2);
		}
		else if (IsMushroom1()) 
		{
			// Unity defers Destroy to the end of the frame, so transform.position is still
			// readable two lines later for the effect.
			GameEngine.GetInstance().NotifyMushroomDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
			Destroy(gameObject);
            
            GameTopBannerView.GetInstance().UpdateTargetObj();
            GameEngine.GetInstance().PlayMushroomDowngradeEffect1(transform.position, 1);
		}
	}
	#endregion
	
	//--Foam--
	#region Foam
	public void DestroyMeFoam()
	{
		if (!IsFoamCube())
		{
			return;
		}
		
		if (CheckChainDestroy())
		{
			return;
		}
		
		MusicManager.GetInstance().PlaySE(45, POWER_TIPS_FRAME_COUNT, 4);
		
		// Levels 2 to 6 step down by decrementing _type. This relies on the type one below being
		// the next lower foam level.
		if (IsFoamCubeLevel6() ||
			IsFoamCubeLevel5() || 
			IsFoamCubeLevel4() || 
			IsFoamCubeLevel3() || 
			IsFoamCubeLevel2()) 
		{
			SetCubeType(_type-1); 
			
			GameEngine.GetInstance().PlayFoamDowngradeEffect(transform.position);
			ButterflyTargeted = false;
		}
		else if (IsFoamCubeLevel1()) 
		{
			// At level 1 the cube is reported with NotifyMushroomDestroyed, the same notice
			// mushrooms and cloud walls use, and then destroyed.
			GameEngine.GetInstance().NotifyMushroomDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
			Destroy(gameObject);
			
			// The foam variant selects an index: 1 to 6 for the numbered variants, 0 for normal
			// foam. When the stage gathers foam, the index goes to a foam bullet; otherwise it
			// goes to the plain destroy effect.
			if (IsFoamCube1())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 1);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 1);
				}
			}
			else if (IsFoamCube2())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 2);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 2);
				}
			}
			else if (IsFoamCube3())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 3);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 3);
				}
			}
			else if (IsFoamCube4())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 4);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 4);
				}
			}
			else if (IsFoamCube5())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 5);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 5);
				}
			}
			else if (IsFoamCube6())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 6);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 6);
				}
			}
			else if (IsFoamCubeNormal())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 0);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 0);
				}
			}
		}
	}
	#endregion

	//--Foam_Fix--
	public void DestroyMeFoamFix()
	{
		// Fixed foam steps down through MASK_FIX_NORMAL_705, 704, 703 and 702 as levels 5 to 2 are
		// hit, and breaks at level 1. It plays sound 52 rather than the 45 used by plain foam, and
		// its bullet and effect take no variant index.
		if (!IsFoamCubeFix())
		{
			return;
		}

		if (CheckChainDestroy())
		{
			return;
		}

		MusicManager.GetInstance().PlaySE(52, POWER_TIPS_FRAME_COUNT, 4);

		if (IsFoamCube_Fix_5()) 
		{
			SetCubeType(CubeType.MASK_FIX_NORMAL_705);

            GameEngine.GetInstance().PlayFoamFixDowngradeEffect(transform.position);
			ButterflyTargeted = false;
		}
        else if (IsFoamCube_Fix_4())
        {
            SetCubeType(CubeType.MASK_FIX_NORMAL_704);

            GameEngine.GetInstance().PlayFoamFixDowngradeEffect(transform.position);
            ButterflyTargeted = false;
        }
        else if (IsFoamCube_Fix_3())
        {
            SetCubeType(CubeType.MASK_FIX_NORMAL_703);

            GameEngine.GetInstance().PlayFoamFixDowngradeEffect(transform.position);
            ButterflyTargeted = false;
        }
        else if (IsFoamCube_Fix_2())
        {
            SetCubeType(CubeType.MASK_FIX_NORMAL_702);

            GameEngine.GetInstance().PlayFoamFixDowngradeEffect(transform.position);
            ButterflyTargeted = false;
        }
		else if (IsFoamCube_Fix_1()) 
		{
            GameEngine.GetInstance().NotifyMushroomDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
			Destroy(gameObject);
			
         // Stages that gather fixed foam spawn a fixed-foam bullet from this cell; all other
         // stages only play the break effect.
         if (StageManager.GetInstance().IsGatherFoamFix())
            {
                GameEngine.GetInstance().BirthAFoamFixBulletRandom(_xCo, _yCo, transform.position);
             }
				else
				{
					GameEngine.GetInstance().PlayFoamFixDestroyEffect(transform.position);
				}
		}
	}
	
	//--Musk--
	#region Musk
	public void DestroyMeMusk()
	{
		// Spread ice on a musked cube absorbs the whole hit. The ice is removed and the cell is
		// reported with NotifyCubeNMusked, and the musk layers underneath stay as they were.
		if (!IsMusked())
		{
			return;
		}
		
		if (CheckChainDestroy())
		{
			return;
		}
		
		if (IsMuskSpreadIce())
		{
			MusicManager.GetInstance().PlaySE(52, POWER_TIPS_FRAME_COUNT, 4);
			GameEngine.GetInstance().PlaySpreadIceBreakEffect(transform.position);
			DisableMuskSpreadIce();
			GameEngine.GetInstance().NotifyCubeNMusked(_xCo, _yCo, this);
			return;
		}
		
		PlayMuskDestroyEffect();
		MusicManager.GetInstance().PlaySE(45, POWER_TIPS_FRAME_COUNT, 4);
		// Musk layers count down from 3 to 2 to 1. Only removing the last layer reports the cell
		// and refreshes the banner targets. A DMusk cube drops straight to a single layer.
		if (IsMusk3())
		{
			EnableMusk2();
		}
		else if (IsMusk2()) 
		{
			EnableMusk1();
		}
		else if (IsMusk1())
		{
			DisableMusk();
			GameEngine.GetInstance().NotifyCubeNMusked(_xCo, _yCo, this);
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
        else if (IsDMusk()) 
        {
            EnableMusk1();
        }
	}
	#endregion
	
	
	//--Cloud--
	#region Cloud
	public void DestroyMeCloudWall()
	{
		if (!IsCloudWallCube())
		{
			return;
		}
		
		if (CheckChainDestroy())
		{
			return;
		}
		
		// The effect is first parented to the cube so its local offset and scale are relative to
		// the cube. It is then moved to the cube's parent, so it keeps playing when this cube is
		// destroyed at level 1.
		GameObject go = Instantiate(cloudDestroyPrefab) as GameObject;
		go.transform.parent = this.transform;
		go.transform.localPosition = new Vector3(0f, 0f, -30f);
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		go.transform.parent = transform.parent;
		
		MusicManager.GetInstance().PlaySE(45, POWER_TIPS_FRAME_COUNT, 4);
		
		// Cloud wall 3 becomes CLOUD_97 and cloud wall 2 becomes CLOUD_96; level 1 is reported and
		// destroyed. The effect and sound play on every hit, including the last.
		if (IsCloudWall3())
		{
			SetCubeType(CubeType.CLOUD_97);
		}
		else if (IsCloudWall2())
		{
			SetCubeType(CubeType.CLOUD_96);
		}
		else if (IsCloudWall1())
		{
            GameEngine.GetInstance().NotifyMushroomDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
			Destroy(gameObject);
		}
	}
	#endregion
	
	//--Washer--
	#region Washer
	public void DestroyMeWasher()
	{
		// There is no chain check for washers. _washerLevel cycles through 1, 2 and 3. A hit at
		// level 3 raises it to 4, which resets it to 1 and calls BirthMudRandom for this cell, so
		// every third hit from level 1 produces mud.
		if (!IsWasherCube())
		{
			return;
		}
		
		_washerLevel++;
		
		if (_washerLevel > 3)
		{
			_washerLevel = 1;
			GameEngine.GetInstance().BirthMudRandom(_xCo, _yCo);
		}
		
		ButterflyTargeted = false;
	}
	#endregion
	
	//--Bowling--
	#region Bowling
	public void DestroyMeBowling(bool normalMatchFlag)
	{
		// A bowling ball covers 2x2 cells: the base at (_xCo, _yCo) and helper cells at x+1, y+1
		// and both, which are the three cells the break below clears. A helper hit by a normal
		// match asks GameEngine to grow toward the base coordinates. Any other hit is forwarded to
		// PanBaseCube so the base takes the damage.
		if (IsBowlingTopCube())
		{ 
			if (normalMatchFlag)
			{
				GameEngine.GetInstance().GrowBowlingWithTarget(_xCo-1, _yCo);
			}
			else
			{
				PanBaseCube.DestroyMeBowling(normalMatchFlag);
			}
		}
		else if (IsBowlingRightCube())
		{
			if (normalMatchFlag)
			{
				GameEngine.GetInstance().GrowBowlingWithTarget(_xCo, _yCo-1);
			}
			else
			{
				PanBaseCube.DestroyMeBowling(normalMatchFlag);
			}
		}
		else if (IsBowlingTopRightCube())
		{
			if (normalMatchFlag)
			{
				GameEngine.GetInstance().GrowBowlingWithTarget(_xCo-1, _yCo-1);
			}
			else
			{
				PanBaseCube.DestroyMeBowling(normalMatchFlag);
			}
		}
		else if (IsBowlingCube())
		{
			// At most three hits count per round. The counter is checked before it is incremented,
			// so the fourth and later hits in the round are ignored.
			if(DestroyedTimesThisRound >= 3)
				{
					return;
				}
				
				DestroyedTimesThisRound ++;
			
			_bowlingLevel ++;
			
			// After a hit, levels 2 to 10 drop ball sprite _bowlingLevel-2: a hit at level 1
			// raises it to 2 and uses sprite 0, and level 10 uses sprite 8. The hit that reaches
			// 11 uses sprite 9 and breaks the ball.
			if (_bowlingLevel <= 10)
			{
				GameEngine.GetInstance().PlayBowlingBallDropEffect(_bowlingBallSprites[_bowlingLevel-2].transform.position);
				ButterflyTargeted = false;
			}
			
			// Every counted hit restarts the shake animation from frame 0 with a gap of 2.
			_bowlingFrameIndex = 0;
			_bowlingShakeFlag = true;
			_bowlingShakeGap = 2f;
			
			// Breaking spawns the reward, reports and destroys the base, and then clears the three
			// helper cells at once with DestroyCubeIm.
			if (_bowlingLevel == 11)
			{
				GameEngine.GetInstance().PlayBowlingBreakEffect(_bowlingBallSprites[9].transform.position);
				GameEngine.GetInstance().BirthABowlingRandom(_xCo, _yCo, transform.position);
				GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
				Destroy(gameObject);
				
				GameEngine.GetInstance().DestroyCubeIm(_xCo+1, _yCo);
				GameEngine.GetInstance().DestroyCubeIm(_xCo, _yCo+1);
				GameEngine.GetInstance().DestroyCubeIm(_xCo+1, _yCo+1);
			}
		}
	}
	#endregion
	
	//--Pan--
	#region Pan
	public void DestroyMePan(bool normalMatchFlag)
	{
		// Pan helper cells always grow toward the base through GrowPanWithTarget, whatever
		// normalMatchFlag is, and pass the base's pan type along.
		if (IsPanTopCube())
		{ 
			GameEngine.GetInstance().GrowPanWithTarget(_xCo-1, _yCo, PanBaseCube.GetPanOfCubeType());
		}
		else if (IsPanRightCube())
		{
			GameEngine.GetInstance().GrowPanWithTarget(_xCo, _yCo-1, PanBaseCube.GetPanOfCubeType());
		}
		else if (IsPanTopRightCube())
		{
			GameEngine.GetInstance().GrowPanWithTarget(_xCo-1, _yCo-1, PanBaseCube.GetPanOfCubeType());
		}
		else if (IsPanCube())
		{
			// After a hit, levels 1 to 6 drop sprite 7-_panLevel: level 1 uses sprite 6 and level
			// 6 uses sprite 1. The hit that reaches 7 plays the break and drop effects at sprite
			// 0, spawns the reward and breaks the pan with its three helper cells.
			_panLevel ++;
			
			if (_panLevel <= 6)
			{
				GameEngine.GetInstance().PlayPanDropEffect(_panSprites[7-_panLevel].transform.position, _panLevel-1);
			}
			
			_panFrameIndex = 0;
			_panShakeFlag = true;
			_panShakeGap = 2f;
			
			if (_panLevel > 6)
			{
				GameEngine.GetInstance().PlayPanBreakEffect(_panSprites[0].transform.position);
				GameEngine.GetInstance().PlayPanDropEffect(_panSprites[0].transform.position, _panLevel-1);
				GameEngine.GetInstance().BirthAPanRandom(_xCo, _yCo, transform.position);
				GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
				Destroy(gameObject);
				
				GameEngine.GetInstance().DestroyCubeIm(_xCo+1, _yCo);
				GameEngine.GetInstance().DestroyCubeIm(_xCo, _yCo+1);
				GameEngine.GetInstance().DestroyCubeIm(_xCo+1, _yCo+1);
			}
		}
	}
	#endregion
	
	//--Bear--
	#region Bear
	public void DestroyMeBear(bool normalMatchFlag)
	{
		// Bear helper cells route hits the same way bowling helpers do: a normal match grows
		// toward the base, and any other hit goes to PanBaseCube.
		if (IsBearTopCube())
		{ 
			if (normalMatchFlag)
			{
				GameEngine.GetInstance().GrowBearWithTarget(_xCo-1, _yCo);
			}
			else
			{
				PanBaseCube.DestroyMeBear(normalMatchFlag);
			}
		}
		else if (IsBearRightCube())
		{
			if (normalMatchFlag)
			{
				GameEngine.GetInstance().GrowBearWithTarget(_xCo, _yCo-1);
			}
			else
			{
				PanBaseCube.DestroyMeBear(normalMatchFlag);
			}
		}
		else if (IsBearTopRightCube())
		{
			if (normalMatchFlag)
			{
				GameEngine.GetInstance().GrowBearWithTarget(_xCo-1, _yCo-1);
			}
			else
			{
				PanBaseCube.DestroyMeBear(normalMatchFlag);
			}
		}
		else if (IsBearCube())
		{
			_bearFrameIndex = 0;
			_bearShakeFlag = true;
			_bearShakeGap = 2f;
			
			GameEngine.GetInstance().PlayBearDropEffect(transform.position);
			
			// A normal match lowers _bearLevel and _bearAttackCounter by one each; any other hit
			// lowers both by two. When the counter falls below 0, the bear attacks and the counter
			// resets to 3. For example, counter 1 hit by a non-match goes to -1 and triggers an
			// attack, after which four more normal hits are needed before the next one.
			_bearAttackCounter --;
			_bearLevel --;
			
			if (!normalMatchFlag)
			{
				_bearLevel --;
				_bearAttackCounter --;
			}
			
			if (_bearAttackCounter < 0)
			{
				GameEngine.GetInstance().InvokeBearAttack(_xCo, _yCo);
				_bearAttackCounter = 3;
			}
			
			// Once the level falls below 0, the bear breaks like bowling and pan: reward birth,
			// destroy notice, Destroy, and then the three helper cells.
			if (_bearLevel < 0)
			{
				GameEngine.GetInstance().BirthABearRandom(_xCo, _yCo, transform.position);
				GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
				Destroy(gameObject);
				
				GameEngine.GetInstance().DestroyCubeIm(_xCo+1, _yCo);
				GameEngine.GetInstance().DestroyCubeIm(_xCo, _yCo+1);
				GameEngine.GetInstance().DestroyCubeIm(_xCo+1, _yCo+1);
			}
		}
	}
	#endregion
	
	//--EggyPot--
	#region EggyPot
	public void DestroyMeEggyPot()
	{
		if (!IsEggyPotCube())
		{
			return;
		}
		
		// Each hit raises _eggyPotLevel. The hit that takes it past 4 starts MakeEggyCo by name.
		_eggyPotLevel ++;
		
		if (_eggyPotLevel > 4)
		{
			StartCoroutine("MakeEggyCo");
		}
	}
	
	/// <summary>
	/// The loop runs for i = 4, 3 and 2. Every 0.1 s it sets the level to i-1 (3, then 2, then 1)
	/// and grows one eggy, so three eggies appear over 0.3 s, the same length as the
	/// StartPowerLastForSeconds window.
	/// </summary>
	IEnumerator MakeEggyCo()
	{
		GameEngine.GetInstance().StartPowerLastForSeconds(0.3f);
		
		for (int i=4; i>1; i--)
		{
			yield return new WaitForSeconds(0.1f);
			_eggyPotLevel = i-1;
			GameEngine.GetInstance().GrowOneEggyRandom(_xCo, _yCo);
		}
	}
	#endregion
	
	//--BallSpot--
	#region BoolSpot
	public void DestroyMeBallSpot()
	{
		// Each hit raises _ballSpotLevel. The hit that takes it past 3 starts MakeBallCo, which
		// runs the same three-step countdown as MakeEggyCo: it grows three balls and leaves the
		// level at 1.
		if (!IsBallSpotCube())
		{
			return;
		}
		
		_ballSpotLevel ++;
		
		if (_ballSpotLevel > 3)
		{
			StartCoroutine("MakeBallCo");
		}
	}
	
	IEnumerator MakeBallCo()
	{
		GameEngine.GetInstance().StartPowerLastForSeconds(0.3f);
		
		for (int i=4; i>1; i--)
		{
			yield return new WaitForSeconds(0.1f);
			_ballSpotLevel = i-1;
			GameEngine.GetInstance().GrowOneBallRandom(_xCo, _yCo);
		}
	}
	#endregion
	
	//--soap--
	#region Soap
	public void DestroyMeSoap()
	{
		// Soap is not worn down by hits. Each hit that passes the chain check plays sound 52 and
		// calls BirthPaoAround for this cell.
		if (!IsSoapCube())
		{
			return;
		}
		
		if (CheckChainDestroy())
		{
			return;
		}
		
		MusicManager.GetInstance().PlaySE(52, POWER_TIPS_FRAME_COUNT, 4);
		
		GameEngine.GetInstance().BirthPaoAround(_xCo, _yCo);
	}
	#endregion
	
	//--Flower--
	#region Flower
	public void DestroyMeFlower()
	{
		// Flower types advance from 36 to 37 to 38. Each step notifies the engine with the new
		// _type and clears ButterflyTargeted, and a hit on type 38 removes the flower.
		if (!IsFlowerCube())
		{
			return; 
		}
		
		if (CheckChainDestroy())
		{
			return;
		}
		
		if (_type == CubeType.FLOWER_36)
		{
			StartFlowerRotate();
			ChangeCubeType(CubeType.FLOWER_37);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			StartFlowerRotate();
			
			ButterflyTargeted = false;
		}
		else if (_type == CubeType.FLOWER_37)
		{
			StartFlowerRotate();
			ChangeCubeType(CubeType.FLOWER_38);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			StartFlowerRotate();
			
			ButterflyTargeted = false;
		}
		else if (_type == CubeType.FLOWER_38)
		{
			// On gathering stages, the flower becomes a GatherBullet. It is parented to the cube's
			// grandparent and placed 0.01 lower on z, and its child sprite "s" gets depth 50.
			if (StageManager.GetInstance().IsGatherFlower())
			{
				GameObject go = Instantiate(GatherBulletPrefab) as GameObject;
				go.transform.parent = this.transform.parent.parent;
				go.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z-0.01f);
				go.transform.localScale = new Vector3(1f, 1f, 1f);
				GameEngine.GetInstance().FlyingGatherBulletNum++;
				
				UISprite gatherBulletSprite = go.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
				// Flower variants 1 to 6 each have their own sprite (variant 4 gives
				// CubeFlower_4_3); any other value uses the universal sprite.
				if (FlowerCubeType == 1 ||
					FlowerCubeType == 2 ||
					FlowerCubeType == 3 ||
					FlowerCubeType == 4 ||
					FlowerCubeType == 5 ||
					FlowerCubeType == 6)
				{
					gatherBulletSprite.spriteName = "CubeFlower_" + FlowerCubeType + "_3";
				}
				else
				{
					gatherBulletSprite.spriteName = "CubeFlower_universal_3";
				}
				gatherBulletSprite.depth = 50;

				
				// The bullet targets the first of the four banner gather slots, checked in order 1
				// to 4, whose gather type is FLOWER_38.
				if (StageManager.GetInstance().GetGatherType(1) == CubeType.FLOWER_38)
				{
					GatherBullet gb = go.GetComponent(typeof(GatherBullet)) as GatherBullet;
					gb.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
					gb.cubeType = _type;
				}
				else if (StageManager.GetInstance().GetGatherType(2) == CubeType.FLOWER_38)
				{
					GatherBullet gb = go.GetComponent(typeof(GatherBullet)) as GatherBullet;
					gb.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
					gb.cubeType = _type;
				}
				else if (StageManager.GetInstance().GetGatherType(3) == CubeType.FLOWER_38)
				{
					GatherBullet gb = go.GetComponent(typeof(GatherBullet)) as GatherBullet;
					gb.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
					gb.cubeType = _type;
				}
				else if (StageManager.GetInstance().GetGatherType(4) == CubeType.FLOWER_38)
				{
					GatherBullet gb = go.GetComponent(typeof(GatherBullet)) as GatherBullet;
					gb.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
					gb.cubeType = _type;
				}
			}
			else
			{
				GameEngine.GetInstance().PlayFlowerDestroyEffect(transform.position, FlowerCubeType);
			}
			// Both the gathering path and the effect path end by reporting and destroying the
			// cube.
			GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
			Destroy(gameObject);
		}
        else
        {
           // A cube that passes IsFlowerCube but is none of the three stage types only refreshes
           // the banner targets.
           GameTopBannerView.GetInstance().UpdateTargetObj();
        }
	}
	#endregion
	
	//--Honey--
	#region Honey
	public void DestroyMeHoneyPot()
	{
		if (!IsHoneyPotCube())
		{
			return;
		}
		
		if (CheckChainDestroy())
		{
			return;
		}
		
		// Honey pots cycle 87, 88, 89 and back to 87, jumping on every hit. Only the wrap from 89
		// grows honey, so honey appears on every third hit.
		if (_type == CubeType.HONEY_POT_87)
		{
			ChangeCubeType(CubeType.HONEY_POT_88);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
		}
		else if (_type == CubeType.HONEY_POT_88)
		{
			ChangeCubeType(CubeType.HONEY_POT_89);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
		}
		else if (_type == CubeType.HONEY_POT_89)
		{
			ChangeCubeType(CubeType.HONEY_POT_87);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			GameEngine.GetInstance().GrowHoneyRandom(_xCo, _yCo);
		}
		else
		{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
	}
	#endregion
	
	//--Candy--
	#region Candy
	public void DestroyMeCandyBox()
	{
		if (!IsCandyBoxCube())
		{
			return;
		}
		
		if (CheckChainDestroy())
		{
			return;
		}
		
		// Candy boxes cycle 717 to 720 and back, so candy is born on every fourth hit, at the wrap
		// from 720. Integer Random.Range(1, 7) excludes 7, so the last argument is 1 to 6.
		if (_type == CubeType.CANDY_BOX_717)
		{
			ChangeCubeType(CubeType.CANDY_BOX_718);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
		}
		else if (_type == CubeType.CANDY_BOX_718)
		{
			ChangeCubeType(CubeType.CANDY_BOX_719);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
		}
		else if (_type == CubeType.CANDY_BOX_719)
		{
			ChangeCubeType(CubeType.CANDY_BOX_720);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
		}
		else if (_type == CubeType.CANDY_BOX_720)
		{
			ChangeCubeType(CubeType.CANDY_BOX_717);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, Random.Range(1, 7));
		}
	}
	#endregion
	
	//--Candy Pot--
	#region CandyPot
	public void DestroyMeCandyPot()
	{
		if (!IsCandyPotCube())
		{
			return;
		}
		
		if (CheckChainDestroy())
		{
			return;
		}
		
		// Levels 1 to 3 step up by incrementing _type, which relies on the next level's type being
		// one above. Level 4 breaks the pot.
		if (IsCandyPotCubeLevel1() || IsCandyPotCubeLevel2() || IsCandyPotCubeLevel3())
		{
			ChangeCubeType(_type + 1);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
		}
		else if (IsCandyPotCubeLevel4())
		{
			// The destroy notice is sent before the candy births and the break effect. The pot's
			// variant number, 1 to 6, is passed to both BirthCandyRandom and
			// PlayCandyPotBreakEffect.
			GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
			
			if (IsCandyPotCube1())
			{
				GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 1);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 1);
			}
			if (IsCandyPotCube2())
			{
				GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 2);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 2);
			}
			if (IsCandyPotCube3())
			{
				GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 3);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 3);
			}
			if (IsCandyPotCube4())
			{
				GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 4);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 4);
			}
			if (IsCandyPotCube5())
			{
				GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 5);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 5);
			}
			if (IsCandyPotCube6())
			{
				GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 6);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 6);
			}
			Destroy(gameObject);
		}
		else
		{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
	}
	#endregion
	
	//--Windmill--
	#region Windmill
	public bool IsWindmillOfCubeType(int cType)
	{
		// Returns true when a match of cType would fill a windmill section that is still unset.
		// The mapping is: 1, 2 and 3 to sections 1 to 3; 4 and 7 to section 4; 5 to section 6; and
		// 6 and 32 to 35 to section 5. A cube that is not a windmill, an unlisted cType or an
		// already set section gives false.
		if (!IsWindmillCube())
		{
			return false;
		}
		
		if (cType == 1 && !_windmillSec1Flag)
		{
			return true;
		}
		if (cType == 2 && !_windmillSec2Flag)
		{
			return true;
		}
		if (cType == 3 && !_windmillSec3Flag)
		{
			return true;
		}
		if ((cType == 4 || cType == 7) && !_windmillSec4Flag)
		{
			return true;
		}
		if (cType == 5 && !_windmillSec6Flag)
		{
			return true;
		}
		if ((cType == 6 
            || cType == 32
            || cType == 33
            || cType == 34
            || cType == 35))
		{
			if (!_windmillSec5Flag)
			{
				return true;
			}
		}
		
		return false;	
	}
	
	public void DestroyMeWindmill(int cType)
	{
		if (!IsWindmillCube())
		{
			return;
		}
		
		if (CheckChainDestroy())
		{
			return;
		}
		
		// Each branch sets the section flag for its cType, using the same cType-to-section mapping
		// as IsWindmillOfCubeType. It also raises that section's sprite alpha and sets the
		// rotation speed to WINDMILL_ROTATE_MAX_SPEED.
		if (cType == 1 && !_windmillSec1Flag)
		{
			_windmillSec1Flag = true;
			_windmillSec1.alpha = 1f;
			
			_windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}	
		if (cType == 2 && !_windmillSec2Flag)
		{
			_windmillSec2Flag = true;
			_windmillSec2.alpha = 1f;
			
			_windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}
		if (cType == 3 && !_windmillSec3Flag)
		{
			_windmillSec3Flag = true;
			_windmillSec3.alpha = 3f;
			
			_windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}
		if ((cType == 4 || cType == 7) && !_windmillSec4Flag)
		{
			_windmillSec4Flag = true;
			_windmillSec4.alpha = 4f;
			
			_windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}
		if (cType == 5 && !_windmillSec6Flag)
		{
			_windmillSec6Flag = true;
			_windmillSec6.alpha = 1f;
			
			_windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}
		if (cType == 6 
            || cType == 32 
            || cType == 33 
            || cType == 34 
            || (cType == 35 && !_windmillSec5Flag))
		{
			_windmillSec5Flag = true;
			_windmillSec5_1.alpha = 1f;
			_windmillSec5_2.alpha = 1f;
			
			_windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}
		
		// The windmill breaks only when all six section flags are set: it is reported,
		// BirthAWindmillRandom is called with 6, and the object is destroyed. Otherwise only the
		// banner targets are refreshed.
		if (_windmillSec1Flag && _windmillSec2Flag 
			&& _windmillSec3Flag && _windmillSec4Flag && _windmillSec5Flag && _windmillSec6Flag)
		{
			GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
			GameEngine.GetInstance().BirthAWindmillRandom(_xCo, _yCo, transform.position, 6);
			Destroy(gameObject);
		}
		else
		{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
	}
	#endregion
}
