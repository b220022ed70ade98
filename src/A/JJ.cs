using UnityEngine;

namespace A
{
	/// <summary>
	/// The target of a warrior or a building: a pick ray hits it as it hits a line test around the
	/// warrior, or a circle test around the building.
	/// </summary>
	public sealed class JJ : IJ
	{
		protected PlayerHitTest hitTest;

		public JJ(YB warrior)
		{
			this.hitTest = new LineHitTest(warrior);
		}

		public JJ(W building)
		{
			this.hitTest = new CircleHitTest(building);
		}

		/// <summary>
		/// Whether the ray from from to to, of the given length, hits the warrior.
		/// </summary>
		public bool A(Vector3 from, Vector3 to, float length)
		{
			return this.hitTest.Hits(from, to, length);
		}
	}
}
