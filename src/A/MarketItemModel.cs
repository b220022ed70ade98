namespace A
{
	/// <summary>
	/// The shown side of a MarketItem: the vanity stat it was built with and the item's type.
	/// </summary>
	public sealed class MarketItemModel
	{
		protected VanityStat stat;
		protected EMarketplaceItem type;

		public MarketItemModel(VanityStat stat, EMarketplaceItem type)
		{
			this.stat = stat;
			this.type = type;
		}
	}
}
