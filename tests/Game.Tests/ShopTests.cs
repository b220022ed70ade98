using System;
using System.Reflection;
using Xunit;

/// <summary>
/// The panels' and the shop's rules that run without the pools. Sprites, panels, button groups,
/// the stylus and the shop read the pools in their constructors, so they are made without them
/// and given the fields those constructors would set.
/// </summary>
public class ShopTests : EngineTest
{
	[Fact]
	public void HeightsTheCurrencyBarAfterAStoreClosesAndAPressOnTheShop()
	{
		// A sprite's float C is its height (the extent it then works out reads the pool).
		A.TB sprite = Make<A.TB>();
		Record.Exception(() => sprite.set_C(40f));
		Assert.Equal((40f, 0), (sprite.Height, sprite.Order));

		// The currency bar's buttons are off while a store is shown and on again once it closes.
		A.CurrencyBar bar = Make<A.CurrencyBar>();
		Set(bar, "buttonGroup", Make<A.FF>());
		PurchasePanel store = Make<PurchasePanel>();
		Set(store, "mParentPanel", bar);
		Set(store, "controls", Make<A.FF>());
		store.IsActive = true;
		Assert.False(bar.ButtonsEnabled);
		store.IsActive = false;
		Assert.True(bar.ButtonsEnabled);

		// The shown shop hands a press to its stat rows: their lookup is the first pool read.
		TestGame game = TestGame.Make();
		A.Stylus stylus = Make<A.Stylus>();
		stylus.Pressed = true;
		Set(game, "stylus", stylus);
		Shop shop = Make<Shop>();
		Set(shop, "elemStage", TestStage.Make("Shop"));
		Set(shop, "itemCarousel", new ItemCarousel(shop, stylus, ESide.Order));
		Set(shop, "isActive", true);
		Assert.Contains("Shop.TouchingPurchaseConstraintIcon", Record.Exception(() => shop.Update(0f)).StackTrace);
	}

	/// <summary>Sets a field that the object's type or one of its bases declares.</summary>
	private static void Set(object target, string name, object value)
	{
		Type type = target.GetType();
		while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly) == null)
		{
			type = type.BaseType;
		}
		type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).SetValue(target, value);
	}
}
