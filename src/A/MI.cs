using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// The shop's current offers, as the save stores them. A() drops the offers that have run out
	/// and gives the list (SharedStateManager stores it through A); the other calls named A read or
	/// mark them.
	/// </summary>
	public sealed class MI
	{
		private List<MarketplaceOffer> offers = new List<MarketplaceOffer>();

		public List<MarketplaceOffer> Offers
		{
			get { return this.offers; }
		}

		/// <summary>
		/// Drops the offers that have run out, and gives the rest.
		/// </summary>
		public List<MarketplaceOffer> A()
		{
			DateTime now = DateTime.Now;
			this.offers.RemoveAll(offer => offer.ExpiresAt <= now);
			return this.offers;
		}

		/// <summary>
		/// The first running offer for an item of the side, or null.
		/// </summary>
		public MarketplaceOffer A(ESide side)
		{
			DateTime now = DateTime.Now;
			foreach (MarketplaceOffer offer in this.offers)
			{
				if (offer.ExpiresAt > now && Marketplace.A(offer.Item) == side)
				{
					return offer;
				}
			}
			return null;
		}

		/// <summary>
		/// The shop was opened on this item: its offer, if one runs, counts as seen.
		/// </summary>
		public void A(EMarketplaceItem item)
		{
			MarketplaceOffer offer = this.GetOffer(item);
			if (offer != null)
			{
				offer.IsViewed = true;
			}
		}

		/// <summary>
		/// Refreshes the offers after the given seconds of play: the ones that ran out go. Nothing
		/// in the code gives the discounts, durations or choice of new offers, so none is added.
		/// </summary>
		public void A(ItemManager itemManager, ESide side, float seconds)
		{
			this.A();
		}

		/// <summary>
		/// The offer running for an item, or null.
		/// </summary>
		public MarketplaceOffer GetOffer(EMarketplaceItem item)
		{
			foreach (MarketplaceOffer offer in this.offers)
			{
				if (offer.Item == item)
				{
					return offer;
				}
			}
			return null;
		}
	}
}
