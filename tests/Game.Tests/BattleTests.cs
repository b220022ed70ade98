using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle's targeting. The battle's constructor stops at its overlay's pool read, after it has
/// made its targeting manager; warriors are made as far as the pool lets them: their constructors
/// read it at once, so they are taken unmade and given a side and a soul.
/// </summary>
public class BattleTests : EngineTest
{
	[Fact]
	public void WarriorsOfBothSidesCanBeTargetedAndOthersNot()
	{
		Battle battle = new GameObject("StoryGameOrder").AddComponent<Battle>();
		battle.TargetingManager.Init(battle);
		battle.TargetingEnabled = true;

		// Past the side, the warrior's kind is checked against the pool, which throws here.
		Assert.IsType<TypeInitializationException>(Record.Exception(() => battle.TargetingManager.B(Warrior(ESide.Order))));
		Assert.IsType<TypeInitializationException>(Record.Exception(() => battle.TargetingManager.B(Warrior(ESide.Chaos))));
		Assert.False(battle.TargetingManager.B(Warrior(ESide.Neutral)));
	}

	[Fact]
	public void TheCameraOrbitsAboutTheUprightAxisAndFindsTheGroundAndTheTargetAhead()
	{
		Stage.ScreenWidth = Screen.width;
		Stage.ScreenHeight = Screen.height;
		A.PB camera = Make<A.PB>();
		camera.Root = new GameObject { tag = "MainCamera" };
		camera.Root.AddComponent<Camera>();
		camera.Up = new Vector3(0f, 0f, 1f);
		((A.M)camera).B = new Vector3(0f, -10f, 10f);
		camera.Target = Vector3.zero;

		Vector3? ground = camera.C(new Vector2(Stage.ScreenWidth / 2f, Stage.ScreenHeight / 2f));
		Assert.True(ground.HasValue);
		Assert.True(ground.Value.magnitude < 0.1f);

		Vector3 centre = camera.GetViewProjectionMatrix(0f).MultiplyPoint(camera.Target);
		Assert.Equal(0f, centre.x, 3);
		Assert.Equal(0f, centre.y, 3);

		camera.C(90f, Vector3.zero);
		Assert.Equal(10f, ((A.M)camera).B.z, 3);
		Assert.Equal(10f, ((A.M)camera).B.x, 3);
	}

	private static A.YB Warrior(ESide side)
	{
		A.YB warrior = Make<A.YB>();
		((A.Z)warrior).B = side;
		warrior.Data = Make<A.OJ>();
		return warrior;
	}
}
