/*
 * Builds a purchase panel that shows either a marketplace item, a battle resource to buy, or a
 * resource sale, each with up to two pay buttons that carry a currency icon and a price. ShowItem,
 * ShowResource and ShowResourceSale fill the shared fields (prices, currencies, amounts,
 * hasSinglePrice, layoutMode), choose the texts and image, write F to the widgets for their mode,
 * then call UpdatePayButtons and LayoutPayButtons in that order. The per-frame override A(float)
 * reads layoutMode and the current widget sizes to size the panel, place the image and texts, and
 * move both pay buttons and both ResourceAmount rows. IsDisabled should be set before a Show call,
 * since ShowItem reads it when it derives the second price and its text.
 */
using static A.TS.SS.QS;
using static A.TS.SS.VP;
using UnityEngine;

namespace A
{
	public sealed class BuyPanel : AF
	{
		#region <<<<<<<<     Variable declarations     >>>>>>>>

		/// <summary>
		/// Chooses the branch of A(float) that sizes the panel: ShowItem sets Item, ShowResource
		/// sets Resource and ShowResourceSale sets ResourceSale. Item is value 0, so a panel on
		/// which no Show method has run lays out as Item.
		/// </summary>
		protected enum ELayoutMode : int
		{
			Item,
			Resource,
			ResourceSale
		}


		/// <summary>
		/// Groups a label, an icon and an amount text into one row centred on Position. BuyPanel
		/// owns two of these, one for the first amount and one for the second, and A(float) moves
		/// them next to the pay buttons every frame.
		/// </summary>
		protected sealed class ResourceAmount
		{
			protected TextLabel label;

			protected TB icon;

			protected TextLabel amountText;

			protected bool showLabel;

			protected bool visible;

			protected Vector2 position;


			/// <summary>
			/// All three widgets come from world.get_A().A() and share the given depth. The label
			/// text is a lookup in texts with a suffix appended, and the amount text is the integer
			/// as a decimal string.
			/// </summary>
			public ResourceAmount(AC world, XS texts, FastTexture iconTexture, FastFont font,
					FastTexture fontTexture, Color color, int amount, int depth)
			{
				// The initial flags come from EW.A lookups compared with zero, so any nonzero
				// result turns the flag on.
				this.showLabel = EW.A(12945) != 0;
				this.visible = EW.A(12949) != 0;

				this.label = world.get_A().A();
				this.label.set_B(font);
				this.label.set_B(fontTexture);
				this.label.set_B(texts.A(DW.A(10121)) + DW.A(8547));
				this.label.G();
				this.label.set_C(depth);
				this.label.set_D(EW.cgr(12953));
				((L)this.label).set_B(color);

				this.icon = world.get_A().A();
				this.icon.set_B(iconTexture);
				this.icon.D();
				this.icon.set_C(depth);
				this.icon.set_D(EW.cgr(12957));

				this.amountText = world.get_A().A();
				this.amountText.set_B(font);
				this.amountText.set_B(fontTexture);
				this.amountText.set_B(amount.ToString());
				this.amountText.G();
				this.amountText.set_C(depth);
				this.amountText.set_D(EW.cgr(12961));
				((L)this.amountText).set_B(color);

				// Position is assigned last because its setter reads the Width and Scale of all
				// three widgets, so they must exist and hold their texture and text first.
				this.Position = new Vector2(Stage.ScreenWidth / EW.A(12965), Stage.ScreenHeight / EW.A(12969));
			}


			public TB Icon
			{
				get
				{
					return this.icon;
				}
				set
				{
					this.icon = value;
				}
			}


			/// <summary>
			/// Setting this only stores the flag and writes one fixed value to the label. The flag
			/// takes effect the next time Visible is set to true, where it picks between two values
			/// for the label.
			/// </summary>
			public bool ShowLabel
			{
				get
				{
					return this.showLabel;
				}
				set
				{
					this.showLabel = value;
					this.label.set_F(EW.cgr(12885));
				}
			}


			/// <summary>
			/// When true, each of the three widgets gets its own value, and the label's value
			/// depends on showLabel. When false, all three get another set of values. Set Visible
			/// again after changing ShowLabel to apply the new label choice.
			/// </summary>
			public bool Visible
			{
				get
				{
					return this.visible;
				}
				set
				{
					this.visible = value;

					if (value)
					{
						this.label.set_F(!this.showLabel ? EW.cgr(12893) : EW.cgr(12889));
						this.icon.set_F(EW.cgr(12897));
						this.amountText.set_F(EW.cgr(12901));
					}
					else
					{
						this.label.set_F(EW.cgr(12905));
						this.icon.set_F(EW.cgr(12909));
						this.amountText.set_F(EW.cgr(12913));
					}
				}
			}


			/// <summary>
			/// Lays out label, icon and amount left to right as one block centred on the given
			/// point, with spacing between icon and amount. For example, label 40, icon 20, spacing
			/// 4 and amount 16 give a total of 80. The offsets are then −20 for the label, 30 − 16
			/// − 4 = 10 for the icon and 32 for the amount. Treating each position as a widget
			/// centre, the spans are −40..0, 0..20 and 24..40.
			/// </summary>
			public Vector2 Position
			{
				get
				{
					return this.position;
				}
				set
				{
					this.position = value;
					// The gap scales with Stage.FixX. The icon's vertical offset scales with
					// Stage.FixNoStretch, and the label and amount offsets are not scaled.
					float spacing = EW.cgr(12917) * Stage.FixX;
					float labelWidth = this.label.Width * this.label.Scale;
					float iconWidth = this.icon.Width * this.icon.Scale;
					float amountWidth = this.amountText.Width * this.amountText.Scale;
					float totalWidth = labelWidth + iconWidth + spacing + amountWidth;

					((L)this.label).set_B(
						this.position +
						new Vector2((labelWidth - totalWidth) / 2f, EW.cgr(12925))
					);

					((L)this.icon).set_B(
						this.position +
						new Vector2((totalWidth - iconWidth) / 2f - amountWidth - spacing, EW.cgr(12933) * Stage.FixNoStretch)
					);

					((L)this.amountText).set_B(
						this.position +
						new Vector2((totalWidth - amountWidth) / 2f, EW.cgr(12941))
					);
				}
			}


