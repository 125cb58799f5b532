/*
 * Spawns the flying bullets the board launches from a source cell, in two families. The first
 * family (mud, pumpkin, piggy, ball, eggy) creates a bullet under the game panel at the source
 * cell's position and gives it a target. For mud the targets are the eligible cells in the 3x3
 * block around the source; for the others they are cells picked by random-pick helpers whose
 * indices go into cubesScriptReflection. Every launcher except the mud one adds one to the shared
 * FlyingBeansNum counter per bullet sent, and the piggy and ball launchers also flag the cube they
 * aim at. The second family reuses one gather-bullet prefab for collectible kinds. Each of these
 * returns at once unless the stage gathers that kind; otherwise it places the bullet at the cube's
 * world position, aims it at the first matching banner gather slot, picks a flight side from xCo
 * and swaps in a sprite.
 */
using System;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// 在一个位置周围生成泥土飞豆
    /// </summary>
    /// <param name="xCo">x轴坐标.</param>
    /// <param name="yCo">y轴坐标.</param>
    public void BirthPaoAround(int xCo, int yCo){
        // Walks the 3x3 block centred on the source, the source cell included, treating i as the
        // row and j as the column. Each cell that passes every filter below gets its own mud
        // bullet, so one call launches between zero and nine.
        for (int i = xCo - 1; i <= xCo + 1; i++)
        {
            for (int j = yCo - 1; j <= yCo + 1; j++)
            {
                // Rows outside the currently visible window are skipped, not just rows off the
                // board. Example: with _currentWindowStartRow 10 and a source in row 10, row 9 is
                // never targeted, so a source on the window's top edge reaches at most six cells.
                if (i < _currentWindowStartRow || i >= _currentWindowStartRow+VIEW_WINDOW_SIZE_ROW)
                    continue;
                // Columns must lie in 0 to colum-1, so a source in column 0 loses its left-hand
                // neighbours the same way.
                if (j < 0 || j >= colum)
                    continue;

                // Cells whose background is already all mud, or is a single wall, are not targets.
                if (StageManager.GetInstance().BackgroundMudAll(i, j) || StageManager.GetInstance().BackgroundWallSingle(i, j))
                    continue;

                // An empty cube slot is no obstacle and falls through to the background check;
                // only an occupied slot needs its GameCube inspected.
                if (_cubeData [i, j] == null) {

                } else {
                    // An occupied slot is expected to carry a GameCube component, since the result
                    // is used below without a null check.
                    GameCube gameCubeScript = _cubeData [i, j].GetComponent (typeof(GameCube)) as GameCube;

                    // A cube that reports IsNonMudTargetCube shields its cell from mud.
                    if (gameCubeScript.IsNonMudTargetCube ()) {
                        continue;
                    }
                }

                // The bullet's target is the background block object, so a cell without one has
                // nothing to hit and is skipped even after passing every other test.
                if (_backgroundBlockObjs[i,j] == null)
                    continue;

                MudBulletScript bulletScript;
                // Each bullet starts at the source cell, not at its target; the target cell is
                // only handed to the bullet's script.
                GameObject effect = (GameObject)UnityEngine.Object.Instantiate (mudBulletPrefab);
                // Parenting comes before setting localPosition, so the position from
                // GetCubePosition is taken in the game panel's space.
                effect.transform.parent = _gamePanel.transform;
				effect.transform.localPosition = GetCubePosition (xCo, yCo);
				// Reads back the position just set and lowers z by 10 while keeping x and y; every
				// launcher in this file applies the same offset.
				effect.transform.localPosition = new Vector3 (effect.transform.localPosition.x, effect.transform.localPosition.y, effect.transform.localPosition.z - 10);
                bulletScript = effect.GetComponent(typeof(MudBulletScript)) as MudBulletScript;
                bulletScript.SetBulletType((int)CubeType.MudBullet);
                // Both the target object and its grid coordinates are passed, and the coordinates
                // are those of the neighbour, not of the source.
                bulletScript.SetTargetCube(_backgroundBlockObjs[i, j]);
                bulletScript.SetTargetCo(i, j);
            }
        }
    }

    /// <summary>
    /// 随机找糖果的位置生成豆子
    /// </summary>
    /// <param name="xCo">x轴坐标.</param>
    /// <param name="yCo">y轴坐标.</param>
    public void GrowPumpkingRandom(int xCo, int yCo){
        // Makes four independent picks. A pick whose slot in cubesScriptReflection is null is
        // dropped and not retried, so between zero and four pumpkin bullets fly per call.
        for(int i = 0; i < 4; i++)
        {
			int targeti;
			int targetj;
            // The pick helper returns its cell through the out parameters. Those indices go
            // straight into cubesScriptReflection, so they must lie within its bounds.
            this.GetARandomFruitForBeans(out targeti, out targetj);
            if (cubesScriptReflection[targeti,targetj] == null)
                continue;
            PumpkinBulletScript bulletScript;
			GameObject effect = (GameObject)UnityEngine.Object.Instantiate (pumpkinBulletPrefab);
			effect.transform.parent = _gamePanel.transform;
			// Like the mud bullet, the pumpkin starts at the source cell and is only told which
			// cube to reach.
			effect.transform.localPosition = GetCubePosition (xCo, yCo);
			effect.transform.localPosition = new Vector3 (effect.transform.localPosition.x, effect.transform.localPosition.y, effect.transform.localPosition.z - 10);
			bulletScript = effect.GetComponent (typeof(PumpkinBulletScript)) as PumpkinBulletScript;
			bulletScript.SetBulletType ((int)CubeType.PumpkinBullet);
			bulletScript.SetTargetCube (cubesScriptReflection[targeti,targetj]);
            // The shared counter rises once per bullet actually launched, after the null check, so
            // a dropped pick leaves it unchanged.
            GetInstance().FlyingBeansNum += 1;
        }
    }

	/// <summary>
	/// Same steps as GrowPumpkingRandom with a single pick, so it launches zero or one pumpkin
	/// bullet and adds at most one to FlyingBeansNum.
	/// </summary>
	public void GrowOnePumpkingRandom(int xCo, int yCo){
		for(int i = 0; i < 1; i++)
		{
			int targeti;
			int targetj;
            this.GetARandomFruitForBeans(out targeti, out targetj);
			if (cubesScriptReflection[targeti,targetj] == null)
				continue;
			PumpkinBulletScript bulletScript;
			GameObject effect = (GameObject)UnityEngine.Object.Instantiate (pumpkinBulletPrefab);
			effect.transform.parent = _gamePanel.transform;
			effect.transform.localPosition = GetCubePosition (xCo, yCo);
			effect.transform.localPosition = new Vector3 (effect.transform.localPosition.x, effect.transform.localPosition.y, effect.transform.localPosition.z - 10);
			bulletScript = effect.GetComponent (typeof(PumpkinBulletScript)) as PumpkinBulletScript;
			bulletScript.SetBulletType ((int)CubeType.PumpkinBullet);
			bulletScript.SetTargetCube (cubesScriptReflection[targeti,targetj]);
            GetInstance().FlyingBeansNum += 1;
        }
	}

    /// <summary>
    /// 生成刺猪飞刺
    /// </summary>
    /// <returns>飞刺已经发出去了那么认为此方法调用成功，返回真，否则返回假</returns>
    /// <param name="xCo">x轴坐标.</param>
    /// <param name="yCo">y轴坐标.</param>
    public bool BirthPiggyRandom(int xCo, int yCo){
		int targeti;
		int targetj;
        // Only one pick is made, and unlike the looping launchers the outcome goes back to the
        // caller as the return value, so the caller decides whether to try again.
        this.GetARandomFruitForPiggy(out targeti, out targetj);
        // Fails without launching when the pick lands on an empty slot or on a cube already
        // flagged PiggyTarget. While that flag stays set, this method never aims a second spike at
        // the same cube.
        if (cubesScriptReflection[targeti, targetj] == null || cubesScriptReflection [targeti, targetj].PiggyTarget)
            return false;

        PiggyBulletScript bulletScript;
		GameObject effect = (GameObject)UnityEngine.Object.Instantiate (piggyBulletPrefab);
		effect.transform.parent = _gamePanel.transform;
		effect.transform.localPosition = GetCubePosition (xCo, yCo);
		effect.transform.localPosition = new Vector3 (effect.transform.localPosition.x, effect.transform.localPosition.y, effect.transform.localPosition.z - 10);
		bulletScript = effect.GetComponent (typeof(PiggyBulletScript)) as PiggyBulletScript;
		bulletScript.SetBulletType ((int)CubeType.PiggyBullet);
		bulletScript.SetTargetCube (cubesScriptReflection[targeti,targetj]);
		// The flag is set right after the bullet is aimed, so a later call that picks the same
		// cube returns false at the check above.
		cubesScriptReflection [targeti, targetj].PiggyTarget = true;
        // The counter is only touched on the success path; a false return leaves FlyingBeansNum as
        // it was.
        GetInstance().FlyingBeansNum += 1;
        return true;
    }

    /// <summary>
    /// Three picks, each of which may be dropped on a null slot, so zero to three ball bullets fly
    /// per call.
    /// </summary>
    public void GrowBallRandom(int xCo, int yCo) {
		for(int i = 0; i < 3; i++)
		{
			int targeti;
			int targetj;
            this.GetARandomFruitForBall(out targeti, out targetj);
			if (cubesScriptReflection[targeti,targetj] == null)
				continue;
			BallBulletScript bulletScript;
			GameObject effect = (GameObject)UnityEngine.Object.Instantiate (ballBulletPrefab);
			effect.transform.parent = _gamePanel.transform;
			effect.transform.localPosition = GetCubePosition (xCo, yCo);
			effect.transform.localPosition = new Vector3 (effect.transform.localPosition.x, effect.transform.localPosition.y, effect.transform.localPosition.z - 10);
			bulletScript = effect.GetComponent (typeof(BallBulletScript)) as BallBulletScript;
			bulletScript.SetBulletType ((int)CubeType.BallBullet);
			bulletScript.SetTargetCube (cubesScriptReflection[targeti,targetj]);
			// Every launched ball marks its target cube with BallTargetd; this method only writes
			// the flag.
			cubesScriptReflection [targeti, targetj].BallTargetd = true;
            GetInstance().FlyingBeansNum += 1;
        }
	}

	/// <summary>
	/// Single-pick form of GrowBallRandom: at most one ball bullet, one BallTargetd flag and one
	/// counter increment.
	/// </summary>
	public void GrowOneBallRandom(int xCo, int yCo) {
		for(int i = 0; i < 1; i++)
		{
			int targeti;
			int targetj;
            this.GetARandomFruitForBall(out targeti, out targetj);
			if (cubesScriptReflection[targeti,targetj] == null)
				continue;
			BallBulletScript bulletScript;
			GameObject effect = (GameObject)UnityEngine.Object.Instantiate (ballBulletPrefab);
			effect.transform.parent = _gamePanel.transform;
			effect.transform.localPosition = GetCubePosition (xCo, yCo);
			effect.transform.localPosition = new Vector3 (effect.transform.localPosition.x, effect.transform.localPosition.y, effect.transform.localPosition.z - 10);
			bulletScript = effect.GetComponent (typeof(BallBulletScript)) as BallBulletScript;
			bulletScript.SetBulletType ((int)CubeType.BallBullet);
			bulletScript.SetTargetCube (cubesScriptReflection[targeti,targetj]);
			cubesScriptReflection [targeti, targetj].BallTargetd = true;
            GetInstance().FlyingBeansNum += 1;
        }
	}

	/// <summary>
	/// Three picks through GetARandomFruitForEggy. No flag is placed on the target cube, and only
	/// the null-slot check filters picks.
	/// </summary>
	public void GrowEggyRandom(int xCo, int yCo) {
		for(int i = 0; i < 3; i++)
		{
			int targeti;
			int targetj;
            this.GetARandomFruitForEggy(out targeti, out targetj);
			if (cubesScriptReflection[targeti,targetj] == null)
				continue;
			EggyBulletScript bulletScript;
			GameObject effect = (GameObject)UnityEngine.Object.Instantiate (eggyBulletPrefab);
			effect.transform.parent = _gamePanel.transform;
			effect.transform.localPosition = GetCubePosition (xCo, yCo);
			effect.transform.localPosition = new Vector3 (effect.transform.localPosition.x, effect.transform.localPosition.y, effect.transform.localPosition.z - 10);
			bulletScript = effect.GetComponent (typeof(EggyBulletScript)) as EggyBulletScript;
			bulletScript.SetBulletType ((int)CubeType.EggyBullet);
			bulletScript.SetTargetCube (cubesScriptReflection[targeti,targetj]);
            GetInstance().FlyingBeansNum += 1;
        }
	}

	/// <summary>
	/// Single-pick form of GrowEggyRandom, launching zero or one eggy bullet.
	/// </summary>
	public void GrowOneEggyRandom(int xCo, int yCo) {
		for(int i = 0; i < 1; i++)
		{
			int targeti;
			int targetj;
            this.GetARandomFruitForEggy(out targeti, out targetj);
			if (cubesScriptReflection[targeti,targetj] == null)
				continue;
			EggyBulletScript bulletScript;
			GameObject effect = (GameObject)UnityEngine.Object.Instantiate (eggyBulletPrefab);
			effect.transform.parent = _gamePanel.transform;
			effect.transform.localPosition = GetCubePosition (xCo, yCo);
			effect.transform.localPosition = new Vector3 (effect.transform.localPosition.x, effect.transform.localPosition.y, effect.transform.localPosition.z - 10);
			bulletScript = effect.GetComponent (typeof(EggyBulletScript)) as EggyBulletScript;
			bulletScript.SetBulletType ((int)CubeType.EggyBullet);
			bulletScript.SetTargetCube (cubesScriptReflection[targeti,targetj]);
            GetInstance().FlyingBeansNum += 1;
        }
	}

    /// <summary>
    /// Launches count gather bullets for one collected candy. All of them start at the same world
    /// position and carry the sprite chosen by cType. When the stage does not gather candy, nothing
    /// is created.
    /// </summary>
    public void BirthCandyRandom(int xCo, int yCo, Vector3 cubePos, int count, int cType) {
        if (!StageManager.GetInstance().IsGatherCandy())
            return;

        //Gather the candy
        GatherCandyBulletScript gatherCandyScript;
        // A count of zero or less skips the loop, so no bullet is made.
        for(int i = 0; i < count; i++) {
            //Clone the prefab
            GameObject gatherCandy = (GameObject)UnityEngine.Object.Instantiate (gatherCandyBulletPrefab);

            // Gather bullets sit under the panel's parent rather than the panel itself. They are
            // placed in world space from cubePos instead of through GetCubePosition.
            gatherCandy.transform.parent = _gamePanel.transform.parent;
            gatherCandy.name = "GatherCandyBullet";

            // The world position is set first; the next line then edits the local position derived
            // from it, lowering z by 10.
            gatherCandy.transform.position = cubePos;
            gatherCandy.transform.localPosition = new Vector3 (gatherCandy.transform.localPosition.x, gatherCandy.transform.localPosition.y, gatherCandy.transform.localPosition.z - 10);
            // Unity keeps the world transform when the parent property is assigned, which can
            // change the local scale. Resetting it to 1 gives each bullet unit scale under its new
            // parent.
            gatherCandy.transform.localScale = new Vector3(1.0F, 1.0F, 1.0F);

            gatherCandyScript = gatherCandy.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
            // Slots 1 to 4 are checked in order, and the first whose gather type is candy becomes
            // the flight target. If no slot matches, targetTransform keeps whatever value the
            // prefab set.
            if (StageManager.GetInstance().GetGatherType(1) == (int)CubeType.CubeCandy)
                gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
            else if (StageManager.GetInstance().GetGatherType(2) == (int)CubeType.CubeCandy)
                gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
            else if (StageManager.GetInstance().GetGatherType(3) == (int)CubeType.CubeCandy)
                gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
            else if (StageManager.GetInstance().GetGatherType(4) == (int)CubeType.CubeCandy)
                gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
            // The direction block below depends only on xCo. Values below 4 set LeftFlag false,
            // values above 4 set it true, and exactly 4 is a coin flip, because integer
            // Random.Range(1,3) returns 1 or 2. Example: xCo 2 gives false and xCo 6 gives true.
            gatherCandyScript.cubeType = (int)CubeType.CubeCandy;

            //Set direction
            if (xCo < 4)
                gatherCandyScript.LeftFlag = false;
            else if (xCo == 4)
                gatherCandyScript.LeftFlag = (UnityEngine.Random.Range(1,3)==1);
            else
                gatherCandyScript.LeftFlag = true;

            // The prefab must have a child named s carrying a UISprite; this lookup has no
            // fallback. That sprite's name and depth are overwritten.
            UISprite v = ((UISprite)gatherCandy.transform.Find("s").GetComponent(typeof(UISprite))) as UISprite;
            // The sprite name appends cType to a fixed prefix, so cType 3 gives CandyBullet3.
            v.spriteName = ("CandyBullet" + cType.ToString());
            // Every gather bullet in this file sets this same depth of 200.
            v.depth = 200;
        }
    }
    /// <summary>
    /// Same steps as BirthCandyRandom for a single hat. It returns at once if the stage does not
    /// gather hats; otherwise one bullet flies from cubePos to the first banner slot whose gather
    /// type is the hat.
    /// </summary>
    public void BirthAHatRandom(int xCo, int yCo, Vector3 cubePos, int cType) {
        if (!StageManager.GetInstance().IsGatherHat())
            return;

        //Clone the prefab
        GameObject gatherCandy = (GameObject)UnityEngine.Object.Instantiate (gatherCandyBulletPrefab);

        gatherCandy.transform.parent = _gamePanel.transform.parent;
        gatherCandy.name = "GatherHatBullet";

        gatherCandy.transform.position = cubePos;
        gatherCandy.transform.localPosition = new Vector3 (gatherCandy.transform.localPosition.x, gatherCandy.transform.localPosition.y, gatherCandy.transform.localPosition.z - 10);
        gatherCandy.transform.localScale = new Vector3(1.0F, 1.0F, 1.0F);

        GatherCandyBulletScript gatherCandyScript = gatherCandy.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
        if (StageManager.GetInstance().GetGatherType(1) == (int)CubeType.CubeHat)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
        else if (StageManager.GetInstance().GetGatherType(2) == (int)CubeType.CubeHat)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
        else if (StageManager.GetInstance().GetGatherType(3) == (int)CubeType.CubeHat)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
        else if (StageManager.GetInstance().GetGatherType(4) == (int)CubeType.CubeHat)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
        // The bullet carries the hat cube type, whatever cType holds; cType only affects the
        // sprite below.
        gatherCandyScript.cubeType = (int)CubeType.CubeHat;

        //Set direction
        if (xCo < 4)
            gatherCandyScript.LeftFlag = false;
        else if (xCo == 4)
            gatherCandyScript.LeftFlag = (UnityEngine.Random.Range(1,3)==1);
        else
            gatherCandyScript.LeftFlag = true;

        UISprite v = ((UISprite)gatherCandy.transform.Find("s").GetComponent(typeof(UISprite))) as UISprite;
        // cType 0 selects the universal hat sprite. Any other value is placed in the name, so
        // cType 2 gives CubeHat_2Gather.
        if(cType == 0)
            v.spriteName = ("CubeHat_universal_Gather");
        else
            v.spriteName = ("CubeHat_" + cType.ToString() + "Gather");
        v.depth = 200;
    }

    /// <summary>
    /// A single gather bullet for a bowling piece, built the same way as the hat.
    /// </summary>
    public void BirthABowlingRandom(int xCo, int yCo, Vector3 cubePos) {
        if (!StageManager.GetInstance().IsGatherBowling())
            return;

        // Writes a debug log line on every call that gets past the stage check.
        Debug.Log("Gather a bowling!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");

        //Clone the prefab
        GameObject gatherCandy = (GameObject)UnityEngine.Object.Instantiate (gatherCandyBulletPrefab);

        gatherCandy.transform.parent = _gamePanel.transform.parent;
        gatherCandy.name = "GatherBowlingBullet";

        gatherCandy.transform.position = cubePos;
        gatherCandy.transform.localPosition = new Vector3 (gatherCandy.transform.localPosition.x, gatherCandy.transform.localPosition.y, gatherCandy.transform.localPosition.z - 10);
        gatherCandy.transform.localScale = new Vector3(1.0F, 1.0F, 1.0F);

        GatherCandyBulletScript gatherCandyScript = gatherCandy.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
        if (StageManager.GetInstance().GetGatherType(1) == (int)CubeType.CubeBowling)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
        else if (StageManager.GetInstance().GetGatherType(2) == (int)CubeType.CubeBowling)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
        else if (StageManager.GetInstance().GetGatherType(3) == (int)CubeType.CubeBowling)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
        else if (StageManager.GetInstance().GetGatherType(4) == (int)CubeType.CubeBowling)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
        gatherCandyScript.cubeType = (int)CubeType.CubeBowling;

        //Set direction
        if (xCo < 4)
            gatherCandyScript.LeftFlag = false;
        else if (xCo == 4)
            gatherCandyScript.LeftFlag = (UnityEngine.Random.Range(1,3)==1);
        else
            gatherCandyScript.LeftFlag = true;

        UISprite v = ((UISprite)gatherCandy.transform.Find("s").GetComponent(typeof(UISprite))) as UISprite;
        // The sprite name is fixed because no type argument is taken.
        v.spriteName = ("CubeBowling-Gather");
        v.depth = 200;
    }

    /// <summary>
    /// A single gather bullet for a pan, built the same way, with a fixed sprite.
    /// </summary>
    public void BirthAPanRandom(int xCo, int yCo, Vector3 cubePos) {
        if (!StageManager.GetInstance().IsGatherPan())
            return;

        //Clone the prefab
        GameObject gatherCandy = (GameObject)UnityEngine.Object.Instantiate (gatherCandyBulletPrefab);

        gatherCandy.transform.parent = _gamePanel.transform.parent;
        gatherCandy.name = "CubePanGather";

        gatherCandy.transform.position = cubePos;
        gatherCandy.transform.localPosition = new Vector3 (gatherCandy.transform.localPosition.x, gatherCandy.transform.localPosition.y, gatherCandy.transform.localPosition.z - 10);
        gatherCandy.transform.localScale = new Vector3(1.0F, 1.0F, 1.0F);

        GatherCandyBulletScript gatherCandyScript = gatherCandy.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
        if (StageManager.GetInstance().GetGatherType(1) == (int)CubeType.CubePan)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
        else if (StageManager.GetInstance().GetGatherType(2) == (int)CubeType.CubePan)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
        else if (StageManager.GetInstance().GetGatherType(3) == (int)CubeType.CubePan)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
        else if (StageManager.GetInstance().GetGatherType(4) == (int)CubeType.CubePan)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
        gatherCandyScript.cubeType = (int)CubeType.CubePan;

        //Set direction
        if (xCo < 4)
            gatherCandyScript.LeftFlag = false;
        else if (xCo == 4)
            gatherCandyScript.LeftFlag = (UnityEngine.Random.Range(1,3)==1);
        else
            gatherCandyScript.LeftFlag = true;

        UISprite v = ((UISprite)gatherCandy.transform.Find("s").GetComponent(typeof(UISprite))) as UISprite;
        v.spriteName = ("CubePanGather");
        v.depth = 200;
    }

    /// <summary>
    /// A single gather bullet for a bear. The stage check, slot search and direction rule match the
    /// other gather launchers; only the gather flag, the type and the sprite differ.
    /// </summary>
    public void BirthABearRandom(int xCo, int yCo, Vector3 cubePos) {
        if (!StageManager.GetInstance().IsGatherBear())
            return;

        //Clone the prefab
        GameObject gatherCandy = (GameObject)UnityEngine.Object.Instantiate (gatherCandyBulletPrefab);

        gatherCandy.transform.parent = _gamePanel.transform.parent;
        gatherCandy.name = "CubePanGather";

        gatherCandy.transform.position = cubePos;
        gatherCandy.transform.localPosition = new Vector3 (gatherCandy.transform.localPosition.x, gatherCandy.transform.localPosition.y, gatherCandy.transform.localPosition.z - 10);
        gatherCandy.transform.localScale = new Vector3(1.0F, 1.0F, 1.0F);

        GatherCandyBulletScript gatherCandyScript = gatherCandy.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
        if (StageManager.GetInstance().GetGatherType(1) == (int)CubeType.CubeBear)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
        else if (StageManager.GetInstance().GetGatherType(2) == (int)CubeType.CubeBear)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
        else if (StageManager.GetInstance().GetGatherType(3) == (int)CubeType.CubeBear)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
        else if (StageManager.GetInstance().GetGatherType(4) == (int)CubeType.CubeBear)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
        gatherCandyScript.cubeType = (int)CubeType.CubeBear;

        //Set direction
        if (xCo < 4)
            gatherCandyScript.LeftFlag = false;
        else if (xCo == 4)
            gatherCandyScript.LeftFlag = (UnityEngine.Random.Range(1,3)==1);
        else
            gatherCandyScript.LeftFlag = true;

        UISprite v = ((UISprite)gatherCandy.transform.Find("s").GetComponent(typeof(UISprite))) as UISprite;
        v.spriteName = ("CubeBearGather");
        v.depth = 200;
    }

    /// <summary>
    /// A single gather bullet for a windmill, with a fixed full-windmill sprite.
    /// </summary>
    public void BirthAWindmillRandom(int xCo, int yCo, Vector3 cubePos, int cType) {
        if (!StageManager.GetInstance().IsGatherWindmill())
            return;

        //Clone the prefab
        GameObject gatherCandy = (GameObject)UnityEngine.Object.Instantiate (gatherCandyBulletPrefab);

        gatherCandy.transform.parent = _gamePanel.transform.parent;
        gatherCandy.name = "GatherWindmillBullet";

        gatherCandy.transform.position = cubePos;
        gatherCandy.transform.localPosition = new Vector3 (gatherCandy.transform.localPosition.x, gatherCandy.transform.localPosition.y, gatherCandy.transform.localPosition.z - 10);
        gatherCandy.transform.localScale = new Vector3(1.0F, 1.0F, 1.0F);

        GatherCandyBulletScript gatherCandyScript = gatherCandy.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
        if (StageManager.GetInstance().GetGatherType(1) == (int)CubeType.CubeWindmill)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
        else if (StageManager.GetInstance().GetGatherType(2) == (int)CubeType.CubeWindmill)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
        else if (StageManager.GetInstance().GetGatherType(3) == (int)CubeType.CubeWindmill)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
        else if (StageManager.GetInstance().GetGatherType(4) == (int)CubeType.CubeWindmill)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
        gatherCandyScript.cubeType = (int)CubeType.CubeWindmill;

        //Set direction
        if (xCo < 4)
            gatherCandyScript.LeftFlag = false;
        else if (xCo == 4)
            gatherCandyScript.LeftFlag = (UnityEngine.Random.Range(1,3)==1);
        else
            gatherCandyScript.LeftFlag = true;

        UISprite v = ((UISprite)gatherCandy.transform.Find("s").GetComponent(typeof(UISprite))) as UISprite;
        v.spriteName = ("CubeWindmill-full");
        v.depth = 200;
    }

    public void BirthAPiggyBulletRandom(int xCo, int yCo, Vector3 cubePos) {
        // This is the only gather launcher with a fallback: when the stage does not gather
        // piggies, something is still shown at the cube.
        if (!StageManager.GetInstance().IsGatherPiggy())
        {
            // The piggy destroy effect plays at cubePos, and then the method returns without
            // creating a gather bullet.
            PlayPiggyDestroyEffect(cubePos);
            return;
        }

        //Clone the prefab
        GameObject gatherCandy = (GameObject)UnityEngine.Object.Instantiate (gatherCandyBulletPrefab);

        gatherCandy.transform.parent = _gamePanel.transform.parent;
        gatherCandy.name = "GatherPiggyBullet";

        gatherCandy.transform.position = cubePos;
        gatherCandy.transform.localPosition = new Vector3 (gatherCandy.transform.localPosition.x, gatherCandy.transform.localPosition.y, gatherCandy.transform.localPosition.z - 10);
        gatherCandy.transform.localScale = new Vector3(1.0F, 1.0F, 1.0F);

        GatherCandyBulletScript gatherCandyScript = gatherCandy.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
        // The slot search looks for the piggy gather type; the rest of the setup follows the other
        // gather launchers.
        if (StageManager.GetInstance().GetGatherType(1) == (int)CubeType.CubePiggy)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
        else if (StageManager.GetInstance().GetGatherType(2) == (int)CubeType.CubePiggy)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
        else if (StageManager.GetInstance().GetGatherType(3) == (int)CubeType.CubePiggy)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
        else if (StageManager.GetInstance().GetGatherType(4) == (int)CubeType.CubePiggy)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
        gatherCandyScript.cubeType = (int)CubeType.CubePiggy;

        //Set direction
        if (xCo < 4)
            gatherCandyScript.LeftFlag = false;
        else if (xCo == 4)
            gatherCandyScript.LeftFlag = (UnityEngine.Random.Range(1,3)==1);
        else
            gatherCandyScript.LeftFlag = true;

        UISprite v = ((UISprite)gatherCandy.transform.Find("s").GetComponent(typeof(UISprite))) as UISprite;
        v.spriteName = ("CubePiggyGather");
        v.depth = 200;
    }

    /// <summary>
    /// A single gather bullet for spread ice; the slot search looks for the spread-ice gather type.
    /// </summary>
    public void BirthASpreadIceBulletRandom(int xCo, int yCo, Vector3 cubePos) {
        if (!StageManager.GetInstance().IsGatherSpreadIce())
            return;

        //Clone the prefab
        GameObject gatherCandy = (GameObject)UnityEngine.Object.Instantiate (gatherCandyBulletPrefab);

        gatherCandy.transform.parent = _gamePanel.transform.parent;
        gatherCandy.name = "GatherSpreadIceBullet";

        gatherCandy.transform.position = cubePos;
        gatherCandy.transform.localPosition = new Vector3 (gatherCandy.transform.localPosition.x, gatherCandy.transform.localPosition.y, gatherCandy.transform.localPosition.z - 10);
        gatherCandy.transform.localScale = new Vector3(1.0F, 1.0F, 1.0F);

        GatherCandyBulletScript gatherCandyScript = gatherCandy.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
        if (StageManager.GetInstance().GetGatherType(1) == (int)CubeType.CubeSpreadIce)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
        else if (StageManager.GetInstance().GetGatherType(2) == (int)CubeType.CubeSpreadIce)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
        else if (StageManager.GetInstance().GetGatherType(3) == (int)CubeType.CubeSpreadIce)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
        else if (StageManager.GetInstance().GetGatherType(4) == (int)CubeType.CubeSpreadIce)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
        gatherCandyScript.cubeType = (int)CubeType.CubeSpreadIce;

        //Set direction
        if (xCo < 4)
            gatherCandyScript.LeftFlag = false;
        else if (xCo == 4)
            gatherCandyScript.LeftFlag = (UnityEngine.Random.Range(1,3)==1);
        else
            gatherCandyScript.LeftFlag = true;

        UISprite v = ((UISprite)gatherCandy.transform.Find("s").GetComponent(typeof(UISprite))) as UISprite;
        v.spriteName = ("CubeSpreadIce");
        v.depth = 200;
    }

    /// <summary>
    /// A single gather bullet for foam. The cubeType argument only selects the sprite, while the
    /// bullet's own cubeType is set to the plain foam type.
    /// </summary>
    public void BirthAFoamBulletRandom(int xCo, int yCo, Vector3 cubePos, int cubeType) {
        if (!StageManager.GetInstance().IsGatherFoam())
            return;

        //Clone the prefab
        GameObject gatherCandy = (GameObject)UnityEngine.Object.Instantiate (gatherCandyBulletPrefab);

        gatherCandy.transform.parent = _gamePanel.transform.parent;
        gatherCandy.name = "GatherFoamBullet";

        gatherCandy.transform.position = cubePos;
        gatherCandy.transform.localPosition = new Vector3 (gatherCandy.transform.localPosition.x, gatherCandy.transform.localPosition.y, gatherCandy.transform.localPosition.z - 10);
        gatherCandy.transform.localScale = new Vector3(1.0F, 1.0F, 1.0F);

        GatherCandyBulletScript gatherCandyScript = gatherCandy.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
        if (StageManager.GetInstance().GetGatherType(1) == (int)CubeType.CubeFoam)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
        else if (StageManager.GetInstance().GetGatherType(2) == (int)CubeType.CubeFoam)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
        else if (StageManager.GetInstance().GetGatherType(3) == (int)CubeType.CubeFoam)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
        else if (StageManager.GetInstance().GetGatherType(4) == (int)CubeType.CubeFoam)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
        gatherCandyScript.cubeType = (int)CubeType.CubeFoam;

        //Set direction
        if (xCo < 4)
            gatherCandyScript.LeftFlag = false;
        else if (xCo == 4)
            gatherCandyScript.LeftFlag = (UnityEngine.Random.Range(1,3)==1);
        else
            gatherCandyScript.LeftFlag = true;

        UISprite v = ((UISprite)gatherCandy.transform.Find("s").GetComponent(typeof(UISprite))) as UISprite;
        // cubeType 0 uses the normal foam sprite. Other values are placed in the name, so 4 gives
        // CubeFoam_4_1.
        if(cubeType == 0)
            v.spriteName = ("CubeFoam_normal_1");
        else
            v.spriteName = ("CubeFoam_" + cubeType + "_1");
        v.depth = 200;
    }

    /// <summary>
    /// A single gather bullet for fixed foam, with one fixed sprite and the fixed-foam gather type.
    /// </summary>
    public void BirthAFoamFixBulletRandom(int xCo, int yCo, Vector3 cubePos) {
        if (!StageManager.GetInstance().IsGatherFoamFix())
            return;

        //Clone the prefab
        GameObject gatherCandy = (GameObject)UnityEngine.Object.Instantiate (gatherCandyBulletPrefab);

        gatherCandy.transform.parent = _gamePanel.transform.parent;
        gatherCandy.name = "GatherFoamFixBullet";

        gatherCandy.transform.position = cubePos;
        gatherCandy.transform.localPosition = new Vector3 (gatherCandy.transform.localPosition.x, gatherCandy.transform.localPosition.y, gatherCandy.transform.localPosition.z - 10);
        gatherCandy.transform.localScale = new Vector3(1.0F, 1.0F, 1.0F);

        GatherCandyBulletScript gatherCandyScript = gatherCandy.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
        // As in every gather launcher, slots are tried from 1 to 4 and the first match wins. If a
        // stage gathers fixed foam but no slot lists it, the target the prefab set is kept.
        if (StageManager.GetInstance().GetGatherType(1) == (int)CubeType.CubeFoamFix)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
        else if (StageManager.GetInstance().GetGatherType(2) == (int)CubeType.CubeFoamFix)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
        else if (StageManager.GetInstance().GetGatherType(3) == (int)CubeType.CubeFoamFix)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
        else if (StageManager.GetInstance().GetGatherType(4) == (int)CubeType.CubeFoamFix)
            gatherCandyScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
        gatherCandyScript.cubeType = (int)CubeType.CubeFoamFix;

        //Set direction
        if (xCo < 4)
            gatherCandyScript.LeftFlag = false;
        else if (xCo == 4)
            gatherCandyScript.LeftFlag = (UnityEngine.Random.Range(1,3)==1);
        else
            gatherCandyScript.LeftFlag = true;
        
        UISprite v = ((UISprite)gatherCandy.transform.Find("s").GetComponent(typeof(UISprite))) as UISprite;
        v.spriteName = ("CubeFoam_Fix1");
        v.depth = 200;
    }
}
