namespace A
{
	/// <summary>
	/// A spell of the pre-battle spell selection (the shared panels' SelectSpells list): the item
	/// (its help is the item's), whether it is selected and whether its gold price was charged,
	/// its gold price, D (its diamond price, or the stars it still needs while locked), its place
	/// in the side's list (Index) and how many upgrades it offers. MarketplacePanel gives the gold
	/// price and the upgrades from the item's data, as its slot shows them.
	/// </summary>
	public sealed class DI
	{
		public DI(EMarketplaceItem item, int index)
		{
			this.Item = item;
			this.Index = index;
			this.Locked = true;
		}

		public EMarketplaceItem Item { get; private set; }

		public int Index { get; private set; }

		public bool Selected { get; set; }

		public bool Charged { get; set; }

		public bool Locked { get; private set; }

		public int GoldPrice { get; set; }

		public int D { get; set; }

		public int Upgrades { get; set; }

		/// <summary>
		/// The name the server log gives the spell.
		/// </summary>
		public string Name()
		{
			return this.Item.ToString();
		}

		public void Unlock()
		{
			this.Locked = false;
		}
	}
}