			/// <summary>
			/// Swaps the icon texture and the amount text without recomputing positions, so the row
			/// keeps its old offsets until Position is assigned again. A(float) does that on every
			/// frame.
			/// </summary>
			public void SetResource(FastTexture iconTexture, int amount)
			{
				this.icon.set_B(iconTexture);
				this.icon.D();
				this.amountText.set_B(amount.ToString());
				this.amountText.G();
			}
		}


		protected TB firstCurrencyIcon;

		protected TB secondCurrencyIcon;

		protected TB saleResourceIcon;

		protected TB itemImage;

		protected TextLabel firstButtonCaption;

		protected TextLabel secondButtonCaption;

		protected TextLabel firstPriceText;

		protected TextLabel secondPriceText;

		protected TextLabel quantityCaption;

		protected TextLabel quantityText;

		protected TextLabel saleCaption;

		protected T descriptionText;

		protected Battle battle;

		protected Game game;

		protected FastFont font;

		protected FastTexture fontTexture;

		protected int depth;

		protected XS texts;

		protected CommonElements commonElements;

		protected SharedPanelsElements sharedElements;

		protected ShopElements shopElements;

		protected JH layoutHelper;

		/// <summary>
		/// ShowItem sets this to the shown item, and the two resource methods set it to Unknown.
		/// </summary>
		protected EMarketplaceItem marketplaceItem;

		/// <summary>
		/// ShowItem sets this to 0. The resource methods also use it as an index into
		/// m_texBattleResourcesPics, so it must fall inside that array.
		/// </summary>
		protected EBattleResource battleResource;

		protected int firstPrice;

		protected ECurrency firstCurrency;

		protected ECurrency secondCurrency;

		protected int secondPrice;

		/// <summary>
		/// This and secondAmount are still 0 when the constructor builds the rows, so both rows
		/// start with "0" until a resource method calls SetResource.
		/// </summary>
		protected int firstAmount;

		protected int secondAmount;

		protected TB firstPayButton;

		protected TB secondPayButton;

		protected WD firstPayButtonControl;

		protected WD secondPayButtonControl;

		/// <summary>
		/// Read by UpdatePayButtons for the first button's texture, colour and control flag, by
		/// ShowItem for the second price, and by A(float) on every frame.
		/// </summary>
		protected bool isDisabled;

		protected ME infoBar;

		/// <summary>
		/// True only when ShowItem finds an inventory entry whose C flag is set. In that case the
		/// second pay button group gets F 0 and the first button moves to a fixed offset.
		/// </summary>
		protected bool hasSinglePrice;

		protected ELayoutMode layoutMode;

		protected ResourceAmount firstAmountRow;

		protected ResourceAmount secondAmountRow;

		#endregion

		#region <<<<<<<<     Constructors     >>>>>>>>

