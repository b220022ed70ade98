using System;

namespace A
{
	/// <summary>
	/// Manager can be set once. A second set throws.
	/// </summary>
	public abstract class K
	{
		private AC manager;

		public K()
		{
		}

		public AC Manager
		{
			get
			{
				return this.manager;
			}
			set
			{
				if (this.manager == null)
				{
					this.manager = value;
				}
				else
				{
					throw new SystemException(DW.A(5424));
				}
			}
		}

		/// <summary>
		/// Manager under the name its callers use.
		/// </summary>
		public AC B
		{
			get { return this.Manager; }
			set { this.Manager = value; }
		}
	}
}
