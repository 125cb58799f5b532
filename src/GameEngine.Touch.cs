/*
 * Handles touch and key input and the board queries behind it, using the 2D grids _cubeData (cube
 * objects) and _data (cube type codes) indexed [row, column]. OnGUI turns an Escape release into
 * closing the topmost overlay or changing the view. NotifyCubePress and NotifyClickCube record the
 * pressed cell once the game state allows input. CheckCanEliminate marks a group of same-type
 * cubes by setting their Focus flag, and DoElimination then destroys each focused cube and may
 * turn the clicked one into a power cube. Switch and ReSwitch swap two cubes and undo the swap,
 * and both rely on the pair recorded in the _switchingCube fields.
 */
using System;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Shows how many cubes the drag has selected, placed half a tile from the last dragged cell.
    /// It only runs when StageMode is 9, and it hides both widgets when nothing is selected.
    /// </summary>
    private void ShowFruitNumDragged(float x11, float y11)
    {
        if (StageManager.GetInstance().StageMode != 9)
        {
            return;
        }

        // The anchor comes from the last drag cell (_lastDragX, _lastDragY), not from the x11 and
        // y11 arguments.
        var v = GetCubePosition(_lastDragX, _lastDragY);

        int num = GetFruitNumDraggedSelected();
        // A count of zero or less hides the label and its background rather than showing "0/…".
        if (num <= 0)
        {
            HideFruitNumDragged();
            return;
        }

        // Visibility is controlled only through alpha, so these two writes undo
        // HideFruitNumDragged.
        _fruitsNumDraggedLabel.alpha = 1.0f;
        _fruitNumDraggedBgSprite.alpha = 1.0f;
        // The text is the selected count over the value GetColorSeq returns for the current
        // ColorSeqCount, for example "3/5" when 3 cubes are selected and that value is 5.
        _fruitsNumDraggedLabel.text = num.ToString() + "/" + StageManager.GetInstance().GetColorSeq(StageManager.GetInstance().ColorSeqCount);

        // On the last row (row - 1) the label is placed at y minus half a tile. On every other row
        // it is placed at y plus half a tile. With tileHeight 80 the offset is 40 in either
        // direction.
        if (_lastDragX == (row - 1))
        {
            _fruitsNumDraggedLabel.transform.localPosition = new Vector3(
                v.x,
                v.y - (tileHeight / 2f),
                _fruitsNumDraggedLabel.transform.localPosition.z
            );

            // The background sprite copies the label's z, so the two stay on the same depth plane.
            _fruitNumDraggedBgSprite.transform.localPosition = new Vector3(
                v.x,
                v.y - (tileHeight / 2f),
                _fruitsNumDraggedLabel.transform.localPosition.z
            );
        }
        else
        {
            _fruitsNumDraggedLabel.transform.localPosition = new Vector3(
                v.x,
                v.y + (tileHeight / 2f),
                _fruitsNumDraggedLabel.transform.localPosition.z
            );
            _fruitNumDraggedBgSprite.transform.localPosition = new Vector3(
                v.x,
                v.y + (tileHeight / 2f),
                _fruitsNumDraggedLabel.transform.localPosition.z
            );
        }
    }

    /// <summary>
    /// Fades the drag counter out by setting alpha to zero, which keeps the objects alive so
    /// ShowFruitNumDragged can bring them back.
    /// </summary>
    private void HideFruitNumDragged()
    {
        _fruitsNumDraggedLabel.alpha = 0f;
        _fruitNumDraggedBgSprite.alpha = 0f;
    }

    /// <summary>
    /// Unity can call OnGUI several times in one frame, and GetKeyUp stays true for that whole
    /// frame. Clearing escPressed on the first handled call makes one Escape release act only once,
    /// and only after a matching key-down was seen.
    /// </summary>
    void OnGUI()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            escPressed = true;
        }
        if (Input.GetKeyUp(KeyCode.Escape) && escPressed)
        {
            escPressed = false;
            // Overlays are checked in priority order: message window, stage pass view, boost
            // training window, stage target banner, stage view. Only the first open one is closed,
            // and the method then returns. The current view is consulted only when none of them is
            // open.
            if (MessageWindow.GetInstance().IsMessageWindowOn())
            {
                // The click sound plays only when sound effects are enabled.
                if (SettingManager.GetInstance().IsSEEnable())
                {
                    MusicManager.GetInstance().PlayButtonClickSound();
                }
                MessageWindow.GetInstance().Hide();
                return;
            }
            else if (MainView.GetInstance().IsStagePassViewShow())
            {
                if (SettingManager.GetInstance().IsSEEnable())
                {
                    MusicManager.GetInstance().PlayButtonClickSound();
                }
                // Passes false to HideStagePassView.
                MainView.GetInstance().HideStagePassView(false);
                return;
            }
            else if (MessageWindow.GetInstance().IsBoostTrainingWindowShow())
            {
                MessageWindow.GetInstance().CloseBoostTrainingWindow();
                // Closing the boost training window also uncovers every cube, and unlike the cases
                // around it, no click sound plays.
                GameEngine.GetInstance().UnCoverAllCubes();
                return;
            }
            else if (MessageWindow.GetInstance().IsShowStargetTargetBanner())
            {
                // The stage target banner closes with no click sound.
                MessageWindow.GetInstance().CloseStageTargetBannerIm();
                return;
            }
            else if (MainView.GetInstance().IsStageViewShow())
            {
                if (SettingManager.GetInstance().IsSEEnable())
                {
                    MusicManager.GetInstance().PlayButtonClickSound();
                }
                MainView.GetInstance().HideStageView();
                return;
            }

            // Views not listed in this switch ignore Escape.
            switch (UIManager.GetInstance().CurrentView())
            {
                case UIManager.ViewConstants.VIEW_GAME:
                    {
                        // In the game view, Escape opens the pause window only while the game is
                        // not splashing, not pending an end, still running its timer, and not
                        // moving the view window. If any of these fails, the key release is
                        // ignored.
                        if (GameEngine.GetInstance().Splashing)
                        {
                            return;
                        }
                        if (GameEngine.GetInstance().GamePendingEnd())
                        {
                            return;
                        }
                        if (!GameEngine.GetInstance().GameTimePlaying())
                        {
                            return;
                        }
                        if (GameEngine.GetInstance().IsViewWindowMoving())
                        {
                            return;
                        }
                        if (SettingManager.GetInstance().IsSEEnable())
                        {
                            MusicManager.GetInstance().PlayButtonClickSound();
                        }
                        MessageWindow.GetInstance().ShowPauseWindow();
                        break;
                    }
                // These secondary screens all return to the battle view.
                case UIManager.ViewConstants.VIEW_ACHIEVEMENT:
                case UIManager.ViewConstants.VIEW_HIGHSCORE:
                case UIManager.ViewConstants.VIEW_HELP:
                case UIManager.ViewConstants.VIEW_TOP:
                case UIManager.ViewConstants.VIEW_SIGNIN:
                    {
                        if (SettingManager.GetInstance().IsSEEnable())
                        {
                            MusicManager.GetInstance().PlayButtonClickSound();
                        }
                        UIManager.GetInstance().ShowView(UIManager.ViewConstants.VIEW_BATTLE);
                        break;
                    }
                case UIManager.ViewConstants.VIEW_BATTLE:
                case UIManager.ViewConstants.VIEW_ADVENTURE_TOTAL:
                    {
                        if (SettingManager.GetInstance().IsSEEnable())
                        {
                            MusicManager.GetInstance().PlayButtonClickSound();
                        }
                        // In the battle and adventure views, an open stage view is closed first.
                        // Otherwise a quit confirmation is shown with the two given texts, using
                        // MESSAGE_CLICK_CLOSE.
                        if (MainView.GetInstance().IsStageViewShow())
                        {
                            MainView.GetInstance().HideStageView();
                        }
                        else
                        {
                            MessageWindow.GetInstance().ShowMessage("Quit game?", "确认要退出游戏吗？", MessageWindow.MESSAGE_CLICK_CLOSE);
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Only stamps lastMatchTime with the current local time, the same field an accepted press
    /// sets.
    /// </summary>
    public void NotifyCubeRelease(int xCo, int yCo)
    {
        lastMatchTime = DateTime.Now;
    }

    /// <summary>
    /// Filters a press on cell (xCo, yCo) through the game's busy states. It can start the lose
    /// check, and it stamps lastMatchTime only when the press is accepted.
    /// </summary>
    public void NotifyCubePress(int xCo, int yCo, GameCube cubeS, Vector3 startP)
    {
        bool debug = false;

        if (debug)
        {
            Debug.Log("NotifyCubePress  [" + xCo + "," + yCo + "]");
        }
        // The pressed cell is stored before any guard runs, so even a rejected press replaces the
        // coordinates that Switch reads later.
        _pressedCubeX = xCo;
        _pressedCubeY = yCo;


        if (!_gamePlaying || _loseAnimingFlag)
        {
            return;
        }
        else if (StageManager.GetInstance().StageMoves <= 0)
        {
            // With no moves left, the lose check runs only if one is not already pending, which
            // keeps GameLosePending from firing again on later presses.
            if (!StageManager.GetInstance().IsPendingCheckLose())
            {
                if (StageManager.GetInstance().CheckLose())
                {
                    GameLosePending();
                }
            }
            return;
        }
        else if (xCo >= _currentWindowStartRow && xCo <= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW - 1)
        {
            if (victoryAnimingFlag || _victoryDialogAniming)
            {
                return;
            }
            else if (BossAtttacking)
            {
                return;
            }
            else if (IsViewWindowMoving())
            {
                PrintDebugMessage("GameEngine NotifyCubePress ViewWindow moving");
            }
            else if (_pendingGameLose || _pendingGameVictory || _gamePendingV)
            {
                PrintDebugMessage("GameEngine NotifyCubePress _pendingGameVictory");
            }
            else if (HaveMovingCubesEx())
            {
                PrintDebugMessage("GameEngine NotifyCubePress HaveMovingCubes");
            }
            else if (DestroyingCubes)
            {
                PrintDebugMessage("GameEngine NotifyCubePress DestroyingCubes");
            }
            else if (ISDestroying(xCo, yCo))
            {
                PrintDebugMessage("GameEngine NotifyCubePress ISDestroying(xCo,yCo)");
            }
            else if (IsCubeChained(xCo, yCo))
            {
                PrintDebugMessage("GameEngine NotifyCubePress BackgroundBlockDChain");
            }
            else
            {
                // Even with moves left, an accepted press first asks StageManager whether the
                // stage is lost, and it stops there if so.
                if (StageManager.GetInstance().CheckLose())
                {
                    GameLosePending();
                    return;
                }
                if (debug)
                {
                    Debug.Log("NotifyCubePressed  pressed xy=[" + _pressedCubeX + "," + _pressedCubeY + "]");
                }
                // Only a press that passes every guard reaches this timestamp.
                lastMatchTime = DateTime.Now;
            }
        }
    }

    // check if have cubes we can move in a row
    public bool HaveMovableCubeRow(int r)
    {
        // Returns true on the first column of row r that IsMovableCube accepts, and false if the
        // row has none.
        for (int i = 0; i < colum; i++)
        {
            if (IsMovableCube(r, i))
            {
                return true;
            }
        }
        return false;
    }

    // check if have cubes we can move in a column
    public bool HaveMovableCubeColum(int c)
    {
        // Scans every row of column c, not only the visible window.
        for (int i = 0; i < row; i++)
        {
            if (IsMovableCube(i, c))
            {
                return true;
            }
        }
        return false;
    }

    // check if cube can fall
    public bool IsFallableCube(int xCo, int yCo)
    {
        // Bounds are compared with > rather than >=, so only negative indices are rejected here.
        if (xCo < 0 || xCo > row)
        {
            return false;
        }
        if (yCo < 0 || yCo > colum)
        {
            return false;
        }

        // A cell counts only when both the object grid and cubesScriptReflection hold an entry for
        // it. Fixed cubes are then excluded.
        if (_cubeData[xCo, yCo] == null)
        {
            return false;
        }
        if (cubesScriptReflection[xCo, yCo] == null)
        {
            return false;
        }

        GameCube cubeS = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (cubeS.IsFixedCube())
        {
            return false;
        }

        return true;
    }

    // check if have null cube can place
    public bool IsEmptyCube(int xCo, int yCo)
    {
        // Returns true when a cube can be placed in the cell, meaning the cell is neither a
        // background wall nor already holding a cube according to HaveCubeWithTarget.
        if (xCo < 0 || xCo > row)
        {
            return false;
        }

        if (yCo < 0 || yCo > colum)
        {
            return false;
        }

        if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
        {
            return false;
        }

        if (HaveCubeWithTarget(xCo, yCo))
        {
            return false;
        }

        return true;
    }

    // check if cube can slide
    public bool IsMovableCube(int xCo, int yCo)
    {
        // A cell can slide only if it holds a cube that is none of these seven kinds: fixed,
        // diamond, enemy, piggy, eggy, UFO or ball. Empty cells return false.
        if (xCo < 0 || xCo > row)
        {
            return false;
        }
        if (yCo < 0 || yCo > colum)
        {
            return false;
        }

        if (_cubeData[xCo, yCo] == null)
        {
            return false;
        }

        GameCube cubeS = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (cubeS.IsFixedCube())
        {
            return false;
        }
        if (cubeS.IsDiamondCube())
        {
            return false;
        }
        if (cubeS.IsEnemyCube())
        {
            return false;
        }
        if (cubeS.IsPiggyCube())
        {
            return false;
        }
        if (cubeS.IsEggyCube())
        {
            return false;
        }
        if (cubeS.IsUFOCube())
        {
            return false;
        }
        if (cubeS.IsBallCube())
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Scans the cube's row through GetCubeScriptWithTarget and compares drawn local x positions
    /// rather than column indices, so the result follows where cubes currently sit during a drag.
    /// Empty cells, the cube itself and non-dragging cubes are skipped. Any other cube further left
    /// gives false.
    /// </summary>
    bool IsMostLeftCube(GameCube cubeScript)
    {
        for (int j = 0; j < colum; j++)
        {
            GameCube gameCubeXY = GameEngine.GetInstance().GetCubeScriptWithTarget(cubeScript.GetCOX(), j);
            if (gameCubeXY == null)
            {
                continue;
            }
            if (gameCubeXY.Equals(cubeScript))
            {
                continue;
            }
            if (gameCubeXY.IsNonDraggingCube())
            {
                continue;
            }
            if (cubeScript.IsDiamondCube())
            {
                continue;
            }
            Vector3 pxy = gameCubeXY.transform.localPosition;
            if (pxy.x < cubeScript.transform.localPosition.x)
            {
                return false;
            }
        }
        return true;
    }


    /// <summary>
    /// This is the mirror of IsMostLeftCube: any other draggable cube in the row with a larger
    /// local x means this one is not the rightmost.
    /// </summary>
    bool IsMostRightCube(GameCube cubeScript)
    {
        for (int j = 0; j < colum; j++)
        {
            GameCube gameCubeXY = GameEngine.GetInstance().GetCubeScriptWithTarget(cubeScript.GetCOX(), j);
            if (gameCubeXY == null)
            {
                continue;
            }
            if (gameCubeXY.Equals(cubeScript))
            {
                continue;
            }
            if (gameCubeXY.IsNonDraggingCube())
            {
                continue;
            }
            if (cubeScript.IsDiamondCube())
            {
                continue;
            }
            Vector3 pxy = gameCubeXY.transform.localPosition;
            if (pxy.x > cubeScript.transform.localPosition.x)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Scans only the visible window rows of the cube's column (GetCOY). A larger local y counts as
    /// higher, so any such draggable cube gives false.
    /// </summary>
    bool IsMostTopCube(GameCube cubeScript)
    {
        for (int i = _currentWindowStartRow; i < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW; i++)
        {
            GameCube gameCubeXY = GameEngine.GetInstance().GetCubeScriptWithTarget(i, cubeScript.GetCOY());
            if (gameCubeXY == null)
            {
                continue;
            }
            if (gameCubeXY.Equals(cubeScript))
            {
                continue;
            }
            if (gameCubeXY.IsNonDraggingCube())
            {
                continue;
            }
            if (cubeScript.IsDiamondCube())
            {
                continue;
            }
            Vector3 pxy = gameCubeXY.transform.localPosition;
            if (pxy.y > cubeScript.transform.localPosition.y)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Like IsMostTopCube, but it returns false as soon as another draggable cube in the window has
    /// a smaller local y.
    /// </summary>
    bool IsMostBottomCube(GameCube cubeScript)
    {
        for (int i = _currentWindowStartRow; i < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW; i++)
        {
            GameCube gameCubeXY = GameEngine.GetInstance().GetCubeScriptWithTarget(i, cubeScript.GetCOY());
            if (gameCubeXY == null)
            {
                continue;
            }
            if (gameCubeXY.Equals(cubeScript))
            {
                continue;
            }
            if (gameCubeXY.IsNonDraggingCube())
            {
                continue;
            }
            if (cubeScript.IsDiamondCube())
            {
                continue;
            }
            Vector3 pxy = gameCubeXY.transform.localPosition;
            if (pxy.y < cubeScript.transform.localPosition.y)
            {
                return false;
            }
        }
        return true;
    }


    /// <summary>
    /// Border flags are stored on the right and bottom edge of each cell. So moving left tests the
    /// right borders of the cell at yCo - 1, and moving up tests the bottom borders of row xCo + 1.
    /// For example, moving left from (3,5) tests the right border of (3,4). Any of the five flag
    /// kinds (1 to 4 or Fix) blocks the move. An unrecognised direction gives false.
    /// </summary>
    public bool CheckFrameBorder(int xCo, int yCo, int direction)
    {
        bool debug = false;
        if (debug)
        {
            Debug.Log("[" + xCo + "," + yCo + "] check border enter");
        }

        switch (direction)
        {
            case DIRECTION_LEFT:
                {
                    if (StageManager.GetInstance().BackgroundFrameBorderRight1(xCo, yCo - 1) ||
                        StageManager.GetInstance().BackgroundFrameBorderRight2(xCo, yCo - 1) ||
                        StageManager.GetInstance().BackgroundFrameBorderRight3(xCo, yCo - 1) ||
                        StageManager.GetInstance().BackgroundFrameBorderRight4(xCo, yCo - 1) ||
                        StageManager.GetInstance().BackgroundFrameBorderRightFix(xCo, yCo - 1))
                    {

                        if (debug)
                        {
                            Debug.Log("[" + xCo + "," + yCo + "] left have border");
                        }
                        return true;
                    }

                    break;
                }
            case DIRECTION_RIGHT:
                {
                    if (StageManager.GetInstance().BackgroundFrameBorderRight1(xCo, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderRight2(xCo, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderRight3(xCo, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderRight4(xCo, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderRightFix(xCo, yCo))
                    {
                        if (debug)
                        {
                            Debug.Log("[" + xCo + "," + yCo + "] right have border");
                        }
                        return true;
                    }

                    break;
                }
            case DIRECTION_UP:
                {
                    if (StageManager.GetInstance().BackgroundFrameBorderBottom1(xCo + 1, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderBottom2(xCo + 1, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderBottom3(xCo + 1, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderBottom4(xCo + 1, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderBottomFix(xCo + 1, yCo))
                    {
                        if (debug)
                        {
                            Debug.Log("[" + xCo + "," + yCo + "] top have border");
                        }

                        return true;
                    }

                    break;
                }
            case DIRECTION_DOWN:
                {
                    if (StageManager.GetInstance().BackgroundFrameBorderBottom1(xCo, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderBottom2(xCo, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderBottom3(xCo, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderBottom4(xCo, yCo) ||
                        StageManager.GetInstance().BackgroundFrameBorderBottomFix(xCo, yCo))
                    {
                        if (debug)
                        {
                            Debug.Log("[" + xCo + "," + yCo + "] bottom have border");
                        }

                        return true;
                    }
                    break;
                }
        }

        if (debug)
        {
            Debug.Log("[" + xCo + "," + yCo + "] have no border");
        }
        return false;
    }

    /// <summary>
    /// True if any cell in row r has a right-edge border flag, checked across all columns.
    /// </summary>
    public bool CheckFrameBorderRow(int r)
    {
        for (int i = 0; i < colum; i++)
        {
            if (StageManager.GetInstance().BackgroundFrameBorderRight1(r, i) ||
                StageManager.GetInstance().BackgroundFrameBorderRight2(r, i) ||
                StageManager.GetInstance().BackgroundFrameBorderRight3(r, i) ||
                StageManager.GetInstance().BackgroundFrameBorderRight4(r, i) ||
                StageManager.GetInstance().BackgroundFrameBorderRightFix(r, i))
            {

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True if any visible window row has a bottom-edge border flag in column c. Rows outside the
    /// window are not checked.
    /// </summary>
    public bool CheckFrameBorderColum(int c)
    {
        for (int i = _currentWindowStartRow; i < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW; i++)
        {
            if (StageManager.GetInstance().BackgroundFrameBorderBottom1(i, c) ||
                StageManager.GetInstance().BackgroundFrameBorderBottom2(i, c) ||
                StageManager.GetInstance().BackgroundFrameBorderBottom3(i, c) ||
                StageManager.GetInstance().BackgroundFrameBorderBottom4(i, c) ||
                StageManager.GetInstance().BackgroundFrameBorderBottomFix(i, c))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Destroys one focused cube. When a power is being created, every cube other than the clicked
    /// one first spawns a bullet aimed at the clicked cube and carrying the power type.
    /// </summary>
    void DestroyCubePopStone(int xCo, int yCo, int index, int resPower, GameCube clickedCubeScript)
    {
        GameCube cubeS = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (resPower > 0 && (!cubeS.Equals(clickedCubeScript)))
        {
            // shoot a bullet to the target

            GameObject bullet = GameObject.Instantiate(cubePowerGenBulletPrefab) as GameObject;

            // The parent is set before localPosition, so the copied cube position is read in the
            // game panel's space.
            bullet.transform.parent = _gamePanel.transform;
            bullet.transform.localPosition = cubeS.transform.localPosition;
            // The bullet is scaled to one tile and drawn at 70% alpha.
            bullet.transform.localScale = new Vector3(tileWidth, tileHeight, 1f);

            UISprite iS = bullet.GetComponent(typeof(UISprite)) as UISprite;
            iS.alpha = 0.7f;

            CubePowerGenBulletScript cubeGenPowHandle = bullet.GetComponent(typeof(CubePowerGenBulletScript)) as CubePowerGenBulletScript;
            cubeGenPowHandle.TargetCubeScript = clickedCubeScript;
            cubeGenPowHandle.PowerType = resPower;

        }
        // The cube is destroyed whether or not a bullet was spawned.
        cubeS.DestroyMeNormal(0);

    }

    /// <summary>
    /// Handles the first focused cube found from the window start row downward and clears its
    /// Focus, then returns true. When no focused cube remains, it returns false. Since Focus is
    /// cleared on every true result, repeated calls always finish.
    /// </summary>
    public bool DoEliminationOneCube(int resPower, GameCube clickedCubeScript)
    {
        GameCube cubeS = null;


        int blocksNum = 0;
        int index = 0;
        for (int i = _currentWindowStartRow; i <= row - 1; i++)
        {
            for (int j = 0; j < colum; j++)
            {
                if (_cubeData[i, j] != null)
                {
                    cubeS = _cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube;

                    if (cubeS.Focus)
                    {
                        // When a power is being made, the clicked cube is kept and marked with
                        // PowerToBeFlag instead of being destroyed.
                        if (resPower > 0 && cubeS.Equals(clickedCubeScript))
                        {
                            cubeS.Focus = false;
                            cubeS.PowerToBeFlag = true;
                            return true;
                        }
                        cubeS.Focus = false;
                        DestroyCubePopStone(i, j, 0, resPower, clickedCubeScript);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Picks a power from the group size blocksNum and the player's stage. It then destroys every
    /// focused cube one at a time and starts the routine that ends the destroying state.
    /// </summary>
    void DoElimination(int blocksNum, GameCube clickedCubeScript)
    {
        GameCube cubeS = null;


        int blocksNum1 = 0;
        int index = 0;
        for (int i = _currentWindowStartRow; i < row; i++)
        {
            for (int j = 0; j < colum; j++)
            {
                if (_cubeData[i, j] != null)
                {
                    cubeS = _cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube;

                    if (cubeS.Focus)
                    {
                        blocksNum1++;
                    }
                }
            }
        }
        int resPower = 0;

        // Thresholds are checked from the largest down, so a group qualifies for the highest tier
        // that both its size and the stage allow. For example, 9 cubes on stage 3 fail the >=9
        // tier (which needs stage 4) and get BOMB3. A group of fewer than 5 cubes, or a player
        // below stage 2, gets no power (0).
        if (blocksNum >= 11 && UserManager.GetInstance().Stage >= 5)
        {
            resPower = BLOCKS_POWER_BOMB5;
        }
        else if (blocksNum >= 9 && UserManager.GetInstance().Stage >= 4)
        {
            resPower = 15;
        }
        else if (blocksNum >= 7 && UserManager.GetInstance().Stage >= 3)
        {
            resPower = BLOCKS_POWER_BOMB3;
        }
        else if (blocksNum >= 5 && UserManager.GetInstance().Stage >= 2)
        {
            // Random.Range with integers excludes the upper bound, so this yields 1 or 2,
            // splitting the choice evenly between 11 and BLOCKS_POWER_COLUM.
            if (UnityEngine.Random.Range(1, 3) == 1)
            {
                resPower = 11;
            }
            else
            {
                resPower = BLOCKS_POWER_COLUM;
            }
        }
        // Repeats until DoEliminationOneCube reports that no focused cube is left.
        while (true)
        {
            if (DoEliminationOneCube(resPower, clickedCubeScript))
            {

            }
            else
            {
                destroyingTime = DateTime.Now;
                // The coroutine is started by name, so DestroyingCubesStopCo must stay an
                // IEnumerator method on this MonoBehaviour under exactly that name.
                StartCoroutine("DestroyingCubesStopCo");
                break;
            }

        }
    }

    /// <summary>
    /// Recursive four-way flood fill that counts connected cubes sharing _data type `type` within
    /// the visible window. Power and masked cubes are excluded. Each counted cube keeps Focus set
    /// afterward, so DoElimination or ClearSelection must consume the flags. For example, three
    /// same-type cubes in an L shape return 3: the start cell counts 1 and its neighbour adds 1 +
    /// 1.
    /// </summary>
    int CheckCanEliminate(int xCo, int yCo, int type)
    {
        int num = 0;

        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
        {
            return num;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return num;
        }

        if (_cubeData[xCo, yCo] == null)
        {
            return num;
        }

        GameCube cubeS = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (cubeS.IsPowerCube())
        {
            return num;
        }
        if (cubeS.IsMusked())
        {
            return num;
        }

        if (_data[xCo, yCo] != type)
        {
            return num; // not the fruit
        }
        // Focus doubles as the visited mark. Setting it before recursing keeps any cell from being
        // counted twice and makes the recursion stop.
        if (cubeS.Focus)
        {
            return num; // I am focused
        }

        num++;

        cubeS.Focus = true;

        num += CheckCanEliminate(xCo - 1, yCo, type);
        num += CheckCanEliminate(xCo + 1, yCo, type);
        num += CheckCanEliminate(xCo, yCo - 1, type);
        num += CheckCanEliminate(xCo, yCo + 1, type);

        return num;
    }

    /// <summary>
    /// Same flood fill as CheckCanEliminate, but it spans the whole board, does not skip masked
    /// cubes, and calls ShowHint on each cube it reaches. It also leaves Focus set on every cube it
    /// visits.
    /// </summary>
    int CheckHintCanEliminate(int xCo, int yCo, int type)
    {
        int num = 0;

        if (xCo < 0 || xCo >= row)
        {
            return num;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return num;
        }

        if (_cubeData[xCo, yCo] == null)
        {
            return num;
        }

        GameCube cubeS = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (cubeS.IsPowerCube())
        {
            return num;
        }

        if (_data[xCo, yCo] != type)
        {
            return num; // not the fruit
        }
        if (cubeS.Focus)
        {
            return num; // I am focused
        }

        num++;

        cubeS.Focus = true;

        cubeS.ShowHint();

        num += CheckHintCanEliminate(xCo - 1, yCo, type);
        num += CheckHintCanEliminate(xCo + 1, yCo, type);
        num += CheckHintCanEliminate(xCo, yCo - 1, type);
        num += CheckHintCanEliminate(xCo, yCo + 1, type);

        return num;
    }

    /// <summary>
    /// True when the cell holds an unmasked cube whose _data equals `type`. It accepts any row of
    /// the board and does not exclude power cubes.
    /// </summary>
    bool CubeOfType(int xCo, int yCo, int type)
    {
        if (xCo < 0 || xCo >= row)
        {
            return false;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return false;
        }

        if (_cubeData[xCo, yCo] == null)
        {
            return false;
        }

        GameCube cubeS = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (cubeS.IsMusked())
        {
            return false;
        }

        return _data[xCo, yCo] == type;
    }

    /// <summary>
    /// Stricter form of CubeOfType: the cell must lie in the visible window rows and must not hold
    /// a power cube.
    /// </summary>
    bool CubeOfType1(int xCo, int yCo, int type)
    {
        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
        {
            return false;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return false;
        }

        if (_cubeData[xCo, yCo] == null)
        {
            return false;
        }

        GameCube cubeS = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (cubeS.IsMusked())
        {
            return false;
        }

        if (cubeS.IsPowerCube())
        {
            return false;
        }


        return _data[xCo, yCo] == type;
    }

    /// <summary>
    /// Runs a chain of guards (switching, init, moves, pending end, victory, not playing, cell
    /// being destroyed). When all of them pass, it records the pressed cell. Every path returns
    /// false.
    /// </summary>
    public bool NotifyClickCube(int xCo, int yCo, GameObject cube)
    {
        if (_switching)
        {
            return false;
        }
        // Before initialisation finishes, clicks are still accepted while the training banner is
        // shown.
        if (!gameInitFinished && !MessageWindow.GetInstance().IsShowTrainingBanner())
        {
            return false;
        }
        if (StageManager.GetInstance().StageMoves <= 0)
        {
            return false;
        }
        if (_pendingGameLose || _pendingGameVictory)
        {
            return false;
        }
        if (victoryAnimingFlag || _gamePendingV)
        {
            return false;
        }
        if (_gamePlaying == false)
        {
            return false;
        }

        if (ISDestroying(xCo, yCo))
        {
            return false;
        }

        _pressedCubeX = xCo;
        _pressedCubeY = yCo;

        GameCube cubeS = cube.GetComponent(typeof(GameCube)) as GameCube;

        return false;
    }


    // clear flags
    public void ClearSelection()
    {
        // Clears Focus on every cube of the board, not only the window, which discards any marks
        // left by the flood fills.
        GameCube cubeS = null;

        for (int i = 0; i < row; i++)
        {

            for (int j = 0; j < colum; j++)
            {
                if (_cubeData[i, j] != null)
                {
                    cubeS = _cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube;
                    cubeS.Focus = false;
                }
            }
        }
    }

    /// <summary>
    /// Sends the recorded pair back to their original cells and reports a wrong move to
    /// ComboManager. The switching flags are set before the null checks, so a missing cube returns
    /// with _switching already true.
    /// </summary>
    private void ReSwitch()
    {
        _switching = true;
        // _switchingPass is true here and false in Switch, which marks this movement as the return
        // leg.
        _switchingPass = true;
        _switchingCount = 0;

        if (_cubeData[_switchingCube1X, _switchingCube1Y] == null)
        {
            return;
        }
        if (_cubeData[_switchingCube2X, _switchingCube2Y] == null)
        {
            return;
        }

        GameCube cubeS = _cubeData[_switchingCube1X, _switchingCube1Y].GetComponent(typeof(GameCube)) as GameCube;

        cubeS.SetGameCoordinate(_switchingCube2X, _switchingCube2Y);
        cubeS.StartMoveSwitch();

        // While a cube travels, its source cell in _data holds CUBE_TYPE_SWITCHING rather than its
        // type, so type comparisons made on that cell see the marker.
        _data[_switchingCube1X, _switchingCube1Y] = (int)EaterDefine.CUBE_TYPE_SWITCHING;

        cubeS = _cubeData[_switchingCube2X, _switchingCube2Y].GetComponent(typeof(GameCube)) as GameCube;

        cubeS.SetGameCoordinate(_switchingCube1X, _switchingCube1Y);
        cubeS.StartMoveSwitch();

        _data[_switchingCube2X, _switchingCube2Y] = (int)EaterDefine.CUBE_TYPE_SWITCHING;

        ComboManager.GetInstance().Wrong();
    }

    /// <summary>
    /// Starts swapping the pressed cell with (xCo, yCo). It records both cells for a possible
    /// ReSwitch and marks both cells as switching in _data. Nothing happens if either cell is
    /// empty.
    /// </summary>
    private void Switch(int xCo, int yCo)
    {
        bool debug = false;

        if (debug)
        {
            Debug.Log("Switch [" + xCo + "," + yCo + "]  enter");
        }

        if (_cubeData[_pressedCubeX, _pressedCubeY] == null)
        {
            if (debug)
            {
                Debug.Log("Switch   pressed cube null");
            }
            OutputLog("Switch   pressed cube null");
            return;
        }

        if (_cubeData[xCo, yCo] == null)
        {
            if (debug)
            {
                Debug.Log("Switch   cube null");
            }
            OutputLog("Switch   cube null");
            return;
        }

        // A new player swap resets the combo count and the reinit attempt counter.
        matchCombo = 0;
        reinitTryTimes = 0;

        _switching = true;
        _switchingPass = false;

        // Cube 1 is always the pressed cell and cube 2 is the target, which is the pair ReSwitch
        // swaps back.
        _switchingCube1X = _pressedCubeX;
        _switchingCube1Y = _pressedCubeY;
        _switchingCube2X = xCo;
        _switchingCube2Y = yCo;

        _switchingCount = 0;



        GameCube cubeS = _cubeData[_pressedCubeX, _pressedCubeY].GetComponent(typeof(GameCube)) as GameCube;

        cubeS.SetGameCoordinate(xCo, yCo);
        cubeS.StartMoveSwitch();

        _data[_pressedCubeX, _pressedCubeY] = (int)EaterDefine.CUBE_TYPE_SWITCHING;

        cubeS = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        cubeS.SetGameCoordinate(_pressedCubeX, _pressedCubeY);
        cubeS.StartMoveSwitch();

        _data[xCo, yCo] = (int)EaterDefine.CUBE_TYPE_SWITCHING;

    }

    /// <summary>
    /// Destroys the cube at a cell inside both the board and the visible window, and does nothing
    /// for cells outside either.
    /// </summary>
    private void DestroyCubeEx(int xCo, int yCo, GameCube lastEggScript, int delayFrames = 0)
    {
        if (xCo < 0 || xCo >= row)
        {
            return;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return;
        }

        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
        {
            return;
        }

        if (_cubeData[xCo, yCo] == null)
        {
            // An empty cell that is blank background is set to gold instead.
            if (StageManager.GetInstance().BackgroundBlockBlank(xCo, yCo))
            {
                StageManager.GetInstance().SetBackgroundGold(xCo, yCo);
            }
            return;
        }

        GameCube cubeS = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (!cubeS.IsPowerCube())
        {
            // Non-power cubes score 100 plus 10 per scoreFactor, for example 130 when scoreFactor
            // is 3. Power cubes keep whatever FruitScore they already have.
            cubeS.FruitScore = 100 + (10 * scoreFactor);
        }
        cubeS.LastEggScript = lastEggScript;
        // The lastEggScript reference is stored before DestroyMe runs. The destroy is delayed by
        // delayFrames and passes true.
        cubeS.DestroyMe(delayFrames, true);
    }
}