		/// <summary>
		/// The base receives the panel background, a 680 × 615 size scaled by FixX and FixY, the
		/// title texture and font, an empty title string and the depth. The widgets are created
		/// here in a fixed order. layoutHelper is created last, so LayoutPayButtons and A(float)
		/// must not run before construction ends.
		/// </summary>
		public BuyPanel(Battle battle, CommonElements commonElements, MarketplaceElements marketplaceElements,
				SharedPanelsElements sharedElements, ShopElements shopElements, FastFont titleFont, FastTexture titleFontTexture, FastFont font,
				FastTexture fontTexture, int depth, bool infoBarOption)
			: base(battle, commonElements.m_texPanelBackground,
				680f * Stage.FixX, 615f * Stage.FixY, commonElements.m_texTitleBackground, titleFont, titleFontTexture, string.Empty, commonElements.m_texBtnX, depth)
		{
			this.battle = battle;
			this.game = battle.Game;
			this.texts = battle.Game.SharedState.Texts;
			this.commonElements = commonElements;
			this.sharedElements = sharedElements;
			this.shopElements = shopElements;
			this.font = font;
			this.fontTexture = fontTexture;
			this.depth = depth;
			// A nonzero game side picks ER.JB and side 0 picks ER.IB. The same colour goes to both
			// amount rows and both button captions.
			Color color = ((int)this.game.SharedState.Side != 0)
				? ER.JB : ER.IB;

			// The first row uses resource picture 0 and the second uses picture 2, each until
			// SetResource replaces it. The depth offsets −5 and −15 keep the two rows on distinct
			// depths.
			this.firstAmountRow = new ResourceAmount(this.game.World, this.texts,
				this.sharedElements.m_texBattleResourcesPics[0], this.font,
				this.fontTexture, color, this.firstAmount, depth - 5);

			this.secondAmountRow = new ResourceAmount(this.game.World, this.texts,
				this.sharedElements.m_texBattleResourcesPics[2], this.font,
				this.fontTexture, color, this.secondAmount, depth - 15);

			this.infoBar = new ME(battle, commonElements, sharedElements, titleFont, titleFontTexture, infoBarOption, depth - 25);
			// The description is sized from Unity's Screen.width and Screen.height rather than
			// Stage.ScreenWidth, and from acd's width and height as they are at construction time.
			this.descriptionText = new T(this.game.World, font, fontTexture, this.game.SharedState.Side, EW.cgr(12709));
			this.descriptionText.set_A(T.S.A);
			this.descriptionText.B(new Vector2(Screen.width / 50, Screen.height / 60),
				new Vector2(this.acd.Width / 100, this.acd.Height / 9.5f), string.Empty);
			this.descriptionText.A(depth + 10);
			this.descriptionText.A(ER.DB);
			this.descriptionText.set_C(2.5f);
			this.descriptionText.E(2.5f);

			// Each pay button gets a control from XD.A, which is registered through get_C().A so
			// it takes part in the panel's input. The two buttons use depths +2 and +3 so they
			// stay distinct.
			this.firstPayButton = battle.Game.World.get_A().A();
			this.firstPayButton.set_B(commonElements.m_texBtnPay);
			this.firstPayButton.D();
			this.firstPayButton.set_C(depth + 2);
			this.firstPayButton.set_F(0f);
			this.firstPayButtonControl = XD.A((L)this.firstPayButton);
			((AF)this).get_C().A(this.firstPayButtonControl);

			this.secondPayButton = battle.Game.World.get_A().A();
			this.secondPayButton.set_B(commonElements.m_texBtnPay);
			this.secondPayButton.D();
			this.secondPayButton.set_C(depth + 3);
			this.secondPayButton.set_F(0f);
			this.secondPayButtonControl = XD.A((L)this.secondPayButton);
			((AF)this).get_C().A(this.secondPayButtonControl);

			this.itemImage = battle.Game.World.get_A().A();
			this.itemImage.set_B(commonElements.m_texCurrency[0]);
			this.itemImage.C();
			this.itemImage.set_C(depth + 5);
			this.itemImage.set_D(0f);

			this.firstCurrencyIcon = battle.Game.World.get_A().A();
			this.firstCurrencyIcon.set_B(commonElements.m_texCurrency[0]);
			this.firstCurrencyIcon.C();
			this.firstCurrencyIcon.set_C(depth + 5);
			this.firstCurrencyIcon.set_D(0f);

			this.secondCurrencyIcon = battle.Game.World.get_A().A();
			this.secondCurrencyIcon.set_B(commonElements.m_texCurrency[0]);
			this.secondCurrencyIcon.C();
			this.secondCurrencyIcon.set_C(depth + 5);
			this.secondCurrencyIcon.set_D(0f);

			this.firstButtonCaption = battle.Game.World.get_A().A();
			this.firstButtonCaption.set_B(font);
			this.firstButtonCaption.set_B(fontTexture);
			this.firstButtonCaption.set_C(depth + 5);
			((L)this.firstButtonCaption).set_B(color);
			this.firstButtonCaption.set_D(0f);

			this.secondButtonCaption = battle.Game.World.get_A().A();
			this.secondButtonCaption.set_B(font);
			this.secondButtonCaption.set_B(fontTexture);
			this.secondButtonCaption.set_C(depth + 5);
			((L)this.secondButtonCaption).set_B(color);
			this.secondButtonCaption.set_D(0f);

			this.firstPriceText = battle.Game.World.get_A().A();
			this.firstPriceText.set_B(font);
			this.firstPriceText.set_B(fontTexture);
			this.firstPriceText.set_C(depth + 5);

			this.secondPriceText = battle.Game.World.get_A().A();
			this.secondPriceText.set_B(font);
			this.secondPriceText.set_B(fontTexture);
			this.secondPriceText.set_C(depth + 5);

			this.saleResourceIcon = battle.Game.World.get_A().A();
			this.saleResourceIcon.set_B(commonElements.m_texCurrency[0]);
			this.saleResourceIcon.C();
			this.saleResourceIcon.set_C(depth + 5);
			this.saleResourceIcon.set_D(0f);

			this.quantityCaption = battle.Game.World.get_A().A();
			this.quantityCaption.set_B(font);
			this.quantityCaption.set_B(fontTexture);
			this.quantityCaption.set_C(depth + 5);
			((L)this.quantityCaption).set_B(ER.DB);

			this.quantityText = battle.Game.World.get_A().A();
			this.quantityText.set_B(font);
			this.quantityText.set_B(fontTexture);
			this.quantityText.set_C(depth + 5);
			((L)this.quantityText).set_B(ER.DB);

			this.saleCaption = battle.Game.World.get_A().A();
			this.saleCaption.set_B(font);
			this.saleCaption.set_B(fontTexture);
			this.saleCaption.set_C(depth + 5);
			((L)this.saleCaption).set_B(ER.DB);

			// These six widgets start with F 0. ShowResourceSale is the only method that writes 1
			// to the sale widgets, and ShowItem writes 1 to the first currency icon.
			this.firstCurrencyIcon.set_F(0f);
			this.secondCurrencyIcon.set_F(0f);
			this.saleResourceIcon.set_F(0f);
			this.quantityCaption.set_F(0f);
			this.quantityText.set_F(0f);
			this.saleCaption.set_F(0f);

			// Both points sit at the horizontal screen centre, at 20 and 100 scaled by FixY.
			base.set_E(new Vector2(Stage.ScreenWidth / 2, 20f * Stage.FixY));
			set_G(new Vector2(Stage.ScreenWidth / 2, 100f * Stage.FixY));
			this.layoutHelper = new JH();
		}

		#endregion

		#region <<<<<<<<     Properties     >>>>>>>>

		public EMarketplaceItem MarketplaceItem
		{
			get
			{
				return this.marketplaceItem;
			}
			set
			{
				this.marketplaceItem = value;
			}
		}


		public EBattleResource BattleResource
		{
			get
			{
				return this.battleResource;
			}
			set
			{
				this.battleResource = value;
			}
		}


