namespace GameWorld
{
	/// <summary>
	/// The world's spawns, held by World.Spawns. No file calls a member of it.
	/// </summary>
	public sealed class SpawnSystem
	{
	}
}
