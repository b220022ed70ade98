using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// The missions of one map.
	/// </summary>
	public sealed class LH
	{
		public List<QH> A = new List<QH>();

		public List<QH> get_A()
		{
			return this.A;
		}
	}
}
