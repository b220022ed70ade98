using UnityEngine;

namespace A
{
	/// <summary>
	/// Rectangular hit shape: a centre and the full width and height.
	/// </summary>
	public sealed class MB : KB
	{
		private Vector2 centre;
		private float width;
		private float height;

		public MB(Vector2 centre, float width, float height)
		{
			this.centre = centre;
			this.width = width;
			this.height = height;
		}

		public Vector2 get_B()
		{
			return this.centre;
		}

		public void set_B(Vector2 value)
		{
			this.centre = value;
		}

		/// <summary>
		/// Points on an edge count as inside.
		/// </summary>
		public override bool A(int x, int y)
		{
			return Mathf.Abs(x - this.centre.x) <= this.width / 2f && Mathf.Abs(y - this.centre.y) <= this.height / 2f;
		}
	}
}
