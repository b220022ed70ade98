/*
 * Chooses a shop hint text and builds the hint, or returns null when neither case applies. The
 * first-click text wins when side 0 has won order maps, ShowClickOnShopFirstTime is set and
 * HasActiveItem finds a ShopItem with nonzero ShopItemCalls.C. Otherwise an offer for the side
 * yields the discount text, with %N replaced, and sets ShowClickOnShopOffer.
 */
using System;
using static A.TS;
using UnityEngine;

namespace A
{
	public sealed partial class ShopHint
	{
		public ShopHint()
		{
		}

		protected static bool HasActiveItem(SharedState state)
		{
			foreach (SerialItemManagerEntry item in state.ItemManager.Items)
			{
				ShopItem dJ = item as ShopItem;
				if (dJ != null && ShopItemCalls.C(dJ) != 0)
				{
					return true;
				}
			}
			return false;
		}

		public static OF Create(Stage stage, SharedState state, FastTexture background, FastFont font, FastTexture fontTexture, int layer)
		{
			OF hint = null;
			string text = null;
			// The cheap state checks come first, so HasActiveItem walks the item list only when
			// they all pass.
			if ((int) state.Side == 0 && state.WonOrderMaps > 0 && state.ShowClickOnShopFirstTime && ShopHint.HasActiveItem(state))
			{
				text = state.Texts.A("SHOP CLICK FIRST");
			}
			else
			{
				MarketplaceOffer offer = state.ShopOffers.A(state.Side);
				if (offer != null)
				{
					text = state.Texts.A("X COINS LEFT").Replace("%N", offer.DiscountPercent.ToString());
					state.ShowClickOnShopOffer = true;
				}
			}
			if (text != null)
			{
				hint = new OF(stage, background, font, fontTexture, text, layer);
				hint.A();
				hint.A(new Vector2(175f * Stage.FixX, 71f * Stage.FixY));
				hint.A(5f);
			}
			return hint;
		}
	}
}
