/*
 * Builds and animates a row of currency widgets: a background, a main button, and gold, diamond
 * and star frames, each with an icon, a counter and a plus button. The constructor creates every
 * sprite on layers offset from the given layer, and wires the plus buttons and the main button
 * into one button group fed by the stage's E event. Update is the per-frame entry. It pushes the
 * shared-state gold, diamond and star totals into the nested CurrencyCounter objects. It then runs
 * the sparkles, the pulses of the two plus buttons and the main icon effect, in that order.
 * CurrencyCounter animates a text label from its previous total to a new one.
 */
using System;

namespace A
{
	public sealed class CurrencyBar
	{
		protected Game game;

		protected FF buttonGroup;

		protected US timer;

		protected US goldPulseTimer;

		protected US diamondsPulseTimer;

		protected bool pulseEnabled;

		protected US glowTimer;

		protected TB mainIcon;

		protected FE mainIconEffect;

		protected CurrencyCounter goldCounter;

		protected CurrencyCounter diamondsCounter;

		protected CurrencyCounter starsCounter;

		protected TB background;

		protected TB goldFrame;

		protected TB goldIcon;

		protected TB diamondsFrame;

		protected TB diamondsIcon;

		protected TB starsFrame;

		protected TB starsIcon;

		private TB diamondsPlusIcon;

		private TB goldPlusIcon;

		protected bool flag;

		protected WD mainButton;

		protected WD goldButton;

		protected WD diamondsButton;

		protected WD starsButton;

		protected bool highlightPlusIcons;

		protected SharedPanelsElements panelElements;

		protected US diamondsSparkleTimer;

		protected US goldSparkleTimer;

		protected US diamondsSparkleTimer2;

		protected US goldSparkleTimer2;

		protected TB diamondsSparkle;

		protected TB diamondsSparkle2;

		protected TB goldSparkle;

		protected TB goldSparkle2;

