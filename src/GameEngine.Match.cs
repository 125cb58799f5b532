/*
 * Resolves a match for one board cell, and spawns the flying pieces used by the super bomb and
 * butterfly effects. CheckDisappear measures the runs through a cell and picks which power piece,
 * if any, the match makes. It then destroys the matched cells, turns the centre into a pending
 * power cube, and updates the shared combo counters magicFactor, scoreFactor and _matchNum. The
 * fly helpers each build a projectile under _gamePanel at a source cell and hand it a target cube,
 * a position and _superBombTargetPowerType. They do nothing when the source cell lies outside the
 * visible row window or outside 0..colum-1.
 */
using UnityEngine;

public partial class GameEngine : MonoBehaviour {

    /// <summary> 檢查消除</summary>
    private bool CheckDisappear(int xCo, int yCo) {
        // Returns true when at least one of the three match kinds fired: a horizontal run of 3+, a
        // vertical run of 3+, or a 2x2 square. It first counts runs with IsCubeOfType, then counts
        // again with IsCubeOfTypeExToBeFlag to choose powerGenType. Each fired kind then destroys
        // its cells and bumps _matchNum once. A cell that is both a cross centre and a square
        // corner can therefore add up to 3 to _matchNum in one call.
        bool isDeleteFlag = false;
        GameCube cubeScript;
        GameCube powerGenCube = null;
        int centre;
        bool powerGenPerformed = false;
        int fruitDelCount = 0;
        int powerTargetDelCount = 0;
        int type = 0;

        // Despite the names, matchCountY first holds the run along the first index and is reused
        // for the second. matchCountX holds only the cells to the right of xCo, which later bounds
        // the rightward destroy loop.
        int matchCountX = 0;
        int matchCountY = 0;
        int invokedPowerX = 0;
        int i;

        // -1 means no 2x2 square. Values 1-4 record which of the four squares around the cell
        // matched, and the switch near the end reads them.
        int powerTriangleType = -1;

        // An empty cell, or a row outside the visible window, never matches, so scans only start
        // from cells the player can see.
        if (_cubeData[xCo, yCo] == null)
            return isDeleteFlag;

        if (xCo < _currentWindowStartRow ||
            xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
            return isDeleteFlag;

        type = _data[xCo, yCo];
        // powerGenCube keeps the starting cube for the final score text. cubeScript is re-read
        // later, because destroying cells can empty this slot.
        powerGenCube = cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (cubeScript.IsPowerSuperBomb())
            return false;

        if (cubeScript.IsMusked())
            return false;

        // Egg cubes and cubes whose GetCubeType is 7 pass through whatever their _data value is.
        // Every other cube must have a _data value of 1-6, or it is treated as a special item and
        // never matches.
        if (!cubeScript.IsEggCube() && cubeScript.GetCubeType() != 7)     // 金蛋與障礙物  type = 7
            if (type > 6 || type <= 0)
                return false;																// 其他特殊道具

        // ---- 橫向判斷 start
        matchCountY = 1;
        // Scans toward lower first-index values while neighbours share the cell's type, stopping
        // at the window start.
        centre = xCo;
        for (i = xCo - 1; i >= _currentWindowStartRow; i--) {
            if (IsCubeOfType(i, yCo, _data[xCo, yCo])) {
                matchCountY++;
                invokedPowerX++;
                centre = i;
            } else {
                // Setting i to -1 ends the loop at the first cell that breaks the run.
                i = -1;
            }
        }
        // Scans toward higher first-index values up to the window end. Example: types 3,3,[3],3
        // with the cell at the third slot give matchCountY = 4 and matchCountX = 1.
        for (i = xCo + 1; i < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW; i++) {
            if (IsCubeOfType(i, yCo, _data[xCo, yCo])) {
                matchCountY++;
                matchCountX++;
            } else {
                i = 100;
            }
        }
        // Total horizontal run length including the cell itself. The block below needs 3 or more.
        int matchCountYBak = matchCountY;
        // ---- 橫向判斷 end

        matchCountY = 1;
        // The same scan along the second index, limited to 0..colum-1 instead of the row window.
        centre = yCo;
        for (i = yCo - 1; i >= 0; i--) {
            if (IsCubeOfType(xCo, i, _data[xCo, yCo])) {
                matchCountY++;
                centre = i;
            } else {
                i = -1;
            }
        }
        for (i = yCo + 1; i < colum; i++) {
            if (IsCubeOfType(xCo, i, _data[xCo, yCo])) {
                matchCountY++;
            } else {
                i = 100;
            }
        }
        // Total vertical run length including the cell. The vertical block needs 3 or more.
        int match5CountYBak = matchCountY;
        // ---- 縱向判斷 end

        int match5CountY;
        // These recounts use IsCubeOfTypeExToBeFlag instead of IsCubeOfType. They only feed the
        // choice of powerGenType, while the destroy decisions still use the first counts.
        int match5CountX = 1;
        centre = xCo;
        for (i = xCo - 1; i >= _currentWindowStartRow; i--) {
            if (IsCubeOfTypeExToBeFlag(i, yCo, _data[xCo, yCo])) {
                match5CountX++;
                centre = i;
            } else {
                i = -1;
            }
        }
        for (i = xCo + 1; i < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW; i++) {
            if (IsCubeOfTypeExToBeFlag(i, yCo, _data[xCo, yCo])) {
                match5CountX++;
            } else {
                i = 100;
            }
        }
        // Despite its name, tmpMatch5CountY holds the horizontal recount.
        int tmpMatch5CountY = match5CountX;

        match5CountX = 1;
        centre = yCo;
        for (i = yCo - 1; i >= 0; i--) {
            if (IsCubeOfTypeExToBeFlag(xCo, i, _data[xCo, yCo])) {
                match5CountX++;
                centre = i;
            } else {
                i = -1;
            }
        }
        for (i = yCo + 1; i < colum; i++) {
            if (IsCubeOfTypeExToBeFlag(xCo, i, _data[xCo, yCo])) {
                match5CountX++;
            } else {
                i = 100;
            }
        }
        // match5CountY holds the vertical recount.
        match5CountY = match5CountX;

        // Tests the four 2x2 squares that have this cell as a corner. These are independent ifs,
        // not else-ifs, so when several squares match, the last one tested (2, then 4, then 3,
        // then 1 in reverse order of testing) sets powerTriangleType.
        int powerGenType = -1;
        if (IsCubeOfType(xCo, yCo - 1, _data[xCo, yCo])
            && IsCubeOfType(xCo + 1, yCo - 1, _data[xCo, yCo])
            && IsCubeOfType(xCo + 1, yCo, _data[xCo, yCo])) {
            powerTriangleType = 1;
            powerGenType = 8;
        } if (IsCubeOfType(xCo, yCo + 1, _data[xCo, yCo])
            && IsCubeOfType(xCo + 1, yCo + 1, _data[xCo, yCo])
            && IsCubeOfType(xCo + 1, yCo, _data[xCo, yCo])) {
            powerTriangleType = 3;
            powerGenType = 8;
        } if (IsCubeOfType(xCo, yCo + 1, _data[xCo, yCo])
            && IsCubeOfType(xCo - 1, yCo + 1, _data[xCo, yCo])
            && IsCubeOfType(xCo - 1, yCo, _data[xCo, yCo])) {
            powerTriangleType = 4;
            powerGenType = 8;
        } if (IsCubeOfType(xCo, yCo - 1, _data[xCo, yCo])
            && IsCubeOfType(xCo - 1, yCo - 1, _data[xCo, yCo])
            && IsCubeOfType(xCo - 1, yCo, _data[xCo, yCo])) {
            powerTriangleType = 2;
            powerGenType = 8;
        }

        // Run shapes outrank a square's type 8, first match wins. A run of 5+ in either direction
        // gives 5; both directions at 3+ give 1; vertical 4 gives 3; horizontal 4 gives 2.
        // Example: horizontal 4 and vertical 1 give 2. A plain run of 3 with no square leaves -1.
        if (tmpMatch5CountY >= 5 || match5CountY >= 5) {
            powerGenType = 5;
        } else if (tmpMatch5CountY >= 3 && match5CountY >= 3) {
            powerGenType = 1;
        } else if (match5CountY > 3) {
            powerGenType = 3;        // 貍道具
            // Clears stage2PowerFlag when it is set, but the piece type stays 3 either way.
            if (stage2PowerFlag) {
                powerGenType = 3;
                stage2PowerFlag = false;
            }
        } else if (tmpMatch5CountY > 3) {
            powerGenType = 2;        // 熱量炸彈 12
        }
        // Any of the three match kinds sets both flags, before any destruction happens.
        if (matchCountYBak >= 3 || match5CountYBak >= 3 || powerTriangleType > -1) {
            InvokeButterFlyCubeFlag = true;
            _userDragMatched = true;
        }
        // Horizontal match: score it, destroy the right side, then either convert or destroy the
        // centre, then destroy the left side.
        if (matchCountYBak >= 3) {
            bool hitEnemy = false;
            int bulletDelay = 0;
            // For egg types 32-34 the cube is kept in _lastEggScript, which every
            // DestroyCubeByMatch call below receives.
            if (type == 32 || type == 33 || type == 34) {
                _lastEggScript = cubeScript;
            }
            // 增加倍數
            if (_switching) {
                // A match caused by the player's swap restarts the combo multiplier at 1. It also
                // closes the training banner and refreshes the moves display.
                magicFactor = 1;

                MessageWindow.GetInstance().CloseTrainingBanner();              // 玩家有交換行為 => 關閉訓練訊息框
                GameTopBannerView.GetInstance().UpdateMoves();                  // 玩家有交換行為 => 更新剩餘移動數
            } else {
                // A match found without a swap, such as a cascade after refill, raises the
                // multiplier by one.
                magicFactor++;
            }
            // scoreFactor grows by the run length, for example by 4 for a four-in-a-row.
            scoreFactor += matchCountYBak;

            if (hitEnemy)
                InvokeSkillMagic(xCo, yCo, _data[xCo, yCo]);
            // 往右
            for (i = xCo + matchCountX; i > xCo; i--) {
                // Walks from the far right cell back toward the centre, so bulletDelay counts up
                // from there. Example: matchCountX = 2 gives delay 0 at xCo+2 and 1 at xCo+1. The
                // centre then gets 2 if it is destroyed, and the left cells continue from there.
                if (IsCubeOfTypeExDestroying(i, yCo, type)) {
                    if (hitEnemy && _data[xCo, yCo] != 4) {
                        InvokeSkillMagic(i, yCo, _data[xCo, yCo]);
                    }
                    if (IsTrappedCube(i, yCo)) {
                        StoreTrappedTargetsEx(i, yCo);
                    }
                    // The 2 tags this destroy as horizontal (vertical passes use 1, squares 3).
                    // The last argument is true only when the match makes a type-1 piece.
                    fruitDelCount += DestroyCubeByMatch(i, yCo, bulletDelay++, _lastEggScript, 2, powerGenType == 1);

                    // set legal attack as true
                    if (powerGenType > 0) {
                        // Cells that help make a power piece get the power-gen highlight, all
                        // others the plain match highlight. This applies to every destroyed cell
                        // below.
                        HighlightTileByPowerGen(i, yCo, type);
                    } else {
                        HighlightTileByMatch(i, yCo, type);
                    }
                } else {
                    // Setting i to xCo ends the loop on the first cell that no longer qualifies.
                    i = xCo;
                }
            }

            // make sure the powergen cube has not been destroyed already
            if (_cubeData[xCo, yCo] == null)
                cubeScript = null;
            else
                cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

            // if the centre disappeared cube will turn into a power gen cube
            if (cubeScript != null && powerGenType > 0 &&
                UserManager.GetInstance().Stage >= 2 &&
                !cubeScript.IsPowerCube() && 
                !cubeScript.IsEggCube()) {

                // The centre survives as a pending power piece only when all of these hold:
                // powerGenType is positive, the stage is 2 or higher, and the centre is neither
                // already a power cube nor an egg.
                MusicManager.GetInstance().PlaySE(41, 100, 4);

                // Marks the centre to become a piece of powerGenType. powerGenPerformed lets the
                // vertical pass know the conversion already happened.
                cubeScript.PowerToBeFlag = true;
                cubeScript.PowerToBeType = powerGenType;
                powerGenPerformed = true;

                // fly power gen piece to the subject cube
                for (i = xCo + matchCountX; i > xCo; i--) {
                    // Sends a piece from each matching cell on both sides of the centre toward it,
                    // stopping at the first cell that does not match.
                    if (IsCubeOfType(i, yCo, type)) {
                        PowerGenBulletFromTo(i, yCo, cubeScript);
                    } else {
                        i = xCo;
                    }
                }
                for (i = xCo - 1; i >= _currentWindowStartRow; i--) {
                    if (IsCubeOfType(i, yCo, type)) {
                        PowerGenBulletFromTo(i, yCo, cubeScript);
                    } else {
                        i = -1;
                    }
                }
            } else {
                // With no conversion the centre is destroyed like any other matched cell.
                if (IsTrappedCube(xCo, yCo)) {
                    StoreTrappedTargetsEx(xCo, yCo);
                }
                fruitDelCount += DestroyCubeByMatch(xCo, yCo, bulletDelay++, _lastEggScript, 2, powerGenType == 1);

                // set legal attack as true
                if (powerGenType > 0) {
                    HighlightTileByPowerGen(xCo, yCo, type);
                } else {
                    HighlightTileByMatch(xCo, yCo, type);
                }
            }

            // 往左
            for (i = xCo - 1; i >= _currentWindowStartRow; i--) {
                // Destroys the left side from xCo-1 down to the window start, continuing the
                // bulletDelay sequence.
                if ((IsCubeOfTypeExDestroying(i, yCo, type))) {
                    if (hitEnemy && _data[xCo, yCo] != 4) {
                        InvokeSkillMagic(i, yCo, _data[xCo, yCo]);
                    }

                    if (IsTrappedCube(i, yCo)) {
                        StoreTrappedTargetsEx(i, yCo);
                    }
                    fruitDelCount += DestroyCubeByMatch(i, yCo, bulletDelay++, _lastEggScript, 2, powerGenType == 1);

                    // set legal attack as true
                    if (powerGenType > 0) {
                        HighlightTileByPowerGen(i, yCo, type);
                    } else {
                        HighlightTileByMatch(i, yCo, type);
                    }
                } else {
                    i = -1;
                }
            }
            // Marks the call as having destroyed something and counts one match.
            isDeleteFlag = true;
            _matchNum++;
        }

        // Vertical match: the same scoring and centre handling as the horizontal block, but every
        // destroy uses delay 0 and direction 1.
        if (match5CountYBak >= 3) {								// 縱向判斷成功
            bool hitEnemy = false;
            if (type == 32 || type == 33 || type == 34) {
                _lastEggScript = cubeScript;
            }
            // 增加倍數
            if (_switching) {
                magicFactor = 1;

                MessageWindow.GetInstance().CloseTrainingBanner();              // 玩家有交換行為 => 關閉訓練訊息框
                GameTopBannerView.GetInstance().UpdateMoves();                  // 玩家有交換行為 => 更新剩餘移動數
            } else {
                magicFactor++;
            }
            // Adds the vertical run length to scoreFactor. A cross match therefore scores both
            // runs.
            scoreFactor += match5CountYBak;

            // make sure the powergen cube has not been destroyed already
            if (_cubeData[xCo, yCo] == null)
                cubeScript = null;
            else
                cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

            // if the centre disappeared cube will turn into a power gen cube
            if (cubeScript != null && powerGenType > 0 &&
                UserManager.GetInstance().Stage >= 2 &&
                !cubeScript.IsPowerCube() && 
                !cubeScript.IsEggCube()) {

                MusicManager.GetInstance().PlaySE(41, 100, 4);

                // Marks the centre as pending power. This can overwrite a conversion made by the
                // horizontal block with the same powerGenType.
                cubeScript.PowerToBeFlag = true;
                cubeScript.PowerToBeType = powerGenType;

                // fly power gen piece to the subject cube
                for (i = yCo - 1; i >= 0; i--) {
                    // Pieces fly from the upper then lower matching cells to the centre, each side
                    // stopping at its first non-matching cell.
                    if (IsCubeOfType(xCo, i, type)) {
                        PowerGenBulletFromTo(xCo, i, cubeScript);
                    } else {
                        i = -1;
                    }
                }
                for (i = yCo + 1; i < colum; i++) {
                    if (IsCubeOfType(xCo, i, type)) {
                        PowerGenBulletFromTo(xCo, i, cubeScript);
                    } else {
                        i = 100;
                    }
                }
            } else if (cubeScript != null && cubeScript.IsPowerCube() && powerGenPerformed != false) {
                // fly power gen piece to the subject cube
                for (i = yCo - 1; i >= 0; i--) {
                    // Applies when the centre already reports IsPowerCube and the horizontal pass
                    // set powerGenPerformed. The vertical run's pieces still fly to it, and the
                    // centre is kept instead of destroyed.
                    if (IsCubeOfType(xCo, i, type)) {
                        PowerGenBulletFromTo(xCo, i, cubeScript);
                    } else {
                        i = -1;
                    }
                }
                for (i = yCo + 1; i < colum; i++) {
                    if (IsCubeOfType(xCo, i, type)) {
                        PowerGenBulletFromTo(xCo, i, cubeScript);
                    } else {
                        i = 100;
                    }
                }
            } else {
                // Otherwise the centre is destroyed. If the horizontal pass already destroyed it,
                // the earlier re-read leaves cubeScript null and this branch runs on the empty
                // slot.
                if (IsTrappedCube(xCo, yCo)) {
                    StoreTrappedTargetsEx(xCo, yCo);
                }
                fruitDelCount += DestroyCubeByMatch(xCo, yCo, 0, _lastEggScript, 1, powerGenType == 1);

                // set legal attack as true
                if (powerGenType > 0) {
                    HighlightTileByPowerGen(xCo, yCo, type);
                } else {
                    HighlightTileByMatch(xCo, yCo, type);
                }
            }

            if (hitEnemy) {
                InvokeSkillMagic(xCo, yCo, _data[xCo, yCo]);
            }

            // 往上
            for (i = yCo - 1; i >= 0; i--) {
                // Destroys matching cells toward index 0, then toward colum-1.
                if ((IsCubeOfTypeExDestroying(xCo, i, type))) {
                    if (hitEnemy && _data[xCo, yCo] != 4) {
                        InvokeSkillMagic(xCo, i, _data[xCo, yCo]);
                    }

                    if (IsTrappedCube(xCo, i)) {
                        StoreTrappedTargetsEx(xCo, i);
                    }
                    fruitDelCount += DestroyCubeByMatch(xCo, i, 0, _lastEggScript, 1, powerGenType == 1);

                    // set legal attack as true
                    if (powerGenType > 0) {
                        HighlightTileByPowerGen(xCo, i, type);
                    } else {
                        HighlightTileByMatch(xCo, i, type);
                    }
                } else {
                    i = -1;
                }
            }

            // 往下
            for (i = yCo + 1; i < colum; i++) {
                if ((IsCubeOfTypeExDestroying(xCo, i, type))) {
                    if (hitEnemy && _data[xCo, yCo] != 4) {
                        InvokeSkillMagic(xCo, i, _data[xCo, yCo]);
                    }

                    if (IsTrappedCube(xCo, i)) {
                        StoreTrappedTargetsEx(xCo, i);
                    }
                    fruitDelCount += DestroyCubeByMatch(xCo, i, 0, _lastEggScript, 1, powerGenType == 1);

                    // set legal attack as true
                    if (powerGenType > 0) {
                        HighlightTileByPowerGen(xCo, i, type);
                    } else {
                        HighlightTileByMatch(xCo, i, type);
                    }
                } else {
                    i = 100;
                }
            }
            isDeleteFlag = true;
            _matchNum++;
        }

        // 2x2 square: one extra match that destroys the three other corners and sends their pieces
        // to the centre.
        if (powerTriangleType > -1) {
            if (type == 32 || type == 33 || type == 34) {
                _lastEggScript = cubeScript;
            }
            // 增加倍數
            if (_switching) {
                magicFactor = 1;

                MessageWindow.GetInstance().CloseTrainingBanner();              // 玩家有交換行為 => 關閉訓練訊息框
                GameTopBannerView.GetInstance().UpdateMoves();                  // 玩家有交換行為 => 更新剩餘移動數
            } else {
                magicFactor++;
            }
            // The square adds the vertical run length, not a fixed 4. A square with no vertical
            // run of its own adds the 1 counted for the cell itself.
            scoreFactor += match5CountYBak;

            // make sure the powergen cube has not been destroyed already
            if (_cubeData[xCo, yCo] == null)
                cubeScript = null;
            else
                cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

            // A centre that is already a power cube is destroyed and counted in
            // powerTargetDelCount. Any other centre becomes pending with powerGenType. Unlike the
            // line passes, this step has no stage check.
            if (cubeScript != null && cubeScript.IsPowerCube()) {
                if (IsTrappedCube(xCo, yCo)) {
                    StoreTrappedTargetsEx(xCo, yCo);
                }
                powerTargetDelCount += DestroyCubeByMatch(xCo, yCo, 0, _lastEggScript, 3, powerGenType == 1);

                // set legal attack as true
                if (powerGenType > 0) {
                    HighlightTileByPowerGen(xCo, yCo, type);
                } else {
                    HighlightTileByMatch(xCo, yCo, type);
                }
            } else if (cubeScript != null) {
                cubeScript.PowerToBeFlag = true;
                cubeScript.PowerToBeType = powerGenType;
                if (powerGenType > 0) {
                    HighlightTileByPowerGen(xCo, yCo, type);
                } else {
                    HighlightTileByMatch(xCo, yCo, type);
                }
            }

            // Each case names one square by its corners relative to the cell. Case 1 uses x+1 and
            // y-1, case 2 x-1 and y-1, case 3 x+1 and y+1, case 4 x-1 and y+1. Each visits the
            // diagonal first, then the second-index neighbour, then the first-index neighbour.
            switch (powerTriangleType) {
                case 2:
                    // log (xCo-1,yCo-1) as power gen target
                    int tx = xCo - 1, ty = yCo - 1;
                    // Each corner is destroyed only if it still qualifies, because an earlier pass
                    // in this call may already have removed it.
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        // The piece flies from the destroyed corner to the centre cube read above.
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    // log (xCo, yCo-1) as power gen target
                    tx = xCo; ty = yCo - 1;
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    // log (xCo-1, yCo) as power gen target
                    tx = xCo - 1; ty = yCo;
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    break;
                // Square with the cells at x+1 and y-1.
                case 1:
                    // log (xCo+1,yCo-1) as power gen target
                    tx = xCo + 1; ty = yCo - 1;
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    // log (xCo, yCo-1) as power gen target
                    tx = xCo; ty = yCo - 1;
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    // log (xCo+1, yCo) as power gen target
                    tx = xCo + 1; ty = yCo;
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    break;
                // Square with the cells at x+1 and y+1.
                case 3:
                    // log (xCo+1,yCo+1) as power gen target
                    tx = xCo + 1; ty = yCo + 1;
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    // log (xCo, yCo+1) as power gen target
                    tx = xCo; ty = yCo + 1;
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    // log (xCo+1, yCo) as power gen target
                    tx = xCo + 1; ty = yCo;
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    break;
                // Square with the cells at x-1 and y+1.
                case 4:
                    // log (xCo-1,yCo+1) as power gen target
                    tx = xCo - 1; ty = yCo + 1;
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    // log (xCo, yCo+1) as power gen target
                    tx = xCo; ty = yCo + 1;
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    // log (xCo-1, yCo) as power gen target
                    tx = xCo - 1; ty = yCo;
                    if (IsCubeOfTypeExDestroying(tx, ty, type)) {
                        if (IsTrappedCube(tx, ty)) {
                            StoreTrappedTargetsEx(tx, ty);
                        }
                        powerTargetDelCount += DestroyCubeByMatch(tx, ty, 0, _lastEggScript, 3, powerGenType == 1);

                        // set legal attack as true
                        if (powerGenType > 0) {
                            HighlightTileByPowerGen(tx, ty, type);
                        } else {
                            HighlightTileByMatch(tx, ty, type);
                        }
                        PowerGenBulletFromTo(tx, ty, cubeScript);
                    }
                    break;
            }
            // Counts the square as one more match, independent of the line matches.
            isDeleteFlag = true;
            _matchNum++;
        }

        // Sets the drag flag again after all passes, repeating the earlier check.
        if (matchCountYBak >= 3 || match5CountYBak >= 3 || powerTriangleType > -1) {
            _userDragMatched = true;
        }
        // The pop-up shows line-match and square-corner removals together. Example: fruitDelCount
        // 3 and powerTargetDelCount 2 show "+5". A square-only match keeps fruitDelCount at 0 and
        // shows nothing.
        if (fruitDelCount > 0) {
            ShowNumberTextAt(
                powerGenCube.transform.localPosition.x,
                powerGenCube.transform.localPosition.y,
                "+" + (fruitDelCount + powerTargetDelCount).ToString());
        }
        return isDeleteFlag;
    }

    /// <summary>超霹靂是否正在施放</summary>
    public bool IsSuperPowerSplashing() {
        // Reports _superPowerFlag as it is.
        return _superPowerFlag;
    }

    /// <summary> 超霹靂碎片狂飛到水果上 </summary>
    private void SuperPowerPieceFlyFromToCube1(int x1, int y1, GameObject cube) {
        // Spawns a prop3 bullet at the source cell aimed at the given cube's transform, with no
        // rotation, and passes on the current super bomb power type.
        if (x1 < _currentWindowStartRow ||
            x1 >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
            return;

        if (y1 < 0 || y1 >= colum)
            return;

        GameObject flyObj;
        GameCube cubeScript;

        cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;

        // Like every fly helper here, the projectile is parented to _gamePanel and placed at the
        // source cell's grid position with unit scale.
        flyObj = Instantiate(prop3BulletPrefab) as GameObject;
        flyObj.transform.parent = _gamePanel.transform;
        flyObj.name = "SuperPower";
        flyObj.transform.localPosition = GetCubePosition(x1, y1);
        flyObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        Props3PowerScript2 script = flyObj.GetComponent(typeof(Props3PowerScript2)) as Props3PowerScript2;
        // The bullet follows the cube's transform, so it tracks the cube even if the cube moves
        // while the bullet flies.
        script.targetTransform = cubeScript.transform;
        script.PowerFlag = _superBombTargetPowerType;
        script.cubeScript = cubeScript;
    }

    public void ButterFlyBulletReflyToAnotherCube(ButterFlyBulletScript butterflyScript) {
        // Redirects a butterfly that is already flying to a new random fruit of its own CubeType.
        // It updates the target position, object and script in place without spawning anything.
        int colo, roko;
        GameObject cube = GetARandomFruitForButterFly(out colo, out roko, butterflyScript.CubeType);
        GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
        // Flags the new target so it is known to be claimed by a butterfly.
        cubeScript.ButterflyTargeted = true;

        butterflyScript.TargetPos = GetCubePosition(cubeScript.GetCOX(), cubeScript.GetCOY());
        butterflyScript.CubeObj = cube;
        butterflyScript.CubeBaseScript = cubeScript;
    }

    /// <summary>使用蝴蝶礦填補水果</summary>
    public void BirthAButterFlyToCube(int srcXCo, int srcYCo, GameCube srcCubeScript, int cubeType, int powerType = 0) {
        // Sets the source cube's FruitScore to 800 and plays the sound. It then sends one
        // butterfly to a random fruit of cubeType and starts the PowerLast coroutine by name with
        // 0.1f.
        srcCubeScript.FruitScore = 800;
        MusicManager.GetInstance().PlaySE(5, 100, 3);
        int targetColo, targetRoko;
        GameObject targetCube = GetARandomFruitForButterFly(out targetColo, out targetRoko, cubeType);
        ButterFlyBulletFlyFromToCube(srcXCo, srcYCo, targetCube, cubeType, powerType);
        // Starting a coroutine by string only finds a coroutine method declared on this
        // MonoBehaviour.
        StartCoroutine("PowerLast", 0.1f);
    }

    // 碎片飛向下一個target
    private void ButterFlyBulletFlyFromToCube(int x1, int y1, GameObject cube, int cubeType, int powerType = 0) {
        // Spawns a butterfly bullet at the source cell toward a chosen cube. It returns without
        // spawning when the source lies outside the window or colum range.
        if (x1 < _currentWindowStartRow ||
            x1 >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
            return;

        if (y1 < 0 || y1 >= colum)
            return;
        // No cube is left for it (all going or taken by other butterflies): it is spent.
        if (cube == null)
            return;

        GameObject flyObj;
        GameCube cubeScript;

        cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;

        flyObj = Instantiate(butterFlyBulletPrefab) as GameObject;
        flyObj.transform.parent = _gamePanel.transform;
        flyObj.name = "ButterFlyBullet";
        flyObj.transform.localPosition = GetCubePosition(x1, y1);
        flyObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // Grid offset from the target cell to the source cell. It is recomputed below from the
        // spawned object's position, which holds the same value.
        Vector3 dPosXy = GetCubePosition(x1, y1) - GetCubePosition(cubeScript.GetCOX(), cubeScript.GetCOY());

        ButterFlyBulletScript script = flyObj.GetComponent(typeof(ButterFlyBulletScript)) as ButterFlyBulletScript;

        script.TargetPos = GetCubePosition(cubeScript.GetCOX(), cubeScript.GetCOY());
        script.CubeObj = cube;
        script.CubeBaseScript = cubeScript;
        script.CubeType = cubeType;
        script.PowerType = powerType;

        // Links the target cube and the bullet both ways, then starts the cube's light animation.
        cubeScript.ButterflyTargeted = true;
        cubeScript.ButterflyScript = script;
        cubeScript.DisplaySuperPowerLightAnim();

        // Rotates the bullet by the angle of the vector from target to source. Zero x avoids
        // dividing by zero: it uses 90 when y is at least 0 and 270 otherwise. For negative x,
        // atan minus 180 lands in the correct half-plane. Example: an offset of (-1, 1) gives -45
        // - 180 = -225, the same as 135 degrees.
        dPosXy = flyObj.transform.localPosition - GetCubePosition(cubeScript.GetCOX(), cubeScript.GetCOY());
        if (dPosXy.x == 0) {
            flyObj.transform.Rotate(new Vector3(0, 0, 1), dPosXy.y >= 0 ? 90 : 270);
        } else if (dPosXy.x > 0) {
            flyObj.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(dPosXy.y / dPosXy.x) * 180 / 3.1415926f);
        } else {
            flyObj.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(dPosXy.y / dPosXy.x) * 180 / 3.1415926f - 180);
        }
    }

    // 超霹靂碎片狂飛到水果上
    private void SuperPowerPieceFlyFromToCube(int x1, int y1, GameObject cube) {
        // Spawns a super power piece at the source cell aimed at the given cube's grid position,
        // carrying _superBombTargetPowerType.
        if (x1 < _currentWindowStartRow ||
            x1 >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
            return;

        if (y1 < 0 || y1 >= colum)
            return;

        GameObject flyObj;
        GameCube cubeScript;

        cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;

        flyObj = Instantiate(superPowerPiecePrefab) as GameObject;
        flyObj.transform.parent = _gamePanel.transform;
        flyObj.name = "SuperPower";
        flyObj.transform.localPosition = GetCubePosition(x1, y1);
        flyObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // Same angle rule as the butterfly bullet, but with no separate zero-x branch. With float
        // division, a zero x and a nonzero y give an infinite ratio, and Atan of that is plus or
        // minus 90 degrees.
        Vector3 delta = GetCubePosition(x1, y1) - GetCubePosition(cubeScript.GetCOX(), cubeScript.GetCOY());
        if (delta.x >= 0) {
            flyObj.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(delta.y / delta.x) * 180 / 3.1415926f);
        } else {
            flyObj.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(delta.y / delta.x) * 180 / 3.1415926f - 180);
        }

        SuperPowerScript script = flyObj.GetComponent(typeof(SuperPowerScript)) as SuperPowerScript;
        script.TargetPos = GetCubePosition(cubeScript.GetCOX(), cubeScript.GetCOY());
        script.PowerFlag = _superBombTargetPowerType;
        script.CubeObj = cube;
        script.CubeBaseScript = cubeScript;
    }

