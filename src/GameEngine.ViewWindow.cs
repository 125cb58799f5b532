/*
 * Answers questions about board cells, moves a vertical view window over boards taller than nine
 * rows, and tests whether placing a cube would form a match. The per-cell predicates check bounds,
 * then read either the cubesTypeReflection/cubesScriptReflection pair or the _cubeData GameObject
 * grid; the first index runs over row and the second over colum. CheckViewWindowMoving scans those
 * predicates for each active gather goal, derives a target start row and hands it to
 * MoveViewWindowTo. MoveViewWindowTo updates _currentWindowStartRow at once and raises
 * _viewWindowSlipping, which IsViewWindowMoving reports. IsPossibleMove then uses the same
 * _currentWindowStartRow to limit its vertical match counting. SetViewWindowByY shifts the panels
 * and their clip ranges and records _orignalPosition after each placement.
 */
using UnityEngine;
public partial class GameEngine : MonoBehaviour
{
    #region Initalization


    /// <summary>
    /// Returns false for any coordinate outside row by colum and for any cell whose
    /// cubesTypeReflection entry is zero or negative, so callers may probe neighbours past the edge
    /// without checks of their own. Otherwise it defers to the cube script's IsChainedSingle;
    /// CheckViewWindowMoving uses it to find chain goals.
    /// </summary>
    public bool IsCubeChainedSingle(int xCo, int yCo)
    {

        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        // The type entry is checked before the script array is read, so a cell holding no cube
        // (type 0 or less) never reaches cubesScriptReflection.
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsChainedSingle();

    }


    /// <summary>
    /// Uses the same bounds and type guard as IsCubeChainedSingle, then asks the cube script's
    /// IsMusked; this is the predicate behind the musk goal scan.
    /// </summary>
    public bool IsCubeMusked(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsMusked();
    }

    /// <summary>
    /// Uses the same guard, then IsMuskSpreadIce. CubeSpreadIceNum counts the same property, but
    /// over allCubes instead of by coordinate.
    /// </summary>
    public bool IsCubeSpreadIce(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsMuskSpreadIce();
    }



    //Certain: make sure script exist!
    public bool IsCubeFixed(int xCo, int yCo)
    {
        // IsCubeFixed guards the same way as the predicates above before it calls IsFixedCube on
        // the script.
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsFixedCube();
    }
    /// <summary>
    /// A narrower form of IsCubeFixed that defers to IsFixedCubeAndCanNotDestroy; off-board or
    /// empty cells give false.
    /// </summary>
    public bool IsCubeFixedAndCanNotDestroy(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsFixedCubeAndCanNotDestroy();
    }
    /// <summary>
    /// The counterpart of IsCubeFixedAndCanNotDestroy, resolved through IsFixedCubeAndCanDestroy
    /// after the same guard.
    /// </summary>
    public bool IsCubeFixedAndCanDestroy(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsFixedCubeAndCanDestroy();
    }


    /// <summary>
    /// Guarded enemy test; the enemy goal scan in CheckViewWindowMoving uses it, and CubeEnemyNum
    /// counts the same property across allCubes.
    /// </summary>
    public bool IsCubeEnemy(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsEnemyCube();
    }
    /// <summary>
    /// Guarded power-cube test through the script's IsPowerCube; IsPossibleMove calls IsPowerCube
    /// on scripts directly instead.
    /// </summary>
    public bool IsCubePower(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsPowerCube();
    }
    /// <summary>
    /// Guarded piggy test, used by the piggy goal scan; CubePiggyNum counts the same property
    /// board-wide.
    /// </summary>
    public bool IsCubePiggy(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsPiggyCube();
    }
    /// <summary>
    /// Guarded ball test; the ball goal scan only calls it when HaveBallSpot is false.
    /// </summary>
    public bool IsCubeBall(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsBallCube();
    }

    /// <summary>
    /// Guarded eggy test; the eggy goal scan only calls it when StageData reports no eggy pot.
    /// </summary>
    public bool IsCubeEggy(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsEggyCube();
    }
    /// <summary>
    /// Guarded UFO test through IsUFOCube, used by the UFO goal scan.
    /// </summary>
    public bool IsCubeUFO(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsUFOCube();
    }