		/// <summary>
		/// The setters of these price, currency and amount properties only store values. Price
		/// texts, icons and rows are refreshed only when a Show method or UpdatePayButtons runs.
		/// </summary>
		public int FirstPrice
		{
			get
			{
				return this.firstPrice;
			}
			set
			{
				this.firstPrice = value;
			}
		}


		public ECurrency FirstCurrency
		{
			get
			{
				return this.firstCurrency;
			}
			set
			{
				this.firstCurrency = value;
			}
		}


		public ECurrency SecondCurrency
		{
			get
			{
				return this.secondCurrency;
			}
			set
			{
				this.secondCurrency = value;
			}
		}


		public int SecondPrice
		{
			get
			{
				return this.secondPrice;
			}
			set
			{
				this.secondPrice = value;
			}
		}


		public int FirstAmount
		{
			get
			{
				return this.firstAmount;
			}
			set
			{
				this.firstAmount = value;
			}
		}


		public int SecondAmount
		{
			get
			{
				return this.secondAmount;
			}
			set
			{
				this.secondAmount = value;
			}
		}


		public TB FirstPayButton
		{
			get
			{
				return this.firstPayButton;
			}
			set
			{
				this.firstPayButton = value;
			}
		}


		public TB SecondPayButton
		{
			get
			{
				return this.secondPayButton;
			}
			set
			{
				this.secondPayButton = value;
			}
		}


		public WD FirstPayButtonControl
		{
			get
			{
				return this.firstPayButtonControl;
			}
		}


		public WD SecondPayButtonControl
		{
			get
			{
				return this.secondPayButtonControl;
			}
		}


		/// <summary>
		/// A change takes effect on the next UpdatePayButtons or Show call for the buttons, and on
		/// the next A(float) for ach.
		/// </summary>
		public bool IsDisabled
		{
			get
			{
				return this.isDisabled;
			}
			set
			{
				this.isDisabled = value;
			}
		}


		public ME InfoBar
		{
			get
			{
				return this.infoBar;
			}
		}


		/// <summary>
		/// Read-only, because only the Show methods derive it: ShowItem from the inventory entry,
		/// and the resource methods always set it to false.
		/// </summary>
		public bool HasSinglePrice
		{
			get
			{
				return this.hasSinglePrice;
			}
		}

		#endregion

		#region <<<<<<<<     Functions     >>>>>>>>

		/// <summary>
		/// Works from the panel's fields firstCurrency, secondCurrency, isDisabled and
		/// hasSinglePrice, so those must be set before the call. The Show methods do that.
		/// </summary>
		public void UpdatePayButtons(ECurrency first, ECurrency second, int firstCost, int secondCost)
		{
			if (!this.isDisabled)
			{
				this.firstPayButton.set_B(this.commonElements.m_texBtnPay);
				// Currency 0 maps to texture index 0 and any other currency maps to index 1, so
				// only the first two m_texCurrency entries are used. For example, currency 3 shows
				// texture 1.
				this.firstCurrencyIcon.set_B(this.commonElements.m_texCurrency[(int)this.firstCurrency == 0 ? 0 : 1]);
				((L)this.firstPriceText).set_B((int)this.firstCurrency != 0
					? ER.W : ER.AB);
				// The control's A flag is written as the opposite of the enabled state: false
				// here, and true in the disabled branch.
				this.firstPayButtonControl.set_A(false);
			}
			else
			{
				this.firstPayButton.set_B(this.commonElements.m_texBtnPayDisabled);
				this.firstCurrencyIcon.set_B(this.commonElements.m_texCurrency[(int)this.firstCurrency == 0 ? 0 : 1]);
				((L)this.firstPriceText).set_B(ER.Z);
				this.firstPayButtonControl.set_A(true);
			}

			this.firstPayButton.C();
			this.firstCurrencyIcon.C();

			// With a single price, the second button, icon and price text get F 0 and the control
			// gets D(0). Otherwise they get F 1 and D(2), and the second button is always given
			// the enabled texture, because isDisabled only affects the first button.
			if (this.hasSinglePrice)
			{
				this.secondPayButton.set_F(0f);
				this.secondCurrencyIcon.set_F(0f);
				this.secondPriceText.set_F(0f);
				this.secondPayButtonControl.D(0f);
				this.secondPayButtonControl.set_A(false);
			}
			else
			{
				this.secondPayButton.set_F(1f);
				this.secondCurrencyIcon.set_F(1f);
				this.secondPriceText.set_F(1f);
				this.secondPayButtonControl.D(2f);
				this.secondPayButton.set_B(this.commonElements.m_texBtnPay);
				this.secondCurrencyIcon.set_B(this.commonElements.m_texCurrency[(int)this.secondCurrency == 0 ? 0 : 1]);
				((L)this.secondPriceText).set_B((int)this.secondCurrency != 0
				? ER.W : ER.AB);
				this.secondPayButtonControl.set_A(false);
			}

			this.secondPayButton.C();
			this.secondCurrencyIcon.C();
		}


