/*
 * Applies a match's hit to the obstacle cubes beside it. Each *WithTarget method finds the cube
 * for a cell through TargetCubeAt, checks that it is the kind it handles, and calls that kind's
 * destroy routine. A miss, an empty cell or the wrong kind does nothing. GrowUFOWithTarget starts
 * the lives count that UpdateUFOLives and CheckUFORevert later spend, and DestroyBugWithTarget
 * sets the flag CheckBugDuplicate reads. GrowHoneyRandom coats random fruits and then asks for the
 * switch check once.
 */
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// The cube a match next to (xCo, yCo) reaches, looked up as the other *WithTarget methods do:
    /// by previous cell in allCubes, or straight from the reflection grids.
    /// </summary>
    private GameCube TargetCubeAt(int xCo, int yCo)
    {
        // With reflection off, the match is the cube whose previous cell is (xCo, yCo). A cube
        // that has already left the cell it was matched from is still found. If two cubes share
        // that previous cell, the first one in allCubes wins.
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
                {
                    return cubeScript;
                }
            }
            return null;
        }
        // With reflection on, the bounds are checked before the grid is read, so a neighbour off
        // the board, such as column -1, returns null instead of throwing. A type of zero or below
        // also counts as no cube.
        if (xCo < 0 || xCo >= row || yCo < 0 || yCo >= colum || cubesTypeReflection[xCo, yCo] <= 0)
        {
            return null;
        }
        return cubesScriptReflection[xCo, yCo];
    }

    private void DestroyBugWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        // The flag is set only when a bug is actually hit, not when a match merely lands beside an
        // empty cell.
        if (cubeScript != null && cubeScript.IsBugCube())
        {
            // A bug hit this move stops this move's bug duplication.
            BugDestroyed = true;
            cubeScript.DestroyMeByPower(false);
        }
    }

    private void DestroyMushroomWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript != null && cubeScript.IsMushroomCube())
        {
            cubeScript.DestroyMeByPower(false);
        }
    }

    private void DestroyMuskWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        // Any musked cube takes this hit, whatever its own type. The musk check alone decides it,
        // unlike the kind checks in the methods around it.
        if (cubeScript != null && cubeScript.IsMusked())
        {
            cubeScript.DestroyMeMusk();
        }
    }

    // Only the cloud chain on a key (type 64) or a type 6 cube takes the hit.
    private void DestroyCloudKeyWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript != null && cubeScript.GetCubeType() == 64 && cubeScript.IsCloudChained())
        {
            cubeScript.DestroyMeByPower(false);
        }
    }

    private void DestroyCloudCube6WithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript != null && cubeScript.GetCubeType() == 6 && cubeScript.IsCloudChained())
        {
            cubeScript.DestroyMeByPower(false);
        }
    }

    private void GrowFlowerWithTarget(int xCo, int yCo, int cubeType)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        // Both tests must pass. A flower beside a match of a different cube type stays as it is.
        if (cubeScript != null && cubeScript.IsFlowerCube() && cubeScript.IsFlowerOfCubeType(cubeType))
        {
            cubeScript.DestroyMeByPower(false);
        }
    }

    /// <summary>
    /// A hidden UFO (750) shows itself (751) for UFO_LIVES moves; a shown one is hit.
    /// </summary>
    private void GrowUFOWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript == null)
        {
            return;
        }
        // A hidden UFO is not destroyed by this hit. It only changes to its shown type, so it
        // takes a second hit while shown to destroy it.
        if (cubeScript.IsUFOCube1())
        {
            cubeScript.SetCubeType(StageData.BACKGROUND_UFO_2, false);
            NotifyCubeTypeChangedNoCheck(cubeScript.GetCOX(), cubeScript.GetCOY(), StageData.BACKGROUND_UFO_2, cubeScript);
            // The count is set to UFO_LIVES (3) and UpdateUFOLives takes one per move, so it goes
            // 3, 2, 1, 0. After the third move, CheckUFORevert finds 0 and hides the UFO again.
            // Showing it again resets the count to 3.
            _ufoLives[cubeScript] = UFO_LIVES;
        }
        else if (cubeScript.IsUFOCube2())
        {
            cubeScript.DestroyMeByPower(false);
        }
    }

    private void GrowWasherWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript != null && cubeScript.IsWasherCube())
        {
            cubeScript.DestroyMeByPower(false);
        }
    }

    private void GrowEggyWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript != null && cubeScript.IsEggyCube())
        {
            cubeScript.DestroyMeByPower(false);
        }
    }

    private void GrowBallSpotWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript != null && cubeScript.IsBallSpotCube())
        {
            cubeScript.DestroyMeByPower(false);
        }
    }

    private void GrowEggyPotWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript != null && cubeScript.IsEggyPotCube())
        {
            cubeScript.DestroyMeByPower(false);
        }
    }

    private void GrowPumpkinWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript != null && cubeScript.IsPumpkinCube())
        {
            cubeScript.DestroyMeByPower(false);
        }
    }

    private void GrowHoneyPotWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript != null && cubeScript.IsHoneyPotCube())
        {
            cubeScript.DestroyMeByPower(false);
        }
    }

    // The 2x2 blocks take a neighbouring match as a normal-match hit; their part cells pass it to the base.
    public void GrowBowlingWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript != null && cubeScript.IsBowlingCubeAll())
        {
            cubeScript.DestroyMeBowling(true);
        }
    }

    public void GrowBearWithTarget(int xCo, int yCo)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        if (cubeScript != null && cubeScript.IsBearCubeAll())
        {
            cubeScript.DestroyMeBear(true);
        }
    }

    public void GrowPanWithTarget(int xCo, int yCo, int cubeType)
    {
        GameCube cubeScript = TargetCubeAt(xCo, yCo);
        // As with flowers, the pan must match the match's cube type. A pan of another type beside
        // the match is left untouched.
        if (cubeScript != null && cubeScript.IsPanCubeAll() && cubeScript.IsPanOfCubeType(cubeType))
        {
            cubeScript.DestroyMePan(true);
        }
    }

    /// <summary>
    /// A full honey pot coats three random fruits in honey, as GrowEggyRandom makes three picks.
    /// </summary>
    public void GrowHoneyRandom(int xCo, int yCo)
    {
        // These are three tries, not three coats. A null pick is skipped, and an already chained
        // pick is left as it is, so fewer than three fruits may gain honey.
        for (int i = 0; i < 3; i++)
        {
            int targeti;
            int targetj;
            GameObject target = GetARandomFruitForEggy(out targeti, out targetj);
            if (target == null)
            {
                continue;
            }
            GameCube cubeScript = target.GetComponent(typeof(GameCube)) as GameCube;
            if (!cubeScript.IsChained())
            {
                cubeScript.EnableChainHoney();
            }
        }
        // This runs once after all the picks, even when no fruit was coated.
        NotifyPendingCheckIfCanSwitch();
    }
}
