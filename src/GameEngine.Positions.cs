/*
 * Builds the board's background tiles and per-cell frame arrays from StageManager's stage queries,
 * and maps (row, column) cells to local and world positions. It also holds the cube-movement rules
 * that read the shared grids _cubeData and _data, the list allCubes and the visible row range from
 * _currentWindowStartRow up to row: refilling empty cells, sliding cubes diagonally under walls,
 * swapping a fruit with a neighbour, copying a bug onto a cell and applying a bomb's effect to its
 * 3x3 neighbourhood. Across the file x or row index counts upward on screen, because positions use
 * x * tileHeight for the vertical axis, and y is the column. GenerateGameBackground must run
 * before any code that indexes the background or flag arrays, since it allocates all of them.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class GameEngine : MonoBehaviour {

    /// <summary>
    /// Allocates every per-cell background and frame array, activates the background panels, then
    /// creates one background sprite per real cell and picks its look from StageManager; it
    /// finishes by clearing the power shadows.
    /// </summary>
    private void GenerateGameBackground() {
        // The array sizes are padded to at least 10 rows by 9 columns, so a 7x6 stage still gets
        // 10x9 arrays while its loops below only touch 7x6 cells.
        int rowCount = row;
        int columCount = colum;
        if (rowCount < 10) {
            rowCount = 10;
        }
        if (columCount < 9) {
            columCount = 9;
        }
        // Sized with the padded counts; the tile-background call comes after this allocation.
        _backgroundTileSpriteArray = new UISprite[rowCount, columCount];
        GenerateGameTileBackground();

        GenerateGameDiamondTipsShadow();

        // Both panels are switched on only when _background1Panel exists; _backgroundTilePanel is
        // then used without its own null check.
        if (_background1Panel != null) {
            _background1Panel.gameObject.SetActive(true);
            _backgroundTilePanel.gameObject.SetActive(true);
        }
        
        _backgroundBlock = new GameObject[rowCount, columCount];
        
        _backgroundFrameArrow = new GameObject[rowCount, columCount];
        
        _backgroundFrameBorderRight = new GameObject[rowCount, columCount];
        _backgroundFrameBorderBottom = new GameObject[rowCount, columCount];
        
        _backgroundFrameColor = new GameObject[rowCount, columCount];
        _backgroundFrameVolutionIn = new GameObject[rowCount, columCount];
        _backgroundFrameVolutionOut = new GameObject[rowCount, columCount];
        
        _backgroundFrameSand = new GameObject[rowCount, columCount];
        
        _backgroundFramePao = new GameObject[rowCount, columCount];
        

        // Destroy flags for the background blocks share the padded cell shape of _backgroundBlock.
        backgroundBlockDestroyFlag = new bool[rowCount, columCount];

        // Border flags get one extra row and column beyond the padded size, e.g. 11x10 for the
        // minimum 10x9 board.
        _backgroundFrameBorderBottomDestroyFlag = new bool[rowCount + 1, columCount + 1];
        _backgroundFrameBorderRightDestroyFlag = new bool[rowCount + 1, columCount + 1];

        // One shadow flag per padded row and one per padded column.
        shadowRowFlag = new bool[rowCount];
        shadowColumFlag = new bool[columCount];

   
        // Runs only after every frame array and flag array above is allocated.
        GenerateGameFrameBackground();
        

        // These loops use the real row/colum, not the padded rowCount/columCount.
        for (int i = 0; i < row; i++) {
            // Every cell gets a background sprite first; branches below either restyle it or
            // destroy it.
            for (int j = 0; j < colum; j++) {
              
                // Debug overlay: a 48x48 marker at the cell's corner offset, at z -4, told its
                // (row, column) through CubeTestScript.
                if (testCube) {
                    GameObject testObj = (GameObject)Instantiate(cubeTestPrefab);
                    testObj.transform.parent = _backgroundPanel.transform;
                    testObj.transform.localScale = new Vector3(48, 48, 1);
                    testObj.transform.localPosition = new Vector3(j * tileWidth, i * tileHeight, -4);
                    CubeTestScript script = testObj.GetComponent(typeof(CubeTestScript)) as CubeTestScript;
                    script.SetCoordinates(i, j);
                }
                

                // The reference is stored in _backgroundBlock before any branch decides to destroy
                // the object, so destroyed cells still have an entry.
                GameObject obj = (GameObject)Instantiate(cubeBackgroundPrefab);
                _backgroundBlock[i, j] = obj;
                obj.transform.parent = _backgroundPanel.transform;
                obj.transform.localScale = new Vector3(tileWidth, tileHeight, 1);
                // Placed at the plain corner offset (j * tileWidth, i * tileHeight) at z 1,
                // without the half-tile centring that GetCubePosition adds.
                obj.transform.localPosition = new Vector3(j * tileWidth, i * tileHeight, 1);
                UISprite s = obj.GetComponent(typeof(UISprite)) as UISprite;
                // The checks run in order and the first match wins: sun, then wall, then the four
                // mud levels, then gold, blank and everything else. A cell that is both sun and
                // mud shows the sun sprite.
                if (StageManager.GetInstance().BackgroundSun(i, j)) {
                    s.spriteName = "cubeSun";
                    s.alpha = 1;
                }
                else if (StageManager.GetInstance().BackgroundBlockWall(i, j)) {
                    // Wall cells keep no background sprite at all.
                    UnityEngine.Object.Destroy(s.gameObject);
                }
                else if (StageManager.GetInstance().BackgroundMud1(i, j) ||
                         StageManager.GetInstance().BackgroundBlankNoCubeMud1(i, j)
                         || StageManager.GetInstance().BackgroundBugMud1(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom1Mud1(i, j)
                         || StageManager.GetInstance().BackgroundBlankMushroom2Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom3Mud1(i, j)
                         || StageManager.GetInstance().BackgroundBlankMushroom4Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom5Mud1(i, j)
                         || StageManager.GetInstance().BackgroundChain1Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundChain2Mud1(i, j)
                         || StageManager.GetInstance().BackgroundChain3Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundChain4Mud1(i, j)
                         || StageManager.GetInstance().BackgroundChain5Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundCloudWall1Mud1(i, j)
                         || StageManager.GetInstance().BackgroundCloudWall2Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundCloudWall3Mud1(i, j)
                         || StageManager.GetInstance().BackgroundMusk1Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundMusk2Mud1(i, j)
                         || StageManager.GetInstance().BackgroundMusk3Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundDMuskMud1(i, j)
                         || StageManager.GetInstance().BackgroundEnemy1Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundEnemy2Mud1(i, j)
                         || StageManager.GetInstance().BackgroundEnemy3Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundCloudChain1Mud1(i, j)
                         || StageManager.GetInstance().BackgroundCloudChain2Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundCloudChain3Mud1(i, j)
                         || StageManager.GetInstance().BackgroundKeyCloudChain1Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundKeyCloudChain2Mud1(i, j)
                         || StageManager.GetInstance().BackgroundKeyCloudChain3Mud1(i, j) ||
                         StageManager.GetInstance().BackgroundFrameMud1(i, j)) {
                    // Any mud-1 variant, whatever else shares the cell (chains, mushrooms, clouds,
                    // enemies and so on), gets the same mud sprite at depth 10.
                    s.spriteName = "CubeMud1";
                    s.alpha = 1;
                    s.transform.localPosition = new Vector3(s.transform.localPosition.x, s.transform.localPosition.y,
                        s.transform.localPosition.z);
                    s.depth = 10;
                }
                else if (StageManager.GetInstance().BackgroundMud2(i, j) ||
                         StageManager.GetInstance().BackgroundBlankNoCubeMud2(i, j)
                         || StageManager.GetInstance().BackgroundBugMud2(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom1Mud2(i, j)
                         || StageManager.GetInstance().BackgroundBlankMushroom2Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom3Mud2(i, j)
                         || StageManager.GetInstance().BackgroundBlankMushroom4Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom5Mud2(i, j)
                         || StageManager.GetInstance().BackgroundChain1Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundChain2Mud2(i, j)
                         || StageManager.GetInstance().BackgroundChain3Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundChain4Mud2(i, j)
                         || StageManager.GetInstance().BackgroundChain5Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundCloudWall1Mud2(i, j)
                         || StageManager.GetInstance().BackgroundCloudWall2Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundCloudWall3Mud2(i, j)
                         || StageManager.GetInstance().BackgroundMusk1Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundMusk2Mud2(i, j)
                         || StageManager.GetInstance().BackgroundMusk3Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundDMuskMud2(i, j)
                         || StageManager.GetInstance().BackgroundEnemy1Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundEnemy2Mud2(i, j)
                         || StageManager.GetInstance().BackgroundEnemy3Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundCloudChain1Mud2(i, j)
                         || StageManager.GetInstance().BackgroundCloudChain2Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundCloudChain3Mud2(i, j)
                         || StageManager.GetInstance().BackgroundKeyCloudChain1Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundKeyCloudChain2Mud2(i, j)
                         || StageManager.GetInstance().BackgroundKeyCloudChain3Mud2(i, j) ||
                         StageManager.GetInstance().BackgroundFrameMud2(i, j)) {
                    // Same handling as mud level 1, with the level-2 sprite.
                    s.spriteName = "CubeMud2";
                    s.alpha = 1;
                    s.transform.localPosition = new Vector3(s.transform.localPosition.x, s.transform.localPosition.y,
                        s.transform.localPosition.z);
                    s.depth = 10;
                }
                else if (StageManager.GetInstance().BackgroundMud3(i, j) ||
                         StageManager.GetInstance().BackgroundBlankNoCubeMud3(i, j)
                         || StageManager.GetInstance().BackgroundBugMud3(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom1Mud3(i, j)
                         || StageManager.GetInstance().BackgroundBlankMushroom2Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom3Mud3(i, j)
                         || StageManager.GetInstance().BackgroundBlankMushroom4Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom5Mud3(i, j)
                         || StageManager.GetInstance().BackgroundChain1Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundChain2Mud3(i, j)
                         || StageManager.GetInstance().BackgroundChain3Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundChain4Mud3(i, j)
                         || StageManager.GetInstance().BackgroundChain5Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundCloudWall1Mud3(i, j)
                         || StageManager.GetInstance().BackgroundCloudWall2Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundCloudWall3Mud3(i, j)
                         || StageManager.GetInstance().BackgroundMusk1Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundMusk2Mud3(i, j)
                         || StageManager.GetInstance().BackgroundMusk3Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundDMuskMud3(i, j)
                         || StageManager.GetInstance().BackgroundEnemy1Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundEnemy2Mud3(i, j)
                         || StageManager.GetInstance().BackgroundEnemy3Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundCloudChain1Mud3(i, j)
                         || StageManager.GetInstance().BackgroundCloudChain2Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundCloudChain3Mud3(i, j)
                         || StageManager.GetInstance().BackgroundKeyCloudChain1Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundKeyCloudChain2Mud3(i, j)
                         || StageManager.GetInstance().BackgroundKeyCloudChain3Mud3(i, j) ||
                         StageManager.GetInstance().BackgroundFrameMud3(i, j)) {
                    // Same handling as mud level 1, with the level-3 sprite.
                    s.spriteName = "CubeMud3";
                    s.alpha = 1;
                    s.transform.localPosition = new Vector3(s.transform.localPosition.x, s.transform.localPosition.y,
                        s.transform.localPosition.z);
                    s.depth = 10;
                }
                else if (StageManager.GetInstance().BackgroundMud4(i, j) ||
                         StageManager.GetInstance().BackgroundBlankNoCubeMud4(i, j)
                         || StageManager.GetInstance().BackgroundBugMud4(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom1Mud4(i, j)
                         || StageManager.GetInstance().BackgroundBlankMushroom2Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom3Mud4(i, j)
                         || StageManager.GetInstance().BackgroundBlankMushroom4Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundBlankMushroom5Mud4(i, j)
                         || StageManager.GetInstance().BackgroundChain1Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundChain2Mud4(i, j)
                         || StageManager.GetInstance().BackgroundChain3Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundChain4Mud4(i, j)
                         || StageManager.GetInstance().BackgroundChain5Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundCloudWall1Mud4(i, j)
                         || StageManager.GetInstance().BackgroundCloudWall2Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundCloudWall3Mud4(i, j)
                         || StageManager.GetInstance().BackgroundMusk1Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundMusk2Mud4(i, j)
                         || StageManager.GetInstance().BackgroundMusk3Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundDMuskMud4(i, j)
                         || StageManager.GetInstance().BackgroundEnemy1Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundEnemy2Mud4(i, j)
                         || StageManager.GetInstance().BackgroundEnemy3Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundCloudChain1Mud4(i, j)
                         || StageManager.GetInstance().BackgroundCloudChain2Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundCloudChain3Mud4(i, j)
                         || StageManager.GetInstance().BackgroundKeyCloudChain1Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundKeyCloudChain2Mud4(i, j)
                         || StageManager.GetInstance().BackgroundKeyCloudChain3Mud4(i, j) ||
                         StageManager.GetInstance().BackgroundFrameMud4(i, j)) {
                    // Same handling as mud level 1, with the level-4 sprite.
                    s.spriteName = "CubeMud4";
                    s.alpha = 1;
                    s.transform.localPosition = new Vector3(s.transform.localPosition.x, s.transform.localPosition.y,
                        s.transform.localPosition.z);
                    s.depth = 10;
                }
                else if (StageManager.GetInstance().BackgroundBlockGold(i, j)) {
                    // Gold cells are made invisible and destroyed, like blank and unmatched cells
                    // below.
                    s.alpha = 0;
                    UnityEngine.Object.Destroy(s.gameObject);
                }
                else if (StageManager.GetInstance().BackgroundBlockBlank(i, j)) {
                    // Blank cells lose their background sprite.
                    s.alpha = 0;
                    UnityEngine.Object.Destroy(s.gameObject);
                }
                else {
                    // Any cell matching none of the checks above also loses its background sprite.
                    s.alpha = 0;
                    UnityEngine.Object.Destroy(s.gameObject);
                }
            }
        }
        // Called once after every real cell has its background.
        SetAllCubePowerUnShadow();
    }
    
    /// <summary>
    /// Local centre of cell (x = row, y = column) inside the game panel: the column drives
    /// horizontal and the row drives vertical. With tiles 80 wide and 80 high, cell (2, 3) maps to
    /// (3*80+40, 2*80+40, -0.5) = (280, 200, -0.5).
    /// </summary>
    public Vector3 GetCubePosition(int x, int y) {
        return new Vector3(y * tileWidth + tileWidth / 2, x * tileHeight + tileHeight / 2, -0.5f);
    }
    
    /// <summary>
    /// World-space centre of a cell: the tile size is scaled by this object's localScale and offset
    /// from _gamePanel's world position. With tileWidth 80 and scale x 0.01, tileW is 0.8, so
    /// column 3 sits at panel x + 2.4 + 0.4.
    /// </summary>
    public Vector3 GetCubeWorldPosition(int x, int y) {

        float tileW = tileWidth * transform.localScale.x;
        float tileH = tileHeight * transform.localScale.y;
        return new Vector3(_gamePanel.transform.position.x + y * tileW + tileW / 2,
            _gamePanel.transform.position.y + x * tileH + tileH / 2,
            -0.5f);
    }
    
    /// <summary>
    /// Distance for one frame: the stored speed multiplied by Time.deltaTime.
    /// </summary>
    public float GetCubeMoveSpeed() {
        return _cubeMoveSpeed * Time.deltaTime;
    }
    
    /// <summary>
    /// Returned without the Time.deltaTime factor, so, unlike GetCubeMoveSpeed, it is not a
    /// per-frame amount.
    /// </summary>
    public float GetCubeFallSpeed() {
        return _cubeMoveSpeed ;
    }
    
    /// <summary>
    /// True when column yCo reaches the highest open row of the whole board. It records the highest
    /// row in that column that is neither wall nor fixed, defaulting to 0. Example: the column is
    /// open up to row 6 and GetToppestRow returns 8, so the result is false. A column with no open
    /// cell keeps 0 and passes only when the top open row is also 0.
    /// </summary>
    public bool CanTouchToppestRow(int yCo) {
        int maxRow = 0;
        for (int rCo = 0; rCo < row; rCo++) {
           
            if (!StageManager.GetInstance().BackgroundBlockWall(rCo, yCo) && !IsCubeFixed(rCo, yCo)) {
                maxRow = rCo;
            }
        }
        if (maxRow >= GetToppestRow()) return true;
        return false;
    }
    
    /// <summary>
    /// Scans from the top row downward and returns the first row holding any cell that is neither
    /// wall nor fixed; a board with no such cell yields 0.
    /// </summary>
    public int GetToppestRow() {
        for (int r = row - 1; r >= 0; r--) {
            for (int c = 0; c < colum; c++) {
                  
                if (!StageManager.GetInstance().BackgroundBlockWall(r, c) && !IsCubeFixed(r, c)) {
                    return r;
                }
            }
        }
        return 0;
    }
    
    /// <summary>
    /// Removes and destroys every cube whose row coordinate is row or higher, meaning it lies above
    /// the board.
    /// </summary>
    private void DestoryCubesAboveRow() {
        // Matches are collected first because removing from allCubes while a foreach is
        // enumerating it would make the ArrayList enumerator throw.
        ArrayList tempCubes = new ArrayList();
        foreach (GameObject obj in allCubes) {
            GameCube cubeScr = obj.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScr.GetCOX() >= row) {
                tempCubes.Add(obj);
            }
        }
        foreach (GameObject obj in tempCubes) {
            allCubes.Remove(obj);
            Destroy(obj);
        }
    }
    
    /// <summary>
    /// Scans the visible rows from the window start upward and calls FallOneLevel on every open,
    /// non-fixed cell that has no cube object and no cube already heading to it.
    /// </summary>
    private void CheckEmptyCubeAll() {
        for (int rCo = _currentWindowStartRow; rCo < row; rCo++) {
            for (int cCo = 0; cCo < colum; cCo++) {
                if (!StageManager.GetInstance().BackgroundBlockWall(rCo, cCo) && !IsCubeFixed(rCo, cCo) &&
                    !HaveCubeWithTarget(rCo, cCo) && _cubeData[rCo, cCo] == null) {
                    FallOneLevel(rCo, cCo);
                }
            }
        }
    }
    
    /// <summary>
    /// Moves at most one cube per call: the first empty cell, scanning from the window start
    /// upward, that has a wall directly above it pulls a cube diagonally down from row rCo + 1.
    /// Returns true when a slide started and false otherwise, including while the view window is
    /// moving.
    /// </summary>
    private bool CheckEmptyCubeSlide() {

        if (IsViewWindowMoving()) {
            return false;
        }
        
        int rCo = _currentWindowStartRow;
        for (; rCo < row; rCo++) {
            for (int cCo = 0; cCo < colum; cCo++) {
                // The empty cell must not be a wall, must have no cube object and no cube bound
                // for it, and the cell above must be a wall, so nothing can fall straight into it.
                if (!StageManager.GetInstance().BackgroundBlockWall(rCo, cCo) &&
                    !HaveCubeWithTarget(rCo, cCo) && _cubeData[rCo, cCo] == null &&
                    StageManager.GetInstance().BackgroundBlockWall(rCo + 1, cCo)) {
                    bool isLeft;
                    // Range(1, 3) returns 1 or 2, so each direction is tried first half the time.
                    if (UnityEngine.Random.Range(1, 3) == 1) {
                        isLeft = true;
                    }
                    else {
                        isLeft = false;
                    }
                    if (isLeft) {
                        // Example: empty cell (3, 4) under a wall at (4, 4) tries (4, 3) first and
                        // then (4, 5) when going left.
                        if (CubeValid(rCo + 1, cCo - 1)) {
                            GameCube cubeScript =
                                _cubeData[rCo + 1, cCo - 1].GetComponent(typeof(GameCube)) as GameCube;
                            // The donor takes the empty cell's coordinate and starts its move
                            // before its old slot is cleared.
                            cubeScript.SetGameCoordinate(rCo, cCo);
                            cubeScript.StartMove(1);
                            // The old slot is cleared only if it still refers to this cube, so an
                            // object that already took that slot is left in place.
                            if (_cubeData[rCo + 1, cCo - 1] != null &&
                                _cubeData[rCo + 1, cCo - 1].Equals(cubeScript.gameObject)) {
                                _cubeData[rCo + 1, cCo - 1] = null;
                                _data[rCo + 1, cCo - 1] = (int)CubeTypes.blank;
                            }
                            // The emptied donor cell is then refilled from above.
                            FallOneLevel(rCo + 1, cCo - 1);
                            return true;
                        }
                        else if (CubeValid(rCo + 1, cCo + 1)) {
                            // Mirror of the branch above, using the upper-right neighbour.
                            GameCube cubeScript =
                                _cubeData[rCo + 1, cCo + 1].GetComponent(typeof(GameCube)) as GameCube;
                            cubeScript.SetGameCoordinate(rCo, cCo);
                            cubeScript.StartMove(1);
                            if (_cubeData[rCo + 1, cCo + 1] != null &&
                                _cubeData[rCo + 1, cCo + 1].Equals(cubeScript.gameObject)) {
                                _cubeData[rCo + 1, cCo + 1] = null;
                                _data[rCo + 1, cCo + 1] = (int)CubeTypes.blank;
                            }
                            FallOneLevel(rCo + 1, cCo + 1);
                            return true;
                        }
                    }
                    else {
                        // The right-first order: upper-right neighbour first, then upper-left.
                        if (CubeValid(rCo + 1, cCo + 1)) {
                            GameCube cubeScript =
                                _cubeData[rCo + 1, cCo + 1].GetComponent(typeof(GameCube)) as GameCube;
                            cubeScript.SetGameCoordinate(rCo, cCo);
                            cubeScript.StartMove(1);
                            if (_cubeData[rCo + 1, cCo + 1] != null &&
                                _cubeData[rCo + 1, cCo + 1].Equals(cubeScript.gameObject)) {
                                _cubeData[rCo + 1, cCo + 1] = null;
                                _data[rCo + 1, cCo + 1] = (int)CubeTypes.blank;
                            }
                            FallOneLevel(rCo + 1, cCo + 1);
                            return true;
                        }
                        else if (CubeValid(rCo + 1, cCo - 1)) {
                            // Same steps as the other branches, using the upper-left neighbour.
                            GameCube cubeScript =
                                _cubeData[rCo + 1, cCo - 1].GetComponent(typeof(GameCube)) as GameCube;
                            cubeScript.SetGameCoordinate(rCo, cCo);
                            cubeScript.StartMove(1);
                            if (_cubeData[rCo + 1, cCo - 1] != null &&
                                _cubeData[rCo + 1, cCo - 1].Equals(cubeScript.gameObject)) {
                                _cubeData[rCo + 1, cCo - 1] = null;
                                _data[rCo + 1, cCo - 1] = (int)CubeTypes.blank;
                    
                            }
                            FallOneLevel(rCo + 1, cCo - 1);
                            return true;
                        }
                    }
                }
            }
        }
        
        // No open cell under a wall had a valid diagonal donor.
        return false;
    }
    
    public void CheckDisappearAfterBossAttack() {
    }
    
    /// <summary>
    /// A cell is usable only when its row is in [_currentWindowStartRow, row), its column is in [0,
    /// colum), and it is neither a wall nor fixed. Rows below the visible window count as invalid.
    /// </summary>
    private bool IsValidXY(int xCo, int yCo) {
        if (xCo < _currentWindowStartRow || xCo >= row) {
            return false;
        }
        if (yCo < 0 || yCo >= colum) {
            return false;
        }
        if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo)) {
            return false;
        }
        if (IsCubeFixed(xCo, yCo)) {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Calls OutputUpdate on every cube in allCubes.
    /// </summary>
    private void SyncCubeDatas() {
        foreach (GameObject obj in allCubes) {
            GameCube script = obj.GetComponent(typeof(GameCube)) as GameCube;
            script.OutputUpdate();
        }
    }
    
    /// <summary>
    /// Same bounds, wall and fixed checks as IsValidXY, and additionally the cell must hold a cube
    /// that is not non-draggable.
    /// </summary>
    private bool CheckFruitCanMoveTo(int xCo, int yCo) {
        if (xCo < _currentWindowStartRow || xCo >= row) {
            return false;
        }
        if (yCo < 0 || yCo >= colum) {
            return false;
        }
        if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo) ||
            IsCubeFixed(xCo, yCo)) {
            return false;
        }

        if (_cubeData[xCo, yCo] == null) {
            return false;
        }
        GameCube script = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (script.IsNonDraggableCube()) {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Swaps fruitObj with the cube at (xCo, yCo): the target cube moves to the fruit's current
    /// coordinate and the fruit moves to the target's, both with a slow move. It repeats the checks
    /// of CheckFruitCanMoveTo, so an invalid target silently does nothing.
    /// </summary>
    private void MoveFruitsTo(GameObject fruitObj, int xCo, int yCo) {
        
        if (xCo < _currentWindowStartRow || xCo >= row) {
            return;
        }
        if (yCo < 0 || yCo >= colum) {
            return;
        }
        if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo) ||
            IsCubeFixed(xCo, yCo)) {
            return;
        }

        if (_cubeData[xCo, yCo] == null) {
            return;
        }
        GameCube script = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (script.IsNonDraggableCube()) {
            return;
        }
        // The target's coordinates come from its script rather than from xCo and yCo.
        int cubeOldCoX = script.GetCOX();
        int cubeOldCoY = script.GetCOY();
        GameCube fruitScript = fruitObj.GetComponent(typeof(GameCube)) as GameCube;
        int newCoX = fruitScript.GetCOX();
        int newCoY = fruitScript.GetCOY();

        // A fruit whose TrappedType is 2 stays put, and the target cube is not moved either.
        if (fruitScript.TrappedType == 2) {

            return;
        }

        // Both cubes get new coordinates before their moves start, and nothing writes _cubeData
        // here.
        script.SetGameCoordinate(newCoX, newCoY);
        script.StartMoveSlow();

        fruitScript.SetGameCoordinate(cubeOldCoX, cubeOldCoY);
        fruitScript.StartMoveSlow();
    }
    
    /// <summary>
    /// Plain wrapper over _bugDestroyed.
    /// </summary>
    public bool BugDestroyed {
        get { return _bugDestroyed; }
        set { _bugDestroyed = value; }
    }
    /// <summary>
    /// Copies a bug from source (xCo, yCo) onto target (tX, tY); both must lie in the visible rows
    /// and valid columns, otherwise it returns false. An empty target receives a new bugDuplicated
    /// cube, while an occupied one is converted in place. Returns true only when a cube was created
    /// or converted.
    /// </summary>
    public bool BugDuplicateToCube(int xCo, int yCo, int tX, int tY) {
        if (xCo < _currentWindowStartRow || xCo >= row) {
            return false;
        }
        if (yCo < 0 || yCo >= colum) {
            return false;
        }
        if (tX < _currentWindowStartRow || tX >= row) {
            return false;
        }
        if (tY < 0 || tY >= colum) {
            return false;
        }

        // On arrow-frame cells the target is refused whenever any cube in allCubes already claims
        // that coordinate, found by a linear scan of all cubes.
        if (StageManager.GetInstance().BackgroundFrameArrowAll(tX, tY)) {
            foreach (GameObject obj in allCubes) {
                GameCube cubeScript = obj.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.GetCOX() == tX && cubeScript.GetCOY() == tY) {
                    return false;
                }
            }
        }

        if (_cubeData[tX, tY] == null) {
             
            // An empty target still needs blank data, no wall, and no mushroom, foam, fixed foam
            // or hat.
            if (_data[tX, tY] == (int) CubeTypes.blank && 
                !StageManager.GetInstance().BackgroundBlockWall(tX, tY) &&
                !IsCubeMushroom(tX, tY) && !IsCubeFoam(tX,tY) && !IsCubeFoamFix(tX,tY) && !IsCubeHat(tX,tY)) {
              

                // The new cube starts at the source cell's position but is bound to the target
                // coordinate, so the slow move carries it visibly from source to target.
                GameObject obj = (GameObject)Instantiate(cubePrefab);
                obj.transform.parent = _gamePanel.transform;
                obj.transform.localScale = new Vector3(1, 1, 1);

                GameCube script = obj.GetComponent(typeof(GameCube)) as GameCube; 
                script.transform.localPosition = GetCubePosition(xCo, yCo);
                script.SetGameCoordinate(tX, tY);
                script.SetCubeType((int) CubeTypes.bugDuplicated, false);
                script.StartMoveSlow();
                allCubes.Add(obj);
                // Other systems are told about the new cube only after it is already in allCubes.
                NotifyCubeBirth(obj, (int) CubeTypes.bugDuplicated, tX, tY);
                return true;
                
            }
            return false;
        }
        else {

            // An occupied target is refused when it cannot take a bug copy or is busy moving,
            // being destroyed or falling.
            GameCube script = _cubeData[tX, tY].GetComponent(typeof(GameCube)) as GameCube;
            if (script.IsNonBugCanDuplicateCube()) {
                return false;
            }

            if (script.IsMoving() || script.IsDestroying() || script.IsFalling()) {
                return false;
            }
            // The existing cube jumps to the source position and keeps its own coordinate, so the
            // slow move brings it back into its cell as a bug copy.
            script.transform.localPosition = GetCubePosition(xCo, yCo);
            script.SetCubeType((int) CubeTypes.bugDuplicated, false);
            script.StartMoveSlow();
            return true;
        }
    }
    
    /// <summary>
    /// Applies a bomb of type bType to the 3x3 block around (xCo, yCo), skipping cells outside the
    /// visible window. Only cells with a non-negative reflected type and a script are touched.
    /// Whatever happens, NotifyPendingCheckIfCanSwitch runs once at the end.
    /// </summary>
    public void NotifyBombAt(int xCo, int yCo, int bType, GameCube cubeScript) {
        int r  = 0;
        for (int cXCo = xCo - 1; cXCo <= xCo + 1; cXCo++) {
            for (int cYCo = yCo - 1; cYCo <= yCo + 1; cYCo++) {
                // The row limit here is the window's end (_currentWindowStartRow +
                // VIEW_WINDOW_SIZE_ROW), not row. Example: bomb at (5, 0) with window start 3 and
                // window size 9 covers rows 4 to 6 and columns 0 to 1, which is 6 cells.
                if (cXCo < _currentWindowStartRow || cXCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW) {
                    continue;
                }
                if (cYCo < 0 || cYCo >= colum) {
                    continue;
                }

                if (cubesTypeReflection[cXCo, cYCo] >= 0 &&
                    cubesScriptReflection[cXCo, cYCo] != null) {
                    // A bType that matches none of the cases leaves the cell unchanged.
                    switch (bType) {
                        // Untrapped cubes whose type falls between ruby and amber turn into bug
                        // copies; ice is excluded even when its value lies inside that range. The
                        // change is reported through the no-check notifier.
                        case (int) CubeTypes.bombV:
                            if (cubesScriptReflection[cXCo, cYCo]
                                    .GetCubeType() >= (int) CubeTypes.ruby &&
                                cubesScriptReflection[cXCo, cYCo].GetCubeType() <= (int) CubeTypes.amber &&
                                cubesScriptReflection[cXCo, cYCo].GetCubeType() != (int) CubeTypes.ice
                                && !cubesScriptReflection[cXCo, cYCo].Trapped) {
                                cubesScriptReflection[cXCo, cYCo]
                                    .SetCubeType((int) CubeTypes.bugDuplicated, false);

                                NotifyCubeTypeChangedNoCheck(cXCo, cYCo, (int) CubeTypes.bugDuplicated,
                                    cubesScriptReflection[cXCo, cYCo]);
                            }
                            break;
                        // Untrapped cubes of any type get a chain variant selected by r.
                        case (int) CubeTypes.chain:
                            if (!cubesScriptReflection[cXCo, cYCo].Trapped
                                ) {
                                r = UnityEngine.Random.Range(1, 2);
                                switch (r) {
                                    case 1:
                                        cubesScriptReflection[cXCo, cYCo].EnableChain1();
                                        break;
                                    case 2:
                                        cubesScriptReflection[cXCo, cYCo].EnableChain2();
                                        break;
                                    case 3:
                                        cubesScriptReflection[cXCo, cYCo].EnableChain3();
                                        break;
                                    case 4:
                                        cubesScriptReflection[cXCo, cYCo].EnableChain4();
                                        break;
                                    case 5:
                                        cubesScriptReflection[cXCo, cYCo].EnableChain5();
                                        break;
                                    default: break;
                                }
                            }
                            break;
                        // Untrapped cubes get a cloud-chain variant selected by r.
                        case (int) CubeTypes.chainCloud:
                            if (!cubesScriptReflection[cXCo, cYCo].Trapped
                                ) {
                                r = UnityEngine.Random.Range(1, 2);
                                switch (r) {
                                    case 1:
                                        cubesScriptReflection[cXCo, cYCo].EnableChainCloud1();
                                        break;
                                    case 2:
                                        cubesScriptReflection[cXCo, cYCo].EnableChainCloud2();
                                        break;
                                    case 3:
                                        cubesScriptReflection[cXCo, cYCo].EnableChainCloud3();
                                        break;
                                    default: break;
                                }
                            }
                            break;
                        // Same gem filter as bombV; the cube becomes a trapped variant selected by
                        // r with OutputNum set to 1, and the notifier receives the type read back
                        // after the change.
                        case (int) CubeTypes.bombTrapped:
                            if (cubesScriptReflection[cXCo, cYCo]
                                    .GetCubeType() >= (int) CubeTypes.ruby &&
                                cubesScriptReflection[cXCo, cYCo].GetCubeType() <= (int) CubeTypes.amber &&
                                cubesScriptReflection[cXCo, cYCo].GetCubeType() != (int) CubeTypes.ice
                                && !cubesScriptReflection[cXCo, cYCo].Trapped) {
                                r = UnityEngine.Random.Range(1, 2);
                                switch (r) {
                                    case 1:
                                        cubesScriptReflection[cXCo, cYCo].SetCubeType((int) CubeTypes.trapped, false);
                                        cubesScriptReflection[cXCo, cYCo].OutputNum = 1;
                                        break;
                                    case 2:
                                        cubesScriptReflection[cXCo, cYCo]
                                            .SetCubeType((int) CubeTypes.trappedClip, false);
                                        cubesScriptReflection[cXCo, cYCo].OutputNum = 1;
                                        break;
                                    case 3:
                                        cubesScriptReflection[cXCo, cYCo].SetCubeType((int) CubeTypes.trappedHoney, false);
                                        cubesScriptReflection[cXCo, cYCo].OutputNum = 1;
                                        break;
                                    case 4:
                                        cubesScriptReflection[cXCo, cYCo].SetCubeType((int) CubeTypes.trappedLock, false);
                                        cubesScriptReflection[cXCo, cYCo].OutputNum = 1;
                                        break;
                                    case 5:
                                        cubesScriptReflection[cXCo, cYCo]
                                            .SetCubeType((int) CubeTypes.trappedSpring, false);
                                        cubesScriptReflection[cXCo, cYCo].OutputNum = 1;
                                        break;
                                }

                                NotifyCubeTypeChangedNoCheck(cXCo, cYCo, cubesScriptReflection[cXCo, cYCo].GetCubeType(),
                                    cubesScriptReflection[cXCo, cYCo]);
                            }
                            break;
                    }
                }
            }
        }
        // Runs once after the whole neighbourhood is processed, even when no cell changed.
        NotifyPendingCheckIfCanSwitch();
    }
    /// <summary>
    /// Plain wrapper over _cubeArrowMovingNum.
    /// </summary>
    public int CubeArrowMovingNum {
        get { return _cubeArrowMovingNum; }
        set { _cubeArrowMovingNum = value; }
    }
    /// <summary>
    /// True while the arrow-moving counter is above zero.
    /// </summary>
    public bool IsCubeArrowMoving() {
        return _cubeArrowMovingNum > 0 ;
    }
}
