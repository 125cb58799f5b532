/*
 * Drives an automated player for the match board and writes its results to text files. When the
 * splash view is shown with AutoTest on, NotifySplashViewShowed resets the test counters,
 * recreates the result and log files and hands off to StartNextTestLoop. Each turn, DoNextStep
 * calls GetAllPossibleMoves to fill allPossibleMovesList. CaculateAllMovesScores then tries every
 * candidate swap on scratch copies of _data and _cubeData and sums a score, and the best swap is
 * replayed through NotifyCubePress and NotifyCubeDragged. WaitForNextStep, started when no move is
 * found, polls every half second until cubes and pending checks settle, then logs the state, may
 * take a screenshot and calls DoNextStep again. Log lines collect in a string buffer and are
 * appended in batches, while move and state lines go straight to their files.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Scores each entry of allPossibleMovesList in place by trying its swap on scratch arrays. A
    /// move either gets a fixed score (super power pairs, or super power with a power cube) or has
    /// its cleared cells marked in flags. Move-back data is also gathered through GrowAroundCube
    /// and DestroyAndGrowAroundCube. DestroyCubeScore and GrowCubeScore are then summed over the
    /// visible window. The scratch arrays are refilled from the live board after each simulated
    /// move, so no move sees another's swap or marks.
    /// </summary>
    private void CaculateAllMovesScores()
    {
        // With no candidates there is nothing to score; DoNextStep checks the same count
        // afterwards and waits instead of moving.
        if (allPossibleMovesList.Count <= 0)
        {
            return;
        }

        bool needOutputLogFlag = false;
        // The second assignment keeps trace logging on for every call; removing it turns this
        // method's OutputLog calls off.
        needOutputLogFlag = true;

        if (needOutputLogFlag == true)
        {
            OutputLog("CaculateAllMovesScores  enter    Left moves ["+StageManager.GetInstance().StageMoves+"] ********");
        }

        // y_index is the row count and x_index the column count, and every array below is indexed
        // [row, column] despite the x/y names.
        int x_index = this.colum;
        int y_index = this.row;
        // flags marks cells the simulated move clears; moveBackFlags and moveBackOffset are passed
        // by ref to the grow helpers and later read by GrowCubeScore for cells that are not
        // cleared.
        var flags = new bool[y_index, x_index];
        var moveBackFlags = new bool[y_index, x_index];
        var moveBackOffset = new int[y_index, x_index];

        // Scratch copies let a swap be tried without touching _data or _cubeData. Only rows from
        // CurrentWindowStartRow down are copied; rows above keep the array defaults of 0 and null.
        var testData = new int[y_index, x_index];
        var testDataCube = new GameObject[y_index, x_index];
        for (var r = CurrentWindowStartRow; r < y_index; r++)
        {
            for (var l = 0; l < x_index; l++)
            {
                testData[r, l] = _data[r, l];
                // Values are copied per cell, so later swaps in testData and testDataCube leave
                // the live arrays as they are; testDataCube holds the same GameObject references.
                testDataCube[r, l] = _cubeData[r, l];

                moveBackFlags[r, l] = false;
                moveBackOffset[r, l] = 0;

                flags[r, l] = false;
            }
        }

        // One branch of the chain below handles each move. Branches that end in continue never
        // touch the scratch arrays, so skipping the reset at the bottom of the loop is harmless
        // for them.
        foreach (MoveOV TempMove in allPossibleMovesList)
        {
            var c1 = TempMove.Cube1Script;
            var c2 = TempMove.Cube2Script;
            // In this method the first array index (gridY) comes from GetCOX and the second
            // (gridX) from GetCOY, so testData[gridY1, gridX1] is the cell of Cube1Script.
            var gridX1 = c1.GetCOY();
            var gridY1 = c1.GetCOX();
            var gridX2 = c2.GetCOY();
            var gridY2 = c2.GetCOX();

            if (needOutputLogFlag == true)
            {
                OutputLog("CaculateAllMovesScores  start caculate a new MOVE KKKKKKK");
            }

            // Two super power cubes take a fixed score and skip all cell simulation.
            if (c1.GetPowerType() == (int)GameCube.FruitPowerType.superPower && c2.GetPowerType() == (int)GameCube.FruitPowerType.superPower)
            {
                if (needOutputLogFlag == true)
                {
                    OutputLog("CaculateAllMovesScores  super super power");
                }

                // Assigned rather than added, so any Score the move held before is replaced.
                TempMove.Score = MOVE_SCORE_SUPER_POWER_SUPER_POWER;
                continue;
            }
            else if (c1.GetPowerType() == (int)GameCube.FruitPowerType.superPower ||
              c2.GetPowerType() == (int)GameCube.FruitPowerType.superPower)
            {
                if (needOutputLogFlag == true)
                {
                    OutputLog("CaculateAllMovesScores  one super power");
                }

                // Swaps the local references so c1 is the super power cube and c2 its partner;
                // TempMove keeps its own Cube1Script/Cube2Script order.
                if (c2.GetPowerType() == (int)GameCube.FruitPowerType.superPower)
                {
                    c2 = TempMove.Cube1Script;
                    c1 = TempMove.Cube2Script;
                }

                // A super power paired with a power cube gets a fixed score chosen by the
                // partner's power type; a type not listed leaves Score unchanged. Either way
                // continue skips the board simulation.
                if (c2.IsPowerCube() == true)
                {
                    switch (c2.GetPowerType())
                    {
                        case (int)GameCube.FruitPowerType.line:
                            TempMove.Score = 3000;
                            break;

                        case (int)GameCube.FruitPowerType.round:
                            TempMove.Score = 3000;
                            break;

                        case (int)GameCube.FruitPowerType.butterfly:
                            TempMove.Score = MOVE_SCORE_SUPER_POWER_AND_BUTTERFLY;
                            break;

                        case (int)GameCube.FruitPowerType.column:
                            TempMove.Score = 3000;
                            break;
                    }

                    continue;
                }
                else if (c2.IsBallCube() == true)
                {
                    // A ball partner adds a bonus and then falls through to the same board sweep
                    // as a plain fruit.
                    TempMove.Score += MOVE_SCORE_SUPER_POWER_AND_BALL;
                }


                // Every cell holding the partner's cube type is marked cleared, scanning the whole
                // board from row 0. The chained and musked test reads c2's own state, not the
                // scanned cell's, so GrowAroundCube runs for every match or for none.
                for (int y = 0; y < y_index; y++)
                {
                    for (int x = 0; x < x_index; x++)
                    {
                        if (testData[y, x] == c2.GetCubeType())
                        {
                            if (!c2.IsChained() && !c2.IsMusked())
                            {
                                // GrowAroundCube is given the move-back arrays by ref, so whatever
                                // it records there feeds GrowCubeScore in the window sum below.
                                GrowAroundCube(y, x, ref moveBackFlags, ref moveBackOffset, y_index, x_index);
                            }
                            flags[y, x] = true;
                        }
                    }
                }
            }
            else if (c1.IsPowerCube() == true && c2.IsPowerCube() == true)
            {
                if (needOutputLogFlag == true)
                {
                    OutputLog("CaculateAllMovesScores  tow normal power");
                }

                // Both cubes hold ordinary power types here; each sub-branch first calls
                // DestroyAndGrowAroundCube on both swapped cells, then adds the pair's combined
                // area. Two butterflies add only a random bonus: Range with int bounds excludes
                // the upper bound, so each call gives 20 to 89 and the three together 60 to 267.
                if (c1.GetPowerType() == (int)GameCube.FruitPowerType.butterfly && c2.GetPowerType() == (int)GameCube.FruitPowerType.butterfly)
                {
                    DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);

                    DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                    TempMove.Score += UnityEngine.Random.Range(20, 90);
                    TempMove.Score += UnityEngine.Random.Range(20, 90);
                    TempMove.Score += UnityEngine.Random.Range(20, 90);
                }
                else if ((c1.GetPowerType() == (int)GameCube.FruitPowerType.line || c1.GetPowerType() == (int)GameCube.FruitPowerType.column) &&
                  (c2.GetPowerType() == (int)GameCube.FruitPowerType.line || c2.GetPowerType() == (int)GameCube.FruitPowerType.column))
                {
                    DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);

                    DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);

                    // Line or column pair: the full columns gridX1 and gridX2 and the full rows
                    // gridY1 and gridY2 are marked, with x walking rows and y walking columns. On
                    // a 9 by 9 board with both cubes in row 4, columns 4 and 5, that is 9 + 9 + 9
                    // - 2 = 25 distinct cells.
                    for (int x = 0; x < y_index; x++)
                    {
                        flags[x, gridX1] = true;
                        flags[x, gridX2] = true;
                    }

                    for (int y = 0; y < x_index; y++)
                    {
                        flags[gridY1, y] = true;
                        flags[gridY2, y] = true;
                    }
                }
                else if (c1.GetPowerType() == (int)GameCube.FruitPowerType.round && c2.GetPowerType() == (int)GameCube.FruitPowerType.round)
                {
                    DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);

                    DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);

                    // minY..maxY and minX..maxX bound the two swapped cells; cells (3,4) and (3,5)
                    // give rows 2 to 4 and columns 3 to 6 once the margin is added, 12 cells in
                    // all.
                    int minY, maxY;
                    if (gridY1 > gridY2)
                    {
                        minY = gridY2;
                        maxY = gridY1;
                    }
                    else
                    {
                        minY = gridY1;
                        maxY = gridY2;
                    }

                    int minX, maxX;
                    if (gridX1 > gridX2)
                    {
                        minX = gridX2;
                        maxX = gridX1;
                    }
                    else
                    {
                        minX = gridX1;
                        maxX = gridX2;
                    }

                    // Rows minY-1 through maxY+1 and columns minX-1 through maxX+1 are covered, as
                    // the swap itself clears. Cells off the board are skipped by the bounds check.
                    for (int r = (minY - 1); r <= (maxY + 1); r++)
                    {
                        for (int l = (minX - 1); l <= (maxX + 1); l++)
                        {
                            if (r >= 0 && r < y_index && l >= 0 && l < x_index)
                            {
                                flags[r, l] = true;
                            }
                        }
                    }
                }
                else if ((c1.GetPowerType() == (int)GameCube.FruitPowerType.round && (c2.GetPowerType() == (int)GameCube.FruitPowerType.line || c2.GetPowerType() == (int)GameCube.FruitPowerType.column))
                    || (c2.GetPowerType() == (int)GameCube.FruitPowerType.round && (c1.GetPowerType() == (int)GameCube.FruitPowerType.line || c1.GetPowerType() == (int)GameCube.FruitPowerType.column)))
                {
                    DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);

                    DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);

                    // Round with line or column: three full rows and three full columns around
                    // Cube1's cell are marked, whichever cube is the round one. At an edge the
                    // band shifts inward, so gridY1 = 0 marks rows 0 to 2; those edge cases reach
                    // two cells in, so the board needs at least three rows and three columns.
                    if (gridY1 == 0)
                    {
                        for (int x = 0; x < x_index; x++)
                        {
                            flags[gridY1, x] = true;
                            flags[(gridY1 + 1), x] = true;
                            flags[(gridY1 + 2), x] = true;
                        }
                    }
                    else if (gridY1 == (y_index - 1))
                    {
                        for (int x = 0; x < x_index; x++)
                        {
                            flags[gridY1, x] = true;
                            flags[(gridY1 - 1), x] = true;
                            flags[(gridY1 - 2), x] = true;
                        }
                    }
                    else
                    {
                        for (int x = 0; x < x_index; x++)
                        {
                            flags[gridY1, x] = true;
                            flags[(gridY1 - 1), x] = true;
                            flags[(gridY1 + 1), x] = true;
                        }
                    }

                    // The column band follows the same rule on gridX1; gridX1 = 8 on a 9-column
                    // board marks columns 8, 7 and 6.
                    if (gridX1 == 0)
                    {
                        for (int y = 0; y < y_index; y++)
                        {
                            flags[y, gridX1] = true;
                            flags[y, (gridX1 + 1)] = true;
                            flags[y, (gridX1 + 2)] = true;
                        }
                    }
                    else if (gridX1 == (x_index - 1))
                    {
                        for (int y = 0; y < y_index; y++)
                        {
                            flags[y, gridX1] = true;
                            flags[y, (gridX1 - 1)] = true;
                            flags[y, (gridX1 - 2)] = true;
                        }
                    }
                    else
                    {
                        for (int y = 0; y < y_index; y++)
                        {
                            flags[y, gridX1] = true;
                            flags[y, (gridX1 + 1)] = true;
                            flags[y, (gridX1 - 1)] = true;
                        }
                    }
                }
                else if ((c1.GetPowerType() == (int)GameCube.FruitPowerType.butterfly && (c2.GetPowerType() == (int)GameCube.FruitPowerType.line || c2.GetPowerType() == (int)GameCube.FruitPowerType.column))
                  || (c2.GetPowerType() == (int)GameCube.FruitPowerType.butterfly && (c1.GetPowerType() == (int)GameCube.FruitPowerType.line || c1.GetPowerType() == (int)GameCube.FruitPowerType.column)))
                {
                    DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);

                    DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                    // Butterfly with line or column: a random bonus of 100 to 319 (the upper bound
                    // is excluded), plus the full row of whichever cube is a line and the full
                    // column of whichever is a column; the butterfly cube adds no area of its own.
                    TempMove.Score += UnityEngine.Random.Range(100, 320);
                    if (c1.GetPowerType() == (int)GameCube.FruitPowerType.line)
                    {
                        for (int x = 0; x < x_index; x++)
                        {
                            flags[gridY1, x] = true;
                        }
                    }

                    if (c2.GetPowerType() == (int)GameCube.FruitPowerType.line)
                    {
                        for (int x = 0; x < x_index; x++)
                        {
                            flags[gridY2, x] = true;
                        }
                    }


                    if (c1.GetPowerType() == (int)GameCube.FruitPowerType.column)
                    {
                        for (int y = 0; y < y_index; y++)
                        {
                            flags[y, gridX1] = true;
                        }
                    }

                    if (c2.GetPowerType() == (int)GameCube.FruitPowerType.column)
                    {
                        for (int y = 0; y < y_index; y++)
                        {
                            flags[y, gridX2] = true;
                        }
                    }
                }
                else if ((c1.GetPowerType() == (int)GameCube.FruitPowerType.butterfly && (c2.GetPowerType() == (int)GameCube.FruitPowerType.round))
                  || (c2.GetPowerType() == (int)GameCube.FruitPowerType.butterfly && (c1.GetPowerType() == (int)GameCube.FruitPowerType.round)))
                {
                    DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);

                    DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                    TempMove.Score += UnityEngine.Random.Range(100, 320);
                    // Butterfly with round: both loop bounds are exclusive, so the round cube
                    // marks rows gridY-1 to gridY and columns gridX-1 to gridX; gridY1 = 3, gridX1
                    // = 4 marks (2,3), (2,4), (3,3) and (3,4). Cells off the board are skipped.
                    if (c1.GetPowerType() == (int)GameCube.FruitPowerType.round)
                    {
                        for (int r = (gridY1 - 1); r < (gridY1 + 1); r++)
                        {
                            for (int l = (gridX1 - 1); l < (gridX1 + 1); l++)
                            {
                                if (r >= 0 && r < y_index && l >= 0 && l < x_index)
                                {
                                    flags[r, l] = true;
                                }
                            }
                        }
                    }

                    if (c2.GetPowerType() == (int)GameCube.FruitPowerType.round)
                    {
                        for (int r = (gridY2 - 1); r < (gridY2 + 1); r++)
                        {
                            for (int l = (gridX2 - 1); l < (gridX2 + 1); l++)
                            {
                                if (r >= 0 && r < y_index && l >= 0 && l < x_index)
                                {
                                    flags[r, l] = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Any other pair, including a power cube swapped with a plain fruit, is simulated
                // as a plain swap: the two cells are exchanged in the scratch arrays and the runs
                // through each new cell are measured.
                if (needOutputLogFlag == true)
                {
                    OutputLog("CaculateAllMovesScores  normal match");
                }

                // Reads from _data so each cell gets the other's live value; testData matches
                // _data at this point because it was refreshed after the previous move.
                testData[gridY1, gridX1] = _data[gridY2, gridX2];
                testData[gridY2, gridX2] = _data[gridY1, gridX1];
                var tempcube = testDataCube[gridY1, gridX1];
                testDataCube[gridY1, gridX1] = testDataCube[gridY2, gridX2];
                testDataCube[gridY2, gridX2] = tempcube;


                // Each count starts at 1 for the swapped cell itself. RowNum counts along the
                // first index (up and down one column), ColumNum along the second (across one
                // row); 1 and 2 refer to Cube1's and Cube2's cells after the swap.
                var totalRowNum1 = 1;
                var totalRowNum2 = 1;
                var totalColumNum1 = 1;
                var totalColumNum2 = 1;



                // Each walk stops at the first cell IsSameCubeType rejects, so only the unbroken
                // run touching the cell counts; two matches below and one above give totalRowNum1
                // = 1 + 2 + 1 = 4.
                for (int x = (gridY1 + 1); x < y_index; x++)
                {
                    if (IsSameCubeType(testData[gridY1, gridX1], x, gridX1, ref testData, ref testDataCube))
                    {
                        totalRowNum1++;
                    }
                    else
                        break;
                }

                for (int x = (gridY1 - 1); x >= 0; x--)
                {
                    if (IsSameCubeType(testData[gridY1, gridX1], x, gridX1, ref testData, ref testDataCube))
                    {
                        totalRowNum1++;
                    }
                    else
                        break;
                }

                for (int y = (gridY2 + 1); y < y_index; y++)
                {
                    if (IsSameCubeType(testData[gridY2, gridX2], y, gridX2, ref testData, ref testDataCube))
                    {
                        totalRowNum2++;
                    }
                    else
                        break;
                }

                for (int y = (gridY2 - 1); y >= 0; y--)
                {
                    if (IsSameCubeType(testData[gridY2, gridX2], y, gridX2, ref testData, ref testDataCube))
                    {
                        totalRowNum2++;
                    }
                    else
                        break;
                }

                for (int x = (gridX1 + 1); x < x_index; x++)
                {
                    if (IsSameCubeType(testData[gridY1, gridX1], gridY1, x, ref testData, ref testDataCube))
                    {
                        totalColumNum1++;
                    }
                    else
                        break;
                }

                for (int x = (gridX1 - 1); x >= 0; x--)
                {
                    if (IsSameCubeType(testData[gridY1, gridX1], gridY1, x, ref testData, ref testDataCube))
                    {
                        totalColumNum1++;
                    }
                    else
                        break;
                }

                for (int x = (gridX2 + 1); x < x_index; x++)
                {
                    if (IsSameCubeType(testData[gridY2, gridX2], gridY2, x, ref testData, ref testDataCube))
                    {
                        totalColumNum2++;
                    }
                    else
                        break;
                }

                for (int x = (gridX2 - 1); x >= 0; x--)
                {
                    if (IsSameCubeType(testData[gridY2, gridX2], gridY2, x, ref testData, ref testDataCube))
                    {
                        totalColumNum2++;
                    }
                    else
                        break;
                }

                // Bonuses per direction: a run of 5 or more adds MOVE_SCORE_FORM_SUPER, both
                // directions above 3 at one cell add 200, and a run of exactly 4 adds 200. A 4 by
                // 4 cross at Cube1 therefore adds 200 + 200 + 200 = 600, while a straight 5 adds
                // only MOVE_SCORE_FORM_SUPER.
                if (totalColumNum1 >= 5)
                {
                    TempMove.Score += MOVE_SCORE_FORM_SUPER;
                }

                if (totalRowNum1 >= 5)
                {
                    TempMove.Score += MOVE_SCORE_FORM_SUPER;
                }


                if (totalColumNum2 >= 5)
                {
                    TempMove.Score += MOVE_SCORE_FORM_SUPER;
                }

                if (totalRowNum2 >= 5)
                {
                    TempMove.Score += MOVE_SCORE_FORM_SUPER;
                }

                if (totalColumNum1 > 3 && totalRowNum1 > 3)
                {
                    TempMove.Score += 200;
                }

                if (totalColumNum2 > 3 && totalRowNum2 > 3)
                {
                    TempMove.Score += 200;
                }

                if (totalColumNum1 == 4)
                {
                    TempMove.Score += 200;
                }

                if (totalColumNum2 == 4)
                {
                    TempMove.Score += 200;
                }

                if (totalRowNum1 == 4)
                {
                    TempMove.Score += 200;
                }

                if (totalRowNum2 == 4)
                {
                    TempMove.Score += 200;
                }

                // Runs of three or more are cleared: first the centre cell, then each matching
                // cell outward, re-walking with the same stop rule as the counts. When both
                // directions qualify, the centre is passed to DestroyAndGrowAroundCube more than
                // once.
                if (totalRowNum1 >= 3)
                {
                    DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                    for (int x = (gridY1 + 1); x < y_index; x++)
                    {
                        if (IsSameCubeType(testData[gridY1, gridX1], x, gridX1, ref testData, ref testDataCube))
                        {
                            DestroyAndGrowAroundCube(x, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        }
                        else
                            break;
                    }

                    for (int x = (gridY1 - 1); x >= 0; x--)
                    {
                        if (IsSameCubeType(testData[gridY1, gridX1], x, gridX1, ref testData, ref testDataCube))
                        {
                            DestroyAndGrowAroundCube(x, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        }
                        else
                            break;
                    }
                }

                if (totalRowNum2 >= 3)
                {
                    DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                    for (int x = (gridY2 + 1); x < y_index; x++)
                    {
                        if (IsSameCubeType(testData[gridY2, gridX2], x, gridX2, ref testData, ref testDataCube))
                        {
                            DestroyAndGrowAroundCube(x, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        }
                        else
                            break;
                    }

                    for (int x = (gridY2 - 1); x >= 0; x--)
                    {
                        if (IsSameCubeType(testData[gridY2, gridX2], x, gridX2, ref testData, ref testDataCube))
                        {
                            DestroyAndGrowAroundCube(x, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        }
                        else
                            break;
                    }
                }

                // The horizontal runs mirror the vertical ones, with y stepping the column index
                // along row gridY1 or gridY2.
                if (totalColumNum1 >= 3)
                {
                    DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                    for (int y = (gridX1 + 1); y < x_index; y++)
                    {
                        if (IsSameCubeType(testData[gridY1, gridX1], gridY1, y, ref testData, ref testDataCube))
                        {
                            DestroyAndGrowAroundCube(gridY1, y, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        }
                        else
                            break;
                    }

                    for (int y = (gridX1 - 1); y >= 0; y--)
                    {
                        if (IsSameCubeType(testData[gridY1, gridX1], gridY1, y, ref testData, ref testDataCube))
                        {
                            DestroyAndGrowAroundCube(gridY1, y, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        }
                        else
                            break;
                    }
                }

                if (totalColumNum2 >= 3)
                {
                    DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                    for (int y = (gridX2 + 1); y < x_index; y++)
                    {
                        if (IsSameCubeType(testData[gridY2, gridX2], gridY2, y, ref testData, ref testDataCube))
                        {
                            DestroyAndGrowAroundCube(gridY2, y, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        }
                        else
                            break;
                    }

                    for (int y = (gridX2 - 1); y >= 0; y--)
                    {
                        if (IsSameCubeType(testData[gridY2, gridX2], gridY2, y, ref testData, ref testDataCube))
                        {
                            DestroyAndGrowAroundCube(gridY2, y, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        }
                        else
                            break;
                    }
                }
                // detect butterfly
                {
                    // The eight checks below look for a 2x2 square of one type containing a
                    // swapped cell: up-left, down-left, down-right and up-right of Cube1's cell,
                    // then the same four around Cube2's. Each square found clears its four cells
                    // and adds MOVE_SCORE_FORM_BUTTERFLY, so a cell inside two squares scores the
                    // bonus twice.
                    if (needOutputLogFlag == true)
                    {
                        OutputLog("CaculateAllMovesScores  start check butterfly form");
                    }

                    // detect butterfly 1
                    if (IsSameCubeType(testData[gridY1, gridX1], gridY1 - 1, gridX1, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY1, gridX1], gridY1 - 1, gridX1 - 1, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY1, gridX1], gridY1, gridX1 - 1, ref testData, ref testDataCube))
                    {
                        // The swapped cell, its vertical neighbour, the diagonal and its
                        // horizontal neighbour are cleared; the bonus is added once per square,
                        // not per cell.
                        DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY1 - 1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY1 - 1, gridX1 - 1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY1, gridX1 - 1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        TempMove.Score += MOVE_SCORE_FORM_BUTTERFLY;

                        if (needOutputLogFlag == true)
                        {
                            OutputLog("CaculateAllMovesScores  form a butterfly power 1");
                        }
                    }

                    // detect butterfly 2
                    if (IsSameCubeType(testData[gridY1, gridX1], gridY1 + 1, gridX1, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY1, gridX1], gridY1 + 1, gridX1 - 1, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY1, gridX1], gridY1, gridX1 - 1, ref testData, ref testDataCube))
                    {
                        DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY1 + 1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY1 + 1, (gridX1 - 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY1, (gridX1 - 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        TempMove.Score += MOVE_SCORE_FORM_BUTTERFLY;

                        if (needOutputLogFlag == true)
                        {
                            OutputLog("CaculateAllMovesScores  form a butterfly power 2");
                        }
                    }

                    // detect butterfly 3
                    if (IsSameCubeType(testData[gridY1, gridX1], gridY1 + 1, gridX1, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY1, gridX1], gridY1 + 1, (gridX1 + 1), ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY1, gridX1], gridY1, (gridX1 + 1), ref testData, ref testDataCube))
                    {
                        DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY1 + 1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY1 + 1, (gridX1 + 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY1, (gridX1 + 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        TempMove.Score += MOVE_SCORE_FORM_BUTTERFLY;

                        if (needOutputLogFlag == true)
                        {
                            OutputLog("CaculateAllMovesScores  form a butterfly power 3");
                        }
                    }

                    // detect butterfly 4
                    if (IsSameCubeType(testData[gridY1, gridX1], gridY1 - 1, gridX1, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY1, gridX1], gridY1 - 1, (gridX1 + 1), ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY1, gridX1], gridY1, (gridX1 + 1), ref testData, ref testDataCube))
                    {
                        DestroyAndGrowAroundCube(gridY1, gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube((gridY1 - 1), gridX1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube((gridY1 - 1), (gridX1 + 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY1, (gridX1 + 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        TempMove.Score += MOVE_SCORE_FORM_BUTTERFLY;

                        if (needOutputLogFlag == true)
                        {
                            OutputLog("CaculateAllMovesScores  form a butterfly power 4");
                        }
                    }

                    // detect butterfly 1
                    if (IsSameCubeType(testData[gridY2, gridX2], gridY2 - 1, gridX2, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY2, gridX2], gridY2 - 1, gridX2 - 1, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY2, gridX2], gridY2, gridX2 - 1, ref testData, ref testDataCube))
                    {
                        // The same four shapes are tested around Cube2's cell, reusing the names 1
                        // to 4 in the comments and log text.
                        DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY2 - 1, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY2 - 1, gridX2 - 1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY2, gridX2 - 1, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        TempMove.Score += MOVE_SCORE_FORM_BUTTERFLY;

                        if (needOutputLogFlag == true)
                        {
                            OutputLog("CaculateAllMovesScores  form a butterfly power 1");
                        }
                    }

                    // detect butterfly 2
                    if (IsSameCubeType(testData[gridY2, gridX2], gridY2 + 1, gridX2, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY2, gridX2], gridY2 + 1, gridX2 - 1, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY2, gridX2], gridY2, gridX2 - 1, ref testData, ref testDataCube))
                    {
                        DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY2 + 1, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY2 + 1, (gridX2 - 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY2, (gridX2 - 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        TempMove.Score += MOVE_SCORE_FORM_BUTTERFLY;

                        if (needOutputLogFlag == true)
                        {
                            OutputLog("CaculateAllMovesScores  form a butterfly power 2");
                        }
                    }

                    // detect butterfly 3
                    if (IsSameCubeType(testData[gridY2, gridX2], gridY2 + 1, gridX2, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY2, gridX2], gridY2 + 1, (gridX2 + 1), ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY2, gridX2], gridY2, (gridX2 + 1), ref testData, ref testDataCube))
                    {
                        DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY2 + 1, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY2 + 1, (gridX2 + 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY2, (gridX2 + 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        TempMove.Score += MOVE_SCORE_FORM_BUTTERFLY;

                        if (needOutputLogFlag == true)
                        {
                            OutputLog("CaculateAllMovesScores  form a butterfly power 3");
                        }
                    }

                    // detect butterfly 4
                    if (IsSameCubeType(testData[gridY2, gridX2], gridY2 - 1, gridX2, ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY2, gridX2], gridY2 - 1, (gridX2 + 1), ref testData, ref testDataCube) &&
                      IsSameCubeType(testData[gridY2, gridX2], gridY2, (gridX2 + 1), ref testData, ref testDataCube))
                    {
                        DestroyAndGrowAroundCube(gridY2, gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube((gridY2 - 1), gridX2, ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube((gridY2 - 1), (gridX2 + 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        DestroyAndGrowAroundCube(gridY2, (gridX2 + 1), ref flags, ref moveBackFlags, ref moveBackOffset, y_index, x_index, ref testDataCube);
                        TempMove.Score += MOVE_SCORE_FORM_BUTTERFLY;

                        if (needOutputLogFlag == true)
                        {
                            OutputLog("CaculateAllMovesScores  form a butterfly power 4");
                        }
                    }
                }
            }
            if (needOutputLogFlag == true)
            {
                OutputLog("CaculateAllMovesScores  calculate normal scores");
            }

            // Only the visible window counts toward the score: rows from CurrentWindowStartRow up
            // to, but not including, CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW. Marks outside
            // it add nothing, and the window must fit within this.row because flags is indexed up
            // to its end.
            for (int r = CurrentWindowStartRow; r < (CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW); r++)
            {
                for (int l = 0; l < x_index; l++)
                {
                    // A cell both cleared and marked for moving back earns only DestroyCubeScore,
                    // so no cell is counted twice.
                    if (flags[r, l] == true)
                    {
                        int tempDestroyCubeScore = DestroyCubeScore(r, l);
                        if (needOutputLogFlag == true)
                        {
                            OutputLog("DestroyCubeScore [" + r + "," + l + "] destroy cube score=" + tempDestroyCubeScore);
                        }
                        TempMove.Score += tempDestroyCubeScore;
                    }
                    else if (moveBackFlags[r, l] == true)
                    {
                        // GrowCubeScore receives the cell and its moveBackOffset entry; cells
                        // neither cleared nor marked add nothing.
                        int growCubeScore = GrowCubeScore(r, l, moveBackOffset[r, l]);

                        if (needOutputLogFlag == true)
                        {
                            OutputLog("GrowCubeScore [" + r + "," + l + "] grow cube score=" + growCubeScore);
                        }
                        TempMove.Score += growCubeScore;
                    }
                }
            }

            // Refills the scratch arrays from the live board so the next move starts from the real
            // state, not from this move's swap and marks.
            for (int r = CurrentWindowStartRow; r < y_index; r++)
            {
                for (int l = 0; l < x_index; l++)
                {
                    testData[r, l] = _data[r, l];
                    testDataCube[r, l] = _cubeData[r, l];

                    moveBackFlags[r, l] = false;
                    moveBackOffset[r, l] = 0;

                    flags[r, l] = false;
                }
            }
        }

        if (needOutputLogFlag == true)
        {
            // The score table is written straight to the log file, bypassing the OutputLog buffer,
            // so it can appear ahead of buffered lines logged earlier.
            OutputAllPossibleMovesScore();
        }
    }

    /// <summary>
    /// Writes an r by c bool grid to the log, one OutputLog line per row with each cell as two
    /// spaces and 1 or 0; a row of true, false, true becomes "  1  0  1". The same marker line
    /// opens and closes the dump.
    /// </summary>
    private void OutputTestArray(ref bool[,] flags, int r, int c)
    {
        OutputLog("OutputTestArray enter ===================");
        var outputString = string.Empty;
        for (var index1 = 0; index1 < r; index1++)
        {
            for (var index2 = 0; index2 < c; index2++)
            {
                outputString += "  " + (flags[index1, index2] == true ? "1" : "0");
            }
            OutputLog(outputString);

            outputString = string.Empty;
        }
        OutputLog("OutputTestArray enter ===================");
    }

    /// <summary>
    /// Makes one automated turn: fills allPossibleMovesList through GetAllPossibleMoves, scores it,
    /// picks the highest Score and replays it as a press followed by a drag on Cube1's cell. With
    /// no moves it starts WaitForNextStep and triggers nothing.
    /// </summary>
    private void DoNextStep()
    {
        var debugSwitch = false;
        // As in the scorer, the second assignment keeps these log calls on.
        debugSwitch = true;
        if (debugSwitch == true)
        {
            OutputLog("DoNextStep enter");
        }
        // 获取所有的可能出现的解
        GetAllPossibleMoves();

        if (debugSwitch == true)
        {
            OutputLog("DoNextStep get total [" + allPossibleMovesList.Count + "] moves");
        }

        // 对每个解设置权重
        CaculateAllMovesScores();

        // 如果没有一个解则等待下一步并返回
        if (allPossibleMovesList.Count <= 0)
        {
            StartCoroutine(WaitForNextStep());
            return;
        }

        // 取出权重最大的解
        var maxMove = allPossibleMovesList[0] as MoveOV;
        // The strict comparison keeps the earliest move among equal scores; with scores 300, 500,
        // 500 the second entry is chosen.
        foreach (MoveOV TempMove in allPossibleMovesList)
        {
            if (maxMove.Score < TempMove.Score)
            {
                maxMove = TempMove;
            }
        }
        // Direction codes for NotifyCubeDragged: 1 when Cube2's GetCOX is larger, 2 when smaller,
        // otherwise 4 when its GetCOY is larger and 3 when smaller; equal coordinates leave 0.
        // Here gridX comes from GetCOX and gridY from GetCOY, the opposite pairing to
        // CaculateAllMovesScores.
        var changeDirection = 0;
        var gridX1 = maxMove.Cube1Script.GetCOX();
        var gridY1 = maxMove.Cube1Script.GetCOY();
        var gridX2 = maxMove.Cube2Script.GetCOX();
        var gridY2 = maxMove.Cube2Script.GetCOY();

        if (gridX1 < gridX2)
        {
            // change to right
            changeDirection = 1;
        }
        else if (gridX1 > gridX2)
        {
            // change to left
            changeDirection = 2;
        }
        else if (gridY1 < gridY2)
        {
            // change to down
            changeDirection = 4;
        }
        else if (gridY1 > gridY2)
        {
            // change to up
            changeDirection = 3;
        }

        // The chosen move and its score are written straight to the log file before the move is
        // triggered.
        OutputSelectedMove(maxMove);

        // 触发该解
        if (debugSwitch == true)
        {
            OutputLog("DoNextStep Trigger a move");
        }
        // A press on Cube1's cell is sent first, then a drag from that same cell in
        // changeDirection; the press position is passed as a zero vector.
        NotifyCubePress(gridX1, gridY1, maxMove.Cube1Script, new Vector3(0, 0, 0));
        NotifyCubeDragged(gridX1, gridY1, changeDirection, maxMove.Cube1Script.gameObject);
    }

    // wait for next step until there are no falling fruits
    private IEnumerator WaitForNextStep()
    {
        OutputLog("WaitForNextStep  =======");

        // _waitingForNextStepFlag stays set for the whole wait, so a WaitForNextStep started
        // meanwhile, or while no game is playing, takes the dummy branch and ends at once. Polling
        // continues while HaveMuskMoving or HaveMovingCubes is true or either pending-check flag
        // is set.
        if (_waitingForNextStepFlag == false && _gamePlaying == true)
        {
            _waitingForNextStepFlag = true;
            while (HaveMuskMoving() || (HaveMovingCubes()==true||_pendingCheckFruitsMoveFlag==true||_pendingCheckIfCanSwitch==true))
            {
                // 每次等待0.5秒
                yield return new WaitForSeconds(0.5f);
                OutputLog("WaitForNextStep  waiting 0.5 seconds");

                // Checked after each wait, so a game that ends while cubes are still settling
                // stops the polling within half a second.
                if (_gamePlaying == false)
                {
                    // jump out, the game has exited
                    break;
                }
            }

            // Only a game still playing gets the state line, a possible screenshot and the next
            // move; the flag is cleared on both paths.
            if (_gamePlaying == true)
            {
                OutputCurrentState();
                // A screenshot is taken on every step when autoTestCaptureSnapshotFlag is set,
                // otherwise only once at most one move is left. Stage 3, loop 1 and 12 moves give
                // Snaps/Level_3_Loop_1_Moves_12.png, and a 0.2 second wait follows before
                // DoNextStep.
                if (autoTestCaptureSnapshotFlag == true)
                {
                    Application.CaptureScreenshot("Snaps/Level_" + UserManager.GetInstance().Stage + "_Loop_" + loopTime + "_Moves_" + StageManager.GetInstance().StageMoves + ".png");
                    yield return new WaitForSeconds(0.2f);
                }
                else if (StageManager.GetInstance().StageMoves <= 1)
                {
                    Application.CaptureScreenshot("Snaps/Level_" + UserManager.GetInstance().Stage + "_Loop_" + loopTime + "_Moves_" + StageManager.GetInstance().StageMoves + ".png");
                    yield return new WaitForSeconds(0.2f);
                }
                // all fruits are fixed
                DoNextStep();
            }

            // Cleared after the step so that a later WaitForNextStep can run its own wait.
            _waitingForNextStepFlag = false;
        }
        else
        {
            OutputLog("WaitForNextStep  dummy");
        }
    }

    /// <summary>
    /// Buffers log lines and writes them in batches, doing nothing unless AutoTest is on. Lines
    /// stay in memory until the buffer passes OUTPUT_LOG_BUFFER_LEN characters, then the whole
    /// buffer is appended in one write. The buffer already ends in a newline and WriteLine adds
    /// another, so each batch ends with a blank line. logResultFileInfo must already be set by
    /// OpenTestResultFile.
    /// </summary>
    private void OutputLog(string s)
    {
        if (this.AutoTest == false)
        {
            return;
        }

        outputLogBufferString+=s;
        outputLogBufferString+="\n";
        if (outputLogBufferString.Length>OUTPUT_LOG_BUFFER_LEN)
        {
            // A fresh writer is opened and closed for each flush, so the file is not held open
            // between batches.
            logResultWriter = logResultFileInfo.AppendText();
            // 以行的形式写入信息
            logResultWriter.WriteLine(outputLogBufferString);
            // 关闭
            logResultWriter.Close();
            logResultWriter.Dispose();

            // Emptied only after a flush; lines below the limit carry over to later calls.
            outputLogBufferString=string.Empty;
        }
    }

    /// <summary>
    /// Writes the chosen move on its own line at once, without the buffer and without checking
    /// AutoTest, as Cube1's [COX,COY] to Cube2's [COX,COY] followed by its Score.
    /// </summary>
    private void OutputSelectedMove(MoveOV selectMove)
    {
        logResultWriter = logResultFileInfo.AppendText();
        // 以行的形式写入信息
        logResultWriter.WriteLine("            --Trigger Move["+selectMove.Cube1Script.GetCOX()+","+selectMove.Cube1Script.GetCOY()+"] to ["+selectMove.Cube2Script.GetCOX()+","+selectMove.Cube2Script.GetCOY()+"].Score="+selectMove.Score);
        // 关闭
        logResultWriter.Close();
        logResultWriter.Dispose();

    }

    /// <summary>
    /// Writes one line per candidate move with its Score through a single writer opened for the
    /// whole list; like OutputSelectedMove it skips the buffer.
    /// </summary>
    private void OutputAllPossibleMovesScore()
    {
        logResultWriter = logResultFileInfo.AppendText();
        foreach(MoveOV TempMove in allPossibleMovesList)
        {
            // 以行的形式写入信息
            logResultWriter.WriteLine("            Move["+TempMove.Cube1Script.GetCOX()+","+TempMove.Cube1Script.GetCOY()+"] to ["+TempMove.Cube2Script.GetCOX()+","+TempMove.Cube2Script.GetCOY()+"].Score="+TempMove.Score);
        }
        // 关闭
        logResultWriter.Close();
        logResultWriter.Dispose();
    }

    /// <summary>
    /// Appends one summary line to the result file: moves left padded to two digits, gathered and
    /// target counts for targets 1 to 4 padded to three digits (5 of 30 prints 005/030), and
    /// CurrentWindowStartRow.
    /// </summary>
    private void OutputCurrentState()
    {
        testResultWriter = testResultFileInfo.AppendText();
        // 以行的形式写入信息
        testResultWriter.WriteLine("        Moves[" + StageManager.GetInstance().StageMoves.ToString("00") + "] Target-1[" + StageManager.GetInstance().GetGatherNum(1).ToString("000") + "/" + StageManager.GetInstance().GetGatherTarget(1).ToString("000") + "] Target-2[" + StageManager.GetInstance().GetGatherNum(2).ToString("000") + "/" + StageManager.GetInstance().GetGatherTarget(2).ToString("000") + "] Target-3[" + StageManager.GetInstance().GetGatherNum(3).ToString("000") + "/" + StageManager.GetInstance().GetGatherTarget(3).ToString("000") + "] Target-4[" + StageManager.GetInstance().GetGatherNum(4).ToString("000") + "/" + StageManager.GetInstance().GetGatherTarget(4).ToString("000") + "] start row=" + CurrentWindowStartRow.ToString("00"));
        // 关闭
        testResultWriter.Close();
        testResultWriter.Dispose();
    }
    /// <summary>
    /// Appends the header line for the current loopTime to the result file.
    /// </summary>
    private void OutputLoopLine()
    {
        testResultWriter = testResultFileInfo.AppendText();
        // 以行的形式写入信息
        testResultWriter.WriteLine("    Start Test Loop [" + loopTime + "] ");
        // 关闭
        testResultWriter.Close();
        testResultWriter.Dispose();
    }
    /// <summary>
    /// Appends the header line for currentTestStage to the result file.
    /// </summary>
    private void OutputLevelLine()
    {
        testResultWriter = testResultFileInfo.AppendText();
        // 以行的形式写入信息
        testResultWriter.WriteLine("Start Test Level [" + currentTestStage + "] ====");
        // 关闭
        testResultWriter.Close();
        testResultWriter.Dispose();
    }
    /// <summary>
    /// Closes the writer last assigned by the result-file methods; each of those already closes its
    /// own writer after writing.
    /// </summary>
    private void CloseTestResultFile()
    {
        // 关闭
        testResultWriter.Close();
        testResultWriter.Dispose();
    }
    /// <summary>
    /// Deletes any earlier AutoTestResult.txt and AutoTestLog.txt under Application.dataPath and
    /// keeps FileInfo objects for both; the files are created again by the first AppendText call.
    /// Must run before any method that appends to either file.
    /// </summary>
    private void OpenTestResultFile()
    {
        // 删除已有
        string resultFilePath = Application.dataPath + "//AutoTestResult.txt";
        // 判断文件是否存
        if (File.Exists(resultFilePath))
        {
            File.Delete(resultFilePath);
        }
        // 获取指定文件路径下的文
        testResultFileInfo = new FileInfo(resultFilePath);

        // 删除已有
        string logFilePath = Application.dataPath + "//AutoTestLog.txt";
        // 判断文件是否存
        if (File.Exists(logFilePath))
        {
            File.Delete(logFilePath);
        }
        // 获取指定文件路径下的文
        logResultFileInfo = new FileInfo(logFilePath);
    }

    /// <summary>
    /// Starts an auto test run when the splash view appears and AutoTest is on. It resets the move
    /// list, sets loopTime to 1 and the stage to AutoTestStartLevel, recreates the files, writes
    /// the level header and hands off to StartNextTestLoop. OpenTestResultFile must come before
    /// OutputLevelLine, which appends to the file it prepares.
    /// </summary>
    public void NotifySplashViewShowed()
    {
        if (AutoTest == true)
        {
            // init global values
            allPossibleMovesList = new ArrayList();
            loopTime = 1;
            currentTestStage = AutoTestStartLevel;
            OpenTestResultFile();
            OutputLevelLine();
            StartNextTestLoop();
        }
    }

    /// <summary>
    /// No action is taken when the game view is shown.
    /// </summary>
    public void NotifyGameViewShowed()
    {
        // do nothing
    }

    /// <summary>
    /// No action is taken when the map view is shown.
    /// </summary>
    public void NotifyMapViewShowed()
    {
        // do nothing
    }
}
