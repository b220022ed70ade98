namespace A
{
	/// <summary>
	/// An entry of the ItemManager: a marketplace entry under the names ItemManager and the shop
	/// use. C is the item and whether it is enabled (the obfuscated build gave both one name), so
	/// it is a Value, which converts to either; setting it from a bool enables or disables the
	/// item. A and B save and restore what a kind of entry adds.
	/// </summary>
	public abstract class SerialItemManagerEntry : Marketplace.MarketplaceEntry
	{
		public struct Value
		{
			private SerialItemManagerEntry entry;
			private bool flag;

			public Value(SerialItemManagerEntry entry, bool flag)
			{
				this.entry = entry;
				this.flag = flag;
			}

			public static implicit operator EMarketplaceItem(SerialItemManagerEntry.Value a)
			{
				return a.entry.Item;
			}

			public static implicit operator bool(SerialItemManagerEntry.Value a)
			{
				return a.flag;
			}

			/// <summary>
			/// An upgradable entry's definition.
			/// </summary>
			public static implicit operator BH(SerialItemManagerEntry.Value a)
			{
				ShopItem upgradable = a.entry as ShopItem;
				return upgradable != null ? upgradable.C : null;
			}

			public static implicit operator SerialItemManagerEntry.Value(bool a)
			{
				return new SerialItemManagerEntry.Value(null, a);
			}

			/// <summary>
			/// The item's name, as ItemManager writes it into the save.
			/// </summary>
			public override string ToString()
			{
				return this.entry.Item.ToString();
			}
		}

		protected SerialItemManagerEntry(EMarketplaceItem item) : base(item)
		{
		}

		protected EMarketplaceItem arz
		{
			get { return this.item; }
		}

		public SerialItemManagerEntry.Value C
		{
			get { return new SerialItemManagerEntry.Value(this, this.enabled); }
			set { this.enabled = value; }
		}

		public abstract string A();

		public abstract void B(string data);

		public override string Serialize()
		{
			return this.A();
		}

		public override void Deserialize(string data)
		{
			this.B(data);
		}
	}

	/// <summary>
	/// The accessor call on SerialItemManagerEntry beside its property C.
	/// </summary>
	public static class SerialItemManagerEntryCalls
	{
		public static SerialItemManagerEntry.Value get_C(this SerialItemManagerEntry a)
		{
			return a.C;
		}
	}
}