    /// <summary> 超霹靂碎片狂飛到被消除的Target Cube</summary>
    private void SuperPowerPieceFlyFromTo1(int x1, int y1, int x2, int y2, GameCube cubeScript) {
        // Both cells must lie inside the visible rows and inside 0..colum-1. The second cell is
        // used only for this check, and the aim comes from cubeScript.
        if (x1 < _currentWindowStartRow || x1 >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
            return;

        if (x2 < _currentWindowStartRow || x2 >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
            return;

        if (y1 < 0 || y1 >= colum)
            return;

        if (y2 < 0 || y2 >= colum)
            return;

        Vector3 localPos = cubeScript.transform.localPosition;

        // Spawns nothing while the target cube's local y exceeds row * tileHeight.
        if (localPos.y > (row * tileHeight))
            return;

        GameObject flyObj = Instantiate(prop3BulletPrefab) as GameObject;

        flyObj.transform.parent = _gamePanel.transform;
        flyObj.name = "SuperPower";
        flyObj.transform.localPosition = GetCubePosition(x1, y1);
        flyObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // Aims at the cube's actual local position rather than its grid slot, using the same angle
        // rule with a zero-x branch.
        Vector3 delta = flyObj.transform.localPosition - cubeScript.transform.localPosition;
        if (delta.x == 0) {
            flyObj.transform.Rotate(new Vector3(0, 0, 1), delta.y >= 0 ? 90 : 270);
        } else if (delta.x > 0) {
            flyObj.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(delta.y / delta.x) * 180 / 3.1415926f);
        } else {
            flyObj.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(delta.y / delta.x) * 180 / 3.1415926f - 180);
        }

        Props3PowerScript2 script = flyObj.GetComponent(typeof(Props3PowerScript2)) as Props3PowerScript2;
        script.targetTransform = cubeScript.transform;
        script.PowerFlag = _superBombTargetPowerType;
        script.cubeScript = cubeScript;
        // This variant also sets CheckDestroyTypeWallFlag on the bullet.
        script.CheckDestroyTypeWallFlag = true;
    }

