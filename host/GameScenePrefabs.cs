/*
 * Fills the GameEngine held in Engine with the prefabs it copies during play, all built under
 * Kit.Prefabs so the originals stay inactive. Scripted prefabs get the child objects their scripts
 * look up by name, made by ChildPrefab, PiecePrefab and LabelPrefab. The cube prefab also carries
 * GameCube's own prefab fields. After the explicit assignments, a reflection pass over
 * GameEngine's public fields gives a plain object to every GameObject field whose name contains
 * "Prefab" and is still null, named after the field with "Prefab" removed (a null fooPrefab gets
 * "foo"). Because that pass skips fields already filled, it has to stay last.
 */
using System;
using UnityEngine;
using GameLogic.GameLogic.Boost;
using START3;

/// <summary>
/// GameEngine's and GameCube's prefabs: each with the components and named children the code
/// reads from its copies; effects that nothing reads from are plain objects.
/// </summary>
public static partial class Scene
{
	/// <summary>
	/// Reads Engine, so Engine must already be set when this runs, as BuildGameView does before
	/// calling it.
	/// </summary>
	static void BuildEnginePrefabs()
	{
		GameEngine e = Engine;
		e.cubePrefab = CubePrefab();
		// SpritePrefab uses the name as the sprite name as well, so this prefab shows the sprite
		// "CubeBackground".
		e.cubeBackgroundPrefab = Kit.SpritePrefab("CubeBackground").gameObject;
		e.cubeTestPrefab = Kit.Label(Kit.Prefabs, "CubeTest", "", typeof(CubeTestScript)).gameObject;
		e.cubePowerPrefab = Kit.SpritePrefab("CubePower").gameObject;
		e.cubePowerPiecePrefab = PiecePrefab("CubePowerPieceObj", typeof(CubePowerPieceScript));
		e.cubeIcePowerPiecePrefab = PiecePrefab("CubeIcePowerPieceObj", typeof(CubeIcePowerPieceScript));
		e.kingCubePowerPiecePrefab = PiecePrefab("KingCubePowerPieceObj", typeof(KingCubePowerPieceScript));
		// The king piece's script also takes two plain child objects, made under the prefab so
		// that every copy brings its own pair.
		var king = Kit.Get<KingCubePowerPieceScript>(e.kingCubePowerPiecePrefab);
		king.starParticleObj = Kit.Obj(e.kingCubePowerPiecePrefab.transform, "starParticle");
		king.lightParticleObj = Kit.Obj(e.kingCubePowerPiecePrefab.transform, "lightParticle");
		e.magicPowerPiecePrefab = Kit.SpritePrefab("MagicPowerPiece", typeof(KingBoosterPowerPieceScript)).gameObject;
		e.cubePowerGenBulletPrefab = Kit.SpritePrefab("CubePowerGenBullet", typeof(CubePowerGenBulletScript)).gameObject;
		e.superPowerPiecePrefab = Kit.Prefab("SuperPowerPiece", typeof(SuperPowerScript));
		e.prop3BulletPrefab = ChildPrefab("Prop3Bullet", "background", typeof(Props3PowerScript2));
		e.butterFlyBulletPrefab = ChildPrefab("ButterFlyBullet", "background", typeof(ButterFlyBulletScript));
		e.booster2Prefab = Kit.SpritePrefab("Booster2", typeof(BoostLineBulletScript)).gameObject;
		e.booster3Prefab = Kit.Prefab("Booster3", typeof(Boost3BulletScript));
		e.booster4Prefab = Kit.SpritePrefab("Booster4", typeof(BoostLineBulletScript)).gameObject;
		// Booster4 is built just as Booster2 is; the colum flag set here is the only difference
		// between the two.
		Kit.Get<BoostLineBulletScript>(e.booster4Prefab).colum = true;
		e.bombSplashPrefab = Kit.Prefab("BombSplash", typeof(BombPowerScript));
		// Three child sprites with no sprite name, under exactly these names.
		foreach (var n in new[] { "Sprite (powerLight1)", "Sprite (powerLight3)", "ring" })
			Kit.Sprite(e.bombSplashPrefab.transform, n, "");
		e.fishPowerPrefab_4_2_1 = Kit.Prefab("FishPower_4_2_1", typeof(FishPower_4_2_1));
		e.fishPowerPrefab_4_2_2 = Kit.Prefab("FishPower_4_2_2", typeof(FishPower_4_2_2));
		e.fishPowerPrefab_5_3 = Kit.SpritePrefab("FishPower_5_3", typeof(FishPower_5_3)).gameObject;
		e.fishPowerPrefab_5_4 = Kit.Prefab("FishPower_5_4", typeof(FishPower_5_4));
		e.victorySpritePrefab = ChildPrefab("VictorySprite", "sprite", typeof(SpriteUpInDownOut1));
		e.gameTextPrefab = LabelPrefab("GameText");
		e.numberTextPrefab = LabelPrefab("NumberText");
		e.splashBulletPrefab = Kit.Prefab("SplashBullet", typeof(SplashBulletScript));
		e.gatherCandyBulletPrefab = ChildPrefab("GatherCandyBullet", "s", typeof(GatherCandyBulletScript));
		e.gatherGeneralBulletPrefab = Kit.Prefab("GatherGeneralBullet", typeof(GatherGeneralBulletScript));
		e.gatherGeneralSpriteBulletPrefab = ChildPrefab("GatherGeneralSpriteBullet", "s", typeof(GatherGeneralSpriteBulletScript));
		e.mudBulletPrefab = Kit.Prefab("MudBullet", typeof(MudBulletScript));
		e.ballBulletPrefab = Kit.Prefab("BallBullet", typeof(BallBulletScript));
		e.eggyBulletPrefab = Kit.Prefab("EggyBullet", typeof(EggyBulletScript));
		e.piggyBulletPrefab = Kit.Prefab("PiggyBullet", typeof(PiggyBulletScript));
		e.pumpkinBulletPrefab = Kit.Prefab("PumpkinBullet", typeof(PumpkinBulletScript));
		e.starScaleOutPrefab = Kit.SpritePrefab("StarScaleOut", typeof(StarScaleOutEffect)).gameObject;
		e.whiteSquareScaleOutPrefab = Kit.SpritePrefab("WhiteSquareScaleOut", typeof(WhiteSquareScaleOut)).gameObject;

		// Effects nothing reads from: plain objects, one per field.
		foreach (var f in typeof(GameEngine).GetFields())
			if (f.FieldType == typeof(GameObject) && f.Name.Contains("Prefab") && f.GetValue(e) == null)
				f.SetValue(e, Kit.Prefab(f.Name.Replace("Prefab", "")));
	}

