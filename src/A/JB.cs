using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Hit shape made of other shapes: a point is inside when any of them holds it.
	/// </summary>
	public sealed class JB : KB
	{
		private List<KB> shapes = new List<KB>();

		public List<KB> get_B()
		{
			return this.shapes;
		}

		public override bool A(int x, int y)
		{
			foreach (KB shape in this.shapes)
			{
				if (shape.A(x, y))
				{
					return true;
				}
			}
			return false;
		}
	}
}