		/// <summary>
		/// Used for marketplace items. Item types 0 and 1 take prices from the item manager, and
		/// every other type uses BH prices with a derived second price. The method then sets Item
		/// layout, writes the texts, and lays out the buttons last because that step measures the
		/// price texts.
		/// </summary>
		public void ShowItem(MarketplaceItem item)
		{
			this.marketplaceItem = item.Item;
			this.battleResource = 0;

			EMarketplaceItemType itemType = Marketplace.ckq(item.Item);

			BH itemInfo = new BH(this.texts, item.Item);

			bool isInventoryItem = (int)itemType == 1
				|| (int)itemType == 0;

			if (isInventoryItem)
			{
				// The manager entry must be an SI. Otherwise the as-cast yields null and the next
				// line throws.
				SI inventoryItem = this.game.SharedState.ItemManager.A(item.Item) as SI;
				this.hasSinglePrice = ((SerialItemManagerEntry)inventoryItem).C;

				if (!this.hasSinglePrice)
				{
					// With two prices, the first price comes from the entry. A single-price item
					// uses DM.B instead, and both cases use DM.A as the second price.
					this.firstPrice = inventoryItem.E;
				}
				else
				{
					this.firstPrice = DM.B;
				}

				this.secondPrice = DM.A;
			}
			else
			{
				this.firstPrice = itemInfo.ass;
				// The second price is the first price times DM.boz, rounded up. With a factor of
				// 0.25, a price of 10 gives 2.5, which becomes 3. When disabled, it is 0 and its
				// text becomes a lookup instead of a number.
				this.secondPrice = (!this.isDisabled) ? Mathf.CeilToInt(
				this.firstPrice * DM.boz) : 0;
				this.hasSinglePrice = false;
			}

			// Both currencies are reset to 0, so both pay buttons show currency texture 0 and the
			// ER.AB price colour while enabled.
			this.firstCurrency = 0;
			this.secondCurrency = 0;
			this.firstAmountRow.Visible = false;
			this.secondAmountRow.Visible = false;
			this.layoutMode = ELayoutMode.Item;
			// Called before the price strings are written, which is harmless because
			// UpdatePayButtons changes only textures, colours and control state.
			this.UpdatePayButtons(this.firstCurrency, this.secondCurrency, this.firstPrice, this.secondPrice);
			R.Q itemName = new R.Q(this.game.SharedState.Texts, this.game.SharedState.Side,
				item.Item);
			this.descriptionText.A(itemName.get_A());
			this.firstCurrencyIcon.set_F(1f);
			this.firstButtonCaption.set_F(0f);
			this.secondButtonCaption.set_F(!this.hasSinglePrice
				? 1f : 0f);

			this.saleResourceIcon.set_F(0f);
			this.quantityCaption.set_F(0f);
			this.quantityText.set_F(0f);
			this.saleCaption.set_F(0f);
			// Non-inventory items take their picture from Shop.buyIcons over the shop pictures.
			// Inventory items use the item's UnlockedFrame.
			this.itemImage.set_B((!isInventoryItem) ? Shop.buyIcons(this.shopElements.m_texShopItemPics, item.Item, false)
				: item.UnlockedFrame);
			this.itemImage.C();
			this.itemImage.set_D(2f);
			this.set_C((!isInventoryItem)
				? itemInfo.asf : this.GetItemDescription(item.Item));

			// A single-price item gets the module buy caption, and the other items get the generic
			// buy caption.
			this.firstButtonCaption.set_B(!this.hasSinglePrice
				? this.texts.A("SHOP_BTN_BUY") : this.texts.A("SHOP_MODULE_BUTTON_BUY"));

			this.firstButtonCaption.F();
			this.secondButtonCaption.set_B(this.texts.A("SHOP_CURRENCY_FAITH_T"));
			this.secondButtonCaption.F();
			this.firstPriceText.set_B(this.firstPrice.ToString());
			this.firstPriceText.F();

			this.secondPriceText.set_B((!this.isDisabled) ? this.secondPrice.ToString()
				: this.game.SharedState.Texts.A("IRON_POINTS_BONUS_LISTED"));
			this.secondPriceText.F();
			// Must come after the price texts are assigned, since it reads their Width to centre
			// them on the buttons.
			this.LayoutPayButtons();
		}


		/// <summary>
		/// Subtracts 21 before switching, so case 0 is item value 21 and case 20 is value 41. A
		/// value with no case, such as 29 (case 8) or anything below 21 (a negative case), returns
		/// an empty string.
		/// </summary>
		protected string GetItemDescription(EMarketplaceItem item)
		{
			string text = string.Empty;

			switch ((int)item - 21)
			{
			case 20:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_BUILDINGSLOT");
				break;

			case 7:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_MODULESLOT");
				break;

			case 4:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_RESETTALENTS");
				break;

			case 23:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_UNITBONUS");
				break;

			case 6:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_MODULEBONUS");
				break;

			case 22:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_STARTERPACK");
				break;

			case 5:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_RESOURCEBONUS");
				break;

			case 21:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_SUPERBPACK");
				break;

			case 0:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_SPEEDBOOST");
				break;

			case 3:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_GOLD");
				break;

			case 2:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_EXPERIENCE");
				break;

			case 17:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_BIGPAKCOFFEE");
				break;

			case 18:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_ARENASEASON");
				break;

			case 16:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_BIGPAKCOIN");
				break;

			case 1:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_BOOSTPACK");
				break;

			case 19:
				text = this.texts.A("SHOP_ITEM_DESCRIPTION_BIGPACKCARDS");
				break;

			}

			return text;
		}


