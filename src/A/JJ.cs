using UnityEngine;

namespace A
{
	/// <summary>
	/// The target of a warrior: a pick ray hits it as it hits a line test around the warrior.
	/// </summary>
	public sealed class JJ : IJ
	{
		protected LineHitTest hitTest;

		public JJ(YB warrior)
		{
			this.hitTest = new LineHitTest(warrior);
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