    // 超霹靂碎片狂飛到被消除的Target Cube
    private void SuperPowerPieceFlyFromTo(int x1, int y1, int x2, int y2) {
        // Sends a super power piece from one grid cell to another. Both cells must be in range and
        // the target slot non-empty.
        if (x1 < _currentWindowStartRow ||
            x1 >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
            return;

        if (x2 < _currentWindowStartRow ||
            x2 >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
            return;

        if (y1 < 0 || y1 >= colum)
            return;

        if (y2 < 0 || y2 >= colum)
            return;

        // An empty target slot means there is nothing to hand the piece, so it returns.
        if (_cubeData[x2, y2] == null)
            return;

        GameObject flyObj = Instantiate(superPowerPiecePrefab) as GameObject;

        flyObj.transform.parent = _gamePanel.transform;
        flyObj.name = "SuperPower";
        flyObj.transform.localPosition = GetCubePosition(x1, y1);
        flyObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // Angle rule without a zero-x branch, computed from the two grid positions.
        Vector3 delta = GetCubePosition(x1, y1) - GetCubePosition(x2, y2);
        if (delta.x >= 0) {
            flyObj.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(delta.y / delta.x) * 180 / 3.1415926f);
        } else {
            flyObj.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(delta.y / delta.x) * 180 / 3.1415926f - 180);
        }

        SuperPowerScript script = flyObj.GetComponent(typeof(SuperPowerScript)) as SuperPowerScript;
        script.TargetPos = GetCubePosition(x2, y2);
        script.PowerFlag = _superBombTargetPowerType;
        // Only the target GameObject is passed on. CubeBaseScript is left unset here.
        script.CubeObj = _cubeData[x2, y2];
    }
}
