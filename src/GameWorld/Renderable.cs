namespace GameWorld
{
	using System.Collections.Generic;

	/// <summary>
	/// A world object that World draws by Layer, then Order. RenderNode is its node in World's buckets,
	/// null while it is not registered.
	/// </summary>
	public class Renderable : WorldObject
	{
		public int Layer { get; set; }

		public int Order { get; set; }

		public LinkedListNode<Renderable> RenderNode { get; set; }
	}
}
