/// <summary>
/// The battle's marketplace; its entries are nested here, so Marketplace.MarketplaceEntry keeps its name.
/// </summary>
public partial class Marketplace
{
	public abstract class MarketplaceEntry
	{
		/// <summary>
		/// Only the item is set here; Enabled stays false until something assigns it.
		/// </summary>
		public MarketplaceEntry(EMarketplaceItem item)
		{
			this.item = item;
		}

		public abstract string Serialize();

		public abstract void Deserialize(string data);

		public EMarketplaceItem Item
		{
			get
			{
				return this.item;
			}
			set
			{
				this.item = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				this.enabled = value;
			}
		}

		protected EMarketplaceItem item;

		protected bool enabled;
	}
}