		/// <summary>
		/// Per resource, picks a name, large picture, two prices and two amounts from the matching
		/// DM table. The two food resources share texts and picture but read different tables, and
		/// Faith and Rage share the spell picture. Any other resource falls to default, which
		/// leaves prices, amounts, title and picture from the previous call, with an empty
		/// description.
		/// </summary>
		public void ShowResource(EBattleResource resource)
		{
			this.hasSinglePrice = false;
			this.firstCurrency = 0;
			this.secondCurrency = 0;
			this.battleResource = resource;
			this.marketplaceItem = EMarketplaceItem.Unknown;

			string text = string.Empty;

			this.layoutMode = ELayoutMode.Resource;

			switch (resource)
			{

			case EBattleResource.ChaosFood:

				this.set_C(this.texts.A("SHOP_RESOURCE_NAME_FOOD"));
				this.itemImage.set_B(this.battle.m_texBigResourceFood);
				this.firstPrice = DM.AM.B;
				this.secondPrice = DM.AM.D;
				this.firstAmount = DM.AM.A;
				this.secondAmount = DM.AM.C;
				text = this.texts.A("SHOP_RESOURCE_DESCRIPTION_FOOD");

				break;

			case EBattleResource.OrderFood:

				this.set_C(this.texts.A("SHOP_RESOURCE_NAME_FOOD"));
				this.itemImage.set_B(this.battle.m_texBigResourceFood);
				this.firstPrice = DM.ZL.B;
				this.secondPrice = DM.ZL.D;
				this.firstAmount = DM.ZL.A;
				this.secondAmount = DM.ZL.C;
				text = this.texts.A("SHOP_RESOURCE_DESCRIPTION_FOOD");

				break;

			case EBattleResource.Faith:

				this.set_C(this.texts.A("SHOP_RESOURCE_NAME_FAITH"));
				this.itemImage.set_B(this.battle.m_texBigResourceSpell);
				this.firstPrice = DM.BM.B;
				this.secondPrice = DM.BM.D;
				this.firstAmount = DM.BM.A;
				this.secondAmount = DM.BM.C;
				text = this.texts.A("SHOP_RESOURCE_DESCRIPTION_FAITH");

				break;

			case EBattleResource.Rage:

				this.set_C(this.texts.A("SHOP_RESOURCE_NAME_RAGE"));
				this.itemImage.set_B(this.battle.m_texBigResourceSpell);
				this.firstPrice = DM.CM.B;
				this.secondPrice = DM.CM.D;
				this.firstAmount = DM.CM.A;
				this.secondAmount = DM.CM.C;
				text = this.texts.A("SHOP_RESOURCE_DESCRIPTION_RAGE");

				break;

			default:
				break;

			}

			// The resource's integer value indexes m_texBattleResourcesPics, so it must be in
			// range even on the default path. The rows receive the new amounts and then get
			// Visible = false.
			this.firstAmountRow.SetResource(this.sharedElements.m_texBattleResourcesPics[(int)resource], this.firstAmount);
			this.secondAmountRow.SetResource(this.sharedElements.m_texBattleResourcesPics[(int)resource], this.secondAmount);

			this.firstAmountRow.Visible = false;
			this.secondAmountRow.Visible = false;

			this.firstCurrencyIcon.set_F(0f);
			this.secondCurrencyIcon.set_F(0f);
			this.firstButtonCaption.set_F(0f);
			this.secondButtonCaption.set_F(0f);
			this.saleResourceIcon.set_F(0f);
			this.quantityCaption.set_F(0f);
			this.quantityText.set_F(0f);
			this.saleCaption.set_F(0f);
			this.descriptionText.A(text);
			this.firstPriceText.set_B(this.firstPrice.ToString());
			this.firstPriceText.F();
			this.secondPriceText.set_B(this.secondPrice.ToString());
			this.secondPriceText.F();
			// The order is: texts first, then UpdatePayButtons, then LayoutPayButtons. The layout
			// measures the just-written price strings.
			this.UpdatePayButtons(this.firstCurrency, this.secondCurrency, this.firstPrice, this.secondPrice);
			this.itemImage.C();
			this.itemImage.set_D(3f);
			this.LayoutPayButtons();
		}

		/// <summary>
		/// Uses the same per-resource tables as ShowResource, keyed by the item's PriceResource
		/// instead of a parameter. It writes 1 to F on the sale icon, quantity caption, quantity
		/// and sale caption. It shows the given quantity and has no description text.
		/// </summary>
		public void ShowResourceSale(MarketplaceItem item, int quantity)
		{
			this.hasSinglePrice = false;
			this.firstCurrency = 0;
			this.secondCurrency = 0;
			this.battleResource = item.PriceResource;
			this.marketplaceItem = EMarketplaceItem.Unknown;
			this.layoutMode = ELayoutMode.ResourceSale;

			switch (battleResource)
			{

			case EBattleResource.ChaosFood:

				this.set_C(this.texts.A("SHOP_RESOURCE_NAME_FOOD"));
				this.itemImage.set_B(this.battle.m_texBigResourceFood);
				this.firstPrice = DM.AM.B;
				this.secondPrice = DM.AM.D;
				this.firstAmount = DM.AM.A;
				this.secondAmount = DM.AM.C;

				break;

			case EBattleResource.OrderFood:

				this.set_C(this.texts.A("SHOP_RESOURCE_NAME_FOOD"));
				this.itemImage.set_B(this.battle.m_texBigResourceFood);
				this.firstPrice = DM.ZL.B;
				this.secondPrice = DM.ZL.D;
				this.firstAmount = DM.ZL.A;
				this.secondAmount = DM.ZL.C;

				break;

			case EBattleResource.Faith:

				this.set_C(this.texts.A("SHOP_RESOURCE_NAME_FAITH"));
				this.itemImage.set_B(this.battle.m_texBigResourceSpell);
				this.firstPrice = DM.BM.B;
				this.secondPrice = DM.BM.D;
				this.firstAmount = DM.BM.A;
				this.secondAmount = DM.BM.C;

				break;

			case EBattleResource.Rage:

				this.set_C(this.texts.A("SHOP_RESOURCE_NAME_RAGE"));
				this.itemImage.set_B(this.battle.m_texBigResourceSpell);
				this.firstPrice = DM.CM.B;
				this.secondPrice = DM.CM.D;
				this.firstAmount = DM.CM.A;
				this.secondAmount = DM.CM.C;

				break;

			default:
				break;

			}

			this.firstAmountRow.SetResource(this.sharedElements.m_texBattleResourcesPics[(int)this.battleResource], this.firstAmount);
			this.secondAmountRow.SetResource(this.sharedElements.m_texBattleResourcesPics[(int)this.battleResource], this.secondAmount);

			this.firstAmountRow.Visible = false;
			this.secondAmountRow.Visible = false;

			this.descriptionText.A(string.Empty);

			this.firstCurrencyIcon.set_F(0f);
			this.secondCurrencyIcon.set_F(0f);
			this.firstButtonCaption.set_F(0f);
			this.secondButtonCaption.set_F(0f);
			this.saleResourceIcon.set_F(1f);
			this.quantityCaption.set_F(1f);
			this.quantityText.set_F(1f);
			this.saleCaption.set_F(1f);
			this.quantityCaption.set_B(this.texts.A("DROP_RESOURCE_DIALOG_QUANTITY") + DW.A(8547));
			this.quantityCaption.F();
			this.saleResourceIcon.set_B(this.sharedElements.m_texBattleResourcesPics[(int)this.battleResource]);
			this.saleResourceIcon.C();
			this.saleResourceIcon.set_D(2f);
			this.quantityText.set_B(quantity.ToString());
			this.quantityText.F();

			EMarketplaceItemType itemType = Marketplace.ckq(item.Item);
			string text = string.Empty;

			// Subtracts 37 from the item type: type 37 gives SELLRESOURCE, type 39 gives
			// SELLRESSPECIAL, and types 38 and 40 give SELLRESOURCEB. Any other type leaves the
			// sale caption empty.
			switch ((int)itemType - 37)
			{

			case 2:
				text = this.texts.A("SHOP_BTN_SELLRESSPECIAL");
				break;

			case 0:
				text = this.texts.A("SHOP_BTN_SELLRESOURCE");
				break;

			case 1:
			case 3:
				text = this.texts.A("SHOP_BTN_SELLRESOURCEB");
				break;

			default:
				break;

			}

			this.saleCaption.set_B(text);
			this.saleCaption.F();
			this.firstPriceText.set_B(this.firstPrice.ToString());
			this.firstPriceText.F();
			this.secondPriceText.set_B(this.secondPrice.ToString());
			this.secondPriceText.F();
			this.UpdatePayButtons(this.firstCurrency, this.secondCurrency, this.firstPrice, this.secondPrice);
			this.itemImage.C();
			this.itemImage.set_D(2f);
			this.LayoutPayButtons();
		}


