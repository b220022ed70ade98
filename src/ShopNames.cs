using UnityEngine;

/// <summary>
/// The names Shop.cs reads the item manager's entries by (A.ShopItem, ShopItem.CJ its stat):
/// an item is unlocked when its entry is enabled, Info is its definition, and a stat's Level is the
/// level bought.
/// </summary>
public static class ShopItemNames
{
	extension(A.ShopItem item)
	{
		public bool IsUnlocked
		{
			get { return item.Enabled; }
			set { item.Enabled = value; }
		}

		public A.BH Info
		{
			get { return item.C; }
		}

		public EMarketplaceItem ItemType
		{
			get { return item.Item; }
		}

		public A.ShopItem.CJ GetStat(int index)
		{
			return A.ShopItemCalls.C(item, index);
		}
	}

	extension(A.ShopItem.CJ stat)
	{
		public int Level
		{
			get { return stat.A; }
			set { stat.A = value; }
		}

		public EStatType StatType
		{
			get { return stat.Stat; }
		}
	}
}

/// <summary>
/// The names Shop.cs reads an offer by (ShopOffer is A.MarketplaceOffer). The offer has one price
/// rule, which already leaves the prices alone for its own currency 0, so gold and diamond prices
/// both go through it.
/// </summary>
public static class ShopOfferNames
{
	extension(A.MarketplaceOffer offer)
	{
		public System.DateTime EndTime
		{
			get { return offer.ExpiresAt; }
		}

		public EShopOfferCurrency Kind
		{
			get { return offer.Currency; }
		}

		public int Discount
		{
			get { return offer.DiscountPercent; }
		}

		public A.OU GetCurrency()
		{
			return offer.GetCurrencyType();
		}

		public int ApplyToGold(int price)
		{
			return offer.GetDiscountedPrice(price);
		}

		public int ApplyToDiamonds(int price)
		{
			return offer.GetDiscountedPrice(price);
		}
	}
}

/// <summary>
/// The names Shop.cs gives sprite and text calls (ImageBox is A.TB, and A.TextLabel): Refresh
/// sizes a sprite to its texture keeping the aspect ratio, FitToTexture as drawn; a label's Texture
/// is its font texture, its Style its colour, and UpdateMesh and Rebuild size it to its text.
/// </summary>
public static class ShopWidgetNames
{
	extension(A.TB box)
	{
		public void Refresh()
		{
			box.UpdateSizeCentered();
		}

		public void FitToTexture()
		{
			box.UpdateSize();
		}
	}

	extension(A.TextLabel label)
	{
		public FastTexture Texture
		{
			get { return label.FontTexture; }
			set { label.FontTexture = value; }
		}

		public Color Style
		{
			get { return label.Color; }
			set { label.Color = value; }
		}

		public void UpdateMesh()
		{
			label.Refresh();
		}

		public void Rebuild()
		{
			label.Refresh();
		}
	}
}

/// <summary>
/// What Game calls on the shop panels' shown screen when the app goes to the background. A shop
/// sends what it has queued; any other screen, or none, has nothing to do.
/// </summary>
public static class ShopPanelNames
{
	public static void HandleBackgrounding(this A.AF panel)
	{
		Shop shop = panel as Shop;
		if (shop != null)
		{
			shop.HandleBackgrounding();
		}
	}
}
