namespace A
{
	using System;
	using System.Collections.Generic;
	/// <summary>
	/// The marketplace panel holds one slot per offered item and three pay buttons with labels,
	/// prices and resource gauges. On one side and one map, paying depends on the item selection.
	/// </summary>
	public sealed class MarketplacePanel : AF
	{
		protected Game game;
		protected AC world;
		protected FF itemButtons;
		protected FF payButtons;
		protected FV font;
		protected FastTexture fontTexture;
		protected FastTexture[] powerupPics;
		protected FastTexture[] powerupPanelPics;
		protected A.JH layout;
		protected A.TB firstPaySprite;
		protected A.TB secondPaySprite;
		protected A.TB thirdPaySprite;
		protected A.TB secondCurrencyIcon;
		protected A.TB thirdCurrencyIcon;
		protected A.VB firstPayLabel;
		protected A.VB secondPayLabel;
		protected A.VB thirdPayLabel;
		protected A.VB secondPriceText;
		protected A.VB thirdPriceText;
		protected A.WD firstPayButton;
		protected A.WD secondPayButton;
		protected A.WD thirdPayButton;
		protected A.SD firstResourceBar;
		protected A.SD secondResourceBar;
		protected A.SD thirdResourceBar;
		protected A.VB resourceCaption;
		protected List<A.MarketplaceSlot> slots;
		protected CommonElements common;
		protected bool isRestricted;
		public MarketplacePanel(Stage stage, CommonElements commonElements, SharedPanelsElements shared, A.FV titleFont, FastTexture titleFontTexture, A.FV textFont, FastTexture textFontTexture, int depth) : base(stage, commonElements.m_texPanelBackground, A.EW.cgr(36197) * Stage.FixNoStretch, A.EW.cgr(36201) * Stage.FixNoStretch, commonElements.m_texTitleBackground, titleFont, titleFontTexture, stage.Game.SharedState.Texts.A(DW.A(23820)), commonElements.m_texBtnX, depth)
		{
			this.game = stage.Game;
			this.world = this.game.World;
			this.common = commonElements;
			// Both button groups raise ResetButtonGroups, which calls A() on both groups. The
			// stage event is forwarded to each group's A handler.
			this.payButtons = new A.FF(this.game.Stylus, this.game.SoundPlayer);
			this.payButtons.A += new EventHandler(this.ResetButtonGroups);
			stage.E += new EventHandler(this.payButtons.A);
			this.itemButtons = new A.FF(this.game.Stylus, this.game.SoundPlayer);
			this.itemButtons.A += new EventHandler(this.ResetButtonGroups);
			stage.E += new EventHandler(this.itemButtons.A);
			this.powerupPics = shared.m_texPowerupPics;
			this.powerupPanelPics = shared.m_texPowerupsPanelPics;
			this.font = textFont;
			this.fontTexture = textFontTexture;
			this.slots = new List<A.MarketplaceSlot>();
			EMarketplaceItem[] offer;
			// Each side gets its own item list. Both arrays must be at least TS.SS.VL.B long,
			// because the loop below indexes them up to that bound.
			if ((int)this.game.SharedState.Side == A.EW.A(36205))
			{
				offer = new EMarketplaceItem[A.EW.A(36209)];
				offer[A.EW.A(36213)] = (EMarketplaceItem)A.EW.A(36217);
				offer[A.EW.A(36221)] = (EMarketplaceItem)A.EW.A(36225);
				offer[A.EW.A(36229)] = (EMarketplaceItem)A.EW.A(36233);
				offer[A.EW.A(36237)] = (EMarketplaceItem)A.EW.A(36241);
				offer[A.EW.A(36245)] = (EMarketplaceItem)A.EW.A(36249);
				offer[A.EW.A(36253)] = (EMarketplaceItem)A.EW.A(36257);
				offer[A.EW.A(36261)] = (EMarketplaceItem)A.EW.A(36265);
				offer[A.EW.A(36269)] = (EMarketplaceItem)A.EW.A(36273);
			}
			else
			{
				offer = new EMarketplaceItem[A.EW.A(36277)];
				offer[A.EW.A(36281)] = (EMarketplaceItem)A.EW.A(36285);
				offer[A.EW.A(36289)] = (EMarketplaceItem)A.EW.A(36293);
				offer[A.EW.A(36297)] = (EMarketplaceItem)A.EW.A(36301);
				offer[A.EW.A(36305)] = (EMarketplaceItem)A.EW.A(36309);
				offer[A.EW.A(36313)] = (EMarketplaceItem)A.EW.A(36317);
				offer[A.EW.A(36321)] = (EMarketplaceItem)A.EW.A(36325);
				offer[A.EW.A(36329)] = (EMarketplaceItem)A.EW.A(36333);
				offer[A.EW.A(36337)] = (EMarketplaceItem)A.EW.A(36341);
			}
			EMarketplaceItem[] items = offer;
			for (int index = A.EW.A(36345); index < TS.SS.VL.B; index += A.EW.A(36361))
			{
				EMarketplaceItem marketplaceItem = items[index];
				// The cast expects an SI for every offered item. Any other type yields null, and
				// reading D on the next line then throws.
				SI itemState = this.game.SharedState.ItemManager.A(marketplaceItem) as SI;
				int amount = itemState.D;
				int itemDuration = itemState.C;
				int owned = itemState.E;
				int initialCount = owned;
				// When this flag is set, owned and initialCount are replaced by fixed values
				// instead of the stored count.
				if (this.game.SharedState.ItemManager.A(marketplaceItem).C)
				{
					owned = A.EW.A(36349);
					initialCount = A.EW.A(36353);
				}
				// Elapsed time is measured with the local clock, so changing the device clock
				// shifts every countdown.
				TimeSpan elapsed = DateTime.Now - itemState.C;
				float elapsedSeconds = (float)elapsed.TotalSeconds;
				// index is the slot's position both in items and in slots. RefreshSlots and A rely
				// on that when they index slots.
				A.MarketplaceSlot slot = new A.MarketplaceSlot(this.common, this, marketplaceItem, index, owned, amount, initialCount, itemDuration, elapsedSeconds, depth + A.EW.A(36357));
				this.slots.Add(slot);
			}
			this.firstPaySprite = this.world.A.A();
			// isRestricted still holds its default false here, so the unrestricted arms are taken.
			// A recomputes it every frame, and SetPayButtonsEnabled then overrides these textures
			// and enabled flags.
			this.firstPaySprite.B = ((!this.isRestricted) ? commonElements.m_texBtnPay : this.common.m_texBtnPayDisabled);
			this.firstPaySprite.C();
			this.firstPaySprite.C = depth + A.EW.A(36365);
			this.firstPayButton = A.XD.A(this.firstPaySprite);
			this.firstPayButton.A = (this.isRestricted ? 1 : 0) == A.EW.A(36369);
			this.payButtons.A(this.firstPayButton);
			this.secondPaySprite = this.world.A.A();
			this.secondPaySprite.B = ((!this.isRestricted) ? commonElements.m_texBtnPay : this.common.m_texBtnPayDisabled);
			this.secondPaySprite.C();
			this.secondPaySprite.C = depth + A.EW.A(36373);
			this.secondPayButton = A.XD.A(this.secondPaySprite);
			this.secondPayButton.A = (this.isRestricted ? 1 : 0) == A.EW.A(36377);
			this.payButtons.A(this.secondPayButton);
			this.thirdPaySprite = this.world.A.A();
			this.thirdPaySprite.B = ((!this.isRestricted) ? commonElements.m_texBtnPay : this.common.m_texBtnPayDisabled);
			this.thirdPaySprite.C();
			this.thirdPaySprite.C = depth + A.EW.A(36381);
			this.thirdPayButton = A.XD.A(this.thirdPaySprite);
			this.thirdPayButton.A = (this.isRestricted ? 1 : 0) == A.EW.A(36385);
			this.payButtons.A(this.thirdPayButton);
			this.secondCurrencyIcon = this.world.A.A();
			this.secondCurrencyIcon.B = this.common.m_texCurrency[(!this.isRestricted) ? A.EW.A(36393) : A.EW.A(36389)];
			this.secondCurrencyIcon.C();
			this.secondCurrencyIcon.D = A.EW.cgr(36397);
			this.secondCurrencyIcon.C = depth + A.EW.A(36401);
			this.thirdCurrencyIcon = this.world.A.A();
			this.thirdCurrencyIcon.B = this.common.m_texCurrency[(!this.isRestricted) ? A.EW.A(36409) : A.EW.A(36405)];
			this.thirdCurrencyIcon.C();
			this.thirdCurrencyIcon.D = A.EW.cgr(36413);
			this.thirdCurrencyIcon.C = depth + A.EW.A(36417);
			this.firstPayLabel = this.world.A.A();
			this.firstPayLabel.B = this.fontTexture;
			this.firstPayLabel.B = this.font;
			this.firstPayLabel.B = this.game.SharedState.Texts.A(DW.A(23853));
			this.firstPayLabel.C = depth + A.EW.A(36421);
			// The label colour follows the player's side.
			this.firstPayLabel.B = (((int)this.game.SharedState.Side != A.EW.A(36425)) ? TS.SS.QS.ER.LB : TS.SS.QS.ER.KB);
			this.firstPayLabel.F();
			this.firstPayLabel.D = A.EW.cgr(36429);
			this.secondPayLabel = this.world.A.A();
			this.secondPayLabel.B = this.fontTexture;
			this.secondPayLabel.B = this.font;
			this.secondPayLabel.B = this.game.SharedState.Texts.A(DW.A(23853));
			this.secondPayLabel.C = depth + A.EW.A(36433);
			this.secondPayLabel.B = (((int)this.game.SharedState.Side != A.EW.A(36437)) ? TS.SS.QS.ER.LB : TS.SS.QS.ER.KB);
			this.secondPayLabel.F();
			this.secondPayLabel.D = A.EW.cgr(36441);
			this.thirdPayLabel = this.world.A.A();
			this.thirdPayLabel.B = this.fontTexture;
			this.thirdPayLabel.B = this.font;
			this.thirdPayLabel.B = this.game.SharedState.Texts.A(DW.A(23853));
			this.thirdPayLabel.C = depth + A.EW.A(36445);
			this.thirdPayLabel.B = (((int)this.game.SharedState.Side != A.EW.A(36449)) ? TS.SS.QS.ER.LB : TS.SS.QS.ER.KB);
			this.thirdPayLabel.F();
			this.thirdPayLabel.D = A.EW.cgr(36453);
			this.secondPriceText = this.world.A.A();
			this.secondPriceText.B = this.fontTexture;
			this.secondPriceText.B = this.font;
			// Prices are read once from shared configuration and are not updated again in this
			// class.
			this.secondPriceText.B = TS.SS.VP.KM.HM.A.ToString();
			this.secondPriceText.C = depth + A.EW.A(36457);
			this.secondPriceText.F();
			this.secondPriceText.B = TS.SS.QS.ER.AB;
			this.secondPriceText.D = A.EW.cgr(36461);
			this.thirdPriceText = this.world.A.A();
			this.thirdPriceText.B = this.fontTexture;
			this.thirdPriceText.B = this.font;
			this.thirdPriceText.B = TS.SS.VP.KM.IM.A.ToString();
			this.thirdPriceText.C = depth + A.EW.A(36465);
			this.thirdPriceText.F();
			this.thirdPriceText.B = TS.SS.QS.ER.AB;
			this.thirdPriceText.D = A.EW.cgr(36469);
			ESide side = this.game.SharedState.Side;
			// Gauge textures, limits and colour all depend on the player's side.
			FastTexture firstResourcePic = ((int)side == A.EW.A(36473)) ? shared.m_texBattleResourcesPics[A.EW.A(36477)] : shared.m_texBattleResourcesPics[A.EW.A(36481)];
			FastTexture secondResourcePic = ((int)side == A.EW.A(36485)) ? shared.m_texBattleResourcesPics[A.EW.A(36489)] : shared.m_texBattleResourcesPics[A.EW.A(36493)];
			int firstMax = ((int)side == A.EW.A(36497)) ? TS.SS.VP.KM.HM.C : TS.SS.VP.KM.HM.E;
			int secondMax = ((int)side == A.EW.A(36501)) ? TS.SS.VP.KM.HM.B : TS.SS.VP.KM.HM.D;
			int thirdMax = ((int)side == A.EW.A(36505)) ? TS.SS.VP.KM.IM.B : TS.SS.VP.KM.IM.E;
			UnityEngine.Color resourceColor = ((int)side == A.EW.A(36509)) ? TS.SS.QS.ER.IB : TS.SS.QS.ER.JB;
			this.firstResourceBar = new A.SD(this.world, firstResourcePic, textFont, textFontTexture, resourceColor, firstMax, depth + A.EW.A(36513));
			this.secondResourceBar = new A.SD(this.world, secondResourcePic, textFont, textFontTexture, resourceColor, secondMax, depth + A.EW.A(36517));
			this.thirdResourceBar = new A.SD(this.world, secondResourcePic, textFont, textFontTexture, resourceColor, thirdMax, depth + A.EW.A(36521));
			this.resourceCaption = this.world.A.A();
			this.resourceCaption.B = textFont;
			this.resourceCaption.B = textFontTexture;
			this.resourceCaption.B = (((int)side != A.EW.A(36525)) ? (DW.A(5616) + this.game.SharedState.Texts.A(DW.A(23875))) : (DW.A(5616) + this.game.SharedState.Texts.A(DW.A(23862))));
			this.resourceCaption.G();
			this.resourceCaption.C = depth + A.EW.A(36529);
			this.resourceCaption.D = A.EW.cgr(36533);
			this.resourceCaption.B = (((int)side != A.EW.A(36537)) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.IB);
			base.G = new UnityEngine.Vector2(Stage.ScreenWidth * A.EW.cgr(36541), A.EW.cgr(36545) * Stage.FixY);
			base.E = new UnityEngine.Vector2((float)(Stage.ScreenWidth / A.EW.A(36549)), A.EW.cgr(36553) * Stage.FixY);
			this.firstPayLabel.B = this.firstPayButton.A.B + new UnityEngine.Vector2(A.EW.cgr(36557) * Stage.FixX, A.EW.cgr(36561) * Stage.FixY);
			this.secondPayLabel.B = this.secondPayButton.A.B + new UnityEngine.Vector2(A.EW.cgr(36565) * Stage.FixX, A.EW.cgr(36569) * Stage.FixY);
			// The offset uses the label's measured width times its scale. The label text, F() and
			// D must therefore be set before this line.
			this.secondCurrencyIcon.B = this.secondPayLabel.B + new UnityEngine.Vector2(A.EW.cgr(36573) * Stage.FixX + this.secondPayLabel.B * this.secondPayLabel.D / A.EW.cgr(36577), A.EW.cgr(36581) * Stage.FixY);
			this.secondPriceText.B = this.secondCurrencyIcon.B + new UnityEngine.Vector2(A.EW.cgr(36585) * Stage.FixX, A.EW.cgr(36589) * Stage.FixY);
			this.thirdPayLabel.B = this.thirdPayButton.A.B + new UnityEngine.Vector2(A.EW.cgr(36593) * Stage.FixX, A.EW.cgr(36597) * Stage.FixY);
			this.thirdCurrencyIcon.B = this.thirdPayLabel.B + new UnityEngine.Vector2(A.EW.cgr(36601) * Stage.FixX + this.thirdPayLabel.B * this.thirdPayLabel.D / A.EW.cgr(36605), A.EW.cgr(36609) * Stage.FixY);
			this.thirdPriceText.B = this.thirdCurrencyIcon.B + new UnityEngine.Vector2(A.EW.cgr(36613) * Stage.FixX, A.EW.cgr(36617) * Stage.FixY);
			// The labels, currency icons and prices are attached to their pay sprites, and A calls
			// layout.B() after moving the buttons.
			this.layout = new A.JH();
			this.layout.A(this.firstPayLabel, this.firstPaySprite);
			this.layout.A(this.secondPayLabel, this.secondPaySprite);
			this.layout.A(this.secondCurrencyIcon, this.secondPaySprite);
			this.layout.A(this.secondPriceText, this.secondPaySprite);
			this.layout.A(this.thirdPayLabel, this.thirdPaySprite);
			this.layout.A(this.thirdCurrencyIcon, this.thirdPaySprite);
			this.layout.A(this.thirdPriceText, this.thirdPaySprite);
		}
		public Game Game
		{
			get
			{
				return this.game;
			}
			set
			{
				this.game = value;
			}
		}
		public AC World
		{
			get
			{
				return this.world;
			}
		}
		public FF ItemButtons
		{
			get
			{
				return this.itemButtons;
			}
		}
		public FF PayButtons
		{
			get
			{
				return this.payButtons;
			}
		}
		public override bool B
		{
			get
			{
				return base.B;
			}
			set
			{
				base.B = value;
				// Setting visibility also updates both button groups.
				this.itemButtons.B = base.B;
				this.SyncPayButtons();
			}
		}
		public void SyncPayButtons()
		{
			// Pay button visibility is copied from base.B. Call this after anything that changes
			// base.B.
			bool visible = base.B;
			this.payButtons.B = visible;
		}
		public FV Font
		{
			get
			{
				return this.font;
			}
		}
		public FastTexture FontTexture
		{
			get
			{
				return this.fontTexture;
			}
		}
		public FastTexture[] PowerupPics
		{
			get
			{
				return this.powerupPics;
			}
		}
		public FastTexture[] PowerupPanelPics
		{
			get
			{
				return this.powerupPanelPics;
			}
		}
		public A.WD FirstPayButton
		{
			get
			{
				return this.firstPayButton;
			}
		}
		public A.WD SecondPayButton
		{
			get
			{
				return this.secondPayButton;
			}
		}
		public A.WD ThirdPayButton
		{
			get
			{
				return this.thirdPayButton;
			}
		}
		public List<A.MarketplaceSlot> Slots
		{
			get
			{
				return this.slots;
			}
		}
		public bool IsRestricted
		{
			get
			{
				return this.isRestricted;
			}
			set
			{
				this.isRestricted = value;
			}
		}
		public void RefreshSlots()
		{
			for (int i = A.EW.A(36061); i < TS.SS.VL.B; i += A.EW.A(36085))
			{
				// Only slots with nothing owned are refreshed, so owned slots keep their running
				// countdown.
				if (this.slots[i].OwnedCount == 0)
				{
					// While restricted, locked depends on whether the slot holds one fixed item.
					// Otherwise locked is a fixed value.
					bool locked = ((!this.isRestricted) ? A.EW.A(36069) : (((int)this.slots[i].Item == A.EW.A(36065)) ? 1 : 0)) != 0;
					SI itemState = this.game.SharedState.ItemManager.A(this.slots[i].Item) as SI;
					int amount = (!locked) ? itemState.D : A.EW.A(36073);
					int itemDuration = (!locked) ? itemState.C : A.EW.A(36077);
					// A selected slot that is not paused is deselected whenever it receives a
					// non-zero amount or duration.
					if (this.slots[i].IsSelected && !this.slots[i].IsPaused && (amount != 0 || itemDuration != 0))
					{
						this.slots[i].IsSelected = (A.EW.A(36081) != 0);
					}
					TimeSpan elapsed = DateTime.Now - itemState.C;
					float elapsedSeconds = (float)elapsed.TotalSeconds;
					this.slots[i].Refresh(amount, itemDuration, elapsedSeconds);
				}
			}
		}
		/// <summary>
		/// This resets both groups whichever group raised the event.
		/// </summary>
		protected void ResetButtonGroups(object sender, EventArgs e)
		{
			this.payButtons.A();
			this.itemButtons.A();
		}
		/// <summary>
		/// Returns at the first slot that holds the special item and is selected. Returns the fixed
		/// fallback if no slot matches.
		/// </summary>
		public bool IsSpecialItemSelected()
		{
			foreach (A.MarketplaceSlot current in this.slots)
			{
				if ((int)current.Item == A.EW.A(36089) && current.IsSelected)
				{
					return A.EW.A(36093) != 0;
				}
			}
			return A.EW.A(36097) != 0;
		}
		public void SetPayButtonsEnabled(bool enabled)
		{
			// Textures and enabled flags are rewritten on every call, and A calls this every
			// frame.
			this.firstPaySprite.B = ((!enabled) ? this.common.m_texBtnPayDisabled : this.common.m_texBtnPay);
			this.firstPayButton.A = enabled;
			this.secondPaySprite.B = ((!enabled) ? this.common.m_texBtnPayDisabled : this.common.m_texBtnPay);
			this.secondPayButton.A = enabled;
			this.thirdPaySprite.B = ((!enabled) ? this.common.m_texBtnPayDisabled : this.common.m_texBtnPay);
			this.thirdPayButton.A = enabled;
			this.secondCurrencyIcon.B = this.common.m_texCurrency[(!enabled) ? A.EW.A(36105) : A.EW.A(36101)];
			this.thirdCurrencyIcon.B = this.common.m_texCurrency[(!enabled) ? A.EW.A(36113) : A.EW.A(36109)];
		}
		public override void A(float deltaTime)
		{
			base.A(deltaTime);
			for (int i = A.EW.A(36117); i < TS.SS.VL.B; i += A.EW.A(36121))
			{
				// Slots are placed from the panel origin base.D after base.A has run. The loop
				// expects slots to hold TS.SS.VL.B entries, as built in the constructor.
				this.slots[i].Update(base.D, deltaTime);
			}
			// Restriction applies only to one side on one map number. It is recomputed each frame,
			// so a change of side or map takes effect without rebuilding the panel.
			this.isRestricted = (((int)this.game.SharedState.Side != A.EW.A(36125)) ? A.EW.A(36133) : ((this.game.SharedState.MapNumber == A.EW.A(36129)) ? 1 : 0)) != 0;
			if (this.isRestricted)
			{
				// On the restricted map, paying is enabled only while the special item is
				// selected.
				this.SetPayButtonsEnabled(this.IsSpecialItemSelected());
			}
			else
			{
				this.SetPayButtonsEnabled(A.EW.A(36137) != 0);
			}
			// The pay buttons are repositioned from base.D first, and the gauges and caption are
			// placed from those new positions. Keep this order.
			this.firstPayButton.A.B = base.D + new UnityEngine.Vector2(A.EW.cgr(36141) * Stage.FixNoStretch, A.EW.cgr(36145) * Stage.FixNoStretch);
			this.secondPayButton.A.B = base.D + new UnityEngine.Vector2(A.EW.cgr(36149) * Stage.FixNoStretch, A.EW.cgr(36153) * Stage.FixNoStretch);
			this.thirdPayButton.A.B = base.D + new UnityEngine.Vector2(A.EW.cgr(36157) * Stage.FixNoStretch, A.EW.cgr(36161) * Stage.FixNoStretch);
			this.firstResourceBar.A = this.secondPayButton.A.B + new UnityEngine.Vector2(A.EW.cgr(36165) * Stage.FixNoStretch, A.EW.cgr(36169) * Stage.FixNoStretch);
			this.secondResourceBar.A = this.secondPayButton.A.B + new UnityEngine.Vector2(A.EW.cgr(36173) * Stage.FixNoStretch, A.EW.cgr(36177) * Stage.FixNoStretch);
			this.thirdResourceBar.A = this.thirdPayButton.A.B + new UnityEngine.Vector2(A.EW.cgr(36181) * Stage.FixNoStretch, A.EW.cgr(36185) * Stage.FixNoStretch);
			this.resourceCaption.B = this.thirdPayButton.A.B + new UnityEngine.Vector2(A.EW.cgr(36189) * Stage.FixNoStretch, A.EW.cgr(36193) * Stage.FixNoStretch);
			// Runs last, after all pay buttons have moved.
			this.layout.B();
		}
	}
}
