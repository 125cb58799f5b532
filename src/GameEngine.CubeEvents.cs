/*
 * Handles what happens to the board when cubes change or are destroyed, and when effects strike a
 * cell. Cube handlers update the _data grid and pass the last position to NotifyMudDestroyed,
 * which lowers one covering layer (mud, sand or pao) in StageManager, updates its UISprite and
 * burns the cell's borders; a cell with no layer is set gold instead. Output and destruction
 * effects find the cube at a target cell in one of two ways: by scanning allCubes, or, when
 * _userCubesReflection is set, by scanning one column of cubesScriptReflection. In both ways the
 * match is on the cube's previous coordinates, and backgroundBlockDestroyFlag makes most hits
 * one-shot per cell. Bullet spawners at the end launch MudBulletScript objects from a cell toward
 * chosen background tiles.
 */
using UnityEngine;

//游戏逻辑控制
public partial class GameEngine : MonoBehaviour
{
    //磨菇砖自身播种
    public void NotifyCubeChangeToMushroom(int xCo, int yCo, GameObject cube)
    {
        //默认错误
        if (xCo < 0 || xCo > row)
        {
            return;
        }
        if (yCo < 0 || yCo > colum)
        {
            return;
        }

        // The cube's own type is written into _data before NotifyCubeTypeChange runs, so the grid
        // and the notification agree on the new type at this cell.
        GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
        _data[xCo, yCo] = cubeScript.GetCubeType();

        NotifyCubeTypeChange(xCo, yCo, cube, cubeScript.GetCubeType());

        // Re-arms the deferred check held in _pendingCheckIfCanSwitch and restarts its frame count
        // at 0; the three cube handlers in this file end with this same pair.
        _pendingCheckIfCanSwitch = true;
        _pendingCheckFrameIndex = 0;
    }

    //威力光效果
    public void NotifyCubeChangeToPowerCube(int xCo, int yCo, GameCube cube,
                    int lastX, int lastY, bool checkWall = true)
    {
        //默认错误
        if (lastX < 0 || lastX > row)
        {
            // An out-of-range lastX replaces both coordinates with the cube's own cell; e.g. lastX
            // = -1 with xCo = 3, yCo = 5 gives (3, 5), so the effect lands where the cube is.
            lastX = xCo;
            lastY = yCo;
        }

        // Same fallback for lastY, again resetting both values together so that no mixed pair is
        // left.
        if (lastY < 0 || lastY > colum)
        {
            lastX = xCo;
            lastY = yCo;
        }

        // NotifyMudDestroyed lowers at most one covering layer and returns true if it did; only a
        // cell with no mud, sand or pao reaches the gold branch.
        if (NotifyMudDestroyed(lastX, lastY))
        {
        }
        else
        {
            StageManager.GetInstance().SetBackgroundGold(lastX, lastY);
            // The block sprite at this cell may be absent; when it is present, it is marked
            // changed so the UI redraws it with the gold state.
            if (_backgroundBlock[lastX, lastY] != null)
            {
                UISprite backGroundBlockSprite = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
                backGroundBlockSprite.MarkAsChanged();
            }
        }

        // Each of the four neighbours of the last cell is tested against this cube's type.
        // Out-of-grid neighbours, such as lastX - 1 = -1, are passed to CheckDestroyTypeWall as
        // they are.
        if (checkWall)
        {
            //检查4都的墙是否是同色，如果是则销毁同色的
            CheckDestroyTypeWall(lastX - 1, lastY, cube.GetCubeType());
            CheckDestroyTypeWall(lastX + 1, lastY, cube.GetCubeType());
            CheckDestroyTypeWall(lastX, lastY - 1, cube.GetCubeType());
            CheckDestroyTypeWall(lastX, lastY + 1, cube.GetCubeType());
        }

        _pendingCheckIfCanSwitch = true;
        _pendingCheckFrameIndex = 0;
    }
		
