/*
 * Removes one special-purpose cube at a grid cell, and spawns the visual and sound effects for
 * cube changes, as part of the partial GameEngine. Each *WithTarget method finds its cube in one
 * of two ways, chosen by _userCubesReflection. It either scans allCubes and compares each
 * GameCube's GetPrevX/GetPrevY to the cell, or it does a bounds-checked direct read of the
 * cubesScriptReflection grid, gated by cubesTypeReflection. The found cube is then told to destroy
 * itself through DestroyMeByPower(false), or through DestroyMeWindmill for windmills. The effect
 * methods instantiate a prefab under _gamePanel at unit local scale near the given point; some add
 * a half-tile offset or a sound through MusicManager. Two counters of gather bullets in flight are
 * exposed as properties and combined by HaveGatherBulletFlying.
 */
using UnityEngine;

public partial class GameEngine : MonoBehaviour {

    /// <summary>
    /// Destroys the candy pot at cell (xCo, yCo) only when IsCandyPotOfCubeType accepts cubeType. A
    /// pot of another type, or any non-pot cube at that cell, is left alone.
    /// </summary>
    private void DestroyCandyPotWithTarget(int xCo, int yCo, int cubeType)
    {
        // The flag selects the lookup: false scans every cube object in the list, true reads the
        // reflection grids directly at the cell.
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                // The scan fetches the GameCube component of every cube, so its cost grows with
                // the number of cubes on the board.
                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
                // If a cube at this cell fails the pot test, the loop keeps looking, so another
                // list entry with the same coordinates can still match.
                if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
                {
                    if (cubeScript.IsCandyPotCube() && cubeScript.IsCandyPotOfCubeType(cubeType))
                    {
                        // The boolean argument false is passed the same way by every
                        // DestroyMeByPower call in these helpers.
                        cubeScript.DestroyMeByPower(false);
                        // Stopping at the first hit means at most one pot is destroyed per call,
                        // even if several list entries report the same cell.
                        break;
                    }
                }
            }
        }
        else
        {
			// Coordinates outside the grid end the call silently instead of indexing out of range;
			// with row 9, an xCo of 9 or -1 returns here.
			if (xCo<0||xCo>=row)
				return;
			// Same guard for the second index, bounded by colum.
			if (yCo<0||yCo>=colum)
				return;
			// A cell is only considered when its type entry is positive and a script is stored
			// there; a zero-type cell or a cell without a script does nothing.
			if(cubesTypeReflection[xCo,yCo]>0&&cubesScriptReflection[xCo,yCo]!=null){
				GameCube cubeScript = cubesScriptReflection[xCo,yCo];
                if (cubeScript.IsCandyPotCube())
                {
                    if (cubeScript.IsCandyPotOfCubeType(cubeType))
                    {
                        cubeScript.DestroyMeByPower(false);
                    }
                }
			}
        }
    }

    /// <summary>
    /// Same lookup as DestroyCandyPotWithTarget, but the cube must pass IsHatCube and
    /// IsHatOfCubeType(cubeType) before DestroyMeByPower(false) is called on it.
    /// </summary>
    private void GrowHatWithTarget(int xCo, int yCo, int cubeType)
    {
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
                {
                    if (cubeScript.IsHatCube() && cubeScript.IsHatOfCubeType(cubeType))
                    {
                        cubeScript.DestroyMeByPower(false);
                        break;
                    }
                }
            }
        }
        else
        {
			if (xCo<0||xCo>=row)
				return;
			if (yCo<0||yCo>=colum)
				return;
			if(cubesTypeReflection[xCo,yCo]>0&&cubesScriptReflection[xCo,yCo]!=null){
				GameCube cubeScript = cubesScriptReflection[xCo,yCo];
                if (cubeScript.IsHatCube())
                {
                    if (cubeScript.IsHatOfCubeType(cubeType))
                    {
                        cubeScript.DestroyMeByPower(false);
						return;
                    }
                }
			}
        }
    }

    /// <summary>
    /// Unlike its neighbours, any windmill at the cell qualifies here. cubeType is not used as a
    /// filter; it is handed to DestroyMeWindmill, which decides what to do with it.
    /// </summary>
    private void GrowWindmillWithTarget(int xCo, int yCo, int cubeType)
    {
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
                {
                    if (cubeScript.IsWindmillCube())
                    {
                        // Windmills go through their own DestroyMeWindmill path rather than
                        // DestroyMeByPower, and the type is carried along.
                        cubeScript.DestroyMeWindmill(cubeType);
                        break;
                    }
                }
            }
        }
        else
        {
			if (xCo<0||xCo>=row)
				return;
			if (yCo<0||yCo>=colum)
				return;
			// As in the other reflection branches, a windmill is not reached when the cell's type
			// entry is zero or below.
			if(cubesTypeReflection[xCo,yCo]>0&&cubesScriptReflection[xCo,yCo]!=null){
				GameCube cubeScript = cubesScriptReflection[xCo,yCo];
                if (cubeScript.IsWindmillCube())
                {
                    cubeScript.DestroyMeWindmill(cubeType);
                }
			}
        }
    }

    /// <summary>
    /// Destroys whatever candy box sits at the cell; the only test applied is IsCandyBoxCube.
    /// </summary>
    private void DestroyCandyBoxWithTarget(int xCo, int yCo, int cubeType)
    {
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
                {
                    if (cubeScript.IsCandyBoxCube())
                    {
                        cubeScript.DestroyMeByPower(false);
                        break;
                    }
                }
            }
        }
        else
        {
			if (xCo<0||xCo>=row)
				return;
			if (yCo<0||yCo>=colum)
				return;
			if(cubesTypeReflection[xCo,yCo]>0&&cubesScriptReflection[xCo,yCo]!=null){
				GameCube cubeScript = cubesScriptReflection[xCo,yCo];
                if (cubeScript.IsCandyBoxCube())
                {
                    cubeScript.DestroyMeByPower(false);
                }
			}
        }
    }

    /// <summary>
    /// Foam must pass both IsFoamCube and IsFoamOfCubeType(cubeType), so a target of a different
    /// type leaves the foam in place.
    /// </summary>
    private void DestroyFoamWithTarget(int xCo, int yCo, int cubeType)
    {
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
                {
                    if (cubeScript.IsFoamCube() && cubeScript.IsFoamOfCubeType(cubeType))
                    {
                        cubeScript.DestroyMeByPower(false);
                        break;
                    }
                }
            }
        }
        else
        {
			if (xCo<0||xCo>=row)
				return;
			if (yCo<0||yCo>=colum)
				return;
			if(cubesTypeReflection[xCo,yCo]>0&&cubesScriptReflection[xCo,yCo]!=null){
				GameCube cubeScript = cubesScriptReflection[xCo,yCo];
                if (cubeScript.IsFoamCube())
                {
                    if (cubeScript.IsFoamOfCubeType(cubeType))
                    {
                        cubeScript.DestroyMeByPower(false);
                    }
                }
			}
        }
    }

    /// <summary>
    /// The fixed foam variant is matched on IsFoamCubeFix alone, with no type check, and is removed
    /// with DestroyMeByPower(false).
    /// </summary>
    private void DestroyFoamFixWithTarget(int xCo, int yCo, int cubeType)
    {
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
                {
                    if (cubeScript.IsFoamCubeFix())
                    {
                        cubeScript.DestroyMeByPower(false);
                        break;
                    }
                }
            }
        }
        else
        {
			if (xCo<0||xCo>=row)
				return;
			if (yCo<0||yCo>=colum)
				return;
			if(cubesTypeReflection[xCo,yCo]>0&&cubesScriptReflection[xCo,yCo]!=null){
				GameCube cubeScript = cubesScriptReflection[xCo,yCo];
                if (cubeScript.IsFoamCubeFix())
                {
                    cubeScript.DestroyMeByPower(false);
                }
			}
        }
    }

    /// <summary>
    /// Takes no type; any cube at the cell for which IsSoapCube is true is destroyed, at most one
    /// in the scan branch.
    /// </summary>
    private void DestroySoapWithTarget(int xCo, int yCo)
    {
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
                {
                    if (cubeScript.IsSoapCube())
                    {
                        cubeScript.DestroyMeByPower(false);
                        break;
                    }
                }
            }
        }
        else
        {
			if (xCo<0||xCo>=row)
				return;
			if (yCo<0||yCo>=colum)
				return;
			if(cubesTypeReflection[xCo,yCo]>0&&cubesScriptReflection[xCo,yCo]!=null){
				GameCube cubeScript = cubesScriptReflection[xCo,yCo];
                if (cubeScript.IsSoapCube())
                {
                    cubeScript.DestroyMeByPower(false);
                }
			}
        }
    }

    /// <summary>
    /// Works like DestroySoapWithTarget, but tests IsCloudWallCube.
    /// </summary>
    private void DestroyCloudWallWithTarget(int xCo, int yCo)
    {
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
                {
                    if (cubeScript.IsCloudWallCube())
                    {
                        cubeScript.DestroyMeByPower(false);
                        break;
                    }
                }
            }
        }
        else
        {
			if (xCo<0||xCo>=row)
				return;
			if (yCo<0||yCo>=colum)
				return;
			if(cubesTypeReflection[xCo,yCo]>0&&cubesScriptReflection[xCo,yCo]!=null){
				GameCube cubeScript = cubesScriptReflection[xCo,yCo];
                if (cubeScript.IsCloudWallCube())
                {
                    cubeScript.DestroyMeByPower(false);
                }
			}
        }
    }

    /// <summary>
    /// Always scans allCubes regardless of _userCubesReflection. It picks the cube by the literal
    /// value 745 returned from GetCubeType, not by a predicate method.
    /// </summary>
    private void DestroyBallWithTarget(int xCo, int yCo)
    {
        foreach (GameObject cube in allCubes)
        {
            GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
            {
                if (cubeScript.GetCubeType() == 745)
                {
                    cubeScript.DestroyMeByPower(false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Also ignores _userCubesReflection and scans the full list. It destroys the first cube at the
    /// cell for which IsEnemyCube holds.
    /// </summary>
    private void DestroyEnemyWithTarget(int xCo, int yCo)
    {
        foreach (GameObject cube in allCubes)
        {
            GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
			// Unlike the other scans, list entries without a GameCube component are skipped here.
			if(cubeScript==null)
				continue;
            if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
            {
                if (cubeScript.IsEnemyCube())
                {
                    cubeScript.DestroyMeByPower(false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Plain accessor over flyingGatherBulletNum; the setter stores any value, including a negative
    /// one, without checks.
    /// </summary>
    public int FlyingGatherBulletNum
    {
        get { return flyingGatherBulletNum; }
        set { flyingGatherBulletNum = value; }
    }

    /// <summary>
    /// True when either counter is positive. With 0 regular bullets and 2 sprite bullets it still
    /// reports flight; a counter at zero or below counts as none.
    /// </summary>
    public bool HaveGatherBulletFlying()
    {
		return flyingGatherBulletNum>0 || flyingGatherBulletSpriteNum>0;
    }

    /// <summary>
    /// Considers only the sprite counter; flyingGatherBulletNum is ignored here.
    /// </summary>
    public bool HaveGatherBulletSpriteFlying()
    {
		return flyingGatherBulletSpriteNum>0;
    }

    /// <summary>
    /// Plain accessor over flyingGatherBulletSpriteNum, which both HaveGatherBullet queries read.
    /// </summary>
    public int FlyingGatherBulletSpriteNum
    {
        get { return flyingGatherBulletSpriteNum; }
        set { flyingGatherBulletSpriteNum = value; }
    }
	
	/// <summary>
	/// Spawns mudDowngradePrefab at worldPos and plays a sound. The order matters: parenting first
	/// makes the unit scale relative to _gamePanel. The world position must also be set before the
	/// local position is read, because the half-tile shift is added to the local coordinates that
	/// position produced.
	/// </summary>
	private void PlayMudowngradeEffect(Vector3 worldPos){
		GameObject newCubeObj = (GameObject)GameObject.Instantiate (mudDowngradePrefab);
		newCubeObj.transform.parent = _gamePanel.transform;
		newCubeObj.transform.localScale = new Vector3 (1, 1, 1);
		newCubeObj.transform.position = new Vector3 (worldPos.x, worldPos.y, worldPos.z - 0.1f);
		// Adds half a tile on each axis in panel-local space. With tileWidth 80 and tileHeight 60,
		// a point at local (0, 0) ends at (40, 30); z keeps the value from the previous step.
		newCubeObj.transform.localPosition = new Vector3 (newCubeObj.transform.localPosition.x + tileWidth / 2, 
		                                                      newCubeObj.transform.localPosition.y + tileHeight / 2, 
		                                                      newCubeObj.transform.localPosition.z);
		// Same sound call arguments as PlayPaoDowngradeEffect.
		MusicManager.GetInstance().PlaySE(5, 100, 2);
	}

	/// <summary>
	/// Same placement steps as PlayMudowngradeEffect, including the half-tile shift, but with
	/// borderDowngradePrefab and a different sound call.
	/// </summary>
	private void PlayBorderDowngradeEffect(Vector3 worldPos){
		GameObject newCubeObj = (GameObject)GameObject.Instantiate (borderDowngradePrefab);
		newCubeObj.transform.parent = _gamePanel.transform;
		newCubeObj.transform.localScale = new Vector3 (1, 1, 1);
		newCubeObj.transform.position = new Vector3 (worldPos.x, worldPos.y, worldPos.z - 0.1f);
		newCubeObj.transform.localPosition = new Vector3 (newCubeObj.transform.localPosition.x + tileWidth / 2, 
		                                                  newCubeObj.transform.localPosition.y + tileHeight / 2, 
		                                                  newCubeObj.transform.localPosition.z);
		MusicManager.GetInstance().PlaySE(45, 100, 4);
	}

	/// <summary>
	/// Same placement as PlayMudowngradeEffect using DestroySandEffectPrefab, with its own sound
	/// arguments.
	/// </summary>
	private void PlaySandDowngradeEffect(Vector3 worldPos){
		GameObject newCubeObj = (GameObject)GameObject.Instantiate (DestroySandEffectPrefab);
		newCubeObj.transform.parent = _gamePanel.transform;
		newCubeObj.transform.localScale = new Vector3 (1, 1, 1);
		newCubeObj.transform.position = new Vector3 (worldPos.x, worldPos.y, worldPos.z - 0.1f);
		newCubeObj.transform.localPosition = new Vector3 (newCubeObj.transform.localPosition.x + tileWidth / 2, 
		                                                  newCubeObj.transform.localPosition.y + tileHeight / 2, 
		                                                  newCubeObj.transform.localPosition.z);
		MusicManager.GetInstance().PlaySE(20, 100, 3);
	}

	/// <summary>
	/// Same placement as PlayMudowngradeEffect using DestroyPaoEffectPrefab; its sound call matches
	/// the mud one.
	/// </summary>
	private void PlayPaoDowngradeEffect(Vector3 worldPos){
		GameObject newCubeObj = (GameObject)GameObject.Instantiate (DestroyPaoEffectPrefab);
		newCubeObj.transform.parent = _gamePanel.transform;
		newCubeObj.transform.localScale = new Vector3 (1, 1, 1);
		newCubeObj.transform.position = new Vector3 (worldPos.x, worldPos.y, worldPos.z - 0.1f);
		newCubeObj.transform.localPosition = new Vector3 (newCubeObj.transform.localPosition.x + tileWidth / 2, 
		                                                  newCubeObj.transform.localPosition.y + tileHeight / 2, 
		                                                  newCubeObj.transform.localPosition.z);
		MusicManager.GetInstance().PlaySE(5, 100, 2);
	}

    /// <summary>
    /// The prefab comes from the GameTopBannerView singleton rather than a field of this class. No
    /// half-tile shift and no sound are applied.
    /// </summary>
    public void PlayStarEffect(Vector3 worldPos)
    {
        GameObject newCubeObj = (GameObject)GameObject.Instantiate(GameTopBannerView.GetInstance().gatherStarPrefab);
        newCubeObj.transform.parent = _gamePanel.transform;
        newCubeObj.transform.localScale = new Vector3(1, 1, 1);
        newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
    }

    /// <summary>
    /// Always spawns candyPotBreakPrefab first, then, for potType 1 to 6, a second matching cover
    /// prefab at the same spot. Any other potType gets only the first instance.
    /// </summary>
    public void PlayCandyPotBreakEffect(Vector3 worldPos, int potType)
    {
        GameObject newCubeObj = (GameObject)GameObject.Instantiate(candyPotBreakPrefab);
        newCubeObj.transform.parent = _gamePanel.transform;
        newCubeObj.transform.localScale = new Vector3(1, 1, 1);
        newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
        switch (potType)
        {
            case 1:
                // Reassigning newCubeObj only changes the local reference; the instance created
                // above stays in the scene.
                newCubeObj = (GameObject)GameObject.Instantiate(candyPotCoverBreakPrefab1);
                newCubeObj.transform.parent = _gamePanel.transform;
                newCubeObj.transform.localScale = new Vector3(1, 1, 1);
                newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
                break;
            case 2:
                newCubeObj = (GameObject)GameObject.Instantiate(candyPotCoverBreakPrefab2);
                newCubeObj.transform.parent = _gamePanel.transform;
                newCubeObj.transform.localScale = new Vector3(1, 1, 1);
                newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
                break;
            case 3:
                newCubeObj = (GameObject)GameObject.Instantiate(candyPotCoverBreakPrefab3);
                newCubeObj.transform.parent = _gamePanel.transform;
                newCubeObj.transform.localScale = new Vector3(1, 1, 1);
                newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
                break;
            case 4:
                newCubeObj = (GameObject)GameObject.Instantiate(candyPotCoverBreakPrefab4);
                newCubeObj.transform.parent = _gamePanel.transform;
                newCubeObj.transform.localScale = new Vector3(1, 1, 1);
                newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
                break;
            case 5:
                newCubeObj = (GameObject)GameObject.Instantiate(candyPotCoverBreakPrefab5);
                newCubeObj.transform.parent = _gamePanel.transform;
                newCubeObj.transform.localScale = new Vector3(1, 1, 1);
                newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
                break;
            case 6: 
                newCubeObj = (GameObject)GameObject.Instantiate(candyPotCoverBreakPrefab6);
                newCubeObj.transform.parent = _gamePanel.transform;
                newCubeObj.transform.localScale = new Vector3(1, 1, 1);
                newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
                break;
        }
		// Played after the switch, so the sound plays whether or not a cover prefab was spawned.
		MusicManager.GetInstance().PlaySE(52, 100, 4);
    }

    /// <summary>
    /// Spawns flowerDowngradePrefab at worldPos without a half-tile shift. The sound call shares
    /// its arguments with PlayBorderDowngradeEffect.
    /// </summary>
    public void PlayFlowerDowngradeEffect(Vector3 worldPos)
    {
        GameObject newCubeObj = (GameObject)GameObject.Instantiate(flowerDowngradePrefab);
        newCubeObj.transform.parent = _gamePanel.transform;
        newCubeObj.transform.localScale = new Vector3(1, 1, 1);
        newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
		MusicManager.GetInstance().PlaySE(45, 100, 4);
    }

	/// <summary>
	/// Spawns spreadIceBreakPrefab at worldPos; no sound is played here.
	/// </summary>
	public void PlaySpreadIceBreakEffect(Vector3 worldPos){
		GameObject newCubeObj = (GameObject)GameObject.Instantiate (spreadIceBreakPrefab);
		newCubeObj.transform.parent = _gamePanel.transform;
		newCubeObj.transform.localScale = new Vector3 (1, 1, 1);
		newCubeObj.transform.position = new Vector3 (worldPos.x, worldPos.y, worldPos.z - 0.1f);
	}

    /// <summary>
    /// Spawns downgradeFoamPrefab; PlayFoamFixDowngradeEffect uses the same prefab.
    /// </summary>
    public void PlayFoamDowngradeEffect(Vector3 worldPos)
    {
        GameObject newCubeObj = (GameObject)GameObject.Instantiate(downgradeFoamPrefab);
        newCubeObj.transform.parent = _gamePanel.transform;
        newCubeObj.transform.localScale = new Vector3(1, 1, 1);
        newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
    }

    /// <summary>
    /// Positioned from grid coordinates instead of a world point: GetCubePosition's result becomes
    /// the local position under _gamePanel, with no z adjustment.
    /// </summary>
    public void PlaySuperPowerEffect(int xCo, int yCo)
    {
        GameObject newEffObj = (GameObject)GameObject.Instantiate(superPowerEffectPrefab);
        newEffObj.transform.parent = _gamePanel.transform;
        newEffObj.transform.localScale = new Vector3(1, 1, 1);
        // The local position is set after parenting, so the value is interpreted in _gamePanel's
        // space.
        newEffObj.transform.localPosition = GetCubePosition(xCo, yCo);
    }

    /// <summary>
    /// Spawns destroyUFOPrefab at worldPos with the same placement as the other world-point
    /// effects; no sound.
    /// </summary>
    public void PlayUFODestroyEffect(Vector3 worldPos)
    {
        GameObject newCubeObj = (GameObject)GameObject.Instantiate(destroyUFOPrefab);
        newCubeObj.transform.parent = _gamePanel.transform;
        newCubeObj.transform.localScale = new Vector3(1, 1, 1);
        newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
    }

    /// <summary>
    /// Spawns destroyBallPrefab the same way, with no sound.
    /// </summary>
    public void PlayBallDestroyEffect(Vector3 worldPos)
    {
        GameObject newCubeObj = (GameObject)GameObject.Instantiate(destroyBallPrefab);
        newCubeObj.transform.parent = _gamePanel.transform;
        newCubeObj.transform.localScale = new Vector3(1, 1, 1);
        newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
    }

    /// <summary>
    /// Chooses one of six flower prefabs for flowerType 1 to 6. Every other value, including 0 and
    /// negatives, falls to destroyFlowerPrefabUniversal, so exactly one instance is spawned per
    /// call.
    /// </summary>
    public void PlayFlowerDestroyEffect(Vector3 worldPos, int flowerType)
    {
        switch (flowerType)
        {
			case 1:
				GameObject newCubeObj = (GameObject)GameObject.Instantiate(destroyFlowerPrefab1);
				newCubeObj.transform.parent = _gamePanel.transform;
				newCubeObj.transform.localScale = new Vector3(1, 1, 1);
				newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
				break;
	        case 2:
                GameObject newCubeObj2 = (GameObject)GameObject.Instantiate(destroyFlowerPrefab2);
	            newCubeObj2.transform.parent = _gamePanel.transform;
	            newCubeObj2.transform.localScale = new Vector3(1, 1, 1);
	            newCubeObj2.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
	            break;
	        case 3:
                GameObject newCubeObj3 = (GameObject)GameObject.Instantiate(destroyFlowerPrefab3);
	            newCubeObj3.transform.parent = _gamePanel.transform;
	            newCubeObj3.transform.localScale = new Vector3(1, 1, 1);
	            newCubeObj3.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
	            break;
	        case 4:
                GameObject newCubeObj4 = (GameObject)GameObject.Instantiate(destroyFlowerPrefab4);
	            newCubeObj4.transform.parent = _gamePanel.transform;
	            newCubeObj4.transform.localScale = new Vector3(1, 1, 1);
	            newCubeObj4.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
	            break;
	        case 5:
                GameObject newCubeObj5 = (GameObject)GameObject.Instantiate(destroyFlowerPrefab5);
	            newCubeObj5.transform.parent = _gamePanel.transform;
	            newCubeObj5.transform.localScale = new Vector3(1, 1, 1);
	            newCubeObj5.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
	            break;
	        case 6:
                GameObject newCubeObj6 = (GameObject)GameObject.Instantiate(destroyFlowerPrefab6);
	            newCubeObj6.transform.parent = _gamePanel.transform;
	            newCubeObj6.transform.localScale = new Vector3(1, 1, 1);
	            newCubeObj6.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
	            break;
			default:
				GameObject newCubeObj7 = (GameObject)GameObject.Instantiate(destroyFlowerPrefabUniversal);
				newCubeObj7.transform.parent = _gamePanel.transform;
				newCubeObj7.transform.localScale = new Vector3(1, 1, 1);
				newCubeObj7.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
				break;
        }
    }

    /// <summary>
    /// Spawns destroyPiggyPrefab at worldPos with the usual placement and no sound.
    /// </summary>
    public void PlayPiggyDestroyEffect(Vector3 worldPos)
    {
        GameObject newCubeObj = (GameObject)GameObject.Instantiate(destroyPiggyPrefab);
        newCubeObj.transform.parent = _gamePanel.transform;
        newCubeObj.transform.localScale = new Vector3(1, 1, 1);
        newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
    }

    /// <summary>
    /// Same prefab and placement as PlayFoamDowngradeEffect.
    /// </summary>
    public void PlayFoamFixDowngradeEffect(Vector3 worldPos)
    {
        GameObject newCubeObj = (GameObject)GameObject.Instantiate(downgradeFoamPrefab);
        newCubeObj.transform.parent = _gamePanel.transform;
        newCubeObj.transform.localScale = new Vector3(1, 1, 1);
        newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
    }

    /// <summary>
    /// cubeType 0 selects the normal foam prefab, and 1 to 6 select the typed ones. Unlike
    /// PlayFlowerDestroyEffect there is no default, so any other value spawns nothing.
    /// </summary>
    public void PlayFoamDestroyEffect(Vector3 worldPos, int cubeType)
    {
        switch (cubeType)
		{
		case 0:
			GameObject newCubeObj = (GameObject)GameObject.Instantiate(destroyFoamEffectNormalPrefab);
			newCubeObj.transform.parent = _gamePanel.transform;
			newCubeObj.transform.localScale = new Vector3(1, 1, 1);
			newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
			break;
	        case 1:
                GameObject newCubeObj1 = (GameObject)GameObject.Instantiate(destroyFoamEffect1Prefab);
	            newCubeObj1.transform.parent = _gamePanel.transform;
	            newCubeObj1.transform.localScale = new Vector3(1, 1, 1);
	            newCubeObj1.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
	            break;
	        case 2:
                GameObject newCubeObj2 = (GameObject)GameObject.Instantiate(destroyFoamEffect2Prefab);
	            newCubeObj2.transform.parent = _gamePanel.transform;
	            newCubeObj2.transform.localScale = new Vector3(1, 1, 1);
	            newCubeObj2.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
	            break;
	        case 3:
                GameObject newCubeObj3 = (GameObject)GameObject.Instantiate(destroyFoamEffect3Prefab);
	            newCubeObj3.transform.parent = _gamePanel.transform;
	            newCubeObj3.transform.localScale = new Vector3(1, 1, 1);
	            newCubeObj3.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
	            break;
	        case 4:
                GameObject newCubeObj4 = (GameObject)GameObject.Instantiate(destroyFoamEffect4Prefab);
	            newCubeObj4.transform.parent = _gamePanel.transform;
	            newCubeObj4.transform.localScale = new Vector3(1, 1, 1);
	            newCubeObj4.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
	            break;
	        case 5:
                GameObject newCubeObj5 = (GameObject)GameObject.Instantiate(destroyFoamEffect5Prefab);
	            newCubeObj5.transform.parent = _gamePanel.transform;
	            newCubeObj5.transform.localScale = new Vector3(1, 1, 1);
	            newCubeObj5.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
	            break;
	        case 6:
                GameObject newCubeObj6 = (GameObject)GameObject.Instantiate(destroyFoamEffect6Prefab);
	            newCubeObj6.transform.parent = _gamePanel.transform;
	            newCubeObj6.transform.localScale = new Vector3(1, 1, 1);
	            newCubeObj6.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
	            break;
        }
    }

    /// <summary>
    /// Spawns destroyFoamFixPrefab at worldPos with the usual placement and no sound.
    /// </summary>
    public void PlayFoamFixDestroyEffect(Vector3 worldPos)
    {
        GameObject newCubeObj = (GameObject)GameObject.Instantiate(destroyFoamFixPrefab);
        newCubeObj.transform.parent = _gamePanel.transform;
        newCubeObj.transform.localScale = new Vector3(1, 1, 1);
        newCubeObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
    }
	
}
