using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// An upgradable item: its definition (C, a BH) and the level bought of each of its stats,
	/// in the definition's stat order. The calls named C beside the property are in ShopItemCalls.
	/// </summary>
	public class ShopItem : SerialItemManagerEntry
	{
		/// <summary>
		/// One stat's state: A is the level bought.
		/// </summary>
		public sealed class CJ
		{
			public EStatType Stat;

			public int A;

			public CJ(EStatType stat)
			{
				this.Stat = stat;
			}

			public int get_A()
			{
				return this.A;
			}
		}

		protected BH definition;

		protected List<ShopItem.CJ> stats = new List<ShopItem.CJ>();

		public ShopItem(XS texts, EMarketplaceItem item) : base(item)
		{
			this.definition = new BH(texts, item);
			foreach (EStatType stat in this.definition.ask)
			{
				this.stats.Add(new ShopItem.CJ(stat));
			}
		}

		public new BH C
		{
			get { return this.definition; }
		}

		public List<ShopItem.CJ> Stats
		{
			get { return this.stats; }
		}

		/// <summary>
		/// The levels in stat order, separated by commas, e.g. "2,0,1,0".
		/// </summary>
		public override string A()
		{
			string text = string.Empty;
			for (int i = 0; i < this.stats.Count; i++)
			{
				if (i > 0)
				{
					text += ",";
				}
				text += this.stats[i].A.ToString();
			}
			return text;
		}

		/// <summary>
		/// Restores the levels A wrote; entries past the stats are ignored.
		/// </summary>
		public override void B(string data)
		{
			string[] parts = data.Split(',');
			for (int i = 0; i < parts.Length && i < this.stats.Count; i++)
			{
				this.stats[i].A = int.Parse(parts[i]);
			}
		}
	}

	public static class ShopItemCalls
	{
		/// <summary>
		/// A stat's state, null when the item has no such stat.
		/// </summary>
		public static ShopItem.CJ C(this ShopItem a, EStatType stat)
		{
			foreach (ShopItem.CJ cj in a.Stats)
			{
				if (cj.Stat == stat)
				{
					return cj;
				}
			}
			return null;
		}

		/// <summary>
		/// The state of the stat at an index of the definition's stat order.
		/// </summary>
		public static ShopItem.CJ C(this ShopItem a, int index)
		{
			return a.Stats[index];
		}

		/// <summary>
		/// The levels bought over all stats.
		/// </summary>
		public static int C(this ShopItem a)
		{
			int total = 0;
			foreach (ShopItem.CJ cj in a.Stats)
			{
				total += cj.A;
			}
			return total;
		}
	}
}
