namespace A
{
	/// <summary>
	/// The vanity stat a MarketItem and its model are built with.
	/// </summary>
	public sealed class VanityStat
	{
	}
}