	/// <summary>
	/// The cube prefab: its Background child is 70x70, the same size PiecePrefab gives its piece
	/// sprite, and it holds the prefabs GameCube copies.
	/// </summary>
	static GameObject CubePrefab()
	{
		// GameCubeBackground's hammer strike hands its own object to the engine as the cube.
		var cube = Kit.Prefab("Cube", typeof(GameCube), typeof(GameCubeBackground));
		Kit.Sprite(cube.transform, "Background", "").transform.localScale = new Vector3(70, 70, 1);
		Kit.Label(cube.transform, "Label");
		var g = Kit.Get<GameCube>(cube);
		g.kingRowPowerDisplayPrefab = Kit.SpritePrefab("KingRowPowerDisplay").gameObject;
		g.lightingEffectPrefab = Kit.Prefab("LightingEffect");
		g.FruitChainPrefab = Kit.SpritePrefab("FruitChain").gameObject;
		g.GatherBulletPrefab = ChildPrefab("GatherBullet", "s", typeof(GatherBullet));
		g.cloudDestroyPrefab = Kit.Prefab("CloudDestroy");
		g.muskDestroyPrefab = Kit.Prefab("MuskDestroy");
		return cube;
	}

	// A flying piece whose script finds its sprite in the child "CubePowerPiece".
	static GameObject PiecePrefab(string name, Type script)
	{
		var go = ChildPrefab(name, "CubePowerPiece", script);
		// A beam a cube thick, as the cube sprite: the pieces thin it each frame and end when it is gone.
		go.transform.Find("CubePowerPiece").localScale = new Vector3(70, 70, 1);
		return go;
	}

	/// <summary>
	/// A prefab with one script and one child sprite with no sprite name, under the name that
	/// script reads ("background", "s", "sprite" or "CubePowerPiece" above).
	/// </summary>
	static GameObject ChildPrefab(string name, string child, Type script)
	{
		var go = Kit.Prefab(name, script);
		Kit.Sprite(go.transform, child, "");
		return go;
	}

	/// <summary>
	/// A prefab with LabelUpInDownOut and a child label named "label"; used for both gameTextPrefab
	/// and numberTextPrefab.
	/// </summary>
	static GameObject LabelPrefab(string name)
	{
		var go = Kit.Prefab(name, typeof(LabelUpInDownOut));
		Kit.Label(go.transform, "label");
		return go;
	}
}
