/*
 * Runs the power effects, the gather bullets, cube covering, the end-of-stage checks and board
 * reinitialisation for the engine. The counters _butterFlyPowerNum, _powerFlyNum and _powerGenNum
 * track effects still in flight. HavePowerFlying reads two of them to hold back both the
 * five-power spread and a pending loss until the board is still. Coroutines drive the timed steps:
 * the ring-shaped super power, the five-power spread, the victory sequence and the checks after a
 * reinit. GameReinit goes to GameReinitNew, which raises _gameNewReinitFlaging.
 * WaitForCheckNewReinit clears that flag once the cubes land, then starts another reinit if no
 * swap is possible, until reinitTryTimes passes 9 and the stage is recorded as lost.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// HaveButterFlyBulletFlying reads this counter, so a skipped or repeated call leaves it
    /// reporting the wrong state for as long as the stage runs.
    /// </summary>
    public void ButterFlyBulletDestroy()
    {
        _butterFlyPowerNum--;
    }

    public bool HaveButterFlyBulletFlying()
    {
        return _butterFlyPowerNum > 0;
    }

    /// <summary>
    /// PowerBirth and PowerDestroy move the same counter; InvokeSuperPowerAnimCo calls one at its
    /// start and the other at its end, so the whole ring animation counts as a single flying power.
    /// </summary>
    public void PowerBirth()
    {
        _powerFlyNum++;
    }

    public void PowerDestroy()
    {
        _powerFlyNum--;
    }

    public bool HavePowerPieceFlying()
    {
        return _powerFlyNum > 0;
    }

    /// <summary>
    /// _powerGenNum is counted as well, so power still being generated holds back Start5PowerAnim
    /// and GameLosePending just as pieces already in flight do.
    /// </summary>
    public bool HavePowerFlying()
    {
        return (_powerFlyNum > 0 || _powerGenNum > 0);
    }

    /// <summary>
    /// Raised for the whole of InvokeSuperPowerAnimCo and Start5PowerAnim and lowered when each
    /// finishes.
    /// </summary>
    public bool PowerAnimingFlag
    {
        get
        {
            return powerAnimingFlag;
        }

        set
        {
            powerAnimingFlag = value;

        }
    }

    /// <summary>
    /// Clears cells in a rectangular ring that grows outward from the two invoke cells, one ring
    /// every 0.1 s, until the ring is wider than the visible window. Example: invoke cells (3,5)
    /// and (4,5) give x 3..4 and y 5..5, so the first pass clears x 2..5 on rows y 4 and 6, then
    /// the side cells (2,5), (2,6), (5,5) and (5,6).
    /// </summary>
    private IEnumerator InvokeSuperPowerAnimCo()
    {
        PowerAnimingFlag = true;

        PowerBirth();

        // The effects play at the cells as passed in, before the swap below reorders the
        // coordinates.
        PlaySuperPowerEffect(superPowerInvokeX1, superPowerInvokeY1);
        PlaySuperPowerEffect(superPowerInvokeX2, superPowerInvokeY2);

        int temp;
        // Orders the corners so that X1 <= X2 and Y1 <= Y2; both loops below count upward and
        // would do nothing if the bounds were reversed.
        if (superPowerInvokeX1 > superPowerInvokeX2)
        {
            temp = superPowerInvokeX1;
            superPowerInvokeX1 = superPowerInvokeX2;
            superPowerInvokeX2 = temp;
        }
        if (superPowerInvokeY1 > superPowerInvokeY2)
        {
            temp = superPowerInvokeY1;
            superPowerInvokeY1 = superPowerInvokeY2;
            superPowerInvokeY2 = temp;
        }

        bool finishFlag = false;
        while (finishFlag == false)
        {
            // Each pass widens the rectangle by one cell on every side and clears only its border,
            // so inner cells cleared by earlier passes are not visited again.
            superPowerInvokeX1 -= 1;
            superPowerInvokeY1 -= 1;
            superPowerInvokeX2 += 1;
            superPowerInvokeY2 += 1;
            for (int i = superPowerInvokeX1; i <= superPowerInvokeX2; i++)
            {
                DestroyCubeWithLastPox(i, superPowerInvokeY1);
                DestroyCubeWithLastPox(i, superPowerInvokeY2);
            }
            for (int i = superPowerInvokeY1 + 1; i <= superPowerInvokeY2; i++)
            {
                DestroyCubeWithLastPox(superPowerInvokeX1, i);
                DestroyCubeWithLastPox(superPowerInvokeX2, i);
            }
            // The loop ends only when x has passed both edges of the current row window and y has
            // passed both 0 and colum, so the ring keeps growing until it covers the whole visible
            // area on both axes.
            if (superPowerInvokeX1 < CurrentWindowStartRow
                && superPowerInvokeX2 >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW
                && superPowerInvokeY1 < 0
                && superPowerInvokeY2 >= colum)
            {
                finishFlag = true;
            }
            yield return new WaitForSeconds(0.1f);
        }

        // Keeps the power counted as flying for a further 0.3 s after the last ring, so
        // HavePowerFlying stays true while that ring's effects are still playing.
        yield return new WaitForSeconds(0.3f);

        PowerDestroy();

        PowerAnimingFlag = false;
    }


    /// <summary>
    /// Waits until no other power is flying. It then sends one piece from (_5PowerX, _5PowerY) to
    /// each cube that matches _5PowerCubeType, is inside the current row window, is not a super
    /// bomb and is not already being destroyed. Finally it sets _superPowerFlag with
    /// _superPowerFrameIndex reset to 0.
    /// </summary>
    private IEnumerator Start5PowerAnim()
    {
        PowerAnimingFlag = true;

        //wait for other special cube destroyed
        yield return new WaitForSeconds(0.1f);

        // Polls every 0.2 s; the spread starts only after every in-flight and generating power has
        // reached zero.
        while (HavePowerFlying())
        {
            yield return new WaitForSeconds(0.2f);
        }

        //play sound
        MusicManager.GetInstance().PlaySE(44, 100, 4);

        foreach (GameObject obj in allCubes)
        {
            // Objects in allCubes without a GameCube component are skipped by the null check
            // below.
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            if (cubeScript != null)
            {
                int cox = cubeScript.GetCOX(), coy = cubeScript.GetCOY();
                // Here the window test is applied to coy, the value from GetCOY.
                if (IsTheSameType(cubeScript.GetCubeType(), _5PowerCubeType)
                    && cubeScript.IsPowerSuperBomb() == false && coy >= _currentWindowStartRow
                    && coy < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW
                    && cubeScript.IsDestroying() == false)
                {
                    SuperPowerPieceFlyFromTo1(_5PowerX, _5PowerY, cox, coy, cubeScript);
                }
            }
        }

        // These are set only after every piece has been launched, and in the same frame, since the
        // loop does not yield.
        _superPowerFlag = true;
        _superPowerFrameIndex = 0;

        PowerAnimingFlag = false;
    }

    /// <summary>
    /// Works only in StageMode 3. It spawns a sprite bullet that follows the transform of the
    /// matching banner gather slot and increments FlyingGatherBulletSpriteNum on the singleton.
    /// </summary>
    public void GatherWithTypeSprite(Vector3 cubePos, int gType)
    {
        if (StageManager.GetInstance().StageMode != 3)
        {
            return;
        }
        GameEngine.GetInstance().FlyingGatherBulletSpriteNum++;

        GameObject bulletObj = Instantiate(gatherGeneralSpriteBulletPrefab) as GameObject;
        // The bullet is parented to the game panel's parent rather than the panel itself, so it is
        // not a child of the panel.
        bulletObj.transform.parent = _gamePanel.transform.parent;
        bulletObj.name = "SplashBullet";
        bulletObj.transform.position = cubePos;
        // World position comes first so x and y match the cube; then local z is lowered by 10
        // while local x and y stay as they are.
        bulletObj.transform.localPosition = new Vector3(bulletObj.transform.localPosition.x, bulletObj.transform.localPosition.y, bulletObj.transform.localPosition.z - 10);
        bulletObj.transform.localScale = new Vector3(1, 1, 1);

        //select target
        GatherGeneralSpriteBulletScript bulletScript = (GatherGeneralSpriteBulletScript)bulletObj.GetComponent(typeof(GatherGeneralSpriteBulletScript));
        // Slots are tested in order 1 to 4 and the first match wins; if gType matches none,
        // targetTransform keeps whatever the prefab holds.
        if (gType == StageManager.GetInstance().GetGatherType(1))
        {
            bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(2))
        {
            bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(3))
        {
            bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(4))
        {
            bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
        }
        bulletScript.cubeType = gType;

        UISprite bulletSprite = (UISprite)bulletObj.transform.Find("s").GetComponent(typeof(UISprite));
        // Only gType 18 and 789 change the sprite name; any other type keeps the sprite the prefab
        // carries.
        if (gType == 18)
        {
            bulletSprite.spriteName = "CubeMudGather";
        }
        else if (gType == 789)
        {
            bulletSprite.spriteName = "CubePaoGather";
        }
        // Depth 200 is applied to every bullet, whatever its type.
        bulletSprite.depth = 200;
    }

    /// <summary>
    /// The non-sprite variant. It is also limited to StageMode 3, and type 663 is gathered only
    /// when IsGather5Power is true. It parents the bullet to the game panel, gives it a fixed
    /// target position instead of a transform, plays a sound, and leaves
    /// FlyingGatherBulletSpriteNum unchanged.
    /// </summary>
    public void GatherWithType(Vector3 cubePos, int gType)
    {
        if (StageManager.GetInstance().StageMode != 3)
        {
            return;
        }

        if (gType == 663)
        {
            if (StageManager.GetInstance().IsGather5Power() == false)
            {
                return;
            }
        }

        GameObject bulletObj = Instantiate(gatherGeneralBulletPrefab) as GameObject;
        bulletObj.transform.parent = _gamePanel.transform;
        bulletObj.name = "SplashBullet";
        bulletObj.transform.position = cubePos;
        bulletObj.transform.localPosition = new Vector3(bulletObj.transform.localPosition.x, bulletObj.transform.localPosition.y, bulletObj.transform.localPosition.z - 10);
        bulletObj.transform.localScale = new Vector3(1, 1, 1);

        //select target
        GatherGeneralBulletScript bulletScript = (GatherGeneralBulletScript)bulletObj.GetComponent(typeof(GatherGeneralBulletScript));
        if (gType == StageManager.GetInstance().GetGatherType(1))
        {
            // Vector3 is a struct, so TargetPos stores the slot's position at this moment; moving
            // the banner afterwards does not redirect the bullet.
            bulletScript.TargetPos = GameTopBannerView.GetInstance()._gatherFruit1.transform.position;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(2))
        {
            bulletScript.TargetPos = GameTopBannerView.GetInstance()._gatherFruit2.transform.position;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(3))
        {
            bulletScript.TargetPos = GameTopBannerView.GetInstance()._gatherFruit3.transform.position;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(4))
        {
            bulletScript.TargetPos = GameTopBannerView.GetInstance()._gatherFruit4.transform.position;
        }
        bulletScript.GatherType = gType;
        MusicManager.GetInstance().PlaySE(BLOCKS_POWER_COLUM, 100, 3);
    }

    /// <summary>
    /// Spawns one king power piece in the cell next to (xCo, yCo) in the given direction: 1 is x+1,
    /// 2 is x-1, 3 is y-1 and 4 is y+1. Nothing is spawned when the cube already sits at the
    /// gap-adjusted edge, or when direct is any other value. The speed factor is the cell distance
    /// toward the edge. Example for direct 1: stageRow 9, topGap 1 and xCo 5 give 5 &lt; 7, so the
    /// piece starts at (6, y) with speed factor 9-1-1-5 = 2.
    /// </summary>
    public void InvokeKingPowerPieceAt(int xCo, int yCo,
                                       int direct, int cubeType)
    {
        int leftGap = StageManager.GetInstance().GetLeftGap();
        int rightGap = StageManager.GetInstance().GetRightGap();
        int topGap = StageManager.GetInstance().GetTopGap();
        int bottomGap = StageManager.GetInstance().GetBottomGap();
        int stageRow = StageData.GetInstance().GetStageRow();
        int stageColum = StageData.GetInstance().GetStageColum();

        switch (direct)
        {
            case 1:
                {
                    if (xCo < stageRow - 1 - topGap)
                    {
                        GameObject gObj = Instantiate(kingCubePowerPiecePrefab) as GameObject;
                        gObj.transform.parent = _gamePanel.transform;
                        gObj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        gObj.transform.localPosition = GetCubePosition(xCo + 1, yCo);
                        gObj.transform.localRotation = _gamePanel.transform.localRotation;

                        KingCubePowerPieceScript scptObj = (KingCubePowerPieceScript)gObj.GetComponent(typeof(KingCubePowerPieceScript));
                        scptObj.SetDirection(direct);
                        scptObj.SetCubeType(cubeType);
                        gObj.name = "powerTag";
                        scptObj.SetSpeedFactor(stageRow - 1 - topGap - xCo);
                    }
                    break;
                }
            case 2:
                {
                    if (xCo > bottomGap)
                    {
                        GameObject gObj = Instantiate(kingCubePowerPiecePrefab) as GameObject;
                        gObj.transform.parent = _gamePanel.transform;
                        gObj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        gObj.transform.localPosition = GetCubePosition(xCo - 1, yCo);
                        gObj.transform.localRotation = _gamePanel.transform.localRotation;

                        KingCubePowerPieceScript scptObj = (KingCubePowerPieceScript)gObj.GetComponent(typeof(KingCubePowerPieceScript));
                        scptObj.SetDirection(direct);
                        scptObj.SetCubeType(cubeType);
                        gObj.name = "powerTag";
                        // The guard uses bottomGap, while this speed factor counts rows from
                        // CurrentWindowStartRow.
                        scptObj.SetSpeedFactor(xCo - CurrentWindowStartRow);
                    }
                    break;
                }
            case 3:
                {
                    if (yCo > leftGap)
                    {
                        GameObject gObj = Instantiate(kingCubePowerPiecePrefab) as GameObject;
                        gObj.transform.parent = _gamePanel.transform;
                        gObj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        gObj.transform.localPosition = GetCubePosition(xCo, yCo - 1);
                        gObj.transform.localRotation = _gamePanel.transform.localRotation;

                        KingCubePowerPieceScript scptObj = (KingCubePowerPieceScript)gObj.GetComponent(typeof(KingCubePowerPieceScript));
                        scptObj.SetDirection(direct);
                        scptObj.SetCubeType(cubeType);
                        gObj.name = "powerTag";
                        // For direct 3 with leftGap 0 and yCo 4, the piece starts at (x, 3) with
                        // speed factor 4.
                        scptObj.SetSpeedFactor(yCo - leftGap);
                    }
                    break;
                }
            case 4:
                {
                    if (yCo < stageColum - 1 - rightGap)
                    {
                        GameObject gObj = Instantiate(kingCubePowerPiecePrefab) as GameObject;
                        gObj.transform.parent = _gamePanel.transform;
                        gObj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        gObj.transform.localPosition = GetCubePosition(xCo, yCo + 1);
                        gObj.transform.localRotation = _gamePanel.transform.localRotation;

                        KingCubePowerPieceScript scptObj = (KingCubePowerPieceScript)gObj.GetComponent(typeof(KingCubePowerPieceScript));
                        scptObj.SetDirection(direct);
                        scptObj.SetCubeType(cubeType);
                        gObj.name = "powerTag";
                        scptObj.SetSpeedFactor(stageColum - 1 - rightGap - yCo);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Fires two ice pieces along a row: direction 3 from the cube's own cell and direction 4,
    /// rotated 180 degrees, from the next cell at y+1. Unlike InvokeRowPowerAt, the two pieces
    /// start from different cells.
    /// </summary>
    private void InvokeIceRowPowerAt(int xCo, int yCo)
    {
        GameObject gObj = Instantiate(cubeIcePowerPiecePrefab) as GameObject;
        gObj.transform.parent = this._gamePanel.transform;
        gObj.transform.localScale = new Vector3(1, 1, 1);
        gObj.transform.localPosition = GetCubePosition(xCo, yCo);

        CubeIcePowerPieceScript scptObj = (CubeIcePowerPieceScript)gObj.GetComponent(typeof(CubeIcePowerPieceScript));
        scptObj.SetDirection(3);
        gObj.name = "powerTag";


        gObj = Instantiate(cubeIcePowerPiecePrefab) as GameObject;
        gObj.transform.parent = this._gamePanel.transform;
        gObj.transform.localScale = new Vector3(1, 1, 1);
        gObj.transform.localPosition = GetCubePosition(xCo, yCo + 1);
        gObj.transform.Rotate(new Vector3(0, 0, 1), 180);

        scptObj = (CubeIcePowerPieceScript)gObj.GetComponent(typeof(CubeIcePowerPieceScript));
        scptObj.SetDirection(4);
        gObj.name = "powerTag";
    }

    /// <summary>
    /// Column counterpart: direction 1, rotated 90 degrees, starts at x+1, and direction 2, rotated
    /// 270 degrees, starts at the cube's own cell.
    /// </summary>
    private void InvokeIceColumPowerAt(int xCo, int yCo)
    {
        GameObject gObj = Instantiate(cubeIcePowerPiecePrefab) as GameObject;
        gObj.transform.parent = this._gamePanel.transform;
        gObj.transform.localScale = new Vector3(1, 1, 1);
        gObj.transform.localPosition = GetCubePosition(xCo + 1, yCo);
        gObj.transform.Rotate(new Vector3(0, 0, 1), 90);

        CubeIcePowerPieceScript scptObj = (CubeIcePowerPieceScript)gObj.GetComponent(typeof(CubeIcePowerPieceScript));
        scptObj.SetDirection(1);
        gObj.name = "powerTag";


        gObj = Instantiate(cubeIcePowerPiecePrefab) as GameObject;
        gObj.transform.parent = this._gamePanel.transform;
        gObj.transform.localScale = new Vector3(1, 1, 1);
        gObj.transform.localPosition = GetCubePosition(xCo, yCo);
        gObj.transform.Rotate(new Vector3(0, 0, 1), 270);

        scptObj = (CubeIcePowerPieceScript)gObj.GetComponent(typeof(CubeIcePowerPieceScript));
        scptObj.SetDirection(2);
        gObj.name = "powerTag";
    }

    /// <summary>
    /// The _rowPowerCo fields are read after the delay, so they must be set before the coroutine
    /// starts; any change made during the wait moves where the three rows fire, at x+1, x and x-1.
    /// </summary>
    private IEnumerator Invoke3RowPowerAtCo()
    {
        yield return new WaitForSeconds(_rowPowerCoDelayTime);
        InvokeRowPowerAt(_rowPowerCoX + 1, _rowPowerCoY);
        InvokeRowPowerAt(_rowPowerCoX, _rowPowerCoY);
        InvokeRowPowerAt(_rowPowerCoX - 1, _rowPowerCoY);
    }

    /// <summary>
    /// Same pattern for columns, firing at y+1, y and y-1 after _columPowerCoDelayTime, using the
    /// fields as they stand once the wait ends.
    /// </summary>
    private IEnumerator Invoke3ColumPowerAtCo()
    {
        yield return new WaitForSeconds(_columPowerCoDelayTime);
        InvokeColumPowerAt(_columPowerCoX, _columPowerCoY + 1);
        InvokeColumPowerAt(_columPowerCoX, _columPowerCoY);
        InvokeColumPowerAt(_columPowerCoX, _columPowerCoY - 1);
    }

    /// <summary>
    /// Two pieces start from the same cell and head in directions 3 and 4, the second rotated 180
    /// degrees. While Splashing is true, each piece has DestroyFlag set before it moves.
    /// </summary>
    private void InvokeRowPowerAt(int xCo, int yCo)
    {
        GameObject gObj = Instantiate(cubePowerPiecePrefab) as GameObject;
        gObj.transform.parent = this._gamePanel.transform;
        gObj.transform.localScale = new Vector3(1, 1, 1);
        gObj.transform.localPosition = GetCubePosition(xCo, yCo);

        CubePowerPieceScript scptObj = (CubePowerPieceScript)gObj.GetComponent(typeof(CubePowerPieceScript));
        scptObj.SetDirection(3);
        if (Splashing)
        {
            scptObj.DestroyFlag = true;
        }
        gObj.name = "powerTag";

        gObj = Instantiate(cubePowerPiecePrefab) as GameObject;
        gObj.transform.parent = this._gamePanel.transform;
        gObj.transform.localScale = new Vector3(1, 1, 1);
        gObj.transform.localPosition = GetCubePosition(xCo, yCo);
        gObj.transform.Rotate(new Vector3(0, 0, 1), 180);

        scptObj = (CubePowerPieceScript)gObj.GetComponent(typeof(CubePowerPieceScript));
        scptObj.SetDirection(4);
        if (Splashing)
        {
            scptObj.DestroyFlag = true;
        }
        gObj.name = "powerTag";
    }

    /// <summary>
    /// Vertical counterpart: a piece rotated 90 degrees heads in direction 1 and one rotated 270
    /// degrees in direction 2, both from (xCo, yCo), with DestroyFlag set while Splashing.
    /// </summary>
    private void InvokeColumPowerAt(int xCo, int yCo)
    {
        GameObject gObj = Instantiate(cubePowerPiecePrefab) as GameObject;
        gObj.transform.parent = this._gamePanel.transform;
        gObj.transform.localScale = new Vector3(1, 1, 1);
        gObj.transform.localPosition = GetCubePosition(xCo, yCo);
        gObj.transform.Rotate(new Vector3(0, 0, 1), 90);

        CubePowerPieceScript scptObj = (CubePowerPieceScript)gObj.GetComponent(typeof(CubePowerPieceScript));
        scptObj.SetDirection(1);
        gObj.name = "powerTag";

        if (Splashing)
        {
            scptObj.DestroyFlag = true;
        }


        gObj = Instantiate(cubePowerPiecePrefab) as GameObject;
        gObj.transform.parent = this._gamePanel.transform;
        gObj.transform.localScale = new Vector3(1, 1, 1);
        gObj.transform.localPosition = GetCubePosition(xCo, yCo);
        gObj.transform.Rotate(new Vector3(0, 0, 1), 270);

        scptObj = (CubePowerPieceScript)gObj.GetComponent(typeof(CubePowerPieceScript));
        scptObj.SetDirection(2);
        gObj.name = "powerTag";

        if (Splashing)
        {
            scptObj.DestroyFlag = true;
        }
    }

    /// <summary>
    /// Keeps a single power marker object and moves it to (xCo, yCo), setting its sprite to "power"
    /// plus power-1, so power 1 shows "power0". The 90-degree turn for power 1 with a nonzero
    /// _cubePower1Direction happens only when the object is first created. Later calls reuse
    /// whatever orientation it already has. The chosen power and cell are stored in _cubePower,
    /// _cubePowerX and _cubePowerY.
    /// </summary>
    private void MoveCubePowerTo(int xCo, int yCo, int power)
    {
        if (cubePowerObj == null)
        {
            cubePowerObj = Instantiate(cubePowerPrefab) as GameObject;
            if (power == 1)
            {
                if (_cubePower1Direction != 0)
                {
                    cubePowerObj.transform.Rotate(new Vector3(0, 0, 1), 90);
                }

            }
            cubePowerObj.transform.parent = this._gamePanel.transform;
            UISprite spriteObj = ((UISprite)cubePowerObj.GetComponent(typeof(UISprite)));
            spriteObj.MakePixelPerfect();
        }

        UISprite sprObj = ((UISprite)cubePowerObj.GetComponent(typeof(UISprite)));

        sprObj.spriteName = "power" + (power - 1).ToString();

        cubePowerObj.transform.localPosition = GetCubePosition(xCo, yCo);

        _cubePower = power;
        _cubePowerX = xCo;
        _cubePowerY = yCo;

    }

    /// <summary>
    /// Empty hooks; calling either has no effect.
    /// </summary>
    private void NotifyCubeSelected(int xCo, int yCo)
    {
    }

    private void NotifyCubeDeselected(int xCo, int yCo)
    {
    }

    /// <summary>
    /// Reads ppos as flat (x, y) pairs. The bound Length-1 drops a trailing odd element, so a
    /// length of 5 gives the pairs at indices 0 and 2. Each listed cube gets CoveredEx, and cubes
    /// not listed are left unchanged; empty grid cells are logged and skipped.
    /// </summary>
    public void CoverCubesEx(int[] ppos)
    {
        for (int i = 0; i < ppos.Length - 1; i += 2)
        {
            if (_cubeData[ppos[i], ppos[i + 1]] == null)
            {
                Debug.Log("CoverCubesExceptPos  [" + ppos[i] + ",]" + ppos[i + 1] + " NULL");
                continue;
            }
            GameCube cubeScript = (GameCube)_cubeData[ppos[i], ppos[i + 1]].GetComponent(typeof(GameCube));
            if (cubeScript == null)
            {
                continue;
            }
            cubeScript.CoveredEx = true;
        }
    }

    /// <summary>
    /// Covers every cube, then uncovers the cubes at the listed (x, y) pairs, so afterwards only
    /// those cells are uncovered. An empty array leaves the whole board covered.
    /// </summary>
    public void CoverCubesExceptPos(int[] ppos)
    {
        foreach (GameObject obj in allCubes)
        {
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            if (cubeScript == null)
            {
                continue;
            }
            cubeScript.Covered = true;
        }
        for (int i = 0; i < ppos.Length - 1; i += 2)
        {
            if (_cubeData[ppos[i], ppos[i + 1]] == null)
            {
                Debug.Log("CoverCubesExceptPos  [" + ppos[i] + ",]" + ppos[i + 1] + " NULL");
                continue;
            }
            GameCube cubeScript = (GameCube)_cubeData[ppos[i], ppos[i + 1]].GetComponent(typeof(GameCube));
            if (cubeScript == null)
            {
                continue;
            }
            cubeScript.Covered = false;
        }
    }

    /// <summary>
    /// Cubes of type t are skipped rather than uncovered, so one already covered stays covered.
    /// </summary>
    public void CoverCubesExceptType(int t)
    {
        foreach (GameObject obj in allCubes)
        {
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            if (cubeScript.GetCubeType() == t)
            {
                continue;
            }
            cubeScript.Covered = true;
        }
    }

    public void UnCoverAllCubes()
    {
        foreach (GameObject obj in allCubes)
        {
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            cubeScript.Covered = false;
        }
    }

    public void CoverAllCubes()
    {
        foreach (GameObject obj in allCubes)
        {
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            cubeScript.Covered = true;
        }
    }

    /// <summary>
    /// Finds cubes by scanning allCubes for a matching coordinate instead of indexing _cubeData, so
    /// every cube that reports that coordinate is covered.
    /// </summary>
    public void CoverCube(int xCo, int yCo)
    {
        foreach (GameObject obj in allCubes)
        {
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            if (cubeScript.GetCOX() == xCo && cubeScript.GetCOY() == yCo)
            {
                cubeScript.Covered = true;
            }
        }
    }

    public void UnCoverCube(int xCo, int yCo)
    {
        foreach (GameObject obj in allCubes)
        {
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            if (cubeScript.GetCOX() == xCo && cubeScript.GetCOY() == yCo)
            {
                cubeScript.Covered = false;
            }
        }
    }

    public static GameEngine GetInstance()
    {
        return _instance;
    }

    public bool GameTimePlaying()
    {
        return _gamePlaying;
    }

    /// <summary>
    /// Only raises the flag and resets its frame counter to 0; the check itself runs elsewhere from
    /// these fields.
    /// </summary>
    public void CheckTrainingPending()
    {
        _checkTraningPending = true;
        _checkTraningPendingFrameIndex = 0;
    }

    public bool GamePendingEnd()
    {
        return (_pendingGameLose || _pendingGameVictory);
    }

    /// <summary>
    /// Marks a loss only when the board is fully idle: no end already pending, no moving cubes, no
    /// power, prop or gather bullet in flight and no lose animation running. A call made while
    /// anything is busy is dropped, not queued, so the caller must try again later.
    /// </summary>
    public void GameLosePending()
    {
        if (_pendingGameLose || _pendingGameVictory)
        {
            return;
        }

        if (HaveMovingCubes())
        {
            return;
        }

        if (HavePowerFlying() || HavePropsFlying())
        {
            return;
        }

        if (_loseAnimingFlag)
        {
            return;
        }

        if (HaveGatherBulletFlying())
        {
            return;
        }

        // Resets the pending frame count to 0 and stops play in the same step the loss is marked.
        _pendingFrameCount = 0;
        _pendingGameLose = true;
        _gamePlaying = false;
    }

    /// <summary>
    /// A victory overrides a pending loss by clearing it first, so only a victory already pending,
    /// _gamePendingV or a running victory animation can block the sequence that follows.
    /// </summary>
    public void GameVictoryPending()
    {
        if (_pendingGameLose)
        {
            _pendingGameLose = false;
        }

        if (_pendingGameLose || _pendingGameVictory || _gamePendingV)
        {
            return;
        }
        if (victoryAnimingFlag)
        {
            return;
        }
        MessageWindow.GetInstance().CloseOutMovesWindow();

        // The victory and moves used are recorded before the animation starts, not when it
        // finishes.
        StageManager.GetInstance().RecordStageVictory(UserManager.GetInstance().Stage, _movesUsed);
        this.StartCoroutine("GameVictoryAnim1Co");
    }

    /// <summary>
    /// Waits GAME_TILE_BACKGROUND_MATCH_ALPHA seconds, then polls every 0.2 s until no cube is
    /// moving and no gather bullet is flying, before showing the victory window. victoryAnimingFlag
    /// stays true for the whole wait, which blocks repeat calls to GameVictoryPending.
    /// </summary>
    private IEnumerator GameVictoryAnim1Co()
    {
        victoryAnimingFlag = true;
        yield return new WaitForSeconds(GAME_TILE_BACKGROUND_MATCH_ALPHA);

        //wait for all destroid
        while (HaveMovingCubes() || HaveGatherBulletFlying())
        {
            yield return new WaitForSeconds(0.2f);
        }

        MusicManager.GetInstance().PlaySE(11, 100, 3);

        //show victory & continue/retyr
        MessageWindow.GetInstance().ShowStageVictory(UserManager.GetInstance().Stage, _movesUsed, _matchNum);

        victoryAnimingFlag = false;
    }

    /// <summary>
    /// Tween callbacks that destroy the two victory particle objects once their tweens end.
    /// </summary>
    void VictoryParticle1TweenComplete()
    {
        Destroy(particleObj1);
    }

    void VictoryParticle2TweenComplete()
    {
        Destroy(particleObj2);
    }

    /// <summary>
    /// After 0.65 s, clears _gameReinitFlaging. If the board is fully cleared it does nothing more;
    /// otherwise, if no swap is possible, it starts another reinit.
    /// </summary>
    private IEnumerator WaitForCheckReinit()
    {
        yield return new WaitForSeconds(0.65f);
        //all animation complete here
        _gameReinitFlaging = false;
        if (CheckDisappearAll())
        {
            //can not reinit here, should reinti after victory
        }
        else if (!CheckIfCanSwitch())
        {
            GameReinit();
        }
    }

    /// <summary>
    /// Returns true as soon as any cube reports that it is still flying to its reinit position.
    /// </summary>
    private bool HaveCubesReinitFlying()
    {
        foreach (GameObject obj in allCubes)
        {
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            if (cubeScript.IsReinitFlying())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Waits for every reinit flight to land, resets the background block flags, then waits another
    /// 0.4 s before clearing _gameNewReinitFlaging. A fully cleared board or a playable board
    /// resets reinitTryTimes to 0; a board with no possible swap goes back through GameReinit.
    /// </summary>
    private IEnumerator WaitForCheckNewReinit()
    {
        while (HaveCubesReinitFlying())
        {
            yield return new WaitForSeconds(0.2f);
        }
        ResetBackgroundBlockFlags();
        yield return new WaitForSeconds(0.4f);
        //all animation complete here
        _gameNewReinitFlaging = false;
        if (CheckDisappearAll())
        {
            reinitTryTimes = 0;
            //can not reinit here, should reinti after victory
        }
        else if (!CheckIfCanSwitch())
        {
            OutputLog("There is no swich you can do. Should restart this game!!!  again");
            GameReinit();
        }
        else
        {
            // This branch is the playable outcome: the try count is reset, power tips are
            // refreshed and, under AutoTest, the next automatic step is scheduled.
            reinitTryTimes = 0;
            UpdateAllCubesPowerTips();
            OutputLog("There is no swich you can do. Retry more than 10 times. Restart game.");
            if (AutoTest)
            {
                this.StartCoroutine(WaitForNextStep());
            }

        }
    }

    /// <summary>
    /// Sets up the frame-driven reinit, starting its cursor at row-1, column 0, with frame index 0.
    /// </summary>
    public void GameReinitEx()
    {
        _gameReinitFlaging = true;
        _gameReinitFrameIndex = 0;
        _gameReinitX = row - 1;
        _gameReinitY = 0;
    }

    /// <summary>
    /// True while either reinit path is running.
    /// </summary>
    public bool IsGameReiniting()
    {
        return (_gameReinitFlaging || _gameNewReinitFlaging);
    }

    /// <summary>
    /// Sets x and y scale to ts with z kept at 1, and skips cubes that cannot be reinitialised.
    /// </summary>
    private void SetAllCubesScale(float ts)
    {
        foreach (GameObject obj in allCubes)
        {
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            if (cubeScript.IsNonCanReinitCube())
            {
                continue;
            }
            cubeScript.transform.localScale = new Vector3(ts, ts, 1.0f);
        }
    }

    /// <summary>
    /// Walks the game panel's children instead of allCubes, skipping children without a GameCube
    /// component and cubes that cannot be reinitialised. The int overload of Random.Range excludes
    /// its maximum, so with _cubeTypeCount 5 the types run from 1 to 5. The NoCheck notification
    /// reports each change.
    /// </summary>
    private void ReinitCubesTypes()
    {
        int childCount = _gamePanel.transform.childCount;
        GameCube cubeScript;
        int cubeType;
        for (int i = 0; i < childCount; i++)
        {
            cubeScript = (GameCube)_gamePanel.transform.GetChild(i).GetComponent(typeof(GameCube));
            if (cubeScript == null)
            {
                continue;
            }
            if (cubeScript.IsNonCanReinitCube())
            {
                continue;
            }
            cubeType = UnityEngine.Random.Range(1, _cubeTypeCount + 1);

            cubeScript.SetCubeType(cubeType, false);
            NotifyCubeTypeChangedNoCheck(cubeScript.GetCOX(), cubeScript.GetCOY(), cubeType, cubeScript);
        }
    }

    public void GameReinit()
    {
        GameReinitNew();
    }


    /// <summary>
    /// Once reinitTryTimes is above 9, that is at 10 or more, it gives up. It stops play, drops the
    /// pending switch check, destroys the game, records a loss and shows the failure window.
    /// Otherwise it only raises _gameNewReinitFlaging with frame index 0 and does not change
    /// reinitTryTimes.
    /// </summary>
    public void GameReinitNew()
    {
        if (reinitTryTimes > 9)
        {
            Debug.Log("GameReinitNew  retry failed. Retry more than 9 times.");
            OutputLog("GameReinitNew  retry failed. Retry more than 9 times.");
            _gamePlaying = false;
            _pendingCheckIfCanSwitch = false;
            GameEngine.GetInstance().GameDestroy();
            // The failure counts as a play, as a loss on moves or a give-up does.
            StageManager.GetInstance().RecordStageLose(UserManager.GetInstance().Stage);
            MessageWindow.GetInstance().StageFailed(true);
            return;
        }
        _gameNewReinitFlaging = true;
        _gameNewReinitFrameIndex = 0;
    }

    /// <summary>
    /// Caches gather slots 1 to 4 from StageManager; GetGatherType returns these cached values,
    /// while GatherWithType and GatherWithTypeSprite query StageManager directly.
    /// </summary>
    public void GenerateGatherType()
    {
        gatherType1 = StageManager.GetInstance().GetGatherType(1);
        gatherType2 = StageManager.GetInstance().GetGatherType(2);
        gatherType3 = StageManager.GetInstance().GetGatherType(3);
        gatherType4 = StageManager.GetInstance().GetGatherType(4);
    }

    /// <summary>
    /// Indices other than 1 to 4 return 0.
    /// </summary>
    public int GetGatherType(int ii)
    {
        if (ii == 1)
        {
            return gatherType1;
        }
        if (ii == 2)
        {
            return gatherType2;
        }
        if (ii == 3)
        {
            return gatherType3;
        }
        if (ii == 4)
        {
            return gatherType4;
        }
        return 0;
    }

    public void GenerateTrappedCubes()
    {

    }

    /// <summary>
    /// True only while _gameState equals 1.
    /// </summary>
    public bool IsInitState()
    {
        return _gameState == 1;
    }

    public bool UserPlayedThisRound
    {
        get
        {
            return _userPlayedThisRound;
        }
    }

    public bool VideoAdsBonusFlag
    {
        set
        {
            _videoAdsBonusFlag = value;
        }
        get
        {
            return _videoAdsBonusFlag;
        }
    }

    public bool AddMovesFlag
    {
        get
        {
            return _addMovesFlag;
        }
        set
        {
            _addMovesFlag = value;
        }
    }
}