    /// <summary>
    /// Guarded hat test through the script's IsHatCube.
    /// </summary>
    public bool IsCubeHat(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsHatCube();
    }
    /// <summary>
    /// Guarded foam test. IsCubeFoamFix below is a separate predicate, and the two goal scans use
    /// them independently.
    /// </summary>
    public bool IsCubeFoam(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsFoamCube();
    }
    /// <summary>
    /// Guarded test through IsFoamCubeFix, used by the foam-fix goal scan.
    /// </summary>
    public bool IsCubeFoamFix(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsFoamCubeFix();
    }



    /// <summary>
    /// Guarded mushroom test, used by the mushroom goal scan.
    /// </summary>
    public bool IsCubeMushroom(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsMushroomCube();
    }

    /// <summary>
    /// Defers to IsBowlingCubeAll, not a single-variant check, so every form the script counts as
    /// bowling matches here.
    /// </summary>
    public bool IsCubeBowling(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsBowlingCubeAll();
    }
    /// <summary>
    /// Defers to IsPanCubeAll, so any pan form the script recognises counts.
    /// </summary>
    public bool IsCubePan(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsPanCubeAll();
    }
    /// <summary>
    /// Guarded windmill test; the windmill goal scan walks the whole board with it.
    /// </summary>
    public bool IsCubeWindmill(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsWindmillCube();
    }
    /// <summary>
    /// Guarded cloud-wall test through IsCloudWallCube.
    /// </summary>
    public bool IsCubeCloudWall(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsCloudWallCube();
    }

    /// <summary>
    /// Unlike the predicates above, this one reads the GameObject grid _cubeData. The null object
    /// check takes the place of the type-array check, and the script is fetched with GetComponent
    /// on each call.
    /// </summary>
    public bool IsCubeFlower(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;

        // An empty cell in _cubeData is null, and the next check turns that into false.
        GameObject gameObj = _cubeData[xCo, yCo];
        if (gameObj == null) return false;
        GameCube script = gameObj.GetComponent(typeof(GameCube)) as GameCube;
        return script.IsFlowerCube();
    }
    /// <summary>
    /// Same _cubeData path as IsCubeFlower; it gives IsCandyPotCube, which the candy goal scan
    /// uses.
    /// </summary>
    public bool IsCubeCandyPot(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        GameObject gameObj = _cubeData[xCo, yCo];
        if (gameObj == null) return false;
        GameCube script = gameObj.GetComponent(typeof(GameCube)) as GameCube;
        return script.IsCandyPotCube();
    }

    /// <summary>
    /// Reads _cubeData and answers with the script's IsWasherCube.
    /// </summary>
    public bool IsCubeWasher(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        GameObject gameObj = _cubeData[xCo, yCo];
        if (gameObj == null) return false;
        GameCube script = gameObj.GetComponent(typeof(GameCube)) as GameCube;
        return script.IsWasherCube();
    }
    /// <summary>
    /// Reads _cubeData and answers with the script's IsSoapCube.
    /// </summary>
    public bool IsCubeSoap(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        GameObject gameObj = _cubeData[xCo, yCo];
        if (gameObj == null) return false;
        GameCube script = gameObj.GetComponent(typeof(GameCube)) as GameCube;
        return script.IsSoapCube();
    }

