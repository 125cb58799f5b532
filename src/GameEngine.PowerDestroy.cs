/*
 * Plays the two fish power effects and provides the grid-cell helpers that powers, boosters and
 * attacks use to destroy, freeze or re-register cubes, plus counters for effects still in flight.
 * Each public Invoke method copies its coordinates into the shared fpx/fpy fields and starts a
 * coroutine by name. That coroutine reads them back into locals on its first step, spawns effect
 * prefabs under _powerPanel between timed waits, and raises fishPowerDisplayCount for its whole
 * run. The cell helpers ignore rows outside the visible window [_currentWindowStartRow,
 * _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW) and columns outside [0, colum). The LastPox
 * helpers mark backgroundBlockDestroyFlag so a cell is hit once until ResetBackgroundBlockFlags
 * clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using START3;

using Random = UnityEngine.Random;

public partial class GameEngine : MonoBehaviour {

    /// <summary>
    /// Stores the ten coordinates in the shared fpx/fpy fields, because a coroutine started by name
    /// cannot take this many arguments. The coroutine picks them up on its first step.
    /// </summary>
    public void InvokeFishPowerCrossAt(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4, int x5, int y5){
        fpx1 = x1;
        fpx2 = x2;
        fpx3 = x3;
        fpx4 = x4;
        fpx5 = x5;
        fpy1 = y1;
        fpy2 = y2;
        fpy3 = y3;
        fpy4 = y4;
        fpy5 = y5;
        // Unity runs a coroutine started this way up to its first yield before StartCoroutine
        // returns. The coroutine therefore copies the fields into locals before any later Invoke
        // call can overwrite them.
        StartCoroutine("InvokeFishPowerCrossAtCo");
    }

    IEnumerator InvokeFishPowerCrossAtCo(){
                
        // Locals are needed because the coroutine resumes across several frames, and the shared
        // fields may hold another call's coordinates by then.
        int x1 = fpx1;
        int x2 = fpx2;
        int x3 = fpx3;
        int x4 = fpx4;
        int x5 = fpx5;
        int y1 = fpy1;
        int y2 = fpy2;
        int y3 = fpy3;
        int y4 = fpy4;
        int y5 = fpy5;


        // The counter stays raised for the sum of the waits below, 0.08 + 0.08 + 0.1 + 0.12 + 0.3
        // = 0.68 s, and is lowered at the end. Overlapping cross effects each add one, so it
        // counts concurrent runs rather than acting as a flag.
        fishPowerDisplayCount++;
        
        GameObject fishPower;
        // A single marker effect is placed on the origin cell before the first wait.
        fishPower = Instantiate(fishPowerPrefab_4_1) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);

        yield return new WaitForSeconds(0.08f);
        // Each wave spawns five bubble and five line effects, all aimed at the origin cell through
        // SetTarget. With two waves 0.08 s apart, that is twenty homing objects. Their positions
        // are not set here; SetTarget gives them their destination.
        for (int i=0; i<5; i++){
            fishPower = Instantiate(fishPowerPrefab_4_2_2) as GameObject;
            fishPower.transform.parent = _powerPanel.transform;
            FishPower_4_2_2 bubbleScript = fishPower.GetComponent(typeof(FishPower_4_2_2)) as FishPower_4_2_2;
            bubbleScript.SetTarget(GetCubePosition(x1, y1));
        }
        for (int i=0; i<5; i++){
            fishPower = Instantiate(fishPowerPrefab_4_2_1) as GameObject;
            fishPower.transform.parent = _powerPanel.transform;
            FishPower_4_2_1 lineScript = fishPower.GetComponent(typeof(FishPower_4_2_1)) as FishPower_4_2_1;
            lineScript.SetTarget(GetCubePosition(x1, y1));
        }
        yield return new WaitForSeconds(0.08f);
        for (int i=0; i<5; i++){
            fishPower = Instantiate(fishPowerPrefab_4_2_2) as GameObject;
            fishPower.transform.parent = _powerPanel.transform;
            FishPower_4_2_2 bubbleScript = fishPower.GetComponent(typeof(FishPower_4_2_2)) as FishPower_4_2_2;
            bubbleScript.SetTarget(GetCubePosition(x1, y1));
        }
        for (int i=0; i<5; i++){
            fishPower = Instantiate(fishPowerPrefab_4_2_1) as GameObject;
            fishPower.transform.parent = _powerPanel.transform;
            FishPower_4_2_1 lineScript = fishPower.GetComponent(typeof(FishPower_4_2_1)) as FishPower_4_2_1;
            lineScript.SetTarget(GetCubePosition(x1, y1));
        }
        
        yield return new WaitForSeconds(0.1f);
        // A burst effect at the origin follows the second wave after 0.1 s. Then a 0.12 s pause
        // comes before any cube is touched.
        fishPower = Instantiate(fishPowerPrefab_c_1) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);

        yield return new WaitForSeconds(0.12f);

        int j = 0;
        GameCube cubeScript;
        // Sweeps the first index through every row of column y1, skipping the origin row x1. The
        // loop at 96 sweeps the second index through every column of row x1, skipping y1. Together
        // they cover the cross, with the origin excluded. For example, on a 9×9 board with origin
        // (4,4), at most 8 + 8 = 16 cells are examined.
        for (j = 0; j < row; j++){
            if (j == x1){
                continue;
            }
            cubeScript = GetCubeScriptWithTarget(j, y1);
            // GetCubeScriptWithTarget may yield null for an empty cell, which is skipped. Only
            // cubes whose type StageManager reports as part of the gather set get a marker and an
            // OutputNum increment. Other cubes on the cross are left unchanged.
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType())){
                fishPower = Instantiate(fishPowerPrefab_4_1) as GameObject;
                fishPower.transform.parent = _powerPanel.transform;
                fishPower.transform.localPosition = GetCubePosition(j, y1);
                // OutputNum rises by one per cross, so a cube on two overlapping crosses is
                // incremented twice.
                cubeScript.OutputNum++;
            }
        }
        for (j = 0; j < colum; j++){
            if (j == y1){
                continue;
            }
            cubeScript = GetCubeScriptWithTarget(x1, j);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType())){
                fishPower = Instantiate(fishPowerPrefab_4_1) as GameObject;
                fishPower.transform.parent = _powerPanel.transform;
                fishPower.transform.localPosition = GetCubePosition(x1, j);
                // Same treatment as the row sweep, applied to cells along row x1.
                cubeScript.OutputNum++;
            }
        }
        
        // The final 0.3 s lets the spawned markers play before the counter is released.
        yield return new WaitForSeconds(0.3f);

        fishPowerDisplayCount--;

    }
    
    /// <summary>
    /// Same shared-field hand-off as the cross power. tt is also stored in disType and selects
    /// which cube type the coroutine will target.
    /// </summary>
    public void InvokeFishPower5At(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4, int x5, int y5, int tt){

        fpx1 = x1;
        fpx2 = x2;
        fpx3 = x3;
        fpx4 = x4;
        fpx5 = x5;
        fpy1 = y1;
        fpy2 = y2;
        fpy3 = y3;
        fpy4 = y4;
        fpy5 = y5;
        disType = tt;
        
        StartCoroutine("InvokeFishPower5AtCo");
    }
    
    IEnumerator InvokeFishPower5AtCo(){

        int x1 = fpx1;
        int x2 = fpx2;
        int x3 = fpx3;
        int x4 = fpx4;
        int x5 = fpx5;
        int y1 = fpy1;
        int y2 = fpy2;
        int y3 = fpy3;
        int y4 = fpy4;
        int y5 = fpy5;


        // The counter is held for 0.08 + 0.1 + 0.15 + 0.5 = 0.83 s of waits.
        fishPowerDisplayCount++;
        GameObject fishPower;
        
        // One marker goes on each of the five given cells, in the same frame.
        fishPower = Instantiate(fishPowerPrefab_4_1) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);

        fishPower = Instantiate(fishPowerPrefab_4_1) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x2, y2);
        
        fishPower = Instantiate(fishPowerPrefab_4_1) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x3, y3);
        
        fishPower = Instantiate(fishPowerPrefab_4_1) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x4, y4);

        fishPower = Instantiate(fishPowerPrefab_4_1) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x5, y5);

        yield return new WaitForSeconds(0.08f);

        // Two stacked effects at the first cell, 0.1 s apart, start the release; every bullet and
        // stick below also originates there.
        fishPower = Instantiate(fishPowerPrefab_5_1) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        

        yield return new WaitForSeconds(0.1f);
        fishPower = Instantiate(fishPowerPrefab_5_2) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        
        // Each cube whose type equals disType and whose row lies inside the visible window gets
        // one FishPower_5_4 bullet fired from (x1,y1) toward it. The five given cells are excluded
        // from targeting. With window start 3, rows 3 through 3 + VIEW_WINDOW_SIZE_ROW − 1
        // qualify. If no cube matches, no bullet is spawned and the coroutine continues.
        foreach (GameObject cube in allCubes){
            GameCube targetScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            if (targetScript.GetCubeType() != disType){
                continue;
            }
            if (targetScript.GetCOX() >= CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW){
                continue;;
            }
            if (targetScript.GetCOX() < CurrentWindowStartRow){
                continue;;
            }
            // These five checks compare current coordinates (GetCOX/GetCOY) against the given
            // cells.
            if (targetScript.GetCOX() == x1 && targetScript.GetCOY() == y1){
                continue;
            }
            if (targetScript.GetCOX() == x2 && targetScript.GetCOY() == y2){
                continue;
            }
            if (targetScript.GetCOX() == x3 && targetScript.GetCOY() == y3){
                continue;
            }
            if (targetScript.GetCOX() == x4 && targetScript.GetCOY() == y4){
                continue;
            }
            if (targetScript.GetCOX() == x5 && targetScript.GetCOY() == y5){
                continue;
            }
            
            fishPower = Instantiate(fishPowerPrefab_5_4) as GameObject;
            fishPower.transform.parent = _powerPanel.transform;
            fishPower.transform.localPosition = GetCubePosition(x1, y1);
            
            FishPower_5_4 bulletScript = fishPower.GetComponent(typeof(FishPower_5_4)) as FishPower_5_4;
            // The bullet receives the cube script itself rather than a position, so it can follow
            // that cube.
            bulletScript.SetTargetCube(targetScript);
        }
        yield return new WaitForSeconds(0.15f);

     
        // Twelve stick effects radiate from the first cell, all sharing start size, alpha step and
        // phase frames. Four long ones at 0, 90, 180 and 270 degrees grow to (340, 1200). Eight
        // short ones at the remaining 30-degree steps (30, 60, 120, 150, 210, 240, 300, 330) grow
        // to (200, 320).
        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        FishPower_5_3 stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        stickScript.SetEndSize(340, 1200);
        // The setters are called right after Instantiate, in the same frame, so the values are in
        // place before the effect's next update.
        stickScript.SetStartRotation(0);

        
        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        stickScript.SetEndSize(340, 1200);
        stickScript.SetStartRotation(90);


        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        stickScript.SetEndSize(340, 1200);
        stickScript.SetStartRotation(180);


        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        stickScript.SetEndSize(340, 1200);
        stickScript.SetStartRotation(270);
        

        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        // From here on, the sticks use the smaller end size for the diagonal-like angles.
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(30);


        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(60);
        
        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(120);
        

        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(150);


        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(210);
        
        
        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(240);
        
        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(300);
        

        fishPower  = Instantiate(fishPowerPrefab_5_3) as GameObject;
        fishPower.transform.parent = _powerPanel.transform;
        fishPower.transform.localPosition = GetCubePosition(x1, y1);
        
        stickScript = fishPower.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(21, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(10, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(330);


        // A 0.5 s wait lets the sticks and bullets play out before the display counter drops.
        yield return new WaitForSeconds(0.5f);

        fishPowerDisplayCount--;

    }

    /// <summary>
    /// This property is a plain accessor on fishPower5BulletNum, with no range check; callers set
    /// and read the bullet count directly.
    /// </summary>
    public int FishPower5BulletNum{
        set{
            fishPower5BulletNum = value;
        }
        get{
            return fishPower5BulletNum;
        }
    }
    
    /// <summary>
    /// Spawns a marker at the hit cube's own local position rather than at a computed grid
    /// position, so it appears where the cube currently is. A null cube is ignored.
    /// </summary>
    public void NotifyFishPower5CrushAt(GameCube tScript){
        if (tScript != null){
            GameObject ffish = Instantiate(fishPowerPrefab_4_1) as GameObject;
            ffish.transform.parent = _powerPanel.transform;
            ffish.transform.localPosition = tScript.transform.localPosition;
        }
    }

    /// <summary>
    /// Clears the three per-cell destroy flags for every row×colum cell and resets every cube's
    /// destroyed-state flags. It also sets PowerFruitsLiveOneStepFlag on every cube. Until this
    /// runs, the LastPox helpers refuse cells already marked.
    /// </summary>
    public void ResetBackgroundBlockFlags(){
        for (int i = 0; i < row; i++){
            for (int j = 0; j < colum; j++){
                backgroundBlockDestroyFlag[i, j] = false;
                _backgroundFrameBorderRightDestroyFlag[i, j] = false;
                _backgroundFrameBorderBottomDestroyFlag[i, j] = false;
            }
        }
        
        // Two separate passes over allCubes leave every cube with the same final flag values that
        // a single pass would.
        GameCube cubeScript;
        foreach (GameObject cube in allCubes){
            cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            cubeScript.PowerFruitsLiveOneStepFlag = true;
        }
        foreach (GameObject cube in allCubes){
            cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            cubeScript.HaveDestroyedByPower = false;
            cubeScript.HaveDestroyedBySuperPower = false;
            cubeScript.HaveDestroyed = false;
        }    
    }
    
    /// <summary>
    /// Destroys at most one cube: the first one in allCubes whose previous position
    /// (GetPrevX/GetPrevY) equals the cell. Cells outside the visible window or column range are
    /// ignored.
    /// </summary>
    public void DestroyCubeByBooster(int xCo, int yCo){
        if (xCo < _currentWindowStartRow){
            return;
        }
        
        if (xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW){
            return;
        }
        
        if (yCo < 0){
            return;
        }
        if (yCo >= colum){
            return;
        }
        
        GameCube cubeScript;
        foreach (GameObject cube in allCubes){
            cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;

            // The wall test depends only on the cell, so on a wall cell every iteration continues
            // and nothing is destroyed.
            if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo)){
                continue;
            }
            // The cell's backgroundBlockDestroyFlag is read here but not set, so repeated booster
            // hits on one cell each destroy a cube.
            if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo && backgroundBlockDestroyFlag[xCo, yCo] == false){
                // A power cube triggers a splash at its current coordinates before it is removed.
                if (cubeScript.IsPowerCube()){
                    NotifySplashAt(cubeScript.GetCOX(), cubeScript.GetCOY());
                }
                cubeScript.DestroyMeByPower(false);
                // destroyingTime is stamped with the wall-clock time of this destruction.
                destroyingTime = DateTime.Now;                
                break;
            }
        }        
    }

    public void InvokeBearAttack(int xCo, int yCo){
        // Random.Range with integer bounds excludes the maximum, so r is 1–4, each with
        // probability 1/4. The outcomes are: 1, ice column at (xCo,yCo); 2, ice column at
        // (xCo,yCo+1); 3, ice row at (xCo,yCo); 4, ice row at (xCo+1,yCo).
        int r = Random.Range(1, 5);
        switch(r){
        case 1:
            InvokeIceColumPowerAt(xCo, yCo);
            break;
        case 2:
            InvokeIceColumPowerAt(xCo, yCo + 1);
            break;
        case 3:
            InvokeIceRowPowerAt(xCo, yCo);
            break;
        default:
            InvokeIceRowPowerAt(xCo + 1, yCo);
            break;
        }
        // PowerLast(0.1f) runs after whichever ice power was chosen.
        PowerLast(0.1f);
    }
    
    /// <summary>
    /// Enables a chain on the first cube whose last position is the cell, skipping cubes for which
    /// IsNonCanEnableChainCube is true. The cell is then marked so later calls on it return early
    /// until the flags are reset. If no cube matches, the cell stays unmarked.
    /// </summary>
    public void ChangeCubeToIceWithLastPox(int xCo, int yCo){

        if (xCo < _currentWindowStartRow){
            return;
        }
        
        if (xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW){
            return;
        }
        
        if (yCo < 0){
            return;
        }
        if (yCo >= colum){
            return;
        }
        if (backgroundBlockDestroyFlag[xCo, yCo]){
            return;
        }
        GameCube targetScript;
        foreach (GameObject cube in allCubes){
            targetScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            if(targetScript.IsNonCanEnableChainCube()){
                continue;
            }
            if (targetScript.GetLastX() == xCo && targetScript.GetLastY() == yCo){
                int r = UnityEngine.Random.Range(1, 7);
                if(r <= 3){
                    targetScript.EnableChain1();
                }
                else if(r <= 5){
                    targetScript.EnableChain1();
                }
                else {
                    targetScript.EnableChain1();
                }
                backgroundBlockDestroyFlag[xCo, yCo] = true;
                return;
            }
        }        
    }

    /// <summary>
    /// Destroys the first cube whose last position is the cell and marks the cell. It returns that
    /// cube's IsNonCanStopPowerCubes result. Every path with no hit returns false: outside the
    /// window, a cell already marked, or no matching cube.
    /// </summary>
    public bool DestroyCubeWithLastPox(int xCo, int yCo){

        if (xCo < _currentWindowStartRow){
            return false;
        }
        
        if (xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW){
            return false;
        }
        
        if (yCo < 0){
            return false;
        }
        if (yCo >= colum){
            return false;
        }     
        if (backgroundBlockDestroyFlag[xCo, yCo]){
            return false;
        }
        GameCube targetScript;
        foreach (GameObject cube in allCubes){
            targetScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            if (targetScript.GetLastX() == xCo && targetScript.GetLastY() == yCo){
                targetScript.ShowDestroyStarParticle();
                // The power hit effect is shown only when IsNonShouldDisplayPowerHitEffect returns
                // true, and always before DestroyMeByPower runs.
                if(targetScript.IsNonShouldDisplayPowerHitEffect()){
                    targetScript.DisplayPowerHitEffect();
                }
                targetScript.DestroyMeByPower(false);
                backgroundBlockDestroyFlag[xCo, yCo] = true;
                if(targetScript.IsNonCanStopPowerCubes()){
                    return true;
                }else{
                    return false;
                }
            }
        }
        return false;

    }
    /// <summary>
    /// Works like DestroyCubeWithLastPox but without the hit effect. It reports the destroyed
    /// cube's IsNonRocketPowerObstacle value instead, and returns false whenever nothing is hit.
    /// </summary>
    public bool DestroyCubeWithLastPosPowerDisappear(int xCo, int yCo){

        if (xCo < _currentWindowStartRow){
            return false;
        }
        
        if (xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW){
            return false;
        }
        
        if (yCo < 0){
            return false;
        }
        if (yCo >= colum){
            return false;
        }
        if (backgroundBlockDestroyFlag[xCo, yCo]){
            return false;
        }
        
        GameCube targetScript;
        foreach (GameObject cube in allCubes){
            targetScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            if (targetScript.GetLastX() == xCo && targetScript.GetLastY() == yCo){
                targetScript.ShowDestroyStarParticle();
                targetScript.DestroyMeByPower(false);
                backgroundBlockDestroyFlag[xCo, yCo] = true;
                return targetScript.IsNonRocketPowerObstacle();
            }
        }
        
        return false;       
    }
    
    /// <summary>
    /// Reads the cell straight from the reflection grids instead of scanning allCubes. A negative
    /// type or a null script means there is nothing to destroy. No backgroundBlockDestroyFlag is
    /// consulted here.
    /// </summary>
    public void DestroyCubeByPower(int xCo, int yCo){

        if (xCo < _currentWindowStartRow){
            return;
        }
        
        if (xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW){
            return;
        }
        
        if (yCo < 0){
            return;
        }
        if (yCo >= colum){
            return;
        }
        
        if (cubesTypeReflection[xCo, yCo] >= 0 && cubesScriptReflection[xCo, yCo] != null){
            
            // The cube is destroyed only when its GetLastX equals xCo and its GetCOY equals yCo.
            // The IsDestroying guard keeps a cube already going away from being destroyed twice.
            if (cubesScriptReflection[xCo, yCo].GetLastX() == xCo  && 
                cubesScriptReflection[xCo, yCo].GetCOY() == yCo){
                if (cubesScriptReflection[xCo, yCo].IsDestroying() == false){
                    cubesScriptReflection[xCo, yCo].DestroyMeByPower(false);
                }
            }
        }
    }
    
    /// <summary>
    /// Removes the cube at a visible cell immediately through DestroyMeIm, skipping cubes already
    /// destroying. No position match is required beyond the reflection grid entry.
    /// </summary>
    public void DestroyCubeIm(int xCo, int yCo){

        if (xCo < _currentWindowStartRow){
            return;
        }
        
        if (xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW){
            return;
        }
        
        if (yCo < 0){
            return;
        }
        if (yCo >= colum){
            return;
        }
        
        if (cubesTypeReflection[xCo, yCo] >= 0 && cubesScriptReflection[xCo, yCo] != null){

            if (cubesScriptReflection[xCo, yCo].IsDestroying() == false){
                cubesScriptReflection[xCo, yCo].DestroyMeIm();
                // NotifyCubeDestroyed runs after DestroyMeIm and reads the cube's current and last
                // coordinates and its GameObject from the same script.
                NotifyCubeDestroyed(cubesScriptReflection[xCo, yCo].GetCOX(), 
                    cubesScriptReflection[xCo, yCo].GetCOY(), 
                    cubesScriptReflection[xCo, yCo].gameObject, 
                    cubesScriptReflection[xCo, yCo].GetLastX(), 
                    cubesScriptReflection[xCo, yCo].GetLastY(), false);
            }
        }
    }
    
    /// <summary>
    /// Bounds are the full row×colum board, not the visible window. _data and _cubeData for the
    /// cell are overwritten with the given type and object.
    /// </summary>
    public void NotifyCubeReinitAtPosition(int xCo, int yCo, int t, GameObject cube){
        if (xCo < 0 || xCo >= row){
            return;
        }
        if (yCo < 0 || yCo >= colum){
            return;
        }
        
        _data[xCo, yCo] = t;
        _cubeData[xCo, yCo] = cube;
    }
    /// <summary>
    /// Records the new type in _data and forwards the change with the type the cube itself reports.
    /// Unlike NotifyCubeTypeChanged, it does not call CheckDisappear.
    /// </summary>
    public void NotifyCubeTypeChangedNoCheck(int xCo, int yCo, int t, GameCube cubeScript){
        if (xCo < 0 || xCo >= row){
            return;
        }
        if (yCo < 0 || yCo >= colum){
            return;
        }
       
        _data[xCo, yCo] = t;
        NotifyCubeTypeChange(xCo, yCo, cubeScript.gameObject, cubeScript.GetCubeType());       
    }
    /// <summary>
    /// Writes the same data as the no-check variant, then calls CheckDisappear on the cell after
    /// the type is updated.
    /// </summary>
    public void NotifyCubeTypeChanged(int xCo, int yCo, int t, GameCube cubeScript){
        
        if (xCo < 0 || xCo >= row){
            return;
        }
        if (yCo < 0 || yCo >= colum){
            return;
        }
       
        _data[xCo, yCo] = t;
        NotifyCubeTypeChange(xCo, yCo, cubeScript.gameObject, cubeScript.GetCubeType());
        CheckDisappear(xCo, yCo);
    }


    
    /// <summary>
    /// Fires the stored cube power once, then destroys its object; nothing happens while
    /// cubePowerObj is null.
    /// </summary>
    void NotifyCubePowerInvoked(){
        if (cubePowerObj != null){
            
            // _cubePower selects the pattern: 1 gives a row or column chosen by
            // _cubePower1Direction; 2 gives a full cross; 3 gives two crosses; 4 gives three
            // crosses along a diagonal. Any other value fires nothing, but the object is still
            // destroyed.
            switch(_cubePower){
                case 1:
                    if (_cubePower1Direction == 0){
                        InvokeRowPowerAt(_cubePowerX, _cubePowerY);
                    }else{
                        InvokeColumPowerAt(_cubePowerX, _cubePowerY);
                    }
                    break;
                case 2:
                    InvokeRowPowerAt(_cubePowerX, _cubePowerY);
                    InvokeColumPowerAt(_cubePowerX, _cubePowerY);
                    break;
                case 3:
                    InvokeRowPowerAt(_cubePowerX, _cubePowerY);
                    InvokeColumPowerAt(_cubePowerX, _cubePowerY);
                    // The second cross for pattern 3 is a diagonal neighbour whose indices stay at
                    // 0 or above. At (3,5) it is placed at (2,4); at (0,0) it is placed at (1,1).
                    if (_cubePowerX > 0){
                        if (_cubePowerY > 0){
                            InvokeRowPowerAt(_cubePowerX - 1, _cubePowerY - 1);
                            InvokeColumPowerAt(_cubePowerX - 1, _cubePowerY - 1);
                        }else{
                            InvokeRowPowerAt(_cubePowerX - 1, _cubePowerY + 1);
                            InvokeColumPowerAt(_cubePowerX - 1, _cubePowerY + 1);
                        }
                    }else {
                        if (_cubePowerY > 0){
                            InvokeRowPowerAt(_cubePowerX + 1, _cubePowerY - 1);
                            InvokeColumPowerAt(_cubePowerX + 1, _cubePowerY - 1);
                        }else{
                            InvokeRowPowerAt(_cubePowerX + 1, _cubePowerY + 1);
                            InvokeColumPowerAt(_cubePowerX + 1, _cubePowerY + 1);
                        }
                    }
                    break;
                case 4:
                    // Pattern 4 places crosses at (x−1,y−1), (x,y) and (x+1,y+1) with no index
                    // check of its own.
                    InvokeRowPowerAt(_cubePowerX - 1, _cubePowerY - 1);
                    InvokeColumPowerAt(_cubePowerX - 1, _cubePowerY - 1);
                    InvokeRowPowerAt(_cubePowerX, _cubePowerY);
                    InvokeColumPowerAt(_cubePowerX, _cubePowerY);
                    InvokeRowPowerAt(_cubePowerX + 1, _cubePowerY + 1);
                    InvokeColumPowerAt(_cubePowerX + 1, _cubePowerY + 1);
                    break;
            }
            // Destroying and nulling the object makes a second call a no-op until a new power
            // object is assigned.
            Destroy(cubePowerObj);
            cubePowerObj = null;
            // Rerolls the direction for the next pattern-1 power to 0 or 1, since the integer
            // upper bound is excluded.
            _cubePower1Direction = UnityEngine.Random.Range(0, 2);                        
        }
    }

    /// <summary>
    /// Plain accessors for in-flight effect counts. The matching Have...Flying checks treat only
    /// counts above zero as active, so a negative count reads as nothing flying.
    /// </summary>
    public Int32 EggFlyingNum{
        set{
            _eggFlyingNum = value;
        }
        get{
            return _eggFlyingNum;
        }
    }
    
    public Int32 FlyingBeansNum{
        set{
            _flyingBeansNum = value;
        }
        get{
            return _flyingBeansNum;
        }
    }
    public Int32 FlyingMudNum{
        set{
            _flyingMudNum = value;
        }
        get{
            return _flyingMudNum;
        }
    }
    public bool HaveBeansFlying(){
        return _flyingBeansNum > 0;
    }
    public Int32 FlyingHoneyNum{
        set{
            _flyingHoneyNum = value;
        }
        get{
            return _flyingHoneyNum;
        }
    }
    public bool HaveHoneyFlying(){
        return _flyingHoneyNum > 0;
    }

    public bool HaveEggFlying(){
        return _eggFlyingNum > 0;
    }

    public Int32 FlyingPropsNum{
        set{
            flyingPropsNum = value;
        }
        get{
            return flyingPropsNum;
        }
    }

    public bool HavePropsFlying(){
        return flyingPropsNum > 0;
    }
    /// <summary>
    /// The increment and decrement are unbounded; only balanced calls keep _powerGenNum meaningful.
    /// </summary>
    public void PowerGenNumIncrease(){
        _powerGenNum++;
    }
    public void PowerGenNumDecrease(){
        _powerGenNum--;
    }
    /// <summary>
    /// Each call adds one to _butterFlyPowerNum, with no limit.
    /// </summary>
    public void ButterFlyBulletBirth(){
        _butterFlyPowerNum++;
    }
}
