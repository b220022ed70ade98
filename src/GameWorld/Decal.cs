namespace GameWorld
{
	/// <summary>
	/// A pooled decal. Attachment is the world object it follows, null when it stands alone.
	/// </summary>
	public sealed class Decal : Renderable
	{
		public WorldObject Attachment { get; set; }
	}
}
