namespace GameWorld
{
	/// <summary>
	/// A pooled label. Attachment is the world object it follows, null when it stands alone.
	/// </summary>
	public sealed class Label : Renderable
	{
		public WorldObject Attachment { get; set; }
	}
}
