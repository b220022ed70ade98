/// <summary>
/// Offer currency: Gold and Diamonds match ECurrency's zero and one, and All adds two.
/// </summary>
public enum EShopOfferCurrency {
	Gold = 0,
	Diamonds = 1,
	All = 2
}
