using System;
using Xunit;

/// <summary>In-app purchases: the store's answer and the restore path; the store's promo tweet.</summary>
public class PurchaseTests : EngineTest
{
	[Fact]
	public void APaidPurchaseBecomesThePendingRewardAndAnUnpaidOneDoesNot()
	{
		TestGame game = TestGame.Make();
		game.MakeServerCommunications();
		AndroidInAppPurchases iap = AndroidInAppPurchases.Get(game);
		// The server communications' statics are the pool's, so the first member reached throws:
		// a paid pack stops at the pending reward (ServerCommunications.A), an unpaid one at the
		// response's log.
		Exception unpaid = Record.Exception(() => iap.Purchase(ECurrency.Diamonds, true, 2, 0.99f, 100));
		Assert.Equal("Diamonds2Offer", AppStore.LastProductId);
		Assert.DoesNotContain("ServerCommunications.A(Char", unpaid.StackTrace);
		Assert.Contains("Game.HandlePurchaseResponse", unpaid.StackTrace);

		AppStore.Answer = AppStore.Paid;
		try
		{
			Exception paid = Record.Exception(() => iap.Purchase(ECurrency.Gold, false, 0, 0.99f, 250));
			Assert.Contains("ServerCommunications.A(Char", paid.StackTrace);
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

	[Fact]
	public void ThePromoTweetForThisStoreIsBuiltAndHandedToTwitter()
	{
		TestGame game = TestGame.Make();
		Assert.Null(Record.Exception(game.R));
	}

	[Fact]
	public void ThePanelsRegionTextIsReadLineByLine()
	{
		byte[] text = System.Text.Encoding.Unicode.GetBytes("19901\r\nDover\r\n-\r\n");
		Assert.Equal(new[] { "19901", "Dover", "-" }, A.TS.XJ.A(new UnityEngine.TextAsset(text)));
	}
}
