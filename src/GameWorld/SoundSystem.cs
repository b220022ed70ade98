namespace GameWorld
{
	/// <summary>
	/// The world's sounds, held by World.Sounds. No file calls a member of it.
	/// </summary>
	public sealed class SoundSystem
	{
	}
}
