/*
 * Builds named TestStages and reads the text each one records to see the order of enter, leave and
 * update calls.
 */
using UnityEngine;
using Xunit;

/// <summary>Stage changes: Game.ActivateStage, the StageManager, Game.Update and Game.LoadLevel.</summary>
public class StageTests : EngineTest
{
	[Fact]
	public void ActivateStageLeavesTheOldStageAndEntersTheNamedOne()
	{
		TestGame game = TestGame.Make();
		TestStage map = TestStage.Make("Map");
		TestStage shop = TestStage.Make("Shop");

		game.C("Map");
		game.C("Shop");
		Assert.Equal("enter leave ", map.Calls);
		Assert.Equal("enter ", shop.Calls);
		Assert.Same(shop, game.StageManager.Current);

		// A name that no object of the scene has keeps the current stage.
		game.C("Battle");
		Assert.Same(shop, game.StageManager.Current);
	}

	[Fact]
	public void UpdateSkipsTheFrameOfAStageChangeThenUpdatesItWithTheFrameTime()
	{
		TestGame game = TestGame.Make();
		TestStage map = TestStage.Make("Map");
		float delta = 0f;
		// Keeps the frame time that the stage's event reports.
		map.add_E((sender, e) => delta = ((Stage.UV)e).A());

		game.C("Map");
		// This is the frame of the change, so the stage gets no update yet.
		PlayerLoop.Step();
		Assert.Equal("enter ", map.Calls);
		PlayerLoop.Step();
		Assert.Equal("enter update ", map.Calls);
		Assert.Equal(PlayerLoop.FrameTime, delta);
	}

	[Fact]
	public void LoadLevelDropsTheStageBeforeTheSceneChanges()
	{
		TestGame game = TestGame.Make();
		TestStage map = TestStage.Make("Map");
		game.C("Map");
		PlayerLoop.Step();

		game.A("Intro");
		// The stage is dropped at once, before the next frame loads the scene.
		Assert.Null(game.StageManager.Current);
		PlayerLoop.Step();
		// The stage gets no leave call and no update.
		Assert.Equal("enter ", map.Calls);
		Assert.Equal("Intro", Application.loadedLevelName);
		// Unity's bool conversion is false for the destroyed stage.
		Assert.False(map);
	}
}
