namespace A
{
	/// <summary>
	/// The battle camera under the names the battle files call: A is its GameObject, B its
	/// controller.
	/// </summary>
	public sealed class PB : BattleCamera
	{
	}
}
