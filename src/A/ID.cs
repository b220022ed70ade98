using UnityEngine;

namespace A
{
	/// <summary>
	/// A task of a warrior's controller tied to a position and a radius; nr tells the kinds apart.
	/// </summary>
	public class ID
	{
		protected ID.HD nr;
		protected Vector2 position;
		protected float radius;

		public ID(Vector2 position, float radius)
		{
			this.position = position;
			this.radius = radius;
		}

		/// <summary>
		/// The kind of a task; its values come from the pools.
		/// </summary>
		public enum HD
		{
		}
	}
}
