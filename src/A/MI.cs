using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// The shop's current offers (A), as the save stores them. The calls named A beside the list
	/// are in MICalls.
	/// </summary>
	public sealed class MI
	{
		public List<OB> A = new List<OB>();

		/// <summary>
		/// The offer running for an item, or null.
		/// </summary>
		public OB GetOffer(EMarketplaceItem item)
		{
			foreach (OB offer in this.A)
			{
				if (offer.Item == item)
				{
					return offer;
				}
			}
			return null;
		}
	}

	public static class MICalls
	{
		/// <summary>
		/// Drops the offers that have run out.
		/// </summary>
		public static void A(this MI offers)
		{
			DateTime now = DateTime.Now;
			offers.A.RemoveAll(offer => offer.ExpiresAt <= now);
		}

		/// <summary>
		/// The first running offer for an item of the side, or null.
		/// </summary>
		public static OB A(this MI offers, ESide side)
		{
			DateTime now = DateTime.Now;
			foreach (OB offer in offers.A)
			{
				if (offer.ExpiresAt > now && Marketplace.A(offer.Item) == side)
				{
					return offer;
				}
			}
			return null;
		}

		/// <summary>
		/// Refreshes the offers after the given seconds of play: the ones that ran out go. Nothing
		/// in the code gives the discounts, durations or choice of new offers, so none is added.
		/// </summary>
		public static void A(this MI offers, AH itemManager, ESide side, float seconds)
		{
			offers.A();
		}
	}
}
