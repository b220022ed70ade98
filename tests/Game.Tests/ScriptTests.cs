using Xunit;

/// <summary>Staged scripts: XML under Resources, read through Resources.Load as the game reads them.</summary>
public class ScriptTests
{
	[Fact]
	public void LoadsEveryActWithItsAttributes()
	{
		Script script = new Script();

		Assert.True(script.A("Scripts/TwoActs"));
		Script.HV.GV[] acts = script.A();
		Assert.Equal(2, acts.Length);
		Assert.Equal("field", acts[1].get_A());
		Assert.Equal("The field", acts[1].get_B());
		Assert.Equal("Hold the line.", acts[1].get_C());
	}
}