		public CurrencyBar(Stage stage, CommonElements commonElements, SharedPanelsElements panelElements, FastFont font, FastTexture fontTexture, bool highlightPlusIcons, int layer)
		{
			this.timer = new US();
			this.goldPulseTimer = new US();
			this.diamondsPulseTimer = new US();
			this.pulseEnabled = (EW.A(10913) != 0);
			this.glowTimer = new US();
			this.flag = (EW.A(10917) != 0);
			// The first sparkle timers start from random values in constant ranges, so two bars
			// built at once do not start their sparkles at the same point.
			this.diamondsSparkleTimer = new US(UnityEngine.Random.Range(EW.cgr(10921), EW.cgr(10925)));
			this.goldSparkleTimer = new US(UnityEngine.Random.Range(EW.cgr(10929), EW.cgr(10933)));
			this.diamondsSparkleTimer2 = new US();
			this.goldSparkleTimer2 = new US();
			this.diamondsSparkleTimer2 = new US(this.goldSparkleTimer.get_A() + EW.cgr(10937));
			this.goldSparkleTimer2 = new US(this.goldSparkleTimer.get_A() + EW.cgr(10941));
			this.game = stage.Game;
			this.panelElements = panelElements;
			this.highlightPlusIcons = highlightPlusIcons;
			this.buttonGroup = new FF(stage.Game.Stylus, stage.Game.SoundPlayer);
			// The group's own event is routed back into buttonGroup.A() through
			// OnButtonGroupEvent. The stage's E event is forwarded to the group's A handler, so
			// input reaches the buttons only through the stage.
			this.buttonGroup.add_A(new System.EventHandler(this.OnButtonGroupEvent));
			stage.add_E(new System.EventHandler(this.buttonGroup.A));
			this.background = stage.Game.World.get_A().A();
			this.background.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(10945)]);
			this.background.set_C(layer);
			this.background.set_B(new UnityEngine.Vector2((float)(Stage.ScreenWidth / EW.A(10949)), EW.cgr(10953) * Stage.FixNoStretch));
			this.background.set_B((float)Stage.ScreenWidth);
			this.background.set_C(EW.cgr(10957) * Stage.FixNoStretch);
			this.mainIcon = stage.Game.World.get_A().A();
			this.mainIcon.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(10961)]);
			// Every sprite is set up in the same order: texture, D(), layer offset, then position
			// scaled by Stage.FixX and Stage.FixNoStretch. Positions use those factors so that
			// layouts built for one screen scale with it.
			this.mainIcon.D();
			this.mainIcon.set_C(layer + EW.A(10965));
			this.mainIcon.set_B(new UnityEngine.Vector2(EW.cgr(10969) * Stage.FixX, EW.cgr(10973) * Stage.FixNoStretch));
			this.mainIconEffect = new FE(stage.Game.World, this.panelElements.m_texCurrencyBarPics[EW.A(10977)], this.mainIcon.Order + EW.A(10981));
			this.mainButton = XD.A(this.mainIcon);
			this.mainButton.set_C(EW.cgr(10985));
			this.buttonGroup.A(this.mainButton);
			this.goldFrame = stage.Game.World.get_A().A();
			this.goldFrame.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(10989)]);
			this.goldFrame.D();
			this.goldFrame.set_C(layer + EW.A(10993));
			this.goldFrame.set_B(new UnityEngine.Vector2(EW.cgr(10997) * Stage.FixX, EW.cgr(11001) * Stage.FixNoStretch));
			this.goldIcon = stage.Game.World.get_A().A();
			this.goldIcon.set_B(commonElements.m_texCurrency[EW.A(11005)]);
			this.goldIcon.D();
			this.goldIcon.set_C(layer + EW.A(11009));
			this.goldIcon.set_D(this.goldIcon.get_D() * EW.cgr(11013));
			// The icon's x offset from the frame uses the icon's width times its own get_D() and
			// the frame's width. This is why get_D() is changed on the line before. Placing the
			// icon before changing its scale would leave it offset for the old size.
			this.goldIcon.set_B(this.goldFrame.Position + new UnityEngine.Vector2((this.goldIcon.Width * this.goldIcon.get_D() * EW.cgr(11017) - this.goldFrame.Width) * EW.cgr(11021) + EW.cgr(11025) * Stage.FixX, EW.cgr(11029) * Stage.FixNoStretch));
			// The counter starts at the current PlayerGold total. Its previous and target values
			// are equal, so the first update shows the number without a count-up.
			this.goldCounter = new CurrencyCounter(stage.Game.World, font, fontTexture, layer + EW.A(11033), new UnityEngine.Vector2(EW.cgr(11037) * Stage.FixX, EW.cgr(11041) * Stage.FixNoStretch), this.game.SharedState.PlayerGold.cpm(), TS.SS.QS.ER.W, string.Empty);
			this.goldPlusIcon = stage.Game.World.get_A().A();
			// highlightPlusIcons picks between two texture indices for the plus icon.
			// DisableHighlight later swaps to a fixed index.
			this.goldPlusIcon.set_B(this.panelElements.m_texCurrencyBarPics[(!this.highlightPlusIcons) ? EW.A(11049) : EW.A(11045)]);
			this.goldPlusIcon.D();
			this.goldPlusIcon.set_C(layer + EW.A(11053));
			this.goldPlusIcon.set_B(new UnityEngine.Vector2(EW.cgr(11057) * Stage.FixX, EW.cgr(11061) * Stage.FixNoStretch));
			this.goldButton = XD.A(this.goldPlusIcon);
			// The button's get_A() Batch is built from the gold frame's position and size, each
			// scaled by a TS.SS.VL.EL factor. Its area follows the frame, not the plus icon it was
			// created from.
			this.goldButton.get_A().Batch = new MB(this.goldFrame.Position, this.goldFrame.Width * TS.SS.VL.EL.D, this.goldFrame.get_C() * TS.SS.VL.EL.C);
			this.buttonGroup.A(this.goldButton);
			this.diamondsFrame = stage.Game.World.get_A().A();
			this.diamondsFrame.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(11065)]);
			this.diamondsFrame.D();
			this.diamondsFrame.set_C(layer + EW.A(11069));
			this.diamondsFrame.set_B(new UnityEngine.Vector2(EW.cgr(11073) * Stage.FixX, EW.cgr(11077) * Stage.FixNoStretch));
			this.diamondsIcon = stage.Game.World.get_A().A();
			this.diamondsIcon.set_B(commonElements.m_texCurrency[EW.A(11081)]);
			this.diamondsIcon.D();
			this.diamondsIcon.set_C(layer + EW.A(11085));
			this.diamondsIcon.set_D(this.diamondsIcon.get_D() * EW.cgr(11089));
			this.diamondsIcon.set_B(this.diamondsFrame.Position + new UnityEngine.Vector2((this.diamondsIcon.Width * this.diamondsIcon.get_D() * EW.cgr(11093) - this.diamondsFrame.Width) * EW.cgr(11097) + EW.cgr(11101) * Stage.FixX, EW.cgr(11105) * Stage.FixNoStretch));
			this.diamondsCounter = new CurrencyCounter(stage.Game.World, font, fontTexture, layer + EW.A(11109), new UnityEngine.Vector2(EW.cgr(11113) * Stage.FixX, EW.cgr(11117) * Stage.FixNoStretch), this.game.SharedState.PlayerDiamonds.cpm(), TS.SS.QS.ER.AB, string.Empty);
			this.diamondsPlusIcon = stage.Game.World.get_A().A();
			this.diamondsPlusIcon.set_B(this.panelElements.m_texCurrencyBarPics[(!this.highlightPlusIcons) ? EW.A(11125) : EW.A(11121)]);
			this.diamondsPlusIcon.D();
			this.diamondsPlusIcon.set_C(layer + EW.A(11129));
			this.diamondsPlusIcon.set_B(new UnityEngine.Vector2(EW.cgr(11133) * Stage.FixX, EW.cgr(11137) * Stage.FixNoStretch));
			this.diamondsButton = XD.A(this.diamondsPlusIcon);
			this.diamondsButton.get_A().Batch = new MB(this.diamondsFrame.Position, this.diamondsFrame.Width * TS.SS.VL.EL.D, this.diamondsFrame.get_C() * TS.SS.VL.EL.C);
			this.buttonGroup.A(this.diamondsButton);
			this.starsFrame = stage.Game.World.get_A().A();
			this.starsFrame.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(11141)]);
			this.starsFrame.D();
			this.starsFrame.set_C(layer + EW.A(11145));
			this.starsFrame.set_B(new UnityEngine.Vector2(EW.cgr(11149) * Stage.FixX, EW.cgr(11153) * Stage.FixNoStretch));
			this.starsIcon = stage.Game.World.get_A().A();
			this.starsIcon.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(11157)]);
			this.starsIcon.D();
			this.starsIcon.set_C(layer + EW.A(11161));
			this.starsIcon.set_D(this.starsIcon.get_D() * EW.cgr(11165));
			this.starsIcon.set_B(this.starsFrame.Position + new UnityEngine.Vector2((this.starsIcon.Width * this.starsIcon.get_D() * EW.cgr(11169) - this.starsFrame.Width) * EW.cgr(11173) + EW.cgr(11177) * Stage.FixX, EW.cgr(11181) * Stage.FixNoStretch));
			// Only the stars counter has a suffix. It is built from DW.A(9421) and TS.SS.VL.EL.A,
			// and is appended to every number shown.
			this.starsCounter = new CurrencyCounter(stage.Game.World, font, fontTexture, layer + EW.A(11185), new UnityEngine.Vector2(EW.cgr(11189) * Stage.FixX, EW.cgr(11193) * Stage.FixNoStretch), this.game.SharedState.PlayerStars.cpm(), TS.SS.QS.ER.BB, DW.A(9421) + TS.SS.VL.EL.A);
			TB starsPlusIcon = stage.Game.World.get_A().A();
			starsPlusIcon.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(11197)]);
			starsPlusIcon.D();
			starsPlusIcon.set_C(layer + EW.A(11201));
			this.starsButton = XD.A(starsPlusIcon);
			// The stars plus icon gets no position of its own. The button is placed through cih
			// instead, and no field keeps the icon.
			this.starsButton.cih(new UnityEngine.Vector2(EW.cgr(11205) * Stage.FixX, EW.cgr(11209) * Stage.FixNoStretch));
			this.buttonGroup.A(this.starsButton);
			this.goldSparkle = stage.Game.World.get_A().A();
			this.goldSparkle.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(11213)]);
			this.goldSparkle.D();
			this.goldSparkle.set_C(layer + EW.A(11217));
			// Each sparkle copies the plus icon's get_B() once, at construction. Moving a plus
			// icon later does not move its sparkles.
			this.goldSparkle.set_B(this.goldPlusIcon.get_B());
			this.goldSparkle2 = stage.Game.World.get_A().A();
			this.goldSparkle2.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(11221)]);
			this.goldSparkle2.D();
			this.goldSparkle2.set_C(layer + EW.A(11225));
			this.goldSparkle2.set_B(this.goldPlusIcon.get_B());
			this.diamondsSparkle = stage.Game.World.get_A().A();
			this.diamondsSparkle.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(11229)]);
			this.diamondsSparkle.D();
			this.diamondsSparkle.set_C(layer + EW.A(11233));
			this.diamondsSparkle.set_B(this.diamondsPlusIcon.get_B());
			this.diamondsSparkle2 = stage.Game.World.get_A().A();
			this.diamondsSparkle2.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(11237)]);
			this.diamondsSparkle2.D();
			this.diamondsSparkle2.set_C(layer + EW.A(11241));
			this.diamondsSparkle2.set_B(this.diamondsPlusIcon.get_B());
		}

		public FF ButtonGroup
		{
			get
			{
				return this.buttonGroup;
			}
		}

		public bool ButtonsEnabled
		{
			get
			{
				return this.buttonGroup.get_B();
			}
			set
			{
				this.buttonGroup.set_B(value);
			}
		}

		public bool PulseEnabled
		{
			get
			{
				return this.pulseEnabled;
			}
			set
			{
				this.pulseEnabled = value;
			}
		}

		public CurrencyCounter GoldCounter
		{
			get
			{
				return this.goldCounter;
			}
			set
			{
				this.goldCounter = value;
			}
		}

		public CurrencyCounter DiamondsCounter
		{
			get
			{
				return this.diamondsCounter;
			}
			set
			{
				this.diamondsCounter = value;
			}
		}

		public CurrencyCounter StarsCounter
		{
			get
			{
				return this.starsCounter;
			}
			set
			{
				this.starsCounter = value;
			}
		}

		public TB GoldFrame
		{
			get
			{
				return this.goldFrame;
			}
		}

		public TB DiamondsFrame
		{
			get
			{
				return this.diamondsFrame;
			}
		}

		public TB StarsFrame
		{
			get
			{
				return this.starsFrame;
			}
		}

		public bool Flag
		{
			get
			{
				return this.flag;
			}
			set
			{
				this.flag = value;
			}
		}

		public WD MainButton
		{
			get
			{
				return this.mainButton;
			}
			set
			{
				this.mainButton = value;
			}
		}

		public WD GoldButton
		{
			get
			{
				return this.goldButton;
			}
			set
			{
				this.goldButton = value;
			}
		}

		public WD DiamondsButton
		{
			get
			{
				return this.diamondsButton;
			}
			set
			{
				this.diamondsButton = value;
			}
		}

		public WD StarsButton
		{
			get
			{
				return this.starsButton;
			}
			set
			{
				this.starsButton = value;
			}
		}

		protected void OnButtonGroupEvent(object sender, EventArgs args)
		{
			this.buttonGroup.A();
		}

		/// <summary>
		/// Each call reads the live PlayerGold, PlayerDiamonds and PlayerStars values. A counter
		/// restarts its animation only when the value it receives differs from its current target.
		/// </summary>
		protected void UpdateCounters(float deltaTime)
		{
			this.goldCounter.Update(deltaTime, this.game.SharedState.PlayerGold.cpm());
			this.diamondsCounter.Update(deltaTime, this.game.SharedState.PlayerDiamonds.cpm());
			this.starsCounter.Update(deltaTime, this.game.SharedState.PlayerStars.cpm());
		}

		/// <summary>
		/// The timer advances on every call, even when the pulse is not applied. The pulse
		/// therefore resumes at a later phase, not from the start. The sine of the timer value is
		/// raised to a constant power, and the result picks a point between a constant and
		/// maxValue.
		/// </summary>
		protected void UpdateButtonPulse(WD button, float deltaTime, US pulseTimer, float period, float maxValue)
		{
			pulseTimer.cnd(deltaTime, period);
			if (this.buttonGroup.get_B() && this.PulseEnabled)
			{
				float num = UnityEngine.Mathf.Pow(UnityEngine.Mathf.Sin(pulseTimer.get_A() * EW.cgr(10817)), EW.cgr(10821));
				button.A((WD.UD)EW.A(10825)).set_C(UnityEngine.Mathf.Lerp(EW.cgr(10829), maxValue, num));
			}
		}

		protected void UpdateGlow(float deltaTime)
		{
			this.glowTimer.cnd(deltaTime, EW.cgr(10833));
		}

		/// <summary>
		/// Does nothing once the highlight is off, so repeated calls are harmless. Otherwise it
		/// clears the flag, swaps both plus icons to the plain texture and calls C() on each.
		/// </summary>
		public void DisableHighlight()
		{
			if (!this.highlightPlusIcons)
			{
				return;
			}
			this.highlightPlusIcons = (EW.A(10845) != 0);
			this.goldPlusIcon.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(10849)]);
			this.goldPlusIcon.C();
			this.diamondsPlusIcon.set_B(this.panelElements.m_texCurrencyBarPics[EW.A(10853)]);
			this.diamondsPlusIcon.C();
		}

		/// <summary>
		/// The timer is passed by ref because the timer fields are reassigned in the constructor
		/// and this writes back to the field itself. A new rotation is drawn only when cnb reports
		/// true. The sprite's F and D values are refreshed from the timer on every call.
		/// </summary>
		protected void UpdateSparkle(ref US sparkleTimer, TB sparkle, float deltaTime)
		{
			if (sparkleTimer.cnb(deltaTime))
			{
				sparkle.Rotation = UnityEngine.Random.Range(EW.cgr(10857), EW.cgr(10861));
			}
			sparkle.set_F(sparkleTimer.get_B());
			sparkle.set_D(EW.cgr(10865) + sparkleTimer.get_A());
		}

		/// <summary>
		/// With the highlight off, all four sparkles get constant F values every call instead of
		/// being animated.
		/// </summary>
		public void UpdateSparkles(float deltaTime)
		{
			if (this.highlightPlusIcons)
			{
				this.UpdateSparkle(ref this.goldSparkleTimer, this.goldSparkle, deltaTime);
				this.UpdateSparkle(ref this.goldSparkleTimer2, this.goldSparkle2, deltaTime);
				this.UpdateSparkle(ref this.diamondsSparkleTimer, this.diamondsSparkle, deltaTime);
				this.UpdateSparkle(ref this.diamondsSparkleTimer2, this.diamondsSparkle2, deltaTime);
				return;
			}
			this.diamondsSparkle.set_F(EW.cgr(10869));
			this.diamondsSparkle2.set_F(EW.cgr(10873));
			this.goldSparkle.set_F(EW.cgr(10877));
			this.goldSparkle2.set_F(EW.cgr(10881));
		}

		public void Update(float deltaTime)
		{
			this.UpdateCounters(deltaTime);
			this.UpdateSparkles(deltaTime);
			this.UpdateButtonPulse(this.goldButton, deltaTime, this.goldPulseTimer, EW.cgr(10885), TS.SS.VL.EL.DL.CL.A);
			this.UpdateButtonPulse(this.diamondsButton, deltaTime, this.diamondsPulseTimer, EW.cgr(10889), TS.SS.VL.EL.DL.CL.A);
			this.mainIconEffect.A(deltaTime, UnityEngine.Vector2.zero, EW.cgr(10893));
			this.mainButton.A((WD.UD)EW.A(10897)).set_C(UnityEngine.Mathf.Lerp(EW.cgr(10901), TS.SS.VL.EL.DL.CL.B, this.mainIconEffect.A()));
			this.mainIconEffect.A(EW.cgr(10905), this.mainButton.get_A().get_B(), this.mainButton.get_A().Width * this.mainButton.get_A().get_D() / EW.cgr(10909));
		}

		/// <summary>
		/// Shows an integer that moves from previousValue toward targetValue over a timer. The
		/// timer's duration depends on whether the number goes up or down.
		/// </summary>
		public sealed class CurrencyCounter
		{
			protected string suffix;

			protected int previousValue;

			protected int targetValue;

			protected US timer;

			protected UnityEngine.Vector2 anchor;

			protected TextLabel label;

			public CurrencyCounter(AC world, FastFont font, FastTexture fontTexture, int layer, UnityEngine.Vector2 anchor, int value, UnityEngine.Color color, string suffix)
			{
				this.label = world.get_A().A();
				this.label.set_B(font);
				this.label.set_B(fontTexture);
				this.label.set_C(layer + EW.A(11269));
				this.label.set_B(color);
				this.label.set_D(EW.cgr(11273));
				this.previousValue = value;
				this.targetValue = value;
				this.timer = new US(EW.cgr(11277));
				this.suffix = suffix;
				this.anchor = anchor;
				// The constructor runs Update once with a constant delta time, so the label has
				// text and a position before the first frame.
				this.Update(EW.cgr(11281), value);
			}

			public TextLabel Label
			{
				get
				{
					return this.label;
				}
				set
				{
					this.label = value;
				}
			}

			public int GetDisplayedValue()
			{
				// The exponent on the timer value depends on direction: rising totals use one
				// constant and falling or equal totals another. The result goes to TS.WJ.C with
				// both ends.
				float progress = EW.cgr(11245) - UnityEngine.Mathf.Pow(this.timer.get_B(), (this.targetValue <= this.previousValue) ? EW.cgr(11253) : EW.cgr(11249));
				int result = TS.WJ.C(this.previousValue, this.targetValue, progress);
				return result;
			}

			public bool CheckTimer()
			{
				return (this.timer.B() ? 1 : 0) == EW.A(11257);
			}

			protected void SetTarget(float deltaTime, int value)
			{
				if (value != this.targetValue)
				{
					// When the target changes, the old target, not the number now on screen,
					// becomes the start. If a count from 100 to 200 is cut off by a new value of
					// 250, the count restarts from 200.
					this.previousValue = this.targetValue;
					this.targetValue = value;
					this.timer.set_A(EW.cgr(11261));
				}
				// A target at or below the previous value uses duration TS.SS.VL.EL.B, a higher
				// one TS.SS.VL.EL.bog. The timer is advanced on every call, even with no change.
				float duration = (this.targetValue <= this.previousValue) ? TS.SS.VL.EL.B : TS.SS.VL.EL.bog;
				this.timer.C(deltaTime, duration);
			}

			public void Update(float deltaTime, int value)
			{
				this.SetTarget(deltaTime, value);
				this.label.set_B(string.Concat(this.GetDisplayedValue(), this.suffix));
				// G() runs after the text is set and before Width is read. Moving the position
				// line above it would place the label by its old text.
				this.label.G();
				// The x position is moved left from the anchor by the label's width times get_D()
				// over a constant. Wider numbers shift left, and y stays on the anchor.
				this.label.set_B(new UnityEngine.Vector2(this.anchor.x - this.label.Width / EW.cgr(11265) * this.label.get_D(), this.anchor.y));
			}
		}
	}
}