    /// <summary>
    /// Reads the Trapped property of the cell's GameCube, not a type method; the trapped goal scan
    /// uses it.
    /// </summary>
    public bool IsCubeTrapped(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        GameObject gameObj = _cubeData[xCo, yCo];
        if (gameObj == null) return false;
        GameCube script = gameObj.GetComponent(typeof(GameCube)) as GameCube;
        return script.Trapped;
    }
    /// <summary>
    /// True only when GetCubeType returns exactly 6; the cube6 goal scan uses this test.
    /// </summary>
    public bool IsCube6(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        GameObject gameObj = _cubeData[xCo, yCo];
        if (gameObj == null) return false;
        GameCube script = gameObj.GetComponent(typeof(GameCube)) as GameCube;
        return script.GetCubeType() == 6;
    }
    /// <summary>
    /// Reads _cubeData and answers with IsPumpkinCube.
    /// </summary>
    public bool IsCubePumpkin(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        GameObject gameObj = _cubeData[xCo, yCo];
        if (gameObj == null) return false;
        GameCube script = gameObj.GetComponent(typeof(GameCube)) as GameCube;
        return script.IsPumpkinCube();
    }
    /// <summary>
    /// Reads _cubeData and answers with IsHoneyPotCube.
    /// </summary>
    public bool IsCubeHoneyPot(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        GameObject gameObj = _cubeData[xCo, yCo];
        if (gameObj == null) return false;
        GameCube script = gameObj.GetComponent(typeof(GameCube)) as GameCube;
        return script.IsHoneyPotCube();
    }
    /// <summary>
    /// Counts enemy cubes by walking allCubes instead of the grid, skipping null entries. An empty
    /// collection gives 0.
    /// </summary>
    public int CubeEnemyNum()
    {
        GameCube script;
        int i = 0;
        foreach (GameObject gameObj in allCubes)
        {
            if (gameObj == null) continue;
            script = gameObj.GetComponent(typeof(GameCube)) as GameCube;
            if (script.IsEnemyCube()) i++;
        }
        return i;
    }
    /// <summary>
    /// Same counting pattern for spread-ice cubes. It returns 0 when allCubes is null, before any
    /// iteration.
    /// </summary>
    public int CubeSpreadIceNum()
    {
        GameCube script;
        int i = 0;
        if (allCubes == null) return i;
        foreach (GameObject gameObj in allCubes)
        {
            if (gameObj == null) continue;
            script = gameObj.GetComponent(typeof(GameCube)) as GameCube;
            if (script.IsMuskSpreadIce()) i++;
        }
        return i;
    }
    /// <summary>
    /// Counts piggy cubes in allCubes, skipping null entries, in the same way as CubeEnemyNum.
    /// </summary>
    public int CubePiggyNum()
    {
        GameCube script;
        int i = 0;
        foreach (GameObject gameObj in allCubes)
        {
            if (gameObj == null) continue;
            script = gameObj.GetComponent(typeof(GameCube)) as GameCube;
            if (script.IsPiggyCube()) i++;
        }
        return i;
    }
    #endregion Initalization

    #region view window


    /// <summary>
    /// The lowest row index that is visible. It changes as soon as MoveViewWindowTo is called, even
    /// while the panels are still sliding.
    /// </summary>
    public int CurrentWindowStartRow { get { return _currentWindowStartRow; } }

