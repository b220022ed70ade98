using System;

/// <summary>
/// The game's in-app purchases. A pack is asked of the app store, and the store's answer goes to
/// Game.HandlePurchaseResponse. A paid pack (status 0) becomes the server communications' pending
/// reward, which the game credits once the server confirms it.
/// </summary>
public sealed class AndroidInAppPurchases
{
	protected Game game;

	protected AndroidInAppPurchases(Game game)
	{
		this.game = game;
	}

	public static AndroidInAppPurchases Get(Game game)
	{
		return new AndroidInAppPurchases(game);
	}

	/// <summary>
	/// The store's product ids are not in the code, so the pack is named by the fields that pick it:
	/// currency, index in the panel, and whether it is the special-offer pack.
	/// </summary>
	public void Purchase(ECurrency currency, bool isSpecialOffer, int index, float price, int amount)
	{
		string productId = currency.ToString() + index + (isSpecialOffer ? "Offer" : string.Empty);
		game.HandlePurchase(productId);
		AppStore.Purchase(productId, delegate (int status, string id)
		{
			if (status == 0)
			{
				game.MainServerCommunications.A(currency == ECurrency.Diamonds ? Settings.PurchaseFlagPlat : Settings.PurchaseFlagCoin, amount);
			}
			game.HandlePurchaseResponse(status, id);
		});
	}
}
