using UnityEngine;
using Xunit;

/// <summary>The start: the player's first scene, Game.Start (the world, the screen's scale) and the next scene's shared state.</summary>
public class StartTests : EngineTest
{
	[Fact]
	public void TheFirstScenesContainerIsTheSharedStateOfEveryScene()
	{
		PlayerLoop.LoadScene = Scenes.Load;
		Scenes.Load(Scenes.First);
		SharedState first = GameObject.Find("SharedStateContainer").GetComponent<SharedState>();

		PlayerLoop.Step();
		Assert.Null(GameObject.Find("SharedStateContainer"));
		Assert.Same(first, GameObject.Find("SharedState").GetComponent<SharedState>());
		// The world the stages are entered with, and the screen's scale to the 1024 wide reference.
		Assert.NotNull(GameObject.Find("Game").GetComponent<Game>().World.Units);
		Assert.Equal(Screen.width / 1024f, Stage.FixX);
		Assert.True(Stage.FixNoStretch > 0f);

		// Game.LoadLevel can't be used: Start stops at the save's pool read before it makes the
		// stage manager that LoadLevel clears (StageTests covers LoadLevel).
		Application.LoadLevel("Intro");
		PlayerLoop.Step();
		Assert.NotNull(GameObject.Find("SharedStateContainer"));
		PlayerLoop.Step();
		Assert.Null(GameObject.Find("SharedStateContainer"));
		Assert.Same(first, GameObject.Find("SharedState").GetComponent<SharedState>());
		Assert.Same(first, GameObject.Find("Game").GetComponent<Game>().SharedState);
	}
}
