using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Gather targets count down as pieces reach the banner; obstacles take hits as their
/// StageData codes say. Stage 7 is generated with four mud targets.
/// </summary>
public class TargetsAndObstaclesTests
{
	static string Label(int slot)
	{
		return SavedRecords.Text("gathergrid/gatherItem" + slot + "/gatherLabel" + slot);
	}

	static void PlayStage7()
	{
		TestGame.Start(GeneratedLevelsTests.UpTo(7));
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage7", "frames 120", "click PlayButtonObj", "frames 300");
	}

	static GameCube CubeAt(int x, int y)
	{
		GameObject c = Scene.CubeAt(x, y);
		return c == null ? null : c.GetComponent(typeof(GameCube)) as GameCube;
	}

	// A free fruit's colour, 100 + colour for one that matches but cannot be dragged, -1 for none.
	static int Colour(int x, int y)
	{
		GameCube c = CubeAt(x, y);
		if (c == null || c.GetCubeType() < 1 || c.GetCubeType() > 7) return -1;
		return c.IsNonDraggableCube() ? 100 + c.GetCubeType() : c.GetCubeType();
	}

	// The first swap of two free fruits that lines up three or more over a cell that 'on' accepts.
	static string FindSwap(Func<int, int, bool> on)
	{
		int b = Scene.Engine.CurrentWindowStartRow;
		var g = new int[9, 8];
		for (int x = 0; x < 9; x++) for (int y = 0; y < 8; y++) g[x, y] = Colour(b + x, y);
		Func<int, int, int, bool> same = (x, y, t) => x >= 0 && x < 9 && y >= 0 && y < 8 && g[x, y] >= 0 && g[x, y] % 100 == t;
		foreach (var (x, y, dx, dy, dir) in from x in Enumerable.Range(0, 9) from y in Enumerable.Range(0, 8) from d in new[] { (1, 0, "up"), (0, 1, "right") } select (x, y, d.Item1, d.Item2, d.Item3))
		{
			int x2 = x + dx, y2 = y + dy;
			if (x2 > 8 || y2 > 7 || g[x, y] < 0 || g[x2, y2] < 0 || g[x, y] > 100 || g[x2, y2] > 100) continue;
			(g[x, y], g[x2, y2]) = (g[x2, y2], g[x, y]);
			bool hit = false;
			foreach (var (cx, cy) in new[] { (x, y), (x2, y2) })
			{
				int t = g[cx, cy], l = cy, r = cy, dn = cx, up = cx;
				while (same(cx, l - 1, t)) l--;
				while (same(cx, r + 1, t)) r++;
				while (same(dn - 1, cy, t)) dn--;
				while (same(up + 1, cy, t)) up++;
				hit |= r - l >= 2 && Enumerable.Range(l, r - l + 1).Any(c => on(b + cx, c));
				hit |= up - dn >= 2 && Enumerable.Range(dn, up - dn + 1).Any(c => on(b + c, cy));
			}
			(g[x, y], g[x2, y2]) = (g[x2, y2], g[x, y]);
			if (hit) return "swap " + (b + x) + " " + y + " " + dir;
		}
		return null;
	}

	[Fact]
	public void A_match_on_mud_counts_the_mud_targets_down()
	{
		PlayStage7();
		Assert.Equal("12", Label(1));
		var sm = StageManager.GetInstance();
		string swap = FindSwap((x, y) => sm.BackgroundMud1(x, y));
		Assert.NotNull(swap);
		TestGame.Run(swap, "frames 240");
		int left = int.Parse(Label(1));
		Assert.True(left < 12);
		for (int i = 2; i <= 4; i++) Assert.Equal(Label(1), Label(i));
		Assert.Equal(12 - left, sm.GetGatherNum(1));
	}

	[Fact]
	public void Obstacles_take_hits_as_their_codes_say()
	{
		PlayStage7();
		var sm = StageManager.GetInstance();
		var engine = GameEngine.GetInstance();

		// Mud wears down one level a hit; the last level leaves a blank cell and a sprite for the banner.
		var mud = (from x in Enumerable.Range(0, 9) from y in Enumerable.Range(0, 8) where sm.BackgroundMudAll(x, y) select (x, y))
			.OrderByDescending(c => sm.GetBackgroundBlockType(c.x, c.y)).First();
		for (int code = sm.GetBackgroundBlockType(mud.x, mud.y); code >= StageData.BACKGROUND_MUD_1; code--)
		{
			Assert.Equal(code, sm.GetBackgroundBlockType(mud.x, mud.y));
			Assert.True(engine.NotifyMudDestroyed(mud.x, mud.y));
		}
		Assert.Equal(StageData.BACKGROUND_BLANK, sm.GetBackgroundBlockType(mud.x, mud.y));
		TestGame.Run("frames 60");
		Assert.Equal("11", Label(1));

		var fruits = (from x in Enumerable.Range(0, 9) from y in Enumerable.Range(0, 8) let c = CubeAt(x, y)
					  where c != null && c.GetCubeType() <= 5 && !c.IsChained() && !c.IsMusked() select c).Take(4).ToList();
		Action<GameCube> hit = c => { c.HaveDestroyedByPower = false; c.DestroyMeByPower(false); };
		Action<GameCube, int> become = (c, t) => { c.SetCubeType(t, false); engine.NotifyCubeTypeChangedNoCheck(c.GetCOX(), c.GetCOY(), t, c); };

		// A chain comes off and the fruit stays.
		GameCube chained = fruits[0];
		chained.EnableChain1();
		hit(chained);
		Assert.False(chained.IsChained() || chained.IsDestroying());

		// A musk loses a level a hit, then the fruit is free.
		GameCube musked = fruits[1];
		musked.EnableMusk2();
		hit(musked);
		Assert.True(musked.IsMusk1());
		hit(musked);
		Assert.False(musked.IsMusked() || musked.IsDestroying());

		// Foam of colour 1 at level 3 (668) steps down to 666 and then goes; only its colour's matches reach it.
		GameCube foam = fruits[2];
		become(foam, 668);
		Assert.True(foam.IsFoamOfCubeType(1) && !foam.IsFoamOfCubeType(2) && foam.IsFoamCubeLevel3());
		hit(foam);
		Assert.Equal(667, foam.GetCubeType());
		hit(foam);
		Assert.Equal(666, foam.GetCubeType());

		// A mushroom steps down its five sizes (12..8) and goes.
		GameCube mushroom = fruits[3];
		become(mushroom, 9);
		hit(mushroom);
		Assert.Equal(8, mushroom.GetCubeType());
		hit(foam);
		hit(mushroom);
		TestGame.Run("frames 2");
		Assert.True(foam == null && mushroom == null);
	}

	// A key goes on the board's top row, in a column that can take it; with none, the stage starts without one.
	[Fact]
	public void A_key_stage_starts_with_its_key_on_the_top_row()
	{
		foreach (var (stage, keys) in new[] { (44, 1), (208, 1), (237, 0) })
		{
			TestGame.Start(GeneratedLevelsTests.UpTo(stage));
			TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60", "click Stage" + stage, "frames 120", "click PlayButtonObj", "frames 600");
			int top = StageManager.GetInstance().GetToppestRow();
			Assert.Equal(keys, Enumerable.Range(0, 8).Count(y => CubeAt(top, y) != null && CubeAt(top, y).GetCubeType() == 64));
			Assert.Equal(keys, Scene.Engine.CurrentDiamondNum);
		}
	}
}
