using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// The missions of one map: EntryList under the names the mission lists use (A and get_A
	/// give its entries).
	/// </summary>
	public sealed class LH : EntryList
	{
		public List<QH> A;

		public LH()
		{
			this.A = this.Entries;
		}

		public List<QH> get_A()
		{
			return this.A;
		}
	}
}