    /// <summary>
    /// Exclusive upper bound of the visible rows, which matches the bound IsPossibleMove uses. For
    /// example, a start of 6 with a window size of 9 gives 15, so rows 6 to 14 are visible.
    /// </summary>
    public int CurrentTopRow
    {
        get
        {
            return _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW;
        }
    }
    /// <summary>
    /// While a slide is in progress it does nothing, so a target is never replaced mid-scroll. Only
    /// GATHER mode acts. For each active goal kind, it scans rows from row-1 down to 0 and columns
    /// from left to right. The first hit in that order is the goal piece with the highest row
    /// index. Its row minus 5, clamped at 0, is that goal's candidate start. wantedStart starts at
    /// 0, so if no goal piece is found at all, the result is 0 and any window above row 0 moves
    /// back to it.
    /// </summary>
    public void CheckViewWindowMoving()
    {
        if (IsViewWindowMoving()) return;
        int i = 0;
        int goalStart = 0;
        int wantedStart = 0;
        bool flag = false;
        bool flag1 = false;
        // The stage mode is an int, so each case casts the GameMode.StageMode enum value to
        // compare with it.
        int mode = StageManager.GetInstance().StageMode;

        switch (mode)
        {
            case (int)global::GameMode.StageMode.GATHER:
                {
                    // Mud goals are found through StageManager's background data, not through a
                    // cube predicate, because they are not read from the cube grids.
                    if (StageManager.GetInstance().IsGatherMud())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (StageManager.GetInstance().BackgroundMudAll(a, b))
                                {
                                    // Example: a mud cell at row 12 gives 12 - 5 = 7; a cell at
                                    // row 3 gives -2, which is clamped to 0.
                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    // wantedStart keeps the largest start over all active goals. This keeps
                                    // the goal piece with the highest row index in view, while the
                                    // others may still sit below the window.
                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }

                                    // Setting a to -1 and b to 100 ends both loops, so only this
                                    // first and highest match is used for this goal kind.
                                    a = -1;
                                    b = 100;
                                }
                            }
                        }
                    }

                    // Same scan as the mud block, but it tests StageManager's frame data through
                    // BackgroundFramePaoAll.
                    if (StageManager.GetInstance().IsGatherPao())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (StageManager.GetInstance().BackgroundFramePaoAll(a, b))
                                {
                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }

                                    a = -1;
                                    b = 100;
                                }
                            }
                        }
                    }
                    // Chain goals are found with IsCubeChainedSingle, which is guarded against
                    // empty cells by the type array.
                    if (StageManager.GetInstance().IsGatherChain())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubeChainedSingle(a, b))
                                {


                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }

                                    a = -1;
                                    b = 100;
                                }
                            }
                        }
                    }

                    // Mushroom goal scan; each goal block reuses goalStart, and only wantedStart
                    // keeps a value across blocks.
                    if (StageManager.GetInstance().IsGatherMushroom())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubeMushroom(a, b))
                                {


                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }

                                    a = -1; b = 100;
                                }
                            }
                        }
                    }
                    // Bowling only counts while StageManager says that goal is not finished, so
                    // finished bowling pieces stop holding the window.
                    if (StageManager.GetInstance().IsGatherBowlingAndNotFinished())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubeBowling(a, b))
                                {


                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }

                                    a = -1; b = 100;
                                }
                            }
                        }
                    }
                    // Pan pieces likewise count only while the pan goal is unfinished.
                    if (StageManager.GetInstance().IsGatherPanAndNotFinished())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubePan(a, b))
                                {


                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }

                                    a = -1; b = 100;
                                }
                            }
                        }
                    }
                    // The out values winPosx and winPosy are filled by the call, but the scan
                    // below still walks the whole board with IsCubeWindmill.
                    int winPosx, winPosy;
                    if (StageManager.GetInstance().IsGatherWindmillAndNotFinished(out winPosx, out winPosy))
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubeWindmill(a, b))
                                {
                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;
                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }
                                    a = -1; b = 100;
                                }
                            }
                        }
                    }
                    // Foam and foam-fix are checked as separate goals, each with its own
                    // predicate.
                    if (StageManager.GetInstance().IsGatherFoam())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubeFoam(a, b))
                                {
                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;
                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }
                                    a = -1; b = 100;
                                }
                            }
                        }
                    }
                    if (StageManager.GetInstance().IsGatherFoamFix())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubeFoamFix(a, b))
                                {
                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;
                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }
                                    a = -1; b = 100;
                                }
                            }
                        }
                    }
                    // Enemy goal scan, with the same row-minus-5 rule.
                    if (StageManager.GetInstance().IsGatherEnemy())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubeEnemy(a, b))
                                {


                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }


                                    a = -1; b = 100;
                                }
                            }
                        }
                    }
                    if (StageManager.GetInstance().IsGatherBall())
                    {
                        // Ball pieces are only tracked for scrolling when HaveBallSpot returns
                        // false. When it is true, this goal leaves wantedStart unchanged.
                        if (!HaveBallSpot())
                            for (int a = row - 1; a >= 0; a--)
                            {
                                for (int b = 0; b < colum; b++)
                                {
                                    if (IsCubeBall(a, b))
                                    {
                                        goalStart = a;
                                        goalStart -= 5;
                                        if (goalStart < 0) goalStart = 0;
                                        if (goalStart > wantedStart)
                                        {
                                            wantedStart = goalStart;
                                        }
                                        a = -1; b = 100;
                                    }
                                }
                            }
                    }
                    // Eggy pieces steer the window only when StageData has no eggy pot, much as
                    // ball pieces depend on HaveBallSpot.
                    if (StageManager.GetInstance().IsGatherEggy())
                    {
                        if (!StageData.GetInstance().HaveEggyPot())
                            for (int a = row - 1; a >= 0; a--)
                            {
                                for (int b = 0; b < colum; b++)
                                {
                                    if (IsCubeEggy(a, b))
                                    {
                                        goalStart = a;
                                        goalStart -= 5;
                                        if (goalStart < 0) goalStart = 0;
                                        if (goalStart > wantedStart)
                                        {
                                            wantedStart = goalStart;
                                        }
                                        a = -1; b = 100;
                                    }
                                }
                            }
                    }
                    // Piggy goal scan.
                    if (StageManager.GetInstance().IsGatherPiggy())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubePiggy(a, b))
                                {


                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }


                                    a = -1; b = 100;
                                }
                            }
                        }
                    }
                    // UFO goal scan.
                    if (StageManager.GetInstance().IsGatherUFO())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubeUFO(a, b))
                                {


                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }


                                    a = -1; b = 100;
                                }
                            }
                        }
                    }

                    // Musk goal scan through IsCubeMusked.
                    if (StageManager.GetInstance().IsGatherMusk())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubeMusked(a, b))
                                {
                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }


                                    a = -1; b = 100;
                                }
                            }
                        }
                    }

                    // Spread-ice goal scan through IsCubeSpreadIce.
                    if (StageManager.GetInstance().IsGatherSpreadIce())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubeSpreadIce(a, b))
                                {
                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }


                                    a = -1; b = 100;
                                }
                            }
                        }
                    }

                    // Candy goals are found through IsCubeCandyPot, which reads _cubeData rather
                    // than the type array.
                    if (StageManager.GetInstance().IsGatherCandy())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (IsCubeCandyPot(a, b))
                                {


                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }


                                    a = -1; b = 100;
                                }
                            }
                        }
                    }
                    // Same scan with x and y as loop names; x = -1 and y = 100 end both loops at
                    // the first flower found.
                    if (StageManager.GetInstance().IsGatherFlower())
                    {
                        for (int x = row - 1; x >= 0; x--)
                        {
                            for (int y = 0; y < colum; y++)
                            {
                                if (IsCubeFlower(x, y))
                                {
                                    goalStart = x;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;
                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }
                                    x = -1;           y = 100;
                                }
                            }
                        }
                    }
                    // Looks for cells whose cube type is exactly 6.
                    if (StageManager.GetInstance().IsGatherCube6())
                    {
                        for (int x = row - 1; x >= 0; x--)
                        {
                            for (int y = 0; y < colum; y++)
                            {
                                if (IsCube6(x, y))
                                {
                                    goalStart = x;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;
                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }
                                    x = -1;           y = 100;
                                }
                            }
                        }
                    }
                    // Looks for cubes whose Trapped flag is set.
                    if (StageManager.GetInstance().IsGatherTrapped())
                    {
                        for (int x = row - 1; x >= 0; x--)
                        {
                            for (int y = 0; y < colum; y++)
                            {
                                if (IsCubeTrapped(x, y))
                                {
                                    goalStart = x;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;
                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }
                                    x = -1;           y = 100;
                                }
                            }
                        }
                    }
                    // Sand is another background-frame goal, checked through StageManager like mud
                    // and Pao.
                    if (StageManager.GetInstance().IsGatherSand())
                    {
                        for (int a = row - 1; a >= 0; a--)
                        {
                            for (int b = 0; b < colum; b++)
                            {
                                if (StageManager.GetInstance().BackgroundFrameSandAll(a, b))
                                {
                                    goalStart = a;
                                    goalStart -= 5;
                                    if (goalStart < 0) goalStart = 0;

                                    if (goalStart > wantedStart)
                                    {
                                        wantedStart = goalStart;
                                    }

                                    a = -1;
                                    b = 100;
                                }
                            }
                        }
                    }


                    // The window only moves when the wanted start is below the current one. A
                    // larger wantedStart never scrolls back, so the view moves one way only. For example,
                    // with the current start at 10 and wantedStart = 7, the window moves to 7. With wantedStart = 12,
                    // it stays.
                    if (wantedStart < _currentWindowStartRow)
                    {
                        // This only sets the new start and starts the slide; the panels themselves
                        // are not moved in this call.
                        MoveViewWindowTo(wantedStart);
                    }

                    break;
                }
            // XMAS stages never move the window here.
            case (int)global::GameMode.StageMode.XMAS:
                {

                    break;
                }
        }
    }

    /// <summary>
    /// Startup scrolling repeats only while gameInitFinished is false.
    /// </summary>
    public void CheckStartupViewWindowMove()
    {
        if (!gameInitFinished)
        {
            StartupViewWindowMove();
        }
    }
    /// <summary>
    /// Boards of nine rows or fewer fit entirely, so initialisation finishes here at once. It marks
    /// the game ready, runs the pig, arrow and empty-cube checks, and queues a switch check with
    /// its frame counter reset to 0. Taller boards instead slide to start row-9, for example 6 for
    /// a 15-row board, which shows the nine highest-indexed rows. That branch leaves
    /// gameInitFinished false.
    /// </summary>
    public void StartupViewWindowMove()
    {

        if (row <= 9)
        {
            gameInitFinished = true;
            CheckPigDuplicate();
            HideBottomArrow();
            CheckEmptyCubeAll();
            _pendingCheckIfCanSwitch = true;
            _pendingCheckFrameIndex = 0;

        }
        else
            MoveViewWindowTo(row - 9);
    }

    /// <summary>
    /// Both branches put the panels at y 0 and the start at row 0, so every board opens at the
    /// bottom. The rest position is recorded only after that placement.
    /// </summary>
    public void InitViewWindow()
    {
        if (row <= 9)
        {
            SetViewWindowByY(0);
            _currentWindowStartRow = 0;

        }
        else
        {
            SetViewWindowByY(0);
            _currentWindowStartRow = 0;
        }

        _orignalPosition = _gamePanel.transform.localPosition;

    }

    /// <summary>
    /// The default -1 means the top window, row-9. A request for the current start returns at once.
    /// Small boards ignore startIndex: they snap to 0, call CheckDisappearAll and clear the
    /// slipping flag. Tall boards set the new start at once, raise _viewWindowSlipping and set
    /// viewWindowSpeed to 100. Code that reads CurrentWindowStartRow therefore sees the target
    /// before the slide ends.
    /// </summary>
    public void MoveViewWindowTo(int startIndex = -1)
    {
        if (startIndex == _currentWindowStartRow)
        {
            return;
        }

        if (row <= 9)
        {
            SetViewWindowByY(0);
            // Logs the start row from before the reset to 0 on the next line.
            Debug.Log("MoveViewWindowTo 1 _currentWindowStartRow=" + _currentWindowStartRow);
            _currentWindowStartRow = 0;
            CheckDisappearAll();
            _viewWindowSlipping = false;
        }
        else
        {
            // A negative startIndex maps to row-9, the highest start that still fills all nine
            // visible rows.
            if (startIndex < 0) _currentWindowStartRow = row - 9;
            else
                _currentWindowStartRow = startIndex;
            _viewWindowSlipping = true;
            viewWindowSpeed = 100; ;
        }
    }

    //only 9 rows can be displayed in UIPanel
    //Btw, height=tileHeight*9
    private void SetViewWindowByY(float yPos)
    {
        // On small boards yPos has no effect: the panels stay in place, and each clip centre is
        // set to half the nine-row height (for example 360 when tileHeight is 80). On tall boards
        // the game, power and both background panels move to yPos. Each clipped panel's centre
        // becomes -yPos plus that half-height, which keeps the clip area still on screen while the
        // content slides. For example, yPos -160 with tileHeight 80 gives 520. _powerPanel is
        // moved but its clipRange is left as it is.
        if (row <= 9)
        {
            _gamePanel.clipRange = new Vector4(_gamePanel.clipRange.x, (9 * tileHeight) / 2.0f, _gamePanel.clipRange.z, _gamePanel.clipRange.w);
            _backgroundPanel.clipRange = new Vector4(_backgroundPanel.clipRange.x, (9 * tileHeight) / 2.0f, _backgroundPanel.clipRange.z, _backgroundPanel.clipRange.w);
            _backgroundTilePanel.clipRange = new Vector4(_backgroundTilePanel.clipRange.x, (9 * tileHeight) / 2.0f, _backgroundTilePanel.clipRange.z, _backgroundTilePanel.clipRange.w);
            _orignalPosition = _gamePanel.transform.localPosition;
        }
        else
        {
            _gamePanel.transform.localPosition = new Vector3(_gamePanel.transform.localPosition.x, yPos, _gamePanel.transform.localPosition.z);
            _powerPanel.transform.localPosition = new Vector3(_powerPanel.transform.localPosition.x, yPos, _powerPanel.transform.localPosition.z);
            _gamePanel.clipRange = new Vector4(_gamePanel.clipRange.x, -yPos + (9 * tileHeight) / 2.0f, _gamePanel.clipRange.z, _gamePanel.clipRange.w);
            //background 
            _backgroundPanel.transform.localPosition = new Vector3(_backgroundPanel.transform.localPosition.x, yPos, _backgroundPanel.transform.localPosition.z);
            _backgroundPanel.clipRange = new Vector4(_backgroundPanel.clipRange.x, -yPos + (9 * tileHeight) / 2.0f, _backgroundPanel.clipRange.z, _backgroundPanel.clipRange.w);
            _backgroundTilePanel.transform.localPosition = new Vector3(_backgroundTilePanel.transform.localPosition.x, yPos, _backgroundTilePanel.transform.localPosition.z);
            _backgroundTilePanel.clipRange = new Vector4(_backgroundTilePanel.clipRange.x, -yPos + (9 * tileHeight) / 2.0f, _backgroundTilePanel.clipRange.z, _backgroundTilePanel.clipRange.w);
            _orignalPosition = _gamePanel.transform.localPosition;

        }
    }


    /// <summary>
    /// Reports the slipping flag that MoveViewWindowTo raises; CheckViewWindowMoving returns early
    /// while it is true.
    /// </summary>
    public bool IsViewWindowMoving()
    {
        return _viewWindowSlipping;
    }
    #endregion// view window
    #region auto test
    /// <summary>
    /// The auto-test settings below are plain pass-through properties with no range checks, so
    /// start and end levels are stored as given.
    /// </summary>
    public bool AutoTest
    {
        get { return autoTest; }
        set { autoTest = value; }
    }
    public bool AutoGenerateLevelData
    {
        get { return autoGenerateLevelData; }
        set { autoGenerateLevelData = value; }
    }
    public int AutoTestStartLevel
    {
        get { return autoTestStartLevel; }
        set { autoTestStartLevel = value; }
    }
    public int AutoTestEndLevel
    {
        get { return autoTestEndLevel; }
        set { autoTestEndLevel = value; }
    }
    /// <summary>
    /// The order matters: Stage is set to currentTestStage first, and ReInitStageData then reads it
    /// back from UserManager. The stage info view is shown only after the stage data has been
    /// rebuilt.
    /// </summary>
    private void StartNextTestLoop()
    {

        OutputLoopLine();
        UserManager.GetInstance().Stage = currentTestStage;
        StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
        UIManager.GetInstance().ShowView((int)ViewType.STAGE_INFO);

    }
    #endregion

    #region other utils

    /// <summary>
    /// Decides whether a cube of the given type at (xCo, yCo) would form a match, with srcScript as
    /// the cube being moved. Cells outside the visible rows, or with an out-of-range column, give
    /// false. The target is non-clickable gives false. Two power cubes, or a super bomb paired with
    /// a cube of type 7 or less or type 745, give true at once. Otherwise it accepts a vertical run
    /// of 3 or more, a horizontal run of 3 or more, or a 2x2 square.
    /// </summary>
    private bool IsPossibleMove(int xCo, int yCo, int type, GameCube srcScript)
    {
        int runLength;
        bool possible = false;
        GameCube script;

        // Logging is off by default; setting log to true traces each early exit and both run
        // lengths through OutputLog.
        bool log = false;
        if (log) OutputLog("IsPossibleMove  enter [" + xCo.ToString() + "," + yCo.ToString() + "]  type=" + type);

        // Example: with the window start at 6 and a size of 9, only xCo 6 to 14 passes this check.
        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW)//out of window
        {
            if (log) OutputLog("IsPossibleMove  enter x out");
            return possible;
        }

        if (yCo < 0 || yCo >= colum)
        {
            if (log) OutputLog("IsPossibleMove  enter y out");
            return possible;
        }

        // The target's own script is read only for the clickability and power checks; its type is
        // not part of the run counts.
        script = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
        if (script.IsNonClickableCube())
        {
            if (log) OutputLog("IsPossibleMove  enter IsNonClickableCube");
            return possible;
        }

        // Two power cubes always combine, whatever type was asked about.
        if (script.IsPowerCube() && srcScript.IsPowerCube()) return true;
        // The super-bomb check runs in both directions: the target being a super bomb and the
        // source being one are tested separately with the same type rule.
        if (script.IsPowerSuperBomb())
        {
            if (srcScript.GetCubeType() <= 7 || srcScript.GetCubeType() == 745)
            {
                return true;
            }
        }
        if (srcScript.IsPowerSuperBomb())
        {
            if (script.GetCubeType() <= 7 || script.GetCubeType() == 745)
            {
                return true;
            }
        }
        runLength = 1;


        // Counts same-type cells in an unbroken run toward lower row indices. Setting i to -1 ends
        // the loop at the first mismatch. For example, if rows xCo-1 and xCo-2 match but xCo-3
        // does not, runLength becomes 3.
        for (int i = xCo - 1; i >= _currentWindowStartRow; i--)
            if (IsCubeOfType(i, yCo, type)) runLength++;
            else i = -1;


        // The upward count stops at the top of the visible window, so cubes above it never
        // complete a match.
        for (int i = xCo + 1; i < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW; i++)
            if (IsCubeOfType(i, yCo, type)) runLength++;
            else i = 100;

        if (log) OutputLog("IsPossibleMove  row number=" + runLength);
        // Three or more in a line, counting the target cell itself as the 1 that runLength starts from,
        // makes a match. Runs on both sides add up, so one match above and one below also give 3.
        if (runLength >= 3) possible = true;

        // The horizontal run is counted across all columns, 0 to colum-1, since the window limits
        // rows only.
        runLength = 1;

        for (int i = yCo - 1; i >= 0; i--)
            if (IsCubeOfType(xCo, i, type)) runLength++;
            else i = -1;


        for (int i = yCo + 1; i < colum; i++)
            if (IsCubeOfType(xCo, i, type)) runLength++;
            else i = 100;

        if (log) OutputLog("IsPossibleMove  colum number=" + runLength);
        // Example: one match to the left and two to the right give 1 + 1 + 2 = 4, which is a
        // match.
        if (runLength >= 3) possible = true;
        // These four checks find a 2x2 square formed by the target and three same-type neighbours.
        // This one pairs the cells at row xCo-1 with column yCo-1, and the next three cover the
        // other corners; any one square is enough.
        if (IsCubeOfType(xCo - 1, yCo, type) && IsCubeOfType(xCo, yCo - 1, type) && IsCubeOfType(xCo - 1, yCo - 1, type)) possible = true;
        if (IsCubeOfType(xCo - 1, yCo, type) && IsCubeOfType(xCo, yCo + 1, type) && IsCubeOfType(xCo - 1, yCo + 1, type)) possible = true;
        if (IsCubeOfType(xCo + 1, yCo, type) && IsCubeOfType(xCo, yCo + 1, type) && IsCubeOfType(xCo + 1, yCo + 1, type)) possible = true;
        if (IsCubeOfType(xCo + 1, yCo, type) && IsCubeOfType(xCo, yCo - 1, type) && IsCubeOfType(xCo + 1, yCo - 1, type)) possible = true;



        // possible stays false unless a run or a square set it; none of these later checks clears
        // it.
        return possible;
    }

    #endregion

}
