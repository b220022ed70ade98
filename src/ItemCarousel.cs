using System.Collections.Generic;
using UnityEngine;
using Stylus = A.Stylus;

/// <summary>
/// Swipes a shop through the upgradable items (A.ShopItem) of one side, in the item manager's
/// order, wrapping at both ends. A drag released farther than half the shop's width from where it
/// began moves to the next item (dragged left) or the previous one (dragged right). The Left and
/// Right shops beside it move along, keeping their distance in the list.
/// </summary>
public sealed class ItemCarousel
{
	private Shop shop;
	private Stylus stylus;
	private ESide side;
	private Shop left;
	private Shop right;
	private bool dragging;
	private int dragStartX;

	public ItemCarousel(Shop shop, Stylus stylus, ESide side)
	{
		this.shop = shop;
		this.stylus = stylus;
		this.side = side;
	}

	public Shop Left
	{
		get { return this.left; }
		set { this.left = value; }
	}

	public Shop Right
	{
		get { return this.right; }
		set { this.right = value; }
	}

	public List<EMarketplaceItem> Items
	{
		get
		{
			List<EMarketplaceItem> items = new List<EMarketplaceItem>();
			foreach (A.SerialItemManagerEntry entry in this.shop.Game.SharedState.ItemManager.Items)
			{
				if (entry is A.ShopItem && Marketplace.A(entry.Item) == this.side)
				{
					items.Add(entry.Item);
				}
			}
			return items;
		}
	}

	/// <summary>
	/// The item's place in Items, or -1 when it is not there.
	/// </summary>
	public int IndexOf(EMarketplaceItem item)
	{
		return this.Items.IndexOf(item);
	}

	/// <summary>
	/// The item at an index, wrapped into the list: -1 is the last item. With no items it is the
	/// default item.
	/// </summary>
	public EMarketplaceItem GetItem(int index)
	{
		List<EMarketplaceItem> items = this.Items;
		int count = items.Count;
		if (count == 0)
		{
			return default(EMarketplaceItem);
		}
		return items[((index % count) + count) % count];
	}

	public void Update(float dt)
	{
		if (this.stylus.Pressed)
		{
			this.dragging = true;
			this.dragStartX = this.stylus.X;
		}
		else if (this.dragging && !this.stylus.Held)
		{
			this.dragging = false;
			int dx = this.stylus.X - this.dragStartX;
			if (Mathf.Abs(dx) > this.shop.Panel.Width / 2f)
			{
				this.Step(dx < 0 ? 1 : -1);
			}
		}
	}

	private void Step(int delta)
	{
		int index = this.IndexOf(this.shop.CurItem);
		if (this.left != null)
		{
			this.left.CurItem = this.GetItem(index + delta + this.IndexOf(this.left.CurItem) - index);
		}
		if (this.right != null)
		{
			this.right.CurItem = this.GetItem(index + delta + this.IndexOf(this.right.CurItem) - index);
		}
		this.shop.CurItem = this.GetItem(index + delta);
	}
}
