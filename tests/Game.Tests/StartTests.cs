/*
 * Starts the scene from a fresh save and reads the map after 300 frames: the daily bonus window is
 * up, only stage 1 is open, and five lives show.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void The_scene_comes_up_on_the_map_with_stage_1_open_the_rest_locked_and_five_lives()
	{
		TestGame.Start();
		Assert.Empty(EngineLoop.Errors);

		string shown = TestGame.Run("frames 300", "show");
		Assert.Contains("views: map (1), window DailyBonusWindow(Clone)", shown);
		// An unplayed open stage has no stars.
		Assert.Contains("Stage1/stageBg: StageOn", shown);
		Assert.Contains("Stage2/stageBg: StageOff", shown);
		Assert.Contains("Stage5/stageBg: StageOff", shown);
		Assert.Contains("livesLabel: 5", shown);
	}
}
