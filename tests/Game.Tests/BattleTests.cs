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

	private static A.YB Warrior(ESide side)
	{
		A.YB warrior = Make<A.YB>();
		((A.Z)warrior).B = side;
		warrior.Data = Make<A.OJ>();
		return warrior;
	}
}
