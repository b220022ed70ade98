namespace GameWorld
{
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Anything World.Objects holds. WorldNode is its node there, null while it is not in the world.
	/// </summary>
	public class WorldObject
	{
		public GameObject GameObject { get; set; }

		public float Health { get; set; }

		public LinkedListNode<WorldObject> WorldNode { get; set; }
	}
}
