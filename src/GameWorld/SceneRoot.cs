namespace GameWorld
{
	/// <summary>
	/// The root of the world's scene, held by World.Scene. No file calls a member of it.
	/// </summary>
	public sealed class SceneRoot
	{
	}
}
