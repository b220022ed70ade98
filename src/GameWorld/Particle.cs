namespace GameWorld
{
	/// <summary>
	/// A pooled particle. Attachment is the world object it follows, null when it stands alone.
	/// </summary>
	public sealed class Particle : Renderable
	{
		public WorldObject Attachment { get; set; }
	}
}
