using System;
using Xunit;

/// <summary>In-app purchases: the store's answer and the restore path.</summary>
public class PurchaseTests : EngineTest
{
	[Fact]
	public void APurchaseAsksTheStoreForThePackAndPassesTheAnswerToTheGame()
	{
		TestGame game = TestGame.Make();
		AppStore.Answer = AppStore.Paid;
		try
		{
			// Start would make it after the server communications, whose type initializer reads
			// the pool. For the same reason HandlePurchaseResponse stops at its server log, before
			// AddPayment.
			AndroidInAppPurchases iap = AndroidInAppPurchases.Get(game);
			Exception e = Record.Exception(() => iap.Purchase(ECurrency.Diamonds, true, 2, 0.99f, 100));
			Assert.Equal("Diamonds2Offer", AppStore.LastProductId);
			Assert.Contains("Game.HandlePurchaseResponse", e.StackTrace);
		}
		finally
		{
			AppStore.Answer = AppStore.Unpaid;
		}
	}

	[Fact]
	public void ARestoreReportsTheLastStatusAsSuccessOnlyForZero()
	{
		TestGame game = TestGame.Make();
		Assert.Contains("Payment: 0, 0, True, True", Log(game.HandleRestoreTransactions));

		game.RecentIAPStatus = AppStore.Unpaid;
		Assert.Contains("Payment: 1, 0, False, True", Log(game.HandleRestoreTransactions));
	}
}