    //下侧的边框被炸弹灼烧了
    public void NotifyBorderDestroyedBottom(int xCo, int yCo)
    {
        //默认错误
        if (xCo < 0 || xCo > row)
        {
            return;
        }
        if (yCo < 0 || yCo > colum)
        {
            return;
        }

        //重复炸到的话就过滤掉了
        if (_backgroundFrameBorderBottomDestroyFlag[xCo, yCo])
        {
            return;
        }
        // The flag is set before the level tests, so while it stays set a repeated hit on this
        // cell is dropped. A cell whose border matches none of the four levels still uses up its
        // flag.
        _backgroundFrameBorderBottomDestroyFlag[xCo, yCo] = true;

        //进行降format操作
        if (StageManager.GetInstance().BackgroundFrameBorderBottom1(xCo, yCo))
        {
            //到达0级别
            StageManager.GetInstance().SetBackgroundFrameBorderBottom0(xCo, yCo);
            // Level 1 drops to 0. The effect is played at the sprite's position before its
            // GameObject is destroyed, because that position is read from the sprite.
            UISprite backGroundBlockSprite = _backgroundFrameBorderBottom[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;

            //粒子效果
            PlayBorderDowngradeEffect(backGroundBlockSprite.transform.position);

            Destroy(backGroundBlockSprite.gameObject);
        }
        else if (StageManager.GetInstance().BackgroundFrameBorderBottom2(xCo, yCo))
        {
            //到达1级别

            StageManager.GetInstance().SetBackgroundFrameBorderBottom1(xCo, yCo);
            UISprite backGroundBlockSprite = _backgroundFrameBorderBottom[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            // Bottom borders use the "-A" sprite variants; the right-border handler uses the same
            // names without the suffix.
            backGroundBlockSprite.spriteName = "CubeBlockBorder1-A";

            //粒子效果
            PlayBorderDowngradeEffect(backGroundBlockSprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundFrameBorderBottom3(xCo, yCo))
        {
            //到达2级别

            StageManager.GetInstance().SetBackgroundFrameBorderBottom2(xCo, yCo);
            UISprite backGroundBlockSprite = _backgroundFrameBorderBottom[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            // Each hit lowers the border by exactly one level; e.g. a level 3 border becomes level
            // 2 and shows CubeBlockBorder2-A.
            backGroundBlockSprite.spriteName = "CubeBlockBorder2-A";

            //粒子效果
            PlayBorderDowngradeEffect(backGroundBlockSprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundFrameBorderBottom4(xCo, yCo))
        {
            //到达3级别

            StageManager.GetInstance().SetBackgroundFrameBorderBottom3(xCo, yCo);
            // Level 4 is the highest level this chain tests. If none of the four tests matches,
            // nothing changes except the flag.
            UISprite backGroundBlockSprite = _backgroundFrameBorderBottom[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backGroundBlockSprite.spriteName = "CubeBlockBorder3-A";

            //粒子效果
            PlayBorderDowngradeEffect(backGroundBlockSprite.transform.position);
        }
    }

    //右侧的边框被炸弹灼烧了
    public void NotifyBorderDestroyedRight(int xCo, int yCo)
    {
        //默认错误
        if (xCo < 0 || xCo > row)
        {
            return;
        }
        if (yCo < 0 || yCo > colum)
        {
            return;
        }

        //重复炸到的话就过滤掉了
        if (_backgroundFrameBorderRightDestroyFlag[xCo, yCo])
        {
            return;
        }
        // Same one-hit rule as the bottom border, but kept in its own flag grid, so the right and
        // bottom borders of one cell are counted separately.
        _backgroundFrameBorderRightDestroyFlag[xCo, yCo] = true;

        //进行降format操作
        if (StageManager.GetInstance().BackgroundFrameBorderRight1(xCo, yCo))
        {
            //到达0级别
            StageManager.GetInstance().SetBackgroundFrameBorderRight0(xCo, yCo);
            UISprite backGroundBlockSprite = _backgroundFrameBorderRight[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;

            //粒子效果
            PlayBorderDowngradeEffect(backGroundBlockSprite.transform.position);

            // The last level removes the right border's GameObject after its effect has started.
            Destroy(backGroundBlockSprite.gameObject);
        }
        else if (StageManager.GetInstance().BackgroundFrameBorderRight2(xCo, yCo))
        {
            //到达1级别

            StageManager.GetInstance().SetBackgroundFrameBorderRight1(xCo, yCo);
            UISprite backGroundBlockSprite = _backgroundFrameBorderRight[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            // Right borders use the plain CubeBlockBorder names, without the "-A" suffix.
            backGroundBlockSprite.spriteName = "CubeBlockBorder1";

            //粒子效果
            PlayBorderDowngradeEffect(backGroundBlockSprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundFrameBorderRight3(xCo, yCo))
        {
            //到达2级别

            StageManager.GetInstance().SetBackgroundFrameBorderRight2(xCo, yCo);
            UISprite backGroundBlockSprite = _backgroundFrameBorderRight[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backGroundBlockSprite.spriteName = "CubeBlockBorder2";

            //粒子效果
            PlayBorderDowngradeEffect(backGroundBlockSprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundFrameBorderRight4(xCo, yCo))
        {
            //到达3级别

            StageManager.GetInstance().SetBackgroundFrameBorderRight3(xCo, yCo);
            UISprite backGroundBlockSprite = _backgroundFrameBorderRight[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backGroundBlockSprite.spriteName = "CubeBlockBorder3";

            //粒子效果
            PlayBorderDowngradeEffect(backGroundBlockSprite.transform.position);
        }
    }

    //泥被灼烧
    public bool NotifyMudDestroyed(int xCo, int yCo)
    {
        //泥的四个方向是边框
        NotifyBorderDestroyedRight(xCo, yCo);
        // Burning a cell also burns the borders stored at this cell and at its y-1 and x+1
        // neighbours. An index that falls off the grid, such as y-1 = -1 in column 0, is dropped
        // by the border handlers' own range checks.
        NotifyBorderDestroyedBottom(xCo, yCo);
        NotifyBorderDestroyedRight(xCo, yCo - 1);
        NotifyBorderDestroyedBottom(xCo + 1, yCo);

        // Only the first matching layer is lowered per call, tested in the order mud, sand, then
        // pao; e.g. a cell at mud 3 becomes mud 2 and returns true without reaching the sand or
        // pao tests.
        if (StageManager.GetInstance().BackgroundMud1(xCo, yCo))
        {
            //最后一个泥破坏掉，出现金砖
            UISprite backGroundBlockSprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backGroundBlockSprite.spriteName = "CubeMud1";
            // The last mud level hides the sprite with alpha 0, starts a gather effect of kind 18
            // at its position, marks the cell blank in StageManager and destroys the block object.
            backGroundBlockSprite.alpha = 0f;
            backGroundBlockSprite.MarkAsChanged();

            GetInstance().GatherWithTypeSprite(backGroundBlockSprite.transform.position, 18);

            StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);

            Destroy(backGroundBlockSprite.gameObject);

            return true;
        }
        else if (StageManager.GetInstance().BackgroundMud2(xCo, yCo))
        {
            //到1阶梯

            StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);
            // Mud levels 2 to 4 each step down one level: the sprite is swapped, kept fully
            // visible and marked changed before the downgrade effect plays.
            UISprite backGroundBlockSprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backGroundBlockSprite.spriteName = "CubeMud1";
            backGroundBlockSprite.alpha = 1f;
            backGroundBlockSprite.MarkAsChanged();

            backGroundBlockSprite.transform.localPosition = new Vector3(backGroundBlockSprite.transform.localPosition.x,
                            backGroundBlockSprite.transform.localPosition.y, backGroundBlockSprite.transform.localPosition.z);

            // Depth 10 is reapplied on every mud step, so the lowered sprite keeps the same draw
            // order.
            backGroundBlockSprite.depth = 10;

            PlayMudowngradeEffect(backGroundBlockSprite.transform.position);

            return true;
        }
        else if (StageManager.GetInstance().BackgroundMud3(xCo, yCo))
        {
            //到2阶梯

            StageManager.GetInstance().SetBackgroundMud2(xCo, yCo);
            UISprite backGroundBlockSprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backGroundBlockSprite.spriteName = "CubeMud2";
            backGroundBlockSprite.alpha = 1f;
            backGroundBlockSprite.MarkAsChanged();

            backGroundBlockSprite.transform.localPosition = new Vector3(backGroundBlockSprite.transform.localPosition.x,
                            backGroundBlockSprite.transform.localPosition.y, backGroundBlockSprite.transform.localPosition.z);

            backGroundBlockSprite.depth = 10;

            PlayMudowngradeEffect(backGroundBlockSprite.transform.position);

            return true;
        }
        else if (StageManager.GetInstance().BackgroundMud4(xCo, yCo))
        {
            //到3阶梯

            StageManager.GetInstance().SetBackgroundMud3(xCo, yCo);

            UISprite backGroundBlockSprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backGroundBlockSprite.spriteName = "CubeMud3";
            backGroundBlockSprite.alpha = 1f;
            backGroundBlockSprite.MarkAsChanged();

            backGroundBlockSprite.transform.localPosition = new Vector3(backGroundBlockSprite.transform.localPosition.x,
                            backGroundBlockSprite.transform.localPosition.y, backGroundBlockSprite.transform.localPosition.z);

            backGroundBlockSprite.depth = 10;

            PlayMudowngradeEffect(backGroundBlockSprite.transform.position);

            return true;
        }
        else if (StageManager.GetInstance().BackgroundFrameSand2(xCo, yCo))
        {
            //到1阶梯
            StageManager.GetInstance().SetBackgroundFrameSand1(xCo, yCo);
            // Sand has two levels. Level 2 steps to 1 and only swaps the sprite, without any
            // target update.
            UISprite backGroundBlockSprite = _backgroundFrameSand[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backGroundBlockSprite.spriteName = "CubeSand1";
            backGroundBlockSprite.alpha = 1f;
            backGroundBlockSprite.MarkAsChanged();

            PlaySandDowngradeEffect(backGroundBlockSprite.transform.position);

            return true;
        }
        else if (StageManager.GetInstance().BackgroundFrameSand1(xCo, yCo))
        {
            //到0阶梯
            StageManager.GetInstance().SetBackgroundFrameSand0(xCo, yCo);
            UISprite backGroundBlockSprite = _backgroundFrameSand[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;

            PlaySandDowngradeEffect(backGroundBlockSprite.transform.position);

            // Destroying the sand object and clearing its slot means later reads of
            // _backgroundFrameSand see this cell as empty.
            Destroy(_backgroundFrameSand[xCo, yCo]);
            _backgroundFrameSand[xCo, yCo] = null;

            //游戏进度更新
            GameTopBannerView.GetInstance().UpdateTargetObj();

            // Only the sand removal refreshes the top banner's target display; no other layer
            // change here does so.
            return true;
        }

        else if (StageManager.GetInstance().BackgroundFramePao4(xCo, yCo))
        {
            //到3阶梯
            StageManager.GetInstance().SetBackgroundFramePao3(xCo, yCo);
            // Pao runs from level 4 down to 1, and each step swaps to the sprite of the level
            // below.
            UISprite backGroundBlockSprite = _backgroundFramePao[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backGroundBlockSprite.spriteName = "CubePao3";
            backGroundBlockSprite.alpha = 1f;
            backGroundBlockSprite.MarkAsChanged();

            PlayPaoDowngradeEffect(backGroundBlockSprite.transform.position);

            return true;
        }
        else if (StageManager.GetInstance().BackgroundFramePao3(xCo, yCo))
        {
            //到2阶梯
            StageManager.GetInstance().SetBackgroundFramePao2(xCo, yCo);
            UISprite backGroundBlockSprite = _backgroundFramePao[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backGroundBlockSprite.spriteName = "CubePao2";
            backGroundBlockSprite.alpha = 1f;
            backGroundBlockSprite.MarkAsChanged();

            PlayPaoDowngradeEffect(backGroundBlockSprite.transform.position);

            return true;
        }
        else if (StageManager.GetInstance().BackgroundFramePao2(xCo, yCo))
        {
            //到1阶梯
            StageManager.GetInstance().SetBackgroundFramePao1(xCo, yCo);
            UISprite backGroundBlockSprite = _backgroundFramePao[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            backGroundBlockSprite.spriteName = "CubePao1";
            backGroundBlockSprite.alpha = 1f;
            backGroundBlockSprite.MarkAsChanged();

            PlayPaoDowngradeEffect(backGroundBlockSprite.transform.position);

            return true;
        }
        else if (StageManager.GetInstance().BackgroundFramePao1(xCo, yCo))
        {
            //到0阶梯
            StageManager.GetInstance().SetBackgroundFramePao0(xCo, yCo);
            UISprite backGroundBlockSprite = _backgroundFramePao[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;

            PlayPaoDowngradeEffect(backGroundBlockSprite.transform.position);

            // Only the last pao level starts a gather effect, of kind 789. The object is then
            // destroyed and its slot cleared, which lets ChangeBlockToPao place a new pao here
            // later.
            GetInstance().GatherWithTypeSprite(backGroundBlockSprite.transform.position, 789);

            Destroy(_backgroundFramePao[xCo, yCo]);
            _backgroundFramePao[xCo, yCo] = null;

            return true;
        }

        // False means no layer was hit; both callers answer it by setting the background gold.
        return false;
    }

    //通知方块被灼烧
    public void NotifyCubeDestroyed(int xCo, int yCo, GameObject cube,
                    int lastX, int lastY, bool checkWall = true)
    {
        // The grid cell is cleared first, with xCo and yCo used unchecked; only lastX and lastY
        // are range-checked below.
        _data[xCo, yCo] = 0;
        GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;


        //默认错误
        if (lastX < 0 || lastX > row)
        {
            // An out-of-range last position falls back to the cube's own cell, as in
            // NotifyCubeChangeToPowerCube.
            lastX = xCo;
            lastY = yCo;
        }

        if (lastY < 0 || lastY > colum)
        {
            lastX = xCo;
            lastY = yCo;
        }

        // Cubes flagged by IsNonCanDestroyMudCube leave mud and background untouched; every other
        // cube burns the last cell or turns it gold.
        if (cubeScript.IsNonCanDestroyMudCube())
        {
        }
        else
        {
            if (NotifyMudDestroyed(lastX, lastY))
            {
            }
            else
            {
                StageManager.GetInstance().SetBackgroundGold(lastX, lastY);
                if (_backgroundBlock[lastX, lastY] != null)
                {
                    UISprite backGroundBlockSprite = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
                    backGroundBlockSprite.MarkAsChanged();
                }
            }
        }

        // The cube leaves allCubes before the board is told of its destruction and drops a level,
        // so the allCubes scans below no longer find it.
        allCubes.Remove(cube);
        GetInstance().NotifyDestroyCubes(xCo, yCo, cube);

        //下落
        FallOneLevel(xCo, yCo);

        // cubeScript was fetched before removal, so this cube's type is still there for the four
        // wall checks.
        if (checkWall)
        {
            //检查4都的墙是否是同色，如果是则销毁同色的
            CheckDestroyTypeWall(lastX - 1, lastY, cubeScript.GetCubeType());
            CheckDestroyTypeWall(lastX + 1, lastY, cubeScript.GetCubeType());
            CheckDestroyTypeWall(lastX, lastY - 1, cubeScript.GetCubeType());
            CheckDestroyTypeWall(lastX, lastY + 1, cubeScript.GetCubeType());
        }

        _pendingCheckIfCanSwitch = true;
        _pendingCheckFrameIndex = 0;
    }

    //显示产出+1的效果
    public void ShowOutputNumIncreaseEffect(GameCube cubeScript)
    {
        // A null cube shows nothing.
        if (cubeScript == null)
        {
            return;
        }

        // A star is placed under _powerPanel at the cube's local coordinates, with z lowered by
        // 30; e.g. a cube at (120, 240, 0) gives a star at (120, 240, -30).
        GameObject star = (GameObject)
            Instantiate(outputStarPrefab);
        star.transform.parent = _powerPanel.transform;
        // The scale is reset to 1 after parenting, so the star ignores any scale the prefab
        // brings.
        star.transform.localScale = new Vector3(1, 1, 1);
        star.transform.localPosition = new Vector3(
            cubeScript.transform.localPosition.x, cubeScript.transform.localPosition.y, cubeScript.transform.localPosition.z - 30);

    }

    

    //有板子炸弹waffle cookie
    public void IncreaseFruitsOutputWithTargetByTarget(int xCo, int yCo)
    {
        //检查脚本的标志位
        if (!_userCubesReflection)
        {
            // Without the reflection grids, every live cube is scanned and matched by its previous
            // coordinates; null entries are skipped.
            foreach (GameObject cube in allCubes)
            {
                if (cube == null)
                {
                    continue;
                }

                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;

                // backgroundBlockDestroyFlag makes the cell one-shot: once it has been credited,
                // no cube there matches again while the flag stays set.
                if ((cubeScript.GetPrevX() == xCo) && (cubeScript.GetPrevY() == yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
                {
                    //蘑菇砖头无法被破坏。非蘑菇的情况打破一个单位就可以
                    if (cubeScript.IsMushroomCube())
                    {
                        return;
                    }

                    //拆猪
                    if (cubeScript.IsPiggyCube())
                    {
                        // A piggy cube is broken instead of credited. The cell flag is not set, so
                        // a later hit on the same cell can still reach a cube there.
                        cubeScript.DestroyMePiggy();
                        return;
                    }

                    // Each of these types, and the group below, ends the search with no change and
                    // no flag.
                    if (cubeScript.IsCloudWallCube())
                    {
                        return;
                    }
                    if (cubeScript.IsEnemyCube())
                    {
                        return;
                    }
                    if (cubeScript.IsPiggyCube())
                    {
                        return;
                    }
                    if (cubeScript.IsEggyCube())
                    {
                        return;
                    }
                    if (cubeScript.IsUFOCube())
                    {
                        return;
                    }
                    if (cubeScript.IsBallCube())
                    {
                        return;
                    }

                    if (cubeScript.IsFlowerCube()
                        || cubeScript.IsWasherCube()
                        || cubeScript.IsEggyPotCube()
                        || cubeScript.IsBowlingCubeAll()
                        || cubeScript.IsPanCubeAll()
                        || cubeScript.IsBearCubeAll()
                        || cubeScript.IsBallCube()
                        || cubeScript.IsBallSpotCube()
                        || cubeScript.IsSoapCube())
                    {
                        return;
                    }

                    // A trapped cube gets 3 credit and still goes on to the output increase; e.g.
                    // a trapped cube with _output2Flag set gets TrappedCredit +3 and OutputNum +2.
                    if (cubeScript.Trapped)
                    {
                        cubeScript.TrappedCredit += 3;
                    }
                    cubeScript.OutputNum += 1;

                    if (_output2Flag)
                    {
                        cubeScript.OutputNum += 1;
                    }

                    // The flag is set only after a successful credit, and the first matching cube
                    // ends the search.
                    backgroundBlockDestroyFlag[xCo, yCo] = true;

                    ShowOutputNumIncreaseEffect(cubeScript);

                    return;
                }
            }


        }
        else
        {
            //默认错误
            if (xCo < 0 || xCo >= row)
            {
                // Only the reflection branch range-checks the target, using 0 to row-1 and 0 to
                // colum-1, which are the valid indexes of the reflection grids.
                return;
            }
            if (yCo < 0 || yCo >= colum)
            {
                return;
            }

            // Column yCo is scanned across all rows, and the match is still made on previous
            // coordinates, so the cube found may sit in any row of that column.
            for (int i = 0; i < row; ++i)
            {
                if (cubesTypeReflection[i, yCo] > 0 && cubesScriptReflection[i, yCo] != null)
                {
                    GameCube cubeScript = cubesScriptReflection[i, yCo];
                    // The type filters and credit rules below repeat the allCubes branch exactly.
                    if ((cubeScript.GetPrevX() == xCo) && (cubeScript.GetPrevY() == yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
                    {
                        //蘑菇砖头无法被破坏。非蘑菇的情况打破一个单位就可以
                        if (cubeScript.IsMushroomCube())
                        {
                            return;
                        }

                        //拆猪
                        if (cubeScript.IsPiggyCube())
                        {
                            cubeScript.DestroyMePiggy();
                            return;
                        }

                        if (cubeScript.IsCloudWallCube())
                        {
                            return;
                        }
                        if (cubeScript.IsEnemyCube())
                        {
                            return;
                        }
                        if (cubeScript.IsPiggyCube())
                        {
                            return;
                        }
                        if (cubeScript.IsEggyCube())
                        {
                            return;
                        }
                        if (cubeScript.IsUFOCube())
                        {
                            return;
                        }
                        if (cubeScript.IsBallCube())
                        {
                            return;
                        }

                        if (cubeScript.IsFlowerCube()
                            || cubeScript.IsWasherCube()
                            || cubeScript.IsEggyPotCube()
                            || cubeScript.IsBowlingCubeAll()
                            || cubeScript.IsPanCubeAll()
                            || cubeScript.IsBearCubeAll()
                            || cubeScript.IsBallCube()
                            || cubeScript.IsBallSpotCube()
                            || cubeScript.IsSoapCube())
                        {
                            return;
                        }

                        if (cubeScript.Trapped)
                        {
                            cubeScript.TrappedCredit += 3;
                        }
                        cubeScript.OutputNum += 1;

                        if (_output2Flag)
                        {
                            cubeScript.OutputNum += 1;
                        }

                        backgroundBlockDestroyFlag[xCo, yCo] = true;
                        ShowOutputNumIncreaseEffect(cubeScript);
                        return;
                    }
                }
            }
        }
    }


    //内部所有炸弹消灭砖。漫天飞舞的炸弹专用
    public void DestroyCubeWithTarget(int xCo, int yCo)
    {
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                if (cube == null)
                {
                    continue;
                }

                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;

                if ((cubeScript.GetPrevX() == xCo) && (cubeScript.GetPrevY() == yCo)
                    && !backgroundBlockDestroyFlag[xCo, yCo])
                {
                    // The flag is set before DestroyMe, and the loop goes on. Any later cube with
                    // the same previous coordinates fails the flag test, though, so at most one
                    // cube per cell is destroyed.
                    backgroundBlockDestroyFlag[xCo, yCo] = true;
                    cubeScript.DestroyMe(0, true);
                }
            }
        }
        else
        {
            //默认错误
            if (xCo < 0 || xCo >= row)
            {
                return;
            }
            if (yCo < 0 || yCo >= colum)
            {
                return;
            }

            // The reflection path applies the same one-shot rule while scanning column yCo.
            for (int i = 0; i < row; ++i)
            {
                if (cubesTypeReflection[i, yCo] > 0 && cubesScriptReflection[i, yCo] != null)
                {
                    GameCube cubeScript = cubesScriptReflection[i, yCo];

                    if ((cubeScript.GetPrevX() == xCo) && (cubeScript.GetPrevY() == yCo)
                        && !backgroundBlockDestroyFlag[xCo, yCo])
                    {
                        backgroundBlockDestroyFlag[xCo, yCo] = true;
                        cubeScript.DestroyMe(0, true);
                    }
                }
            }
        }
    }

    //内部所有威力光消失。漫天飞舞的炸弹专用
    public void DestroyCubeWithTargetByKingPower(int xCo, int yCo, int powerCubeType)
    {
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                if (cube == null)
                {
                    continue;
                }

                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;

                // If none of the three cases below holds, the cell stays unflagged and the scan
                // goes on to later cubes.
                if ((cubeScript.GetPrevX() == xCo) && (cubeScript.GetPrevY() == yCo)
                    && !backgroundBlockDestroyFlag[xCo, yCo])
                {
                    // A trapped cube takes precedence: it gets 3 credit, and the cell is flagged,
                    // shown and highlighted, with no output gain or destruction.
                    if (cubeScript.Trapped)
                    {
                        cubeScript.TrappedCredit += 3;
                        backgroundBlockDestroyFlag[xCo, yCo] = true;
                        ShowOutputNumIncreaseEffect(cubeScript);

                        //特效
                        HighlightTileByPower(xCo, yCo, powerCubeType);
                        return;
                    }

                    //cookie，waffle
                    if (cubeScript.IsNonCanIncreaseByKingPowerCube())
                    {
                        // Cubes of the IsNonCanIncreaseByKingPowerCube kind gain 2 output, or 4
                        // when _output2Flag is set.
                        cubeScript.OutputNum += 2;

                        if (_output2Flag)
                        {
                            cubeScript.OutputNum += 2;
                        }

                        backgroundBlockDestroyFlag[xCo, yCo] = true;
                        ShowOutputNumIncreaseEffect(cubeScript);

                        //特效
                        HighlightTileByPower(xCo, yCo, powerCubeType);
                        return;
                    }
                    else if (cubeScript.IsNonCanDestroyByKingPowerCube(powerCubeType))
                    {
                        // Otherwise a cube for which IsNonCanDestroyByKingPowerCube(powerCubeType)
                        // holds is destroyed through DestroyMeByPower(false), and the star effect
                        // and highlight still play.
                        cubeScript.DestroyMeByPower(false);

                        backgroundBlockDestroyFlag[xCo, yCo] = true;
                        ShowOutputNumIncreaseEffect(cubeScript);

                        //特效
                        HighlightTileByPower(xCo, yCo, powerCubeType);
                        return;
                    }
                }
            }

        }
        else
        {
            //默认错误
            if (xCo < 0 || xCo >= row)
            {
                return;
            }
            if (yCo < 0 || yCo >= colum)
            {
                return;
            }

            for (int i = 0; i < row; ++i)
            {
                if (cubesTypeReflection[i, yCo] > 0 && cubesScriptReflection[i, yCo] != null)
                {
                    GameCube cubeScript = cubesScriptReflection[i, yCo];

                    // The reflection path applies the same three-way choice to cubes found in
                    // column yCo.
                    if ((cubeScript.GetPrevX() == xCo) && (cubeScript.GetPrevY() == yCo)
                        && !backgroundBlockDestroyFlag[xCo, yCo])
                    {
                        if (cubeScript.Trapped)
                        {
                            cubeScript.TrappedCredit += 3;
                            backgroundBlockDestroyFlag[xCo, yCo] = true;
                            ShowOutputNumIncreaseEffect(cubeScript);

                            //特效
                            HighlightTileByPower(xCo, yCo, powerCubeType);
                            return;
                        }

                        //cookie，waffle
                        if (cubeScript.IsNonCanIncreaseByKingPowerCube())
                        {
                            cubeScript.OutputNum += 2;

                            if (_output2Flag)
                            {
                                cubeScript.OutputNum += 2;
                            }

                            backgroundBlockDestroyFlag[xCo, yCo] = true;
                            ShowOutputNumIncreaseEffect(cubeScript);

                            //特效
                            HighlightTileByPower(xCo, yCo, powerCubeType);
                            return;
                        }
                        else if (cubeScript.IsNonCanDestroyByKingPowerCube(powerCubeType))
                        {
                            cubeScript.DestroyMeByPower(false);

                            backgroundBlockDestroyFlag[xCo, yCo] = true;
                            ShowOutputNumIncreaseEffect(cubeScript);

                            //特效
                            HighlightTileByPower(xCo, yCo, powerCubeType);
                            return;
                        }
                    }
                }
            }
        }
    }

    //板子炸弹
    public void IncreaseFruitsOutputWithTarget(int xCo, int yCo)
    {
        // Unlike IncreaseFruitsOutputWithTargetByTarget, this applies no type filters, neither
        // reads nor sets backgroundBlockDestroyFlag, and shows no star. The first cube whose
        // previous coordinates match gets +1, or +2 with _output2Flag.
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;

                if ((cubeScript.GetPrevX() == xCo) && (cubeScript.GetPrevY() == yCo))
                {
                    cubeScript.OutputNum += 1;

                    if (_output2Flag)
                    {
                        cubeScript.OutputNum += 1;
                    }

                    return;
                }
            }
        }
        else
        {
            //默认错误
            if (xCo < 0 || xCo >= row)
            {
                return;
            }
            if (yCo < 0 || yCo >= colum)
            {
                return;
            }

            // The reflection lookup is range-checked and scans column yCo, as in the other target
            // methods.
            for (int i = 0; i < row; ++i)
            {
                if (cubesTypeReflection[i, yCo] > 0 && cubesScriptReflection[i, yCo] != null)
                {
                    GameCube cubeScript = cubesScriptReflection[i, yCo];
                    if ((cubeScript.GetPrevX() == xCo) && (cubeScript.GetPrevY() == yCo))
                    {
                        cubeScript.OutputNum += 1;

                        if (_output2Flag)
                        {
                            cubeScript.OutputNum += 1;
                        }

                        return;
                    }
                }
            }
        }
    }

    //一般的白色背景砖变成泡泡图
    public void ChangeBlockToPao(int xCo, int yCo)
    {
        // At most one pao object per cell: if one exists, it is kept and nothing is created.
        if (_backgroundFramePao[xCo, yCo] != null)
        {
            return;
        }

        GameObject mGameOjb = (GameObject)
           Instantiate(cubeBackgroundPrefab);
        _backgroundFramePao[xCo, yCo] = mGameOjb;

        //整理新方块的位置信息
        mGameOjb.transform.parent = _backgroundPanel.transform;
        // The block is scaled to one tile, so a single pao covers exactly one cell.
        mGameOjb.transform.localScale = new Vector3(tileWidth, tileHeight, 1);

        // Columns map to local x and rows to local y; e.g. xCo = 2, yCo = 3 with 80-unit tiles
        // gives (240, 160, 1).
        mGameOjb.transform.localPosition = new Vector3(
            yCo * tileWidth, xCo * tileHeight, 1);

        UISprite background = mGameOjb.GetComponent(typeof(UISprite)) as UISprite;

        // Random.Range with equal int bounds returns that bound, so this yields 1 and the new pao
        // starts at level 1 with sprite CubePao1.
        switch (Random.Range(1, 1))
        {
            case 1:
                background.spriteName = "CubePao1";
                StageManager.GetInstance().SetBackgroundFramePao1(xCo, yCo);
                break;
            case 2:
                background.spriteName = "CubePao2";
                StageManager.GetInstance().SetBackgroundFramePao2(xCo, yCo);
                break;
            case 3:
                background.spriteName = "CubePao3";
                StageManager.GetInstance().SetBackgroundFramePao3(xCo, yCo);
                break;
            default:
                background.spriteName = "CubePao1";
                StageManager.GetInstance().SetBackgroundFramePao1(xCo, yCo);
                break;
        }

        // Depth 300 is set after the sprite is chosen; mud sprites in NotifyMudDestroyed use depth
        // 10.
        background.depth = 300;
    }

    /// <summary>
    /// Fires up to three mud bullets from this cell. Each try asks GetARandomBlockForMud for a
    /// target tile and its coordinates, and a null result only skips that try, so fewer than three
    /// may fly.
    /// </summary>
    public void BirthMudRandom(int xCo, int yCo)
    {
        GameObject mGameOjb;
        GameObject targetTile;
        MudBulletScript bulletScript;

        int targetX;
        int targetY;

        for (int i = 0; i < 3; ++i)
        {
            targetTile = GetARandomBlockForMud(out targetX, out targetY);

            if (targetTile == null)
            {
                continue;
            }

            mGameOjb = (GameObject)
                           Instantiate(mudBulletPrefab);

            mGameOjb.transform.parent = _gamePanel.transform;
            mGameOjb.transform.localPosition = GetCubePosition(xCo, yCo);
            // The bullet starts at the source cube's position, moved 10 lower on z.
            mGameOjb.transform.localPosition = new Vector3(mGameOjb.transform.localPosition.x, mGameOjb.transform.localPosition.y, mGameOjb.transform.localPosition.z - 10);


            bulletScript = mGameOjb.GetComponent(typeof(MudBulletScript)) as MudBulletScript;
            // The bullet receives type 6, the target object and that object's grid coordinates.
            bulletScript.SetBulletType(6);
            bulletScript.SetTargetCube(targetTile);
            bulletScript.SetTargetCo(targetX, targetY);
        }
    }

    /// <summary>
    /// Same three-try launch as BirthMudRandom, but with targets chosen by GetARandomBlockForPao.
    /// The bullet type set below is also 6, so only the target chooser differs.
    /// </summary>
    public void BirthPaoRandom(int xCo, int yCo)
    {
        GameObject mGameOjb;
        GameObject targetTile;
        MudBulletScript bulletScript;

        int targetX;
        int targetY;

        for (int i = 0; i < 3; ++i)
        {
            targetTile = GetARandomBlockForPao(out targetX, out targetY);

            if (targetTile == null)
            {
                continue;
            }

            mGameOjb = (GameObject)
                           Instantiate(mudBulletPrefab);

            mGameOjb.transform.parent = _gamePanel.transform;
            mGameOjb.transform.localPosition = GetCubePosition(xCo, yCo);
            mGameOjb.transform.localPosition = new Vector3(mGameOjb.transform.localPosition.x, mGameOjb.transform.localPosition.y, mGameOjb.transform.localPosition.z - 10);


            bulletScript = mGameOjb.GetComponent(typeof(MudBulletScript)) as MudBulletScript;
            bulletScript.SetBulletType(6);
            bulletScript.SetTargetCube(targetTile);
            bulletScript.SetTargetCo(targetX, targetY);
        }
    }

    //生成泥起始位置
    public void BirthMudAround(int xCo, int yCo)
    {
        GameObject mGameOjb;
        MudBulletScript bulletScript;
        GameCube cubeScript;

        // Visits the 3x3 block centred on the cell, centre included; e.g. at (0, 0) only (0,0),
        // (0,1), (1,0) and (1,1) pass the range test, so at most 4 bullets fire.
        for (int i = xCo - 1; i <= xCo + 1; ++i)
        {
            for (int j = yCo - 1; j <= yCo + 1; ++j)
            {
                if (i < 0 || i >= row || j < 0 || j >= colum)
                {
                    continue;
                }

                // Cells with a single wall are never targeted.
                if (StageManager.GetInstance().BackgroundWallSingle(i, j))
                {
                    continue;
                }

                // An empty cell is still a valid target; only an occupying cube flagged
                // IsNonMudTargetCube excludes it.
                if (_cubeData[i, j] == null)
                {
                }
                else
                {
                    cubeScript = _cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube;
                    if (cubeScript.IsNonMudTargetCube())
                    {
                        continue;
                    }
                }

                // Cells with no background block object have nothing for the bullet to hit and are
                // skipped.
                if (_backgroundBlockObjs[i, j] == null)
                {
                    continue;
                }

                mGameOjb = (GameObject)
                               Instantiate(mudBulletPrefab);

                mGameOjb.transform.parent = _gamePanel.transform;
                mGameOjb.transform.localPosition = GetCubePosition(xCo, yCo);
                mGameOjb.transform.localPosition = new Vector3(mGameOjb.transform.localPosition.x, mGameOjb.transform.localPosition.y, mGameOjb.transform.localPosition.z - 10);


                bulletScript = mGameOjb.GetComponent(typeof(MudBulletScript)) as MudBulletScript;
                bulletScript.SetBulletType(6);
                // Here the target is the cell's own background block object with its own
                // coordinates, not a tile picked at random.
                bulletScript.SetTargetCube(_backgroundBlockObjs[i, j]);
                bulletScript.SetTargetCo(i, j);
            }
        }
    }
}
