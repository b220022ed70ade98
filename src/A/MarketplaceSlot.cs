/*
 * Shows one marketplace item as a group of sprites and text around an icon, counts down its
 * remaining units, and registers a button with the owning panel's ItemButtons. The constructor
 * works out remaining units and a timer fraction from the amount, duration and seconds since
 * purchase. It then creates every part at depths offset from the given depth, lays the parts out
 * around the icon and registers them with layout. On each update the panel calls Update, which
 * moves the icon, sets each part's set_F value, places the clock sprites, and takes one unit off
 * remaining whenever timer.cnd(deltaTime, secondsPerUnit) returns true while IsTicking holds.
 * Refresh restarts the countdown from new values; Reset clears ownership and counts.
 */
namespace A
{
	public sealed class MarketplaceSlot
	{
		protected MarketplacePanel panel;
		protected AC world;
		protected EMarketplaceItem item;
		protected A.TB icon;
		protected A.TB badgeOverlay;
		protected A.TB priceBackground;
		protected A.TB background;
		protected A.TB countBadge;
		protected A.TB currencyIcon;
		protected A.TB selectionMark;
		protected A.TB clockHand;
		protected A.TB clockLeft;
		protected A.TB clockRight;
		protected A.TextLabel amountText;
		protected A.TextLabel countText;
		protected A.TextLabel label;
		protected ESide side;
		protected UnityEngine.Vector2 buttonOffset;
		protected A.JH layout;
		/// <summary>
		/// Set only in the constructor and by Reset; the panel's RefreshSlots and this slot's
		/// Update both branch on whether it is zero.
		/// </summary>
		protected int ownedCount;
		protected bool isSelected;
		protected int slotIndex;
		protected int duration;
		/// <summary>
		/// Whole units left; the fraction that FloorToInt drops is carried in timer instead.
		/// </summary>
		protected int remaining;
		protected int baseCount;
		protected A.WD button;
		protected bool isOwned;
		protected A.US timer;
		/// <summary>
		/// duration divided by amount: a duration of 60 and an amount of 4 give 15, the interval
		/// Update passes to timer.cnd.
		/// </summary>
		protected float secondsPerUnit;
		protected bool isPaused;
		/// <summary>
		/// index picks the PowerupPics entry, the per-slot offset that Update uses and the value
		/// stored on the button.
		/// </summary>
		public MarketplaceSlot(CommonElements common, A.MarketplacePanel owner, EMarketplaceItem marketplaceItem, int index, int owned, int amount, int initialCount, int itemDuration, float elapsedSeconds, int depth)
		{
			this.layout = new A.JH();
			this.timer = new A.US();
			this.panel = owner;
			this.item = marketplaceItem;
			this.slotIndex = index;
			this.duration = itemDuration;
			this.ownedCount = owned;
			this.baseCount = initialCount;
			// Elapsed time is clamped to the duration before dividing, so an elapsed 90 with
			// duration 60 counts as 60 and the ratio stops at one. FloorToInt keeps the whole part
			// of left in remaining, and the leftover fraction (0.7 of a left of 3.7) is subtracted
			// from a constant to seed the timer. Refresh repeats the same computation.
			float left = (float)amount * (A.EW.cgr(35961) - UnityEngine.Mathf.Min(elapsedSeconds, (float)itemDuration) / (float)itemDuration);
			this.remaining = UnityEngine.Mathf.FloorToInt(left);
			this.timer.set_A(A.EW.cgr(35965) - (left - (float)this.remaining));
			this.secondsPerUnit = (float)itemDuration / (float)amount;
			// isOwned is true only when owned equals the value it is compared with; it is not
			// recomputed from ownedCount later.
			this.isOwned = (owned == A.EW.A(35969));
			// side picks the offsets that UpdateLayout uses for the count badge, price background,
			// label and count text.
			this.side = Marketplace.A(marketplaceItem);
			this.icon = owner.World.A.A();
			this.icon.set_B(owner.PowerupPics[index]);
			this.icon.D();
			this.icon.set_D(A.EW.cgr(35973));
			this.icon.set_C(depth + A.EW.A(35977));
			// Each part comes from owner.World and is drawn at a depth offset from the slot's
			// depth; the background uses depth itself.
			this.countBadge = owner.World.A.A();
			this.countBadge.set_B(owner.PowerupPanelPics[A.EW.A(35981)]);
			this.countBadge.D();
			this.countBadge.set_C(depth + A.EW.A(35985));
			this.badgeOverlay = owner.World.A.A();
			this.badgeOverlay.set_B(owner.PowerupPanelPics[A.EW.A(35989)]);
			this.badgeOverlay.D();
			this.badgeOverlay.set_C(depth + A.EW.A(35993));
			this.countText = owner.World.A.A();
			this.countText.set_B(owner.FontTexture);
			this.countText.set_B(owner.Font);
			this.countText.set_B(this.ownedCount.ToString());
			this.countText.set_D(TS.SS.VL.RL.E);
			this.countText.set_B(TS.SS.QS.ER.CB);
			this.countText.G();
			this.countText.set_C(depth + A.EW.A(35997));
			this.background = owner.World.A.A();
			this.background.set_B(owner.PowerupPanelPics[A.EW.A(36001)]);
			this.background.D();
			this.background.set_C(depth);
			this.clockHand = owner.World.A.A();
			this.clockHand.set_B(owner.PowerupPanelPics[A.EW.A(36005)]);
			this.clockHand.D();
			this.clockHand.set_C(depth + A.EW.A(36009));
			this.clockLeft = owner.World.A.A();
			this.clockLeft.set_B(owner.PowerupPanelPics[A.EW.A(36013)]);
			this.clockLeft.D();
			this.clockLeft.set_C(depth + A.EW.A(36017));
			this.clockRight = owner.World.A.A();
			this.clockRight.set_B(owner.PowerupPanelPics[A.EW.A(36021)]);
			this.clockRight.D();
			this.clockRight.set_C(depth + A.EW.A(36025));
			this.priceBackground = owner.World.A.A();
			this.priceBackground.set_B(owner.PowerupPanelPics[A.EW.A(36029)]);
			this.priceBackground.D();
			this.priceBackground.set_C(depth + A.EW.A(36033));
			this.selectionMark = owner.World.A.A();
			this.selectionMark.set_B(owner.PowerupPanelPics[A.EW.A(36037)]);
			this.selectionMark.D();
			this.selectionMark.set_C(depth + A.EW.A(36041));
			this.currencyIcon = owner.World.A.A();
			this.currencyIcon.set_B(common.m_texCurrency[A.EW.A(36045)]);
			this.currencyIcon.D();
			this.currencyIcon.set_D(TS.SS.VL.RL.C);
			this.currencyIcon.set_C(depth + A.EW.A(36049));
			this.amountText = owner.World.A.A();
			this.amountText.set_B(owner.FontTexture);
			this.amountText.set_B(owner.Font);
			this.amountText.set_B(amount.ToString());
			this.amountText.set_D(TS.SS.VL.RL.D);
			this.amountText.set_B(TS.SS.QS.ER.W);
			this.amountText.G();
			this.amountText.set_C(depth + A.EW.A(36053));
			this.label = owner.World.A.A();
			this.label.set_B(owner.FontTexture);
			this.label.set_B(owner.Font);
			this.label.set_D(TS.SS.VL.RL.F);
			this.label.set_C(depth + A.EW.A(36057));
			// UpdateLabel reads label, panel, isOwned and isSelected, and all of them are set by
			// this point.
			this.UpdateLabel();
			// The button wraps the icon and carries the slot index as a float. ItemButtons already
			// exists, because the panel creates it before building any slot.
			this.button = A.XD.B(this.icon);
			this.button.set_A((float)this.slotIndex);
			this.panel.ItemButtons.A(this.button);
			// UpdateLayout assigns the button's Batch, so it must run after the button exists; it
			// runs before the parts below are passed to layout.
			this.UpdateLayout();
			this.layout.A(this.priceBackground, this.icon);
			this.layout.A(this.background, this.icon);
			this.layout.A(this.countBadge, this.icon);
			this.layout.A(this.selectionMark, this.icon);
			this.layout.A(this.countText, this.icon);
			this.layout.A(this.currencyIcon, this.icon);
			this.layout.A(this.badgeOverlay, this.icon);
			this.layout.A(this.amountText, this.icon);
			this.layout.A(this.label, this.icon);
		}
		/// <summary>
		/// Setting Item does not recompute side or the icon texture; both were chosen from the
		/// constructor's item.
		/// </summary>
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
		public int OwnedCount
		{
			get
			{
				return this.ownedCount;
			}
		}
		/// <summary>
		/// The setter reruns UpdateLabel, so an owned slot's label text follows the selection.
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return this.isSelected;
			}
			set
			{
				this.isSelected = value;
				this.UpdateLabel();
			}
		}
		public int SlotIndex
		{
			get
			{
				return this.slotIndex;
			}
		}
		public int Remaining
		{
			get
			{
				return this.remaining;
			}
			set
			{
				this.remaining = value;
			}
		}
		public int BaseCount
		{
			get
			{
				return this.baseCount;
			}
			set
			{
				this.baseCount = value;
			}
		}
		public A.WD Button
		{
			get
			{
				return this.button;
			}
			set
			{
				this.button = value;
			}
		}
		public bool IsOwned
		{
			get
			{
				return this.isOwned;
			}
			set
			{
				this.isOwned = value;
				this.UpdateLabel();
			}
		}
		/// <summary>
		/// Read only by IsTicking and by the panel's RefreshSlots; setting it takes effect at the
		/// next Update or refresh.
		/// </summary>
		public bool IsPaused
		{
			get
			{
				return this.isPaused;
			}
			set
			{
				this.isPaused = value;
			}
		}
		/// <summary>
		/// Uses ckt for every kind except the one compared value, which uses B; either result is
		/// turned into a string with ToString.
		/// </summary>
		public string GetItemName()
		{
			EMarketplaceItemType kind = Marketplace.ckq(this.Item);
			string name = ((int)kind != A.EW.A(35653)) ? Marketplace.ckt(this.Item).ToString() : Marketplace.B(this.Item).ToString();
			return name;
		}
		/// <summary>
		/// The colour depends on isOwned. The text is one string when not owned, and one of two
		/// strings chosen by isSelected when owned. If the label is wider than TS.SS.VL.RL.G times
		/// FixX, that limit is passed to set_B.
		/// </summary>
		protected void UpdateLabel()
		{
			XS texts = this.panel.Game.SharedState.Texts;
			this.label.set_B(((!this.isOwned) ? TS.SS.QS.ER.AB : TS.SS.QS.ER.W));
			this.label.set_B(((!this.isOwned) ? texts.A(DW.A(9253)) : ((!this.isSelected) ? texts.A(DW.A(9503)) : texts.A(DW.A(23809)))));
			this.label.G();
			if (this.label.Width > TS.SS.VL.RL.G * Stage.FixX)
			{
				this.label.set_B(TS.SS.VL.RL.G * Stage.FixX);
			}
		}
		/// <summary>
		/// Repeats the constructor's countdown arithmetic with new values but leaves isOwned,
		/// ownedCount and the amount text unchanged; the panel calls it for slots whose OwnedCount
		/// is zero.
		/// </summary>
		public void Refresh(int amount, int itemDuration, float elapsedSeconds)
		{
			this.duration = itemDuration;
			float left = (float)amount * (A.EW.cgr(35657) - UnityEngine.Mathf.Min(elapsedSeconds, (float)itemDuration) / (float)itemDuration);
			this.remaining = UnityEngine.Mathf.FloorToInt(left);
			this.timer.set_A(A.EW.cgr(35661) - (left - (float)this.remaining));
			this.secondsPerUnit = (float)this.duration / (float)amount;
		}
		/// <summary>
		/// Two values are chosen by isOwned: large for the count badge, its overlay and the count
		/// text, and small for both backgrounds. The currency icon, amount text and clock parts use
		/// small only while IsTicking and a fixed value otherwise. The label uses large when not
		/// owned, small when owned but not ticking, and a fixed value while ticking.
		/// </summary>
		protected void UpdateAlphas()
		{
			float large = (!this.isOwned) ? A.EW.A(35669) : A.EW.A(35665);
			float small = (!this.isOwned) ? A.EW.A(35677) : A.EW.A(35673);
			this.countBadge.set_F(large);
			this.badgeOverlay.set_F(large);
			this.countText.set_F(large);
			this.background.set_F(small);
			this.priceBackground.set_F(small);
			this.currencyIcon.set_F((!this.IsTicking()) ? A.EW.cgr(35681) : small);
			this.amountText.set_F((!this.IsTicking()) ? A.EW.cgr(35685) : small);
			this.label.set_F(((!this.isOwned) ? large : ((!this.IsTicking()) ? small : A.EW.cgr(35689))));
			this.clockHand.set_F((!this.IsTicking()) ? A.EW.cgr(35693) : small);
			this.clockLeft.set_F((!this.IsTicking()) ? A.EW.cgr(35697) : small);
			this.clockRight.set_F((!this.IsTicking()) ? A.EW.cgr(35701) : small);
		}
		/// <summary>
		/// IsOwned goes through its setter so the label is refreshed, while ownedCount and
		/// remaining are set on the fields directly; UpdateAlphas then applies the new ownership.
		/// </summary>
		public void Reset()
		{
			this.IsOwned = (A.EW.A(35705) != 0);
			this.ownedCount = A.EW.A(35709);
			this.remaining = A.EW.A(35713);
			this.UpdateAlphas();
		}
		/// <summary>
		/// The icon goes to a fixed point first and every other part is placed from it, except the
		/// label, which is placed from priceBackground, so priceBackground and LayoutPrice must
		/// come first. Each call replaces the button's Batch with a new MB at the icon plus
		/// buttonOffset; Update casts it back with as, so Batch must remain an MB.
		/// </summary>
		public void UpdateLayout()
		{
			this.icon.set_B(new UnityEngine.Vector2(A.EW.cgr(35717), A.EW.cgr(35721)));
			this.selectionMark.set_B(this.icon.Position + new UnityEngine.Vector2(A.EW.cgr(35725) * Stage.FixNoStretch, A.EW.cgr(35729) * Stage.FixNoStretch));
			this.countBadge.set_B(this.icon.Position + (((int)this.side != A.EW.A(35733)) ? new UnityEngine.Vector2(A.EW.cgr(35745) * Stage.FixNoStretch, A.EW.cgr(35749) * Stage.FixNoStretch) : new UnityEngine.Vector2(A.EW.cgr(35737) * Stage.FixNoStretch, A.EW.cgr(35741) * Stage.FixNoStretch)));
			this.background.set_B(this.icon.Position + new UnityEngine.Vector2(A.EW.cgr(35753) * Stage.FixNoStretch, A.EW.cgr(35757) * Stage.FixNoStretch));
			this.priceBackground.set_B(this.icon.Position + (((int)this.side != A.EW.A(35761)) ? new UnityEngine.Vector2(A.EW.cgr(35773) * Stage.FixNoStretch, A.EW.cgr(35777) * Stage.FixNoStretch) : new UnityEngine.Vector2(A.EW.cgr(35765) * Stage.FixNoStretch, A.EW.cgr(35769) * Stage.FixNoStretch)));
			this.LayoutPrice();
			this.label.set_B(this.priceBackground.Position + (((int)this.side != A.EW.A(35781)) ? new UnityEngine.Vector2(A.EW.cgr(35793) * Stage.FixNoStretch, A.EW.cgr(35797) * Stage.FixNoStretch) : new UnityEngine.Vector2(A.EW.cgr(35785) * Stage.FixNoStretch, A.EW.cgr(35789) * Stage.FixNoStretch)));
			this.badgeOverlay.set_B(this.icon.Position + new UnityEngine.Vector2(A.EW.cgr(35801) * Stage.FixNoStretch, A.EW.cgr(35805) * Stage.FixNoStretch));
			this.countText.set_B(this.icon.Position + (((int)this.side != A.EW.A(35809)) ? new UnityEngine.Vector2(A.EW.cgr(35821) * Stage.FixNoStretch, A.EW.cgr(35825) * Stage.FixNoStretch) : new UnityEngine.Vector2(A.EW.cgr(35813) * Stage.FixNoStretch, A.EW.cgr(35817) * Stage.FixNoStretch)));
			this.buttonOffset = new UnityEngine.Vector2(A.EW.cgr(35829), A.EW.cgr(35833) * Stage.FixNoStretch);
			this.button.get_A().Batch = new A.MB(this.icon.Position + this.buttonOffset, A.EW.cgr(35837) * Stage.FixNoStretch, A.EW.cgr(35841) * Stage.FixNoStretch);
			this.layout.B();
		}
		/// <summary>
		/// total is icon width plus gap plus text width, so iconWidth - total equals -(gap +
		/// textWidth), and total - textWidth equals iconWidth + gap. The icon therefore moves left
		/// by the text and gap, and the text moves right by the icon and gap, each divided by its
		/// own constant and nudged by a scaled offset. Example: an icon 20 wide and text 30 wide
		/// give -(gap + 30) and 20 + gap.
		/// </summary>
		protected void LayoutPrice()
		{
			float iconWidth = this.currencyIcon.Width * this.currencyIcon.Scale;
			float gap = A.EW.cgr(35845);
			float textWidth = this.amountText.Width * this.amountText.Scale;
			float total = iconWidth + gap + textWidth;
			this.currencyIcon.set_B(this.priceBackground.Position + new UnityEngine.Vector2((iconWidth - total) / A.EW.cgr(35849) - A.EW.cgr(35853) * Stage.FixNoStretch, A.EW.cgr(35857) * Stage.FixNoStretch));
			this.amountText.set_B(this.priceBackground.Position + new UnityEngine.Vector2((total - textWidth) / A.EW.cgr(35861) - A.EW.cgr(35865) * Stage.FixNoStretch, A.EW.cgr(35869) * Stage.FixNoStretch));
		}
		/// <summary>
		/// All three clock sprites scale with the icon and follow timer.get_A. The two side pieces
		/// sit at a tip offset from the icon along (-sin angle, cos angle), times radius times
		/// scale, each axis also scaled by FixNoStretch. Angle 0 points along +y and angle π/2
		/// along -x. clockRight uses the negated timer value where clockLeft uses the positive one.
		/// </summary>
		protected void UpdateClock()
		{
			float scale = this.icon.Scale * A.EW.cgr(35873);
			float angle = this.timer.get_A() * A.EW.cgr(35877) * A.EW.cgr(35881);
			this.clockHand.set_B(this.icon.Position);
			this.clockHand.set_E(angle + A.EW.cgr(35885));
			this.clockHand.set_D(scale);
			float radius = A.EW.cgr(35889);
			UnityEngine.Vector2 direction = new UnityEngine.Vector2(-UnityEngine.Mathf.Sin(angle) * Stage.FixNoStretch, UnityEngine.Mathf.Cos(angle) * Stage.FixNoStretch);
			UnityEngine.Vector2 tip = this.icon.Position + direction * (radius * scale);
			this.clockLeft.set_B(tip);
			this.clockLeft.set_E(this.timer.get_A() * A.EW.cgr(35893) * A.EW.cgr(35897));
			this.clockLeft.set_D(scale);
			this.clockRight.set_B(tip);
			this.clockRight.set_E(-this.timer.get_A() * A.EW.cgr(35901) * A.EW.cgr(35905));
			this.clockRight.set_D(scale);
		}
		/// <summary>
		/// Update calls this after a countdown step has rewritten amountText.
		/// </summary>
		protected void RelayoutPrice()
		{
			// currencyIcon, badgeOverlay and amountText are detached while LayoutPrice moves the
			// currency icon and the price text, then re-attached to icon. Keep this order whenever
			// the price text changes width.
			this.layout.A(this.currencyIcon);
			this.layout.A(this.badgeOverlay);
			this.layout.A(this.amountText);
			this.LayoutPrice();
			this.layout.A(this.currencyIcon, this.icon);
			this.layout.A(this.badgeOverlay, this.icon);
			this.layout.A(this.amountText, this.icon);
		}
		/// <summary>
		/// False when not owned or when remaining is at or below the value it is compared with;
		/// otherwise decided by comparing isPaused with a fixed value.
		/// </summary>
		protected bool IsTicking()
		{
			bool ticking = ((!this.isOwned || this.remaining <= A.EW.A(35909)) ? A.EW.A(35917) : (((this.isPaused ? 1 : 0) == A.EW.A(35913)) ? 1 : 0)) != 0;
			return ticking;
		}
		/// <summary>
		/// origin is the panel's position; the icon goes to origin plus this slot's entry in
		/// TS.SS.VL.RL.boo, scaled by FixNoStretch, so that table needs an entry for every slot
		/// index.
		/// </summary>
		public void Update(UnityEngine.Vector2 origin, float deltaTime)
		{
			UnityEngine.Vector2 offset = new UnityEngine.Vector2(TS.SS.VL.RL.boo[this.slotIndex].x * Stage.FixNoStretch, TS.SS.VL.RL.boo[this.slotIndex].y * Stage.FixNoStretch);
			this.icon.set_B(origin + offset);
			// A slot with no owned count shows its selection mark by isSelected and switches
			// amountText's colour and currencyIcon's set_D value. UpdateAlphas runs after this
			// branch, so for parts that both set, the values from UpdateAlphas are the ones that
			// remain.
			if (this.ownedCount == 0)
			{
				this.badgeOverlay.set_F(A.EW.cgr(35921));
				this.countText.set_F(A.EW.cgr(35925));
				this.selectionMark.set_F(((!this.isSelected) ? A.EW.cgr(35933) : A.EW.cgr(35929)));
				this.amountText.set_B(TS.SS.QS.ER.U);
				this.currencyIcon.set_D(TS.SS.VL.RL.D);
			}
			else
			{
				this.badgeOverlay.set_F(A.EW.cgr(35937));
				this.countText.set_F(A.EW.cgr(35941));
				this.currencyIcon.set_F(A.EW.cgr(35945));
				this.amountText.set_F(A.EW.cgr(35949));
				this.selectionMark.set_F(A.EW.cgr(35953));
			}
			(this.button.get_A().Batch as A.MB).set_B(this.icon.Position + this.buttonOffset);
			this.UpdateAlphas();
			this.layout.B();
			// The clock sprites are not registered with layout, so they are placed from
			// icon.Position directly, after layout.B.
			this.UpdateClock();
			// timer.cnd is evaluated first and runs on every update even when the slot is not
			// ticking, because && only skips its right side. Each true result while ticking
			// removes one unit, rewrites the amount text and lays the price out again, since its
			// width can change (for example from 10 to 9).
			if (this.timer.cnd(deltaTime, this.secondsPerUnit) && this.IsTicking())
			{
				this.remaining -= A.EW.A(35957);
				this.amountText.set_B(this.remaining.ToString());
				this.amountText.G();
				this.RelayoutPrice();
			}
		}
	}
}
