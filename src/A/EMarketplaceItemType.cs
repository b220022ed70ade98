namespace A
{
	/// <summary>
	/// Category of a marketplace item, as Marketplace.ckq gives it and MarketplaceItem stores it.
	/// </summary>
	public enum EMarketplaceItemType
	{
		A,
		B,
		C,
		D
	}
}
