namespace A
{
	/// <summary>
	/// The battle's marketplace strip as the battle drawer (MenuDrawer) builds it for a battle:
	/// a Marketplace that buys with the battle's resources. ciz builds one button per item the
	/// battle offers the player's side. The battle input presses on it (A gives the area under
	/// a point), picks the button under the finger (B), grabs it (ciy), drags it (C, and
	/// Marketplace.B) and lets it go (cko). anf lets a tap on the strip pick an item; ang lets only
	/// one item answer taps.
	/// </summary>
	public sealed class CG : Marketplace
	{
		protected Game game;

		protected Battle battle;

		protected DG resources;

		public bool anf;

		public bool ang;

		/// <summary>
		/// The items bought or unlocked for this battle; the strip's items read it when built.
		/// </summary>
		protected System.Collections.Generic.List<EMarketplaceItem> unlocked = new System.Collections.Generic.List<EMarketplaceItem>();

		/// <summary>
		/// Where the grabbed button sat on the strip when ciy grabbed it.
		/// </summary>
		protected UnityEngine.Vector2 grabPoint;

		public CG(Game game, Battle battle, DG resources)
		{
			this.game = game;
			this.battle = battle;
			this.resources = resources;
		}

		public System.Collections.Generic.List<EMarketplaceItem> Unlocked
		{
			get { return this.unlocked; }
		}

		/// <summary>
		/// The grab point, and the point the lift distance (RS.A) above it: with the horizontal
		/// drag locked, the grabbed button moves only between the two.
		/// </summary>
		public UnityEngine.Vector2 GrabPoint
		{
			get { return this.grabPoint; }
		}

		public UnityEngine.Vector2 LiftPoint
		{
			get { return new UnityEngine.Vector2(this.grabPoint.x, this.grabPoint.y - TS.SS.RS.A); }
		}

		/// <summary>
		/// Builds the strip: the items the battle offers the player's side, in their order, spread
		/// evenly over the track, one button each; the unlocked ones are those the player owns.
		/// </summary>
		public void ciz()
		{
			this.stock.Clear();
			this.unlocked.Clear();
			this.items.Clear();
			for (EMarketplaceItem item = EMarketplaceItem.Building_Castle; item < EMarketplaceItem.MAX; item++)
			{
				if (this.battle.coj(item))
				{
					this.stock.Add(item);
					SerialItemManagerEntry entry = this.game.SharedState.ItemManager.A(item);
					if (entry != null && entry.Enabled)
					{
						this.unlocked.Add(item);
					}
				}
			}
			this.spacing = this.stock.Count > 0 ? 1f / this.stock.Count : 0f;
			this.length = this.stock.Count * this.spacing;
			for (int slot = 0; slot < this.stock.Count; slot++)
			{
				this.items.Add(new MarketplaceItem(this.battle, this.game.World, this, this.resources, slot * this.spacing, this.stock[slot], slot, this.unlocked, 0));
			}
		}

		/// <summary>
		/// The area of the strip under a screen point, in the values the battle input tests it
		/// against: a button's (BattleInput grabs on EW.A(16577)) or none (BattleInput's own none,
		/// EW.A(16569)); none while the strip is off or hidden.
		/// </summary>
		public NT A(int x, int y)
		{
			if (this.enabled && this.visible)
			{
				foreach (MarketplaceItem item in this.Items)
				{
					if (item.RootGroup.D(x, y))
					{
						return (NT)EW.A(16577);
					}
				}
			}
			return (NT)EW.A(16569);
		}

		/// <summary>
		/// Picks the button under a screen point as the dragged one (none when no button is there).
		/// </summary>
		public new void B(int x, int y)
		{
			this.draggedItem = null;
			foreach (MarketplaceItem item in this.Items)
			{
				if (item.RootGroup.D(x, y))
				{
					this.draggedItem = item;
				}
			}
		}

		/// <summary>
		/// Grabs the button under a screen point while the strip is on; true when one was grabbed.
		/// </summary>
		public bool ciy(int x, int y)
		{
			if (!this.enabled)
			{
				return false;
			}
			this.B(x, y);
			if (this.draggedItem == null)
			{
				return false;
			}
			this.grabPoint = this.draggedItem.Position;
			return true;
		}

		/// <summary>
		/// Moves the grabbed button to a screen point (the horizontally locked drag).
		/// </summary>
		public void C(int x, int y)
		{
			base.B(x, y);
		}

		/// <summary>
		/// Lets the grabbed button go: it goes back to its place on the strip.
		/// </summary>
		public void cko()
		{
			this.draggedItem = null;
		}

		/// <summary>
		/// How far the strip is open (its Transition).
		/// </summary>
		public void set_A(float value)
		{
			this.Transition.set_A(value);
		}

		public void set_B(bool enabled)
		{
			this.Enabled = enabled;
		}

		/// <summary>
		/// The items follow the alpha the start screen fades the battle in with.
		/// </summary>
		public void D(float alpha)
		{
			foreach (MarketplaceItem item in this.Items)
			{
				item.RootGroup.Alpha = alpha;
			}
		}

		/// <summary>
		/// Every item checks again whether it can be bought at the given level.
		/// </summary>
		public void ckn(int level)
		{
			foreach (MarketplaceItem item in this.Items)
			{
				item.UpdateAvailability(level);
			}
		}

		/// <summary>
		/// After an offer is bought every item takes its price again.
		/// </summary>
		public new void C()
		{
			foreach (MarketplaceItem item in this.Items)
			{
				item.RefreshPrice();
			}
		}

		public void E()
		{
			foreach (MarketplaceItem item in this.Items)
			{
				item.ResetAvailability();
			}
		}
	}
}
