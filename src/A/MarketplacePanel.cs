/*
 * Builds a marketplace panel whose item offer depends on the game side, and keeps its slots and
 * pay controls in step with game state on every update. The constructor reads each offered item's
 * state from the item manager and creates a MarketplaceSlot and a matching DI at the same index,
 * so slots and spells share order and length. It then builds three pay buttons with labels, two
 * price texts with currency icons, three resource bars and a caption. RefreshSlots copies
 * selection from spells to slots and re-reads item state for slots whose OwnedCount is zero. The
 * per-frame A(float) updates each slot, recomputes isRestricted, sets the pay buttons through
 * SetPayButtonsEnabled, repositions the buttons from the panel's base position and calls layout.B
 * last.
 */
namespace A
{
	using System;
	using System.Collections.Generic;
	/// <summary>
	/// The button groups, the slot list and the spell list are assigned only in the constructor, so
	/// the getters below return the same instances for the panel's whole lifetime.
	/// </summary>
	public sealed class MarketplacePanel : AF
	{
		/// <summary>
		/// Set from stage.Game in the constructor; the Game setter can replace it later, but world
		/// was read from the first game and is not read again.
		/// </summary>
		protected Game game;
		protected AC world;
		protected FF itemButtons;
		protected FF payButtons;
		protected FastFont font;
		protected FastTexture fontTexture;
		protected FastTexture[] powerupPics;
		protected FastTexture[] powerupPanelPics;
		/// <summary>
		/// Receives seven label-to-sprite pairings in the constructor and has B called at the end
		/// of every A(float) update.
		/// </summary>
		protected global::A.JH layout;
		protected global::A.TB firstPaySprite;
		protected global::A.TB secondPaySprite;
		protected global::A.TB thirdPaySprite;
		protected global::A.TB secondCurrencyIcon;
		protected global::A.TB thirdCurrencyIcon;
		protected global::A.TextLabel firstPayLabel;
		protected global::A.TextLabel secondPayLabel;
		protected global::A.TextLabel thirdPayLabel;
		protected global::A.TextLabel secondPriceText;
		protected global::A.TextLabel thirdPriceText;
		protected global::A.WD firstPayButton;
		protected global::A.WD secondPayButton;
		protected global::A.WD thirdPayButton;
		/// <summary>
		/// Built with side-dependent textures, colour and maximum values; A(float) repositions them
		/// on every call from the pay buttons' positions.
		/// </summary>
		protected global::A.SD firstResourceBar;
		protected global::A.SD secondResourceBar;
		protected global::A.SD thirdResourceBar;
		protected global::A.TextLabel resourceCaption;
		/// <summary>
		/// Filled in the constructor in offer order; index i of slots and spells refer to the same
		/// item, which RefreshSlots relies on.
		/// </summary>
		protected List<global::A.MarketplaceSlot> slots;
		/// <summary>
		/// The spells the slots show, in slot order: the shared panels select and charge these,
		/// and RefreshSlots shows their selection on the slots.
		/// </summary>
		protected List<DI> spells;
		protected CommonElements common;
		/// <summary>
		/// Recomputed on every A(float) call from the side and map number, so a value stored
		/// through IsRestricted lasts only until the next update.
		/// </summary>
		protected bool isRestricted;
		/// <summary>
		/// Before any field here is set, the base class receives the background and title textures,
		/// a size scaled by Stage.FixNoStretch, the title font, a title text looked up through
		/// Texts, the X button texture and the depth.
		/// </summary>
		public MarketplacePanel(Stage stage, CommonElements commonElements, SharedPanelsElements shared, global::A.FastFont titleFont, FastTexture titleFontTexture, global::A.FastFont textFont, FastTexture textFontTexture, int depth) : base(stage, commonElements.m_texPanelBackground, global::A.EW.cgr(36197) * Stage.FixNoStretch, global::A.EW.cgr(36201) * Stage.FixNoStretch, commonElements.m_texTitleBackground, titleFont, titleFontTexture, stage.Game.SharedState.Texts.A(DW.A(23820)), commonElements.m_texBtnX, depth)
		{
			this.game = stage.Game;
			this.world = this.game.World;
			this.common = commonElements;
			// Each button group gets ResetButtonGroups as a handler through add_A and has its A
			// method hooked to the stage's E event. itemButtons must exist before the slot loop,
			// because each MarketplaceSlot constructor adds its button to ItemButtons.
			this.payButtons = new global::A.FF(this.game.Stylus, this.game.SoundPlayer);
			this.payButtons.add_A(new EventHandler(this.ResetButtonGroups));
			stage.add_E(new EventHandler(this.payButtons.A));
			this.itemButtons = new global::A.FF(this.game.Stylus, this.game.SoundPlayer);
			this.itemButtons.add_A(new EventHandler(this.ResetButtonGroups));
			stage.add_E(new EventHandler(this.itemButtons.A));
			this.powerupPics = shared.m_texPowerupPics;
			this.powerupPanelPics = shared.m_texPowerupsPanelPics;
			this.font = textFont;
			this.fontTexture = textFontTexture;
			this.slots = new List<global::A.MarketplaceSlot>();
			this.spells = new List<DI>();
			EMarketplaceItem[] offer;
			// The offer array's length and contents depend on the game side; the loop below reads
			// it by index, so every index it visits must be filled here.
			if ((int)this.game.SharedState.Side == global::A.EW.A(36205))
			{
				offer = new EMarketplaceItem[global::A.EW.A(36209)];
				offer[global::A.EW.A(36213)] = (EMarketplaceItem)global::A.EW.A(36217);
				offer[global::A.EW.A(36221)] = (EMarketplaceItem)global::A.EW.A(36225);
				offer[global::A.EW.A(36229)] = (EMarketplaceItem)global::A.EW.A(36233);
				offer[global::A.EW.A(36237)] = (EMarketplaceItem)global::A.EW.A(36241);
				offer[global::A.EW.A(36245)] = (EMarketplaceItem)global::A.EW.A(36249);
				offer[global::A.EW.A(36253)] = (EMarketplaceItem)global::A.EW.A(36257);
				offer[global::A.EW.A(36261)] = (EMarketplaceItem)global::A.EW.A(36265);
				offer[global::A.EW.A(36269)] = (EMarketplaceItem)global::A.EW.A(36273);
			}
			else
			{
				offer = new EMarketplaceItem[global::A.EW.A(36277)];
				offer[global::A.EW.A(36281)] = (EMarketplaceItem)global::A.EW.A(36285);
				offer[global::A.EW.A(36289)] = (EMarketplaceItem)global::A.EW.A(36293);
				offer[global::A.EW.A(36297)] = (EMarketplaceItem)global::A.EW.A(36301);
				offer[global::A.EW.A(36305)] = (EMarketplaceItem)global::A.EW.A(36309);
				offer[global::A.EW.A(36313)] = (EMarketplaceItem)global::A.EW.A(36317);
				offer[global::A.EW.A(36321)] = (EMarketplaceItem)global::A.EW.A(36325);
				offer[global::A.EW.A(36329)] = (EMarketplaceItem)global::A.EW.A(36333);
				offer[global::A.EW.A(36337)] = (EMarketplaceItem)global::A.EW.A(36341);
			}
			EMarketplaceItem[] items = offer;
			// Each pass builds one slot and one DI at the same index, so slot i, spell i and
			// PowerupPics[i] (which the slot uses for its icon) all describe offer[index]. The
			// loop runs up to TS.SS.VL.B, so that bound must not exceed the offer array's length.
			for (int index = global::A.EW.A(36345); index < TS.SS.VL.B; index += global::A.EW.A(36361))
			{
				EMarketplaceItem marketplaceItem = items[index];
				// The cast uses as, so a lookup result that is not an SI leaves itemState null and
				// the next line throws.
				SI itemState = this.game.SharedState.ItemManager.A(marketplaceItem) as SI;
				int amount = itemState.get_D();
				int itemDuration = itemState.CurrentValue;
				int owned = itemState.E;
				int initialCount = owned;
				// When the manager's entry reports C, the owned and initial counts are replaced by
				// fixed values instead of the stored E.
				if (this.game.SharedState.ItemManager.A(marketplaceItem).C)
				{
					owned = global::A.EW.A(36349);
					initialCount = global::A.EW.A(36353);
				}
				// Elapsed time since purchase is measured against local DateTime.Now; the slot
				// clamps it to the item's duration, so a purchase older than the duration counts
				// as fully elapsed.
				TimeSpan elapsed = DateTime.Now - itemState.PurchaseDate;
				float elapsedSeconds = (float)elapsed.TotalSeconds;
				global::A.MarketplaceSlot slot = new global::A.MarketplaceSlot(this.common, this, marketplaceItem, index, owned, amount, initialCount, itemDuration, elapsedSeconds, depth + global::A.EW.A(36357));
				this.slots.Add(slot);
				// The DI takes the price and owned count once here; RefreshSlots later reads only
				// its Selected flag.
				this.spells.Add(new DI(marketplaceItem, index) { GoldPrice = amount, Upgrades = owned });
			}
			// All three pay buttons are built the same way: a sprite from world, a texture chosen
			// by isRestricted, a depth above the panel, a button wrapped around the sprite by XD.A
			// and registered with payButtons. A(float) calls SetPayButtonsEnabled on every call,
			// which overwrites these textures and enabled flags, so the choices here only hold
			// until the first update.
			this.firstPaySprite = this.world.A.A();
			this.firstPaySprite.set_B(((!this.isRestricted) ? commonElements.m_texBtnPay : this.common.m_texBtnPayDisabled));
			this.firstPaySprite.C();
			this.firstPaySprite.set_C(depth + global::A.EW.A(36365));
			this.firstPayButton = global::A.XD.A(this.firstPaySprite);
			this.firstPayButton.set_A((this.isRestricted ? 1 : 0) == global::A.EW.A(36369));
			this.payButtons.A(this.firstPayButton);
			this.secondPaySprite = this.world.A.A();
			this.secondPaySprite.set_B(((!this.isRestricted) ? commonElements.m_texBtnPay : this.common.m_texBtnPayDisabled));
			this.secondPaySprite.C();
			this.secondPaySprite.set_C(depth + global::A.EW.A(36373));
			this.secondPayButton = global::A.XD.A(this.secondPaySprite);
			this.secondPayButton.set_A((this.isRestricted ? 1 : 0) == global::A.EW.A(36377));
			this.payButtons.A(this.secondPayButton);
			this.thirdPaySprite = this.world.A.A();
			this.thirdPaySprite.set_B(((!this.isRestricted) ? commonElements.m_texBtnPay : this.common.m_texBtnPayDisabled));
			this.thirdPaySprite.C();
			this.thirdPaySprite.set_C(depth + global::A.EW.A(36381));
			this.thirdPayButton = global::A.XD.A(this.thirdPaySprite);
			this.thirdPayButton.set_A((this.isRestricted ? 1 : 0) == global::A.EW.A(36385));
			this.payButtons.A(this.thirdPayButton);
			// The currency icons pick their m_texCurrency index by isRestricted here and by the
			// enabled flag in SetPayButtonsEnabled.
			this.secondCurrencyIcon = this.world.A.A();
			this.secondCurrencyIcon.set_B(this.common.m_texCurrency[(!this.isRestricted) ? global::A.EW.A(36393) : global::A.EW.A(36389)]);
			this.secondCurrencyIcon.C();
			this.secondCurrencyIcon.set_D(global::A.EW.cgr(36397));
			this.secondCurrencyIcon.set_C(depth + global::A.EW.A(36401));
			this.thirdCurrencyIcon = this.world.A.A();
			this.thirdCurrencyIcon.set_B(this.common.m_texCurrency[(!this.isRestricted) ? global::A.EW.A(36409) : global::A.EW.A(36405)]);
			this.thirdCurrencyIcon.C();
			this.thirdCurrencyIcon.set_D(global::A.EW.cgr(36413));
			this.thirdCurrencyIcon.set_C(depth + global::A.EW.A(36417));
			// Each pay label gets its text from Texts and a colour chosen by side; the text is set
			// here, before the placement code further down reads the label's Width.
			this.firstPayLabel = this.world.A.A();
			this.firstPayLabel.set_B(this.fontTexture);
			this.firstPayLabel.set_B(this.font);
			this.firstPayLabel.set_B(this.game.SharedState.Texts.A(DW.A(23853)));
			this.firstPayLabel.set_C(depth + global::A.EW.A(36421));
			this.firstPayLabel.set_B((((int)this.game.SharedState.Side != global::A.EW.A(36425)) ? TS.SS.QS.ER.LB : TS.SS.QS.ER.KB));
			this.firstPayLabel.F();
			this.firstPayLabel.set_D(global::A.EW.cgr(36429));
			this.secondPayLabel = this.world.A.A();
			this.secondPayLabel.set_B(this.fontTexture);
			this.secondPayLabel.set_B(this.font);
			this.secondPayLabel.set_B(this.game.SharedState.Texts.A(DW.A(23853)));
			this.secondPayLabel.set_C(depth + global::A.EW.A(36433));
			this.secondPayLabel.set_B((((int)this.game.SharedState.Side != global::A.EW.A(36437)) ? TS.SS.QS.ER.LB : TS.SS.QS.ER.KB));
			this.secondPayLabel.F();
			this.secondPayLabel.set_D(global::A.EW.cgr(36441));
			this.thirdPayLabel = this.world.A.A();
			this.thirdPayLabel.set_B(this.fontTexture);
			this.thirdPayLabel.set_B(this.font);
			this.thirdPayLabel.set_B(this.game.SharedState.Texts.A(DW.A(23853)));
			this.thirdPayLabel.set_C(depth + global::A.EW.A(36445));
			this.thirdPayLabel.set_B((((int)this.game.SharedState.Side != global::A.EW.A(36449)) ? TS.SS.QS.ER.LB : TS.SS.QS.ER.KB));
			this.thirdPayLabel.F();
			this.thirdPayLabel.set_D(global::A.EW.cgr(36453));
			// Both price texts are converted to strings once here from TS.SS.VP.KM.HM.A and IM.A;
			// nothing in this class updates them afterwards.
			this.secondPriceText = this.world.A.A();
			this.secondPriceText.set_B(this.fontTexture);
			this.secondPriceText.set_B(this.font);
			this.secondPriceText.set_B(TS.SS.VP.KM.HM.A.ToString());
			this.secondPriceText.set_C(depth + global::A.EW.A(36457));
			this.secondPriceText.F();
			this.secondPriceText.set_B(TS.SS.QS.ER.AB);
			this.secondPriceText.set_D(global::A.EW.cgr(36461));
			this.thirdPriceText = this.world.A.A();
			this.thirdPriceText.set_B(this.fontTexture);
			this.thirdPriceText.set_B(this.font);
			this.thirdPriceText.set_B(TS.SS.VP.KM.IM.A.ToString());
			this.thirdPriceText.set_C(depth + global::A.EW.A(36465));
			this.thirdPriceText.F();
			this.thirdPriceText.set_B(TS.SS.QS.ER.AB);
			this.thirdPriceText.set_D(global::A.EW.cgr(36469));
			// Side picks the resource textures, the three maximum values and a shared colour. The
			// caption colour uses the same two colours but chooses between them with its own side
			// test.
			ESide side = this.game.SharedState.Side;
			FastTexture firstResourcePic = ((int)side == global::A.EW.A(36473)) ? shared.m_texBattleResourcesPics[global::A.EW.A(36477)] : shared.m_texBattleResourcesPics[global::A.EW.A(36481)];
			FastTexture secondResourcePic = ((int)side == global::A.EW.A(36485)) ? shared.m_texBattleResourcesPics[global::A.EW.A(36489)] : shared.m_texBattleResourcesPics[global::A.EW.A(36493)];
			int firstMax = ((int)side == global::A.EW.A(36497)) ? TS.SS.VP.KM.HM.C : TS.SS.VP.KM.HM.E;
			int secondMax = ((int)side == global::A.EW.A(36501)) ? TS.SS.VP.KM.HM.B : TS.SS.VP.KM.HM.D;
			int thirdMax = ((int)side == global::A.EW.A(36505)) ? TS.SS.VP.KM.IM.B : TS.SS.VP.KM.IM.E;
			UnityEngine.Color resourceColor = ((int)side == global::A.EW.A(36509)) ? TS.SS.QS.ER.IB : TS.SS.QS.ER.JB;
			this.firstResourceBar = new global::A.SD(this.world, firstResourcePic, textFont, textFontTexture, resourceColor, firstMax, depth + global::A.EW.A(36513));
			this.secondResourceBar = new global::A.SD(this.world, secondResourcePic, textFont, textFontTexture, resourceColor, secondMax, depth + global::A.EW.A(36517));
			this.thirdResourceBar = new global::A.SD(this.world, secondResourcePic, textFont, textFontTexture, resourceColor, thirdMax, depth + global::A.EW.A(36521));
			this.resourceCaption = this.world.A.A();
			this.resourceCaption.set_B(textFont);
			this.resourceCaption.set_B(textFontTexture);
			// The caption text is a fixed prefix joined to one of two Texts entries chosen by
			// side.
			this.resourceCaption.set_B((((int)side != global::A.EW.A(36525)) ? (DW.A(5616) + this.game.SharedState.Texts.A(DW.A(23875))) : (DW.A(5616) + this.game.SharedState.Texts.A(DW.A(23862)))));
			this.resourceCaption.G();
			this.resourceCaption.set_C(depth + global::A.EW.A(36529));
			this.resourceCaption.set_D(global::A.EW.cgr(36533));
			this.resourceCaption.set_B((((int)side != global::A.EW.A(36537)) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.IB));
			base.set_G(new UnityEngine.Vector2(Stage.ScreenWidth * global::A.EW.cgr(36541), global::A.EW.cgr(36545) * Stage.FixY));
			base.set_E(new UnityEngine.Vector2((float)(Stage.ScreenWidth / global::A.EW.A(36549)), global::A.EW.cgr(36553) * Stage.FixY));
			// Placement runs as a chain. Each pay label is offset from its button's position, each
			// currency icon from its label plus the label's scaled width divided by a constant,
			// and each price text from its currency icon. Reordering these lines would place an
			// element from a position that is not set yet. The first row has no currency icon.
			this.firstPayLabel.set_B(this.firstPayButton.get_A().Position + new UnityEngine.Vector2(global::A.EW.cgr(36557) * Stage.FixX, global::A.EW.cgr(36561) * Stage.FixY));
			this.secondPayLabel.set_B(this.secondPayButton.get_A().Position + new UnityEngine.Vector2(global::A.EW.cgr(36565) * Stage.FixX, global::A.EW.cgr(36569) * Stage.FixY));
			this.secondCurrencyIcon.set_B(this.secondPayLabel.Position + new UnityEngine.Vector2(global::A.EW.cgr(36573) * Stage.FixX + this.secondPayLabel.Width * this.secondPayLabel.Scale / global::A.EW.cgr(36577), global::A.EW.cgr(36581) * Stage.FixY));
			this.secondPriceText.set_B(this.secondCurrencyIcon.Position + new UnityEngine.Vector2(global::A.EW.cgr(36585) * Stage.FixX, global::A.EW.cgr(36589) * Stage.FixY));
			this.thirdPayLabel.set_B(this.thirdPayButton.get_A().Position + new UnityEngine.Vector2(global::A.EW.cgr(36593) * Stage.FixX, global::A.EW.cgr(36597) * Stage.FixY));
			this.thirdCurrencyIcon.set_B(this.thirdPayLabel.Position + new UnityEngine.Vector2(global::A.EW.cgr(36601) * Stage.FixX + this.thirdPayLabel.Width * this.thirdPayLabel.Scale / global::A.EW.cgr(36605), global::A.EW.cgr(36609) * Stage.FixY));
			this.thirdPriceText.set_B(this.thirdCurrencyIcon.Position + new UnityEngine.Vector2(global::A.EW.cgr(36613) * Stage.FixX, global::A.EW.cgr(36617) * Stage.FixY));
			// Pairs each element with the pay sprite of its row; the first row registers only its
			// label.
			this.layout = new global::A.JH();
			this.layout.A(this.firstPayLabel, this.firstPaySprite);
			this.layout.A(this.secondPayLabel, this.secondPaySprite);
			this.layout.A(this.secondCurrencyIcon, this.secondPaySprite);
			this.layout.A(this.secondPriceText, this.secondPaySprite);
			this.layout.A(this.thirdPayLabel, this.thirdPaySprite);
			this.layout.A(this.thirdCurrencyIcon, this.thirdPaySprite);
			this.layout.A(this.thirdPriceText, this.thirdPaySprite);
		}
		/// <summary>
		/// The setter replaces game only; world, common and the texts already placed keep the
		/// values taken from the first game.
		/// </summary>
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
		/// <summary>
		/// The setter stores the value in the base, then passes base.B, read back after the store,
		/// to itemButtons and, through SyncPayButtons, to payButtons, so both groups follow the
		/// value the base keeps.
		/// </summary>
		public override bool B
		{
			get
			{
				return base.B;
			}
			set
			{
				base.B = value;
				this.itemButtons.set_B(base.B);
				this.SyncPayButtons();
			}
		}
		/// <summary>
		/// Public so callers can push the current base.B to payButtons alone, without touching
		/// itemButtons.
		/// </summary>
		public void SyncPayButtons()
		{
			bool visible = base.B;
			this.payButtons.set_B(visible);
		}
		public FastFont Font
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
		public global::A.WD FirstPayButton
		{
			get
			{
				return this.firstPayButton;
			}
		}
		public global::A.WD SecondPayButton
		{
			get
			{
				return this.secondPayButton;
			}
		}
		public global::A.WD ThirdPayButton
		{
			get
			{
				return this.thirdPayButton;
			}
		}
		public List<DI> Spells
		{
			get
			{
				return this.spells;
			}
		}
		public List<global::A.MarketplaceSlot> Slots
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
		/// <summary>
		/// The first loop copies each spell's Selected flag onto the slot at the same index, which
		/// also reruns the slot's UpdateLabel through the IsSelected setter; spells must be at
		/// least as long as slots. The second loop re-reads price and duration for each slot below
		/// TS.SS.VL.B whose OwnedCount is zero, and restarts its countdown through Refresh.
		/// </summary>
		public void RefreshSlots()
		{
			for (int i = 0; i < this.slots.Count; i++)
			{
				this.slots[i].IsSelected = this.spells[i].Selected;
			}
			for (int i = global::A.EW.A(36061); i < TS.SS.VL.B; i += global::A.EW.A(36085))
			{
				if (this.slots[i].OwnedCount == 0)
				{
					// locked is a fixed value when not restricted; when restricted, it is true
					// only for the one item value it is compared with. A locked slot gets a fixed
					// amount and duration instead of the item's state.
					bool locked = ((!this.isRestricted) ? global::A.EW.A(36069) : (((int)this.slots[i].Item == global::A.EW.A(36065)) ? 1 : 0)) != 0;
					SI itemState = this.game.SharedState.ItemManager.A(this.slots[i].Item) as SI;
					int amount = (!locked) ? itemState.get_D() : global::A.EW.A(36073);
					int itemDuration = (!locked) ? itemState.CurrentValue : global::A.EW.A(36077);
					// A selected slot that is not paused and has a nonzero amount or duration gets
					// IsSelected set to a fixed value, which also reruns its UpdateLabel. Example:
					// with amount 0 and duration 0 the selection is left as it is.
					if (this.slots[i].IsSelected && !this.slots[i].IsPaused && (amount != 0 || itemDuration != 0))
					{
						this.slots[i].IsSelected = (global::A.EW.A(36081) != 0);
					}
					// PurchaseDate comes from the item state even for a locked slot, so elapsed
					// time is always measured from that item's purchase.
					TimeSpan elapsed = DateTime.Now - itemState.PurchaseDate;
					float elapsedSeconds = (float)elapsed.TotalSeconds;
					this.slots[i].Refresh(amount, itemDuration, elapsedSeconds);
				}
			}
		}
		/// <summary>
		/// Registered as the add_A handler of both groups, so an event from either group calls A on
		/// both, payButtons first.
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
		/// <summary>
		/// RefreshSlots and IsSpecialItemSelected under the names the map calls them by.
		/// </summary>
		public void D()
		{
			this.RefreshSlots();
		}
		public bool cll()
		{
			return this.IsSpecialItemSelected();
		}
		/// <summary>
		/// Scans the whole slot list, not only the first TS.SS.VL.B entries. A(float) uses the
		/// result to decide whether the pay buttons are enabled while restricted.
		/// </summary>
		public bool IsSpecialItemSelected()
		{
			foreach (global::A.MarketplaceSlot current in this.slots)
			{
				if ((int)current.Item == global::A.EW.A(36089) && current.IsSelected)
				{
					return global::A.EW.A(36093) != 0;
				}
			}
			return global::A.EW.A(36097) != 0;
		}
		/// <summary>
		/// Swaps all three pay sprites between the normal and disabled textures, sets each button's
		/// enabled flag and picks the currency icons' texture index from the same flag. A(float)
		/// calls this on every update, so a call from elsewhere holds only until the next update.
		/// </summary>
		public void SetPayButtonsEnabled(bool enabled)
		{
			this.firstPaySprite.set_B(((!enabled) ? this.common.m_texBtnPayDisabled : this.common.m_texBtnPay));
			this.firstPayButton.set_A(enabled);
			this.secondPaySprite.set_B(((!enabled) ? this.common.m_texBtnPayDisabled : this.common.m_texBtnPay));
			this.secondPayButton.set_A(enabled);
			this.thirdPaySprite.set_B(((!enabled) ? this.common.m_texBtnPayDisabled : this.common.m_texBtnPay));
			this.thirdPayButton.set_A(enabled);
			this.secondCurrencyIcon.set_B(this.common.m_texCurrency[(!enabled) ? global::A.EW.A(36105) : global::A.EW.A(36101)]);
			this.thirdCurrencyIcon.set_B(this.common.m_texCurrency[(!enabled) ? global::A.EW.A(36113) : global::A.EW.A(36109)]);
		}
		/// <summary>
		/// Order matters. base.A runs first, then the slots update against the base position from
		/// get_D, then restriction and pay state are recomputed. After that the buttons are placed
		/// from get_D, and the resource bars and caption are placed from the buttons. layout.B runs
		/// last, after every sprite it was given has moved.
		/// </summary>
		public override void A(float deltaTime)
		{
			base.A(deltaTime);
			for (int i = global::A.EW.A(36117); i < TS.SS.VL.B; i += global::A.EW.A(36121))
			{
				this.slots[i].Update(base.get_D(), deltaTime);
			}
			// For one side isRestricted is a fixed value; for the other it is true only on the map
			// number it is compared with. When restricted, the pay buttons are enabled only while
			// IsSpecialItemSelected returns true; otherwise they receive a fixed flag.
			this.isRestricted = (((int)this.game.SharedState.Side != global::A.EW.A(36125)) ? global::A.EW.A(36133) : ((this.game.SharedState.MapNumber == global::A.EW.A(36129)) ? 1 : 0)) != 0;
			if (this.isRestricted)
			{
				this.SetPayButtonsEnabled(this.IsSpecialItemSelected());
			}
			else
			{
				this.SetPayButtonsEnabled(global::A.EW.A(36137) != 0);
			}
			// Every offset here is scaled by Stage.FixNoStretch, unlike the constructor's label
			// offsets, which use FixX and FixY.
			this.firstPayButton.get_A().set_B(base.get_D() + new UnityEngine.Vector2(global::A.EW.cgr(36141) * Stage.FixNoStretch, global::A.EW.cgr(36145) * Stage.FixNoStretch));
			this.secondPayButton.get_A().set_B(base.get_D() + new UnityEngine.Vector2(global::A.EW.cgr(36149) * Stage.FixNoStretch, global::A.EW.cgr(36153) * Stage.FixNoStretch));
			this.thirdPayButton.get_A().set_B(base.get_D() + new UnityEngine.Vector2(global::A.EW.cgr(36157) * Stage.FixNoStretch, global::A.EW.cgr(36161) * Stage.FixNoStretch));
			this.firstResourceBar.set_A(this.secondPayButton.get_A().Position + new UnityEngine.Vector2(global::A.EW.cgr(36165) * Stage.FixNoStretch, global::A.EW.cgr(36169) * Stage.FixNoStretch));
			this.secondResourceBar.set_A(this.secondPayButton.get_A().Position + new UnityEngine.Vector2(global::A.EW.cgr(36173) * Stage.FixNoStretch, global::A.EW.cgr(36177) * Stage.FixNoStretch));
			this.thirdResourceBar.set_A(this.thirdPayButton.get_A().Position + new UnityEngine.Vector2(global::A.EW.cgr(36181) * Stage.FixNoStretch, global::A.EW.cgr(36185) * Stage.FixNoStretch));
			this.resourceCaption.set_B(this.thirdPayButton.get_A().Position + new UnityEngine.Vector2(global::A.EW.cgr(36189) * Stage.FixNoStretch, global::A.EW.cgr(36193) * Stage.FixNoStretch));
			this.layout.B();
		}
	}
}
