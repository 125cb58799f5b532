/*
 * Checks how the map shows stages from saved records. The map opens around the stage after the
 * highest one, showing star sprites, StageOn for the next open stage and StageOff for a locked
 * one. Stages far from the view are not built. The second test moves MapPanel by hand and clicks,
 * so the map rebuilds the stages it shows and their sprites.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StageMapTests
{
	// Starts the game on a new data folder holding these records, as earlier runs left them.
	internal static void StartWith(params (string key, object value)[] records)
	{
		// The keys are written to PlayerPrefs in a new folder set as GAME_DATA_DIR before the
		// start, so the game reads them as earlier runs' records. Only int and string values are
		// handled.
		string dir = TestGame.NewDataDir();
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
		foreach (var (key, value) in records)
			if (value is int i) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, (string)value);
		PlayerPrefs.Save();
		TestGame.Start(dir);
	}

	static string Sprite(string stage)
	{
		return (Commands.Find(stage + "/stageBg").GetComponent(typeof(UISprite)) as UISprite).spriteName;
	}

	[Fact]
	public void The_map_opens_at_the_stage_after_the_highest_with_its_stars_and_locks()
	{
		var records = new List<(string, object)> { ("HighestStageRecord", 250), ("StarLockRecord249", 3), ("StarLockRecord250", 2), ("StarLockRecord251", 0) };
		// Writes 0 to each lock record from 2 to 251; stage 252 gets no record and stays locked.
		for (int i = 2; i <= 251; i++) records.Add(("StageLockRecord" + i, 0));
		StartWith(records.ToArray());

		string shown = TestGame.Run("show AAATempO");
		Assert.Contains("Stage251/stageLabel: 251", shown);
		// A locked stage hides its number.
		Assert.DoesNotContain("Stage252/stageLabel", shown);
		// Stage 1 is far from the opening view, so its object is not built.
		Assert.Null(Commands.Find("Stage1"));
		Assert.Equal("StageStar3", Sprite("Stage249"));
		Assert.Equal("StageStar2", Sprite("Stage250"));
		Assert.Equal("StageOn", Sprite("Stage251"));
		Assert.Equal("StageOff", Sprite("Stage252"));
	}

	[Fact]
	public void Pressing_the_map_or_a_stage_updates_which_stages_are_shown_and_the_stage_sprites()
	{
		TestGame.Start();
		TestGame.Run("click DailyBonusWindow(Clone)/closeButton", "frames 60");
		// These records are written after the map was built, so Stage31 is not built until the map
		// moves.
		StageManager.SetStageLocked(31, false);
		StageManager.SetStageStars(31, 2);
		Assert.Null(Commands.Find("Stage31"));

		// The map is dragged up to stage 31 (NGUI's draggable panel moves MapPanel).
		Transform map = MapPanel.GetInstance().transform;
		// At -3550 the map shows stage 31; clicking mapBg refreshes the shown stages, leaving
		// stages 1 and 40 out.
		map.localPosition = new Vector3(0, -3550, 0);
		TestGame.Run("click mapBg");
		Assert.Null(Commands.Find("Stage1"));
		Assert.Null(Commands.Find("Stage40"));
		Assert.Equal("StageStar2", Sprite("Stage31"));

		// Moving further and clicking Stage31 refreshes again: stage 40 comes in, stage 23 drops
		// out, and the new star count shows.
		map.localPosition = new Vector3(0, -3700, 0);
		StageManager.SetStageStars(31, 3);
		string shown = TestGame.Run("click Stage31", "frames 120", "show stageLabel");
		Assert.NotNull(Commands.Find("Stage40"));
		Assert.Null(Commands.Find("Stage23"));
		Assert.Equal("StageStar3", Sprite("Stage31"));
		Assert.Contains("StageView/wrapper/stageLabel: Level 31", shown);
	}
}
