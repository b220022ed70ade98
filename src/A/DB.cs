using System.Collections;

namespace A
{
	/// <summary>
	/// The popups' pool under the names O uses: D takes a popup, E gives one back, chc fills the
	/// pool up to its capacity.
	/// </summary>
	public sealed class DB
	{
		private BattleObjectPool pool;

		public DB(Battle battle, AC context, ArrayList finished, int capacity, int layer)
		{
			this.pool = new BattleObjectPool(battle, context, finished, capacity, layer);
		}

		public N D()
		{
			return this.pool.Take();
		}

		public void E(N n)
		{
			this.pool.Release(n);
		}

		public void chc()
		{
			this.pool.Prewarm();
		}
	}
}