		/// <summary>
		/// Centres an icon, a 2-unit gap and the price text as one block on each pay button's
		/// current position. With icon 30, gap 2 and price 40, the total is 72: the icon is offset
		/// −21 and the price +16, and the price also moves 3 units vertically.
		/// </summary>
		public void LayoutPayButtons()
		{
			float iconWidth = this.firstCurrencyIcon.Width * this.firstCurrencyIcon.Scale;
			float spacing = 2f * Stage.FixNoStretch;
			float priceWidth = this.firstPriceText.Width * this.firstPriceText.Scale;
			float totalWidth = iconWidth + spacing + priceWidth;

			((L)this.firstCurrencyIcon).set_B(
				this.firstPayButtonControl.get_A().get_B() +
				new Vector2((iconWidth - totalWidth) / 2f, 0f * Stage.FixNoStretch)
			);

			((L)this.firstPriceText).set_B(
				this.firstPayButtonControl.get_A().get_B() +
				new Vector2((totalWidth - priceWidth) / 2f, 3f * Stage.FixNoStretch)
			);

			this.layoutHelper.A((L)this.firstCurrencyIcon);
			this.layoutHelper.A((L)this.firstPriceText);
			this.layoutHelper.A((L)this.firstCurrencyIcon,
				this.firstPayButtonControl.get_A());

			this.layoutHelper.A((L)this.firstPriceText,
				this.firstPayButtonControl.get_A());

			// The second button repeats the first button's arithmetic with its own icon and price
			// widths. The result is computed even when the second group has F 0 for a single
			// price.
			iconWidth = this.secondCurrencyIcon.Width * this.secondCurrencyIcon.Scale;
			spacing = 2f * Stage.FixNoStretch;
			priceWidth = this.secondPriceText.Width * this.secondPriceText.Scale;
			totalWidth = iconWidth + spacing + priceWidth;
			this.layoutHelper.A((L)this.secondCurrencyIcon);
			this.layoutHelper.A((L)this.secondPriceText);

			((L)this.secondCurrencyIcon).set_B(
				this.secondPayButtonControl.get_A().get_B() +
				new Vector2((iconWidth - totalWidth) / 2f, 0f * Stage.FixNoStretch)
			);

			((L)this.secondPriceText).set_B(
				this.secondPayButtonControl.get_A().get_B() +
				new Vector2((totalWidth - priceWidth) / 2f, 3f * Stage.FixNoStretch)
			);

			this.layoutHelper.A((L)this.secondCurrencyIcon,
				this.secondPayButtonControl.get_A());

			this.layoutHelper.A((L)this.secondPriceText,
				this.secondPayButtonControl.get_A());
		}


