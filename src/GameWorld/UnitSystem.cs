namespace GameWorld
{
	/// <summary>
	/// The world's units, held by World.Units; Physics.instFixDef creates it. No file calls a member of it.
	/// </summary>
	public sealed class UnitSystem
	{
	}
}
