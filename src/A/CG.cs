namespace A
{
	/// <summary>
	/// The battle's marketplace strip as the battle drawer (MenuDrawer) builds it for a battle:
	/// a Marketplace that buys with the battle's resources. anf lets a tap on the strip pick an
	/// item; ang lets only one item answer taps.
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
			foreach (PH item in this.Items)
			{
				item.RootGroup.Alpha = alpha;
			}
		}

		/// <summary>
		/// Every item checks again whether it can be bought at the given level.
		/// </summary>
		public void ckn(int level)
		{
			foreach (PH item in this.Items)
			{
				item.UpdateAvailability(level);
			}
		}

		/// <summary>
		/// After an offer is bought every item takes its price again.
		/// </summary>
		public void C()
		{
			foreach (PH item in this.Items)
			{
				item.RefreshPrice();
			}
		}

		public void E()
		{
			foreach (PH item in this.Items)
			{
				item.ResetAvailability();
			}
		}
	}
}