		/// <summary>
		/// Runs every frame. It calls the base update, then sizes the panel from layoutMode and
		/// current widget sizes, moves the buttons, re-anchors the rows and captions, then calls
		/// layoutHelper.B and updates the info bar.
		/// </summary>
		public override void A(float deltaTime)
		{
			base.A(deltaTime);
			this.infoBar.set_D(this.battle.BattleGUI.K());
			this.ach.D(!this.isDisabled
				? EW.A(12457) : EW.A(12453));

			// ach's A flag follows the enabled state, and its D value picks between two EW
			// lookups.
			this.ach.set_A(!this.isDisabled);
			float margin = 0.3f * Stage.FixX;
			float spacing = 0.5f * Stage.FixX;
			float halfWidth = 400f;
			float imageWidth = this.itemImage.Width * this.itemImage.Scale;
			float quantityRowWidth = 400f;
			float captionRowWidth = 400f;
			float contentWidth = 65f;
			// The initial values of 400 and 65 are overwritten in every mode branch. Only the
			// default branch keeps them, and even then halfWidth is not read afterwards.
			float descriptionWidth;
			switch (this.layoutMode)
			{

			case ELayoutMode.Item:
			{
				// Item and Resource share one formula: width = image + description + 7 margins.
				// With margin 0.3, image 200 and description 300, the width is 502.1. The two
				// modes differ only in height (600 vs 530) and vertical offsets.
				descriptionWidth = this.descriptionText.D() * this.descriptionText.FontScale * this.descriptionText.get_B();
				this.acd.set_B(margin * 3f + imageWidth + margin + descriptionWidth + margin * 3f);
				this.acd.Height = 600f * Stage.FixY;
				halfWidth = this.acd.Width / 2f;

				((L)this.itemImage).set_B(
					this.acd.Position +
					new Vector2(-halfWidth + margin * 4f + imageWidth / 2f, 530f * Stage.FixY)
				);

				this.descriptionText.set_B(
					((L)this.itemImage).get_B() +
					new Vector2(imageWidth / 2f + margin, 100f * Stage.FixY)
				);

				break;
			}
			case ELayoutMode.Resource:
			{
				descriptionWidth = this.descriptionText.D() * this.descriptionText.FontScale * this.descriptionText.get_B();
				this.acd.set_B(margin * 3f + imageWidth + margin + descriptionWidth + margin * 3f);
				this.acd.Height = 530f * Stage.FixY;
				halfWidth = this.acd.Width / 2f;

				((L)this.itemImage).set_B(
					this.acd.Position +
					new Vector2(-halfWidth + margin * 4f + imageWidth / 2f, 460f * Stage.FixY)
				);

				this.descriptionText.set_B(
					((L)this.itemImage).get_B() +
					new Vector2(imageWidth / 2f + margin, 35f * Stage.FixY)
				);

				break;
			}
			case ELayoutMode.ResourceSale:
			{
				// For a sale, the content width is the larger of the quantity row (caption + icon
				// + spacing + quantity) and the sale caption. With a row of 180 and a caption of
				// 220, the content width is 220.
				float quantityCaptionWidth = this.quantityCaption.Width * this.quantityCaption.Scale;
				float saleIconWidth = this.saleResourceIcon.Width * this.saleResourceIcon.Scale;
				float quantityWidth = this.quantityText.Width * this.quantityText.Scale;
				float saleCaptionWidth = this.saleCaption.Width * this.saleCaption.Scale;
				quantityRowWidth = quantityCaptionWidth + saleIconWidth + spacing + quantityWidth;
				captionRowWidth = saleCaptionWidth;
				contentWidth = ((quantityRowWidth > captionRowWidth) ? quantityRowWidth : captionRowWidth);
				this.acd.set_B(margin * 3f + imageWidth + margin + contentWidth + margin * 3f);
				this.acd.Height = 485f * Stage.FixY;
				halfWidth = this.acd.Width / 2f;

				((L)this.itemImage).set_B(
					 this.get_D() +
					 new Vector2(-halfWidth + margin * 4f + imageWidth / 2f, 410f * Stage.FixY)
				 );

				((L)this.quantityCaption).set_B(
					((L)this.itemImage).get_B() +
					new Vector2(imageWidth / 2f + margin + quantityCaptionWidth / 2f, 75f * Stage.FixY)
				);

				((L)this.saleResourceIcon).set_B(
					((L)this.quantityCaption).get_B() +
					new Vector2(quantityCaptionWidth / 2f + saleIconWidth / 2f, 35f * Stage.FixY)
				);

				((L)this.quantityText).set_B(
					((L)this.saleResourceIcon).get_B() +
					new Vector2(saleIconWidth / 2f + spacing + quantityWidth / 2f, 20f * Stage.FixY)
				);

				((L)this.saleCaption).set_B(
					((L)this.itemImage).get_B() +
					new Vector2(imageWidth / 2f + margin + saleCaptionWidth / 2f, -20f * Stage.FixY)
				);

				break;
			}
			default:
				break;

			}

			// With two prices, the first button sits Width/1.75 left of get_D() and the second
			// sits Width/2 to the right. For a width of 700, that is −400 and +350. A single price
			// uses a fixed offset of 585.
			float buttonOffsetX = (!this.hasSinglePrice) ? (-this.acd.Width / 1.75f) : 585f;

			this.firstPayButtonControl.cih(
				this.get_D() +
				new Vector2(buttonOffsetX, this.acd.Height / 2f)
			);
			this.firstPayButtonControl.C();

			this.secondPayButtonControl.cih(
				this.get_D() +
				new Vector2(this.acd.Width / 2f, this.acd.Height / 2f)
			);
			this.secondPayButtonControl.C();

			// The rows follow the buttons each frame with fixed offsets. Each button caption is
			// placed at its row's position, so caption and row overlap by design of these offsets.
			this.firstAmountRow.Position =
				 this.firstPayButtonControl.get_A().get_B() +
				 new Vector2(473f, -13f * Stage.FixNoStretch);

			((L)this.firstButtonCaption).set_B(this.firstAmountRow.Position);

			this.secondAmountRow.Position =
				 this.secondPayButtonControl.get_A().get_B() +
				 new Vector2(460f, -10f * Stage.FixNoStretch);

			((L)this.secondButtonCaption).set_B(this.secondAmountRow.Position);
			// Runs after every position for this frame has been written, so it sees the final
			// placements.
			this.layoutHelper.B();
			this.infoBar.F(deltaTime);
		}

		#endregion
	}
}
