using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Purchase and gift notifications, and the cooldown reminder. Gifts come from the server
/// communications, whose type initializer reads the pool, so CheckForNotificationType is only
/// called here where an offer or a stored purchase comes before them.
/// </summary>
public class NotificationTests : EngineTest
{
	[Fact]
	public void PurchasesAreKeptAsRecordsAndDeliveredFirstOneFirst()
	{
		TestGame game = TestGame.Make();
		// The save's load would set it: SharedState's constructor stops at a pool read before it.
		game.SharedState.PendingPurchaseNotifications = string.Empty;
		game.A('C', 250);
		game.A(Settings.PurchaseFlagPlat, 5);
		Assert.Equal("C|250" + Settings.KillChars + Settings.PurchaseFlagPlat + "|5", game.SharedState.PendingPurchaseNotifications);

		// The store left no message, which is no offer: the first record is shown until delivered.
		PlayerPrefs.SetString("PostPurchaseMessage", string.Empty);
		A.PurchaseNotification shown = game.cms();
		Assert.Equal((A.PurchaseNotification.EReason.Purchase, 250, ECurrency.Gold), (shown.A, shown.arw, shown.arx));
		Assert.Same(shown, game.cms());
		game.W();
		shown = game.cms();
		Assert.Equal((A.PurchaseNotification.EReason.Purchase, 5, ECurrency.Diamonds), (shown.A, shown.arw, shown.arx));
		game.W();
		Assert.Equal(string.Empty, game.SharedState.PendingPurchaseNotifications);
		game.W();
		Assert.Equal(string.Empty, game.SharedState.PendingPurchaseNotifications);
	}

	[Fact]
	public void ADeliveredSpecialOfferConsumesTheStoresMessage()
	{
		TestGame game = TestGame.Make();
		// The store leaves its message under this key (AndroidWrappers): the flag, then the amount.
		PlayerPrefs.SetString("PostPurchaseMessage", Settings.PurchaseFlagPlatLower + "250");

		A.PurchaseNotification shown = game.cms();
		Assert.Equal((A.PurchaseNotification.EReason.SpecialOffer, 250, ECurrency.Diamonds), (shown.A, shown.arw, shown.arx));
		game.W();
		Assert.Equal(string.Empty, Game.AndroidWrappers.GetPostPurchaseMessage());
	}

	[Fact]
	public void TheCheckTimerThatGameGivesNoDurationElapsesAtEveryFrame()
	{
		CountdownTimer timer = new CountdownTimer();
		Assert.True(timer.HasElapsed(PlayerLoop.FrameTime));
		Assert.True(timer.HasElapsed(PlayerLoop.FrameTime));
	}

	[Fact]
	public void LosingTheFocusSchedulesTheReminderForTheShortestRunningCooldown()
	{
		TestGame game = TestGame.Make();
		game.SharedState.NotificationsEnabled = true;
		List<A.SerialItemManagerEntry> items = new List<A.SerialItemManagerEntry>();
		foreach (EMarketplaceItem item in Enum.GetValues<EMarketplaceItem>())
		{
			if (Marketplace.ckq(item) == A.EMarketplaceItemType.B || Marketplace.ckq(item) == A.EMarketplaceItemType.D)
			{
				items.Add(new Cooldown(item, false, 0, 900));
			}
		}
		items[0] = new Cooldown(items[0].Item, true, 120.4, 300);
		items[1] = new Cooldown(items[1].Item, true, 60, 100);
		game.SharedState.ItemManager = new A.ItemManager { Items = items };

		Assert.Equal(string.Empty, Log(() => PlayerLoop.Focus(false)));
		PlayerLoop.Focus(true);
		string log = Log(() => PlayerLoop.Focus(false));
		Assert.Contains("Notification: 40", log);
		Assert.Contains("HideNotification", log);
	}

	/// <summary>An item in cooldown, as the item manager would hold it (the game has no such kind yet).</summary>
	private sealed class Cooldown : SerialCooledDownItemManagerEntry
	{
		public Cooldown(EMarketplaceItem item, bool enabled, double secondsAgo, int seconds) : base(item)
		{
			C = enabled;
			CDStart = DateTime.Now.AddSeconds(-secondsAgo);
			CDDurationInSec = seconds;
		}

		public override string A() => string.Empty;

		public override void B(string data)
		{
		}
	}
}
