/*
 * Builds and runs the battle-screen HUD and its pop-up panels: resource and warrior counters,
 * pause, spawn and screenshot buttons, an objective banner, a market with purchase flows, social
 * login and share panels, and reward and offer windows. The constructor sets defaults and may
 * create the mission panel. Initialize(AC) must run before any layout, update or handler, because
 * it creates the sprites, counters, buttons and panels and wires their events to the handlers
 * here. SharedState.Side picks one of two layouts: a single hudPanel placed by LayoutHudPanel, or
 * left and right panels placed by LayoutSidePanels. Update methods take deltaTime and step the
 * timers that position elements. Release unhooks the static Twitter login event.
 */
using System;
using UnityEngine;

namespace A
{
	public sealed partial class MenuDrawer
	{
		protected Game game;
		protected Battle battle;
		protected DG battleResources;
		protected FF buttons;
		protected WD pauseButton;
		protected WD spawnButton;
		protected WD screenshotButton;
		/// <summary>
		/// Assigned only in Initialize's first Side branch and read only by GetHudPanelPosition and
		/// LayoutHudPanel. rightHudPanel and leftHudPanel are built on the other branch, so each
		/// layout leaves the other's panels null.
		/// </summary>
		protected TB hudPanel;
		protected TB rightHudPanel;
		protected TB leftHudPanel;
		/// <summary>
		/// ToggleGoldPurchasePanel and ToggleDiamondPurchasePanel compare its Current by reference.
		/// ClosePanel, the back key and the purchase handlers all route panel opening and closing
		/// through this one instance.
		/// </summary>
		protected BF panelManager;
		protected BattleMissionsPanel missionPanel;
		protected SocialLoginPanel loginPanel;
		protected SuperchargedOfferPanel offerPanel;
		protected WE confirmationPanel;
		protected CE sharePanel;
		protected BuyPanel marketPanel;
		protected bool menuOpen;
		/// <summary>
		/// Read by GetBounceOffset. UpdateScreenshotButton also checks its cna(), so the screenshot
		/// button cannot show while cna() is false.
		/// </summary>
		protected US bounceTimer;
		protected US secondaryTimer;
		/// <summary>
		/// get_A sets the single bar's height through GetHudPanelPosition, and get_B sets the side
		/// panels' slide offsets. UpdateScreenshotButton also waits for its B() before the
		/// screenshot button may show.
		/// </summary>
		protected US panelSlideTimer;
		/// <summary>
		/// Stepped forward or back by UpdateScreenshotButton. Its get_A, raised to a constant
		/// power, lerps the screenshot button's height.
		/// </summary>
		protected US screenshotButtonTimer;
		/// <summary>
		/// Set by OnScreenshotClicked and consumed by UpdateScreenshotFlash, which spends one
		/// update on it without stepping flashTimer.
		/// </summary>
		protected bool skipFlashFrame;
		protected US flashTimer;
		protected bool flashActive;
		protected bool shareRequested;
		protected bool shareConfirmed;
		/// <summary>
		/// Taken from game.World in Initialize. During the screenshot sequence its F value is
		/// written from flashTimer.get_B().
		/// </summary>
		protected NB flashOverlay;
		protected bool bounceActive;
		protected bool hudHidden;
		/// <summary>
		/// Read by CreateOfferPanel and OnOfferPurchased, so set it through OfferItem before
		/// building the offer panel.
		/// </summary>
		protected EMarketplaceItem offerItem;
		protected CounterLabel primaryResourceIndicator;
		protected LD resourceBar;
		protected CounterLabel secondaryResourceIndicator;
		protected CounterLabel firstWarriorIndicator;
		protected CounterLabel secondWarriorIndicator;
		protected CounterLabel thirdWarriorIndicator;
		protected TB pauseButtonSprite;
		protected TB spawnButtonSprite;
		protected CG marketplace;
		protected GH notification;
		protected bool firstWarriorUnlocked;
		protected bool secondWarriorUnlocked;
		protected bool thirdWarriorUnlocked;
		protected US objectiveTimer;
		protected bool objectiveVisible;
		protected TB objectivePanel;
		protected TextLabel objectiveText;
		/// <summary>
		/// Holds the value last written by SetObjectiveValue. It starts at the int default 0, so a
		/// first call with 0 changes nothing.
		/// </summary>
		protected int displayedObjectiveValue;
		protected BattleScreenshot screenshotCapture;
		protected bool showWarriorBar;
		protected bool showResources;
		protected bool showScreenshotButton;
		protected bool showOffers;
		protected WE notEnoughDiamondsPanel;
		protected WE notEnoughGoldPanel;
		protected PurchasePanel goldPurchasePanel;
		protected PurchasePanel diamondPurchasePanel;
		protected CurrencyRewardWindow rewardPanel;
		/// <summary>
		/// Read by Initialize for hasOffer and passed to both purchase panels.
		/// </summary>
		protected DateTime offerValidUntil;
		protected AudioClip clickSound;

		public MenuDrawer(Game game, Battle battle, AudioClip clickSound, DG battleResources, FF buttons)
		{
			this.panelManager = new BF();
			// The starting values of the flags and of the offer item come from EW.A constants
			// compared with zero.
			this.menuOpen = (EW.A(8049) != 0);
			this.bounceTimer = new US();
			this.secondaryTimer = new US();
			this.panelSlideTimer = new US();
			this.screenshotButtonTimer = new US();
			this.skipFlashFrame = (EW.A(8053) != 0);
			this.flashTimer = new US();
			this.offerItem = (EMarketplaceItem)EW.A(8057);
			this.objectiveTimer = new US();
			this.showWarriorBar = (EW.A(8061) != 0);
			this.showResources = (EW.A(8065) != 0);
			this.showScreenshotButton = (EW.A(8069) != 0);
			this.showOffers = (EW.A(8073) != 0);
			// Starts at construction time, so a check of offerValidUntil > DateTime.Now is false
			// until LoadOfferExpiry reads a stored expiry.
			this.offerValidUntil = DateTime.Now;
			this.game = game;
			this.battle = battle;
			this.clickSound = clickSound;
			this.battleResources = battleResources;
			this.buttons = buttons;
			// Created here but configured only in Initialize, which calls notification.A with the
			// world and attaches OnNotificationClosed. OnOfferClosed relies on that setup.
			this.notification = new GH();
			// When battle.E() is true, no mission panel is made here and Initialize makes no pause
			// button. HandleBackButton and Pause test battle.E() first, so those paths do not
			// reach missionPanel.
			if (!this.battle.E())
			{
				this.missionPanel = new BattleMissionsPanel(battle, battle.MissionElements, battle.CommonElements, battle.FontMain, battle.m_texFontMain, battle.FontSmall, battle.m_texFontSmall, null, EW.A(8081));
				((AF)this.missionPanel).CornerButton.set_A(battle.m_sndMenuClick);
				// The secondary icon leads to OnMissionPanelQuit and the primary icon to
				// OnMissionPanelContinue. The corner button is only given battle.m_sndMenuClick.
				this.missionPanel.SecondaryIcon.add_A(new EventHandler(this.OnMissionPanelQuit));
				((XE)this.missionPanel).PrimaryIcon.add_A(new EventHandler(this.OnMissionPanelContinue));
				((XE)this.missionPanel).A(EW.cgr(8085));
			}
		}

		public BF PanelManager
		{
			get { return this.panelManager; }
			set { this.panelManager = value; }
		}

		public BattleMissionsPanel MissionPanel
		{
			get { return this.missionPanel; }
		}

		public SuperchargedOfferPanel OfferPanel
		{
			get { return this.offerPanel; }
			set { this.offerPanel = value; }
		}

		public WE ConfirmationPanel
		{
			get { return this.confirmationPanel; }
			set { this.confirmationPanel = value; }
		}

		public CE SharePanel
		{
			get { return this.sharePanel; }
			set { this.sharePanel = value; }
		}

		public BuyPanel MarketPanel
		{
			get { return this.marketPanel; }
		}

		public bool MenuOpen
		{
			get { return this.menuOpen; }
			set { this.menuOpen = value; }
		}

		public US BounceTimer
		{
			get { return this.bounceTimer; }
			set { this.bounceTimer = value; }
		}

		public US SecondaryTimer
		{
			get { return this.secondaryTimer; }
			set { this.secondaryTimer = value; }
		}

		public US PanelSlideTimer
		{
			get { return this.panelSlideTimer; }
			set { this.panelSlideTimer = value; }
		}

		public bool HudHidden
		{
			get { return this.hudHidden; }
			set { this.hudHidden = value; }
		}

		public EMarketplaceItem OfferItem
		{
			get { return this.offerItem; }
			set { this.offerItem = value; }
		}

		public CounterLabel PrimaryResourceIndicator
		{
			get { return this.primaryResourceIndicator; }
		}

		public CounterLabel SecondaryResourceIndicator
		{
			get { return this.secondaryResourceIndicator; }
			set { this.secondaryResourceIndicator = value; }
		}

		public CounterLabel FirstWarriorIndicator
		{
			get { return this.firstWarriorIndicator; }
		}

		public CounterLabel SecondWarriorIndicator
		{
			get { return this.secondWarriorIndicator; }
		}

		public CounterLabel ThirdWarriorIndicator
		{
			get { return this.thirdWarriorIndicator; }
		}

		public CG Marketplace
		{
			get { return this.marketplace; }
		}

		public GH Notification
		{
			get { return this.notification; }
			set { this.notification = value; }
		}

		public bool FirstWarriorUnlocked
		{
			get { return this.firstWarriorUnlocked; }
			set { this.firstWarriorUnlocked = value; }
		}

		public bool SecondWarriorUnlocked
		{
			get { return this.secondWarriorUnlocked; }
			set { this.secondWarriorUnlocked = value; }
		}

		public bool ThirdWarriorUnlocked
		{
			get { return this.thirdWarriorUnlocked; }
			set { this.thirdWarriorUnlocked = value; }
		}

		public US ObjectiveTimer
		{
			get { return this.objectiveTimer; }
			set { this.objectiveTimer = value; }
		}

		public bool ObjectiveVisible
		{
			get { return this.objectiveVisible; }
			set { this.objectiveVisible = value; }
		}

		public TB ObjectivePanel
		{
			get { return this.objectivePanel; }
			set { this.objectivePanel = value; }
		}

		public TextLabel ObjectiveText
		{
			get { return this.objectiveText; }
			set { this.objectiveText = value; }
		}

		public bool ShowWarriorBar
		{
			get { return this.showWarriorBar; }
			set { this.showWarriorBar = value; }
		}

		public bool ShowResources
		{
			get { return this.showResources; }
			set { this.showResources = value; }
		}

		public bool ShowScreenshotButton
		{
			get { return this.showScreenshotButton; }
			set { this.showScreenshotButton = value; }
		}

		public bool ShowOffers
		{
			get { return this.showOffers; }
			set { this.showOffers = value; }
		}

		public CurrencyRewardWindow RewardPanel
		{
			get { return this.rewardPanel; }
			set { this.rewardPanel = value; }
		}

		public void LoadOfferExpiry()
		{
			// A stored value of 0 means no expiry is saved, and the current value is kept. Any
			// other long is decoded with DateTime.FromBinary, which expects a value produced by
			// DateTime.ToBinary. Initialize calls this before building the purchase panels, so
			// they receive the loaded expiry.
			if (this.game.SharedState.TrippleOfferValidUntil != 0L)
			{
				this.offerValidUntil = DateTime.FromBinary(this.game.SharedState.TrippleOfferValidUntil);
			}
		}

		public void SetObjectiveValue(int value)
		{
			// The label is rebuilt only on a change. displayedObjectiveValue is written last, so
			// it matches the text that was actually set.
			if (value != this.displayedObjectiveValue)
			{
				this.objectiveText.set_B(this.battle.Game.SharedState.Texts.A(DW.A(8837)) + DW.A(8547) + TS.XJ.cmw(value));
				this.objectiveText.G();
				this.objectiveText.I();
				this.displayedObjectiveValue = value;
			}
		}

		public void CreateOfferPanel()
		{
			// The current offerItem is used both as a constructor argument and as ItemId, so set
			// OfferItem first. The close and pay buttons lead to OnOfferClosed and
			// OnOfferPurchased.
			this.offerPanel = new SuperchargedOfferPanel(this.battle, this.battle.CommonElements, this.battle.SharedElements, this.battle.FontMain, this.battle.m_texFontMain, this.battle.FontSmall, this.battle.m_texFontSmall, EW.A(6765), this.battle.ShopElements, this.clickSound, this.offerItem);
			this.offerPanel.ItemId = this.offerItem;
			((AF)this.offerPanel).CornerButton.add_A(new EventHandler(this.OnOfferClosed));
			this.offerPanel.PayButton.Button.add_A(new EventHandler(this.OnOfferPurchased));
		}

		protected void OnOfferPurchased(object sender, EventArgs e)
		{
			// Diamonds drop by TS.SS.VP.YL.A, and the same amount goes to AndroidWrappers.B. The
			// item is stored in ItemManager.asd, marketplace.C runs, battle.com receives the item,
			// and the panel closes through OnOfferClosed with null EventArgs.
			this.game.SharedState.PlayerDiamonds.D(TS.SS.VP.YL.A);
			Game.AndroidWrappers.B(TS.SS.VP.YL.A, EW.A(6769) != 0);
			ItemManager.asd = this.offerItem;
			this.marketplace.C();
			this.battle.com(this.offerItem);
			this.OnOfferClosed(this, null);
		}

		protected void OnOfferClosed(object sender, EventArgs e)
		{
			// After the panel's B flag is written, a GH.FH value is set on the notification and
			// notification.A is called. Both need the notification set up by Initialize.
			this.offerPanel.B = (EW.A(6773) != 0);
			this.notification.set_A((GH.FH)EW.A(6777));
			this.notification.A(this, null);
		}

		public void HideObjectivePanel()
		{
			// Writes F on the panel and its text from constants. UpdateObjectivePanel calls this
			// on the update where the exit timer first reports cna().
			this.objectivePanel.set_F(EW.cgr(6781));
			this.objectiveText.set_F(EW.cgr(6785));
		}

		public void ShowObjectivePanel()
		{
			// UpdateObjectivePanel calls this on every update while the banner is entering, so the
			// constants are written again each time.
			this.objectivePanel.set_F(EW.cgr(6789));
			this.objectiveText.set_F(EW.cgr(6793));
		}

		public void UpdateObjectivePanel(float deltaTime)
		{
			// While objectiveVisible is set, the timer steps forward at MQ.D until its B() reports
			// true. Otherwise it steps back at MQ.E through cne until cna() reports true. The
			// panel and text positions are reset on every call, even when neither branch steps, so
			// both follow GetObjectivePanelPosition.
			if (this.objectiveVisible)
			{
				if (!this.objectiveTimer.B())
				{
					this.ShowObjectivePanel();
					float showVelocity = TS.SS.QS.MQ.D;
					this.objectiveTimer.C(deltaTime, showVelocity);
				}
			}
			else if (!this.objectiveTimer.cna())
			{
				float hideVelocity = TS.SS.QS.MQ.E;
				this.objectiveTimer.cne(deltaTime, hideVelocity);
				// Checked after stepping, so the hide runs on the same update the timer reaches
				// its end. It does not wait for the next one.
				if (this.objectiveTimer.cna())
				{
					this.HideObjectivePanel();
				}
			}
			((L)this.objectivePanel).Position = this.GetObjectivePanelPosition();
			((L)this.objectiveText).Position = this.GetObjectivePanelPosition() + new Vector2(EW.cgr(6797), ((L)this.objectivePanel).Height * EW.cgr(6801) / EW.cgr(6805));
		}

		protected Vector2 GetObjectivePanelPosition()
		{
			// Side picks the x and the base y. The offset from GetObjectivePanelOffset is added to
			// the base y before both are multiplied by Stage.FixNoStretch.
			if ((int)this.game.SharedState.Side == EW.A(6809))
			{
				return new Vector2(EW.cgr(6813) * Stage.FixNoStretch, (EW.cgr(6817) + this.GetObjectivePanelOffset()) * Stage.FixNoStretch);
			}
			return new Vector2(EW.cgr(6821) * Stage.FixNoStretch, (EW.cgr(6825) + this.GetObjectivePanelOffset()) * Stage.FixNoStretch);
		}

		protected float GetObjectivePanelOffset()
		{
			float timerValue = this.objectiveTimer.get_A();
			if (this.objectiveVisible)
			{
				// Entry has two phases that meet at MQ.C. A quadratic rise reaches MQ.A exactly
				// when the timer equals MQ.C. After that the result is MQ.A minus MQ.B times a
				// sine, which also equals MQ.A at the joint because sin 0 is 0. With MQ.C at 0.5
				// and the timer at 0.25, scale is 0.5 and the offset is MQ.A times 0.25. MQ.C must
				// not be zero.
				if (this.objectiveTimer.get_A() <= TS.SS.QS.MQ.C)
				{
					float scale = timerValue / TS.SS.QS.MQ.C;
					return TS.SS.QS.MQ.A * scale * scale;
				}
				float bounce = (timerValue - TS.SS.QS.MQ.C) / (EW.cgr(6829) - TS.SS.QS.MQ.C);
				return TS.SS.QS.MQ.A - TS.SS.QS.MQ.B * Mathf.Sin(bounce * EW.cgr(6833));
			}
			// Exit uses MQ.A * t * t with no division by MQ.C, so the hide curve is not the mirror
			// of the first entry phase. At t = 1 it gives MQ.A.
			return TS.SS.QS.MQ.A * timerValue * timerValue;
		}

		protected float GetBounceOffset()
		{
			// This is the same two-phase curve as GetObjectivePanelOffset, using the JR values.
			// Here each branch multiplies by Stage.FixNoStretch itself, so callers get a
			// screen-scaled offset.
			if (this.bounceActive)
			{
				if (this.bounceTimer.get_A() <= TS.SS.QS.JR.C)
				{
					float timerValue = this.bounceTimer.get_A() / TS.SS.QS.JR.C;
					return TS.SS.QS.JR.A * timerValue * timerValue * Stage.FixNoStretch;
				}
				float bounce = (this.bounceTimer.get_A() - TS.SS.QS.JR.C) / (EW.cgr(6837) - TS.SS.QS.JR.C);
				return (TS.SS.QS.JR.A - TS.SS.QS.JR.B * Mathf.Sin(bounce * EW.cgr(6841))) * Stage.FixNoStretch;
			}
			return TS.SS.QS.JR.A * this.bounceTimer.get_A() * this.bounceTimer.get_A() * Stage.FixNoStretch;
		}

		protected Vector2 GetHudPanelPosition()
		{
			// Mathf.Lerp clamps t to 0..1, so timer values beyond the ends pin the bar at hiddenY
			// or shownY. Raising get_A to a constant power shapes the motion, and x stays at Width
			// divided by a constant.
			float hiddenY = ((L)this.hudPanel).Height / EW.cgr(6845);
			float shownY = EW.cgr(6849) * Stage.FixY;
			float t = Mathf.Pow(this.panelSlideTimer.get_A(), EW.cgr(6853));
			return new Vector2(((L)this.hudPanel).Width / EW.cgr(6857), Mathf.Lerp(hiddenY, shownY, t));
		}

		protected float EaseOut(float value, float upperBound, float lowerBound, float to, float from)
		{
			// Parameters come in the order value, upperBound, lowerBound, to, from. value is
			// normalized to (value - lowerBound) / (upperBound - lowerBound), reshaped by the
			// product form on the next line, then used to interpolate from 'from' toward 'to'.
			// Equal bounds divide by zero in float and give infinity or NaN.
			float linear = (value - lowerBound) / (upperBound - lowerBound);
			linear = EW.cgr(6861) - (EW.cgr(6865) - linear) * (EW.cgr(6869) - linear);
			float result = from + (to - from) * linear;
			return result;
		}

		protected float EaseIn(float value, float upperBound, float lowerBound, float to, float from)
		{
			// With value 3 between lowerBound 2 and upperBound 4, linear is 0.5 and is squared to
			// 0.25. With from 10 and to 20 the result is 12.5. Values outside the bounds are not
			// clamped.
			float linear = (value - lowerBound) / (upperBound - lowerBound);
			linear *= linear;
			float result = from + (to - from) * linear;
			return result;
		}

		protected float Linear(float value, float upperBound, float lowerBound, float to, float from)
		{
			// The same inputs give 15. Nothing is clamped, so value 5 gives (5 - 2) / 2 = 1.5 and
			// a result of 25.
			float linear = (value - lowerBound) / (upperBound - lowerBound);
			float result = from + (to - from) * linear;
			return result;
		}

		protected float GetRightPanelSlideOffset()
		{
			float width = ((L)this.rightHudPanel).Width;
			// The right offset multiplies by the positive panel width and the left one by the
			// negated width. The same get_B value therefore moves the two panels in opposite
			// horizontal directions.
			float offset = (EW.cgr(6873) - Mathf.Pow(this.panelSlideTimer.get_B(), EW.cgr(6877))) * width;
			return offset;
		}

		protected float GetLeftPanelSlideOffset()
		{
			float width = -((L)this.leftHudPanel).Width;
			float offset = (EW.cgr(6881) - Mathf.Pow(this.panelSlideTimer.get_B(), EW.cgr(6885))) * width;
			return offset;
		}

		protected Vector2 GetLeftPanelPosition()
		{
			// x is the floored Width divided by a constant, plus the slide offset. y is Height
			// divided by a constant. The floor keeps the resting x on a whole unit.
			return new Vector2(Mathf.Floor(((L)this.leftHudPanel).Width / EW.cgr(6889)) + this.GetLeftPanelSlideOffset(), ((L)this.leftHudPanel).Height / EW.cgr(6893));
		}

		protected Vector2 GetRightPanelPosition()
		{
			// Measured back from Stage.ScreenWidth, so the panel stays tied to the right screen
			// edge at any screen width.
			return new Vector2(Stage.ScreenWidth - ((L)this.rightHudPanel).Width / EW.cgr(6897) + this.GetRightPanelSlideOffset(), ((L)this.rightHudPanel).Height / EW.cgr(6901));
		}

		/// <summary>
		/// A warrior counts as unlocked once its marketplace item is among the owned items that
		/// MarkItemOwned adds to; the warrior names which indicator the pair feeds.
		/// </summary>
		protected bool IsWarriorUnlocked(EMarketplaceItem marketplaceItem, EWarrior warrior)
		{
			return this.marketplace.Unlocked.Contains(marketplaceItem);
		}

		protected void UpdateWarriorIndicators()
		{
			// Each Side has its own three item and warrior pairs. The results go to the three
			// unlock flags, then each indicator switches between ShowValue and ShowPlaceholder.
			// BuyItem calls this after MarkItemOwned, so a purchase updates the counters at once.
			if ((int)this.game.SharedState.Side == EW.A(6921))
			{
				this.firstWarriorUnlocked = this.IsWarriorUnlocked((EMarketplaceItem)EW.A(6925), (EWarrior)EW.A(6929));
				this.secondWarriorUnlocked = this.IsWarriorUnlocked((EMarketplaceItem)EW.A(6933), (EWarrior)EW.A(6937));
				this.thirdWarriorUnlocked = this.IsWarriorUnlocked((EMarketplaceItem)EW.A(6941), (EWarrior)EW.A(6945));
			}
			else
			{
				this.firstWarriorUnlocked = this.IsWarriorUnlocked((EMarketplaceItem)EW.A(6949), (EWarrior)EW.A(6953));
				this.secondWarriorUnlocked = this.IsWarriorUnlocked((EMarketplaceItem)EW.A(6957), (EWarrior)EW.A(6961));
				this.thirdWarriorUnlocked = this.IsWarriorUnlocked((EMarketplaceItem)EW.A(6965), (EWarrior)EW.A(6969));
			}
			if (this.firstWarriorIndicator != null && this.firstWarriorUnlocked)
			{
				this.firstWarriorIndicator.ShowValue();
			}
			else
			{
				this.firstWarriorIndicator.ShowPlaceholder();
			}
			if (this.secondWarriorIndicator != null && this.secondWarriorUnlocked)
			{
				this.secondWarriorIndicator.ShowValue();
			}
			else
			{
				this.secondWarriorIndicator.ShowPlaceholder();
			}
			if (this.thirdWarriorIndicator != null && this.thirdWarriorUnlocked)
			{
				this.thirdWarriorIndicator.ShowValue();
			}
			else
			{
				this.thirdWarriorIndicator.ShowPlaceholder();
			}
		}

		public void Initialize(AC content)
		{
			// Side picks the layout. This branch builds one bar scaled by FixX and FixNoStretch
			// for LayoutHudPanel. The other builds right and left panels, which LayoutSidePanels
			// and the resource position helpers read. Panels of the unused layout stay null, so
			// only the matching layout method may run.
			if ((int)this.game.SharedState.Side == EW.A(6973))
			{
				this.hudPanel = content.A.A();
				this.hudPanel.set_B(this.battle.m_texAllGUIPics[EW.A(6977)]);
				this.hudPanel.B();
				this.hudPanel.Width = ((L)this.hudPanel).Width * Stage.FixX;
				this.hudPanel.Height = ((L)this.hudPanel).Height * Stage.FixNoStretch;
				((L)this.hudPanel).Position = new Vector2(Stage.ScreenWidth / EW.cgr(6981), ((L)this.hudPanel).Height / EW.cgr(6985));
				this.hudPanel.set_C(EW.A(6989));
			}
			else
			{
				this.rightHudPanel = content.A.A();
				this.rightHudPanel.set_B(this.battle.m_texAllGUIPics[EW.A(6993)]);
				// Positioned after set_B and D, because GetRightPanelPosition reads this panel's
				// Width.
				this.rightHudPanel.D();
				((L)this.rightHudPanel).Position = this.GetRightPanelPosition();
				this.rightHudPanel.set_C(EW.A(6997));
				this.leftHudPanel = content.A.A();
				this.leftHudPanel.set_B(this.battle.m_texAllGUIPics[EW.A(7001)]);
				this.leftHudPanel.D();
				// Width and height are floored to whole units before GetLeftPanelPosition and the
				// resource position helpers read them.
				this.leftHudPanel.Width = Mathf.Floor(((L)this.leftHudPanel).Width);
				this.leftHudPanel.Height = Mathf.Floor(((L)this.leftHudPanel).Height);
				((L)this.leftHudPanel).Position = this.GetLeftPanelPosition();
				this.leftHudPanel.set_C(EW.A(7005));
			}
			this.primaryResourceIndicator = new CounterLabel(this.battle, EW.A(7009));
			this.primaryResourceIndicator.Label.set_B(string.Empty);
			this.primaryResourceIndicator.PulseOnIncrease = (EW.A(7013) != 0);
			this.primaryResourceIndicator.PulseScale = TS.SS.QS.NS.MS.B;
			this.primaryResourceIndicator.Scale = EW.cgr(7017);
			this.primaryResourceIndicator.Label.set_C(EW.A(7021));
			if ((int)this.game.SharedState.Side == EW.A(7025))
			{
				// The assignment inside the call stores the chosen resource in primaryResource and
				// passes the same value to DG.B for HighlightValue. The secondary counter below
				// does the same with secondaryResource.
				this.primaryResourceIndicator.HighlightValue = DG.B(this.primaryResource = (EBattleResource)EW.A(7029));
				this.primaryResourceIndicator.Position = new Vector2(EW.cgr(7033) * Stage.FixX, EW.cgr(7037) * Stage.FixNoStretch);
			}
			else
			{
				this.primaryResourceIndicator.HighlightValue = DG.B(this.primaryResource = (EBattleResource)EW.A(7041));
				// Reads leftHudPanel.Position, so it must come after the side-panel setup above.
				this.primaryResourceIndicator.Position = this.GetPrimaryResourcePosition();
			}
			this.secondaryResourceIndicator = new CounterLabel(this.battle, EW.A(7045));
			this.secondaryResourceIndicator.Label.set_B(string.Empty);
			this.secondaryResourceIndicator.PulseOnIncrease = (EW.A(7049) != 0);
			this.secondaryResourceIndicator.PulseScale = TS.SS.QS.NS.MS.B;
			this.secondaryResourceIndicator.Scale = EW.cgr(7053);
			this.secondaryResourceIndicator.Label.set_C(EW.A(7057));
			if ((int)this.game.SharedState.Side == EW.A(7061))
			{
				this.secondaryResourceIndicator.Position = new Vector2(EW.cgr(7065) * Stage.FixX, EW.cgr(7069) * Stage.FixNoStretch);
				((L)this.secondaryResourceIndicator.Label).Color = TS.SS.QS.ER.B;
				this.secondaryResourceIndicator.HighlightValue = DG.B(this.secondaryResource = (EBattleResource)EW.A(7073));
			}
			else
			{
				this.secondaryResourceIndicator.Position = this.GetSecondaryResourcePosition();
				((L)this.secondaryResourceIndicator.Label).Color = TS.SS.QS.ER.J;
				this.secondaryResourceIndicator.HighlightValue = DG.B(this.secondaryResource = (EBattleResource)EW.A(7077));
			}
			// Start positions count back from Stage.ScreenWidth. LayoutSidePanels later adds the
			// right slide offset, and LayoutHudPanel places the counters relative to the bar.
			this.firstWarriorIndicator = new CounterLabel(this.battle, EW.A(7081));
			this.firstWarriorIndicator.Value = EW.A(7085);
			Vector2 size;
			if ((int)this.game.SharedState.Side != EW.A(7089))
			{
				size = new Vector2(Stage.ScreenWidth - EW.cgr(7101) * Stage.FixNoStretch, EW.cgr(7105) * Stage.FixNoStretch);
			}
			else
			{
				size = new Vector2(Stage.ScreenWidth - EW.cgr(7093) * Stage.FixX, EW.cgr(7097) * Stage.FixNoStretch);
			}
			this.firstWarriorIndicator.Position = size;
			this.firstWarriorIndicator.Scale = EW.cgr(7109);
			this.firstWarriorIndicator.Label.set_C(EW.A(7113));
			this.secondWarriorIndicator = new CounterLabel(this.battle, EW.A(7117));
			this.secondWarriorIndicator.Value = EW.A(7121);
			Vector2 size2;
			if ((int)this.game.SharedState.Side != EW.A(7125))
			{
				size2 = new Vector2(Stage.ScreenWidth - EW.cgr(7137) * Stage.FixNoStretch, EW.cgr(7141) * Stage.FixNoStretch);
			}
			else
			{
				size2 = new Vector2(Stage.ScreenWidth - EW.cgr(7129) * Stage.FixX, EW.cgr(7133) * Stage.FixNoStretch);
			}
			this.secondWarriorIndicator.Position = size2;
			this.secondWarriorIndicator.Scale = EW.cgr(7145);
			this.secondWarriorIndicator.Label.set_C(EW.A(7149));
			this.thirdWarriorIndicator = new CounterLabel(this.battle, EW.A(7153));
			this.thirdWarriorIndicator.Value = EW.A(7157);
			Vector2 size3;
			if ((int)this.game.SharedState.Side != EW.A(7161))
			{
				size3 = new Vector2(Stage.ScreenWidth - EW.cgr(7173) * Stage.FixNoStretch, EW.cgr(7177) * Stage.FixNoStretch);
			}
			else
			{
				size3 = new Vector2(Stage.ScreenWidth - EW.cgr(7165) * Stage.FixX, EW.cgr(7169) * Stage.FixNoStretch);
			}
			this.thirdWarriorIndicator.Position = size3;
			this.thirdWarriorIndicator.Scale = EW.cgr(7181);
			this.thirdWarriorIndicator.Label.set_C(EW.A(7185));
			if ((int)this.game.SharedState.Side == EW.A(7189))
			{
				// Both Side branches build a pause sprite and a spawn sprite. Only this branch
				// scales the spawn sprite by FixX and FixNoStretch.
				this.pauseButtonSprite = content.A.A();
				this.pauseButtonSprite.set_B(this.battle.m_texAllGUIPics[EW.A(7193)]);
				this.pauseButtonSprite.D();
				this.pauseButtonSprite.set_C(EW.A(7197));
				this.spawnButtonSprite = content.A.A();
				this.spawnButtonSprite.set_B(this.battle.m_texAllGUIPics[EW.A(7201)]);
				this.spawnButtonSprite.B();
				this.spawnButtonSprite.Width = ((L)this.spawnButtonSprite).Width * Stage.FixX;
				this.spawnButtonSprite.Height = ((L)this.spawnButtonSprite).Height * Stage.FixNoStretch;
				this.spawnButtonSprite.set_C(EW.A(7205));
			}
			else
			{
				this.pauseButtonSprite = content.A.A();
				this.pauseButtonSprite.set_B(this.battle.m_texAllGUIPics[EW.A(7209)]);
				this.pauseButtonSprite.D();
				this.pauseButtonSprite.set_C(EW.A(7213));
				this.spawnButtonSprite = content.A.A();
				this.spawnButtonSprite.set_B(this.battle.m_texAllGUIPics[EW.A(7217)]);
				this.spawnButtonSprite.D();
				this.spawnButtonSprite.set_C(EW.A(7221));
			}
			this.resourceBar = new LD(content, this.battle);
			// The LB batch takes the sprite's position at this moment and a third value from
			// (Width + Height) over a constant. SetSpawnButtonActive later copies the current
			// position into it.
			this.spawnButtonSprite.Batch = (KB)new LB(((L)this.spawnButtonSprite).Position.x, ((L)this.spawnButtonSprite).Position.y, (((L)this.spawnButtonSprite).Width + ((L)this.spawnButtonSprite).Height) / EW.cgr(7225));
			// The spawn button is always created and registered in buttons, whatever battle.E()
			// returns.
			this.spawnButton = XD.A((L)this.spawnButtonSprite);
			this.spawnButton.add_A(new EventHandler(this.OnSpawnClicked));
			this.spawnButton.set_A(this.battle.m_sndMenuClick);
			this.buttons.A(this.spawnButton);
			// Without a pause button, both layout methods place pauseButtonSprite directly
			// instead.
			if (!this.battle.E())
			{
				this.pauseButton = XD.A((L)this.pauseButtonSprite);
				this.pauseButton.add_A(new EventHandler(this.OnPauseClicked));
				this.buttons.A(this.pauseButton);
			}
			this.notification.A(this.battle, this.game.World, EW.A(7229));
			this.notification.add_A(new EventHandler(this.OnNotificationClosed));
			// Its main button leads to OnConfirmationAccepted and its corner to
			// OnConfirmationClosed. HandleBackButton reads its B.
			this.confirmationPanel = new WE(this.battle, this.battle.CommonElements.m_texPanelBackground, EW.cgr(7233) * Stage.FixX, EW.cgr(7237) * Stage.FixY, this.battle.CommonElements.m_texTitleBackground, this.battle.CommonElements.m_texBtnPay, this.battle.CommonElements.m_texBtnX, this.battle.FontMain, this.battle.m_texFontMain, this.battle.FontSmall, this.battle.m_texFontSmall, EW.A(7241), this.battle.Game.SharedState.Texts.A(DW.A(8866)), this.battle.Game.SharedState.Texts.A(DW.A(8887)), this.battle.Game.SharedState.Texts.A(DW.A(8936)));
			this.confirmationPanel.ButtonWidget.add_A(new EventHandler(this.OnConfirmationAccepted));
			((AF)this.confirmationPanel).CornerButton.add_A(new EventHandler(this.OnConfirmationClosed));
			((AF)this.confirmationPanel).CornerButton.set_A(this.battle.m_sndMenuClick);
			// marketplace must exist, and ciz must have run, before UpdateWarriorIndicators below
			// reads marketplace.Unlocked.
			this.marketplace = new CG(this.game, this.battle, this.battleResources);
			this.marketplace.ciz();
			// Both objective elements are placed with GetObjectivePanelPosition, which reads
			// objectiveTimer from the constructor.
			this.objectiveText = content.A.A();
			this.objectivePanel = content.A.A();
			this.objectiveText.set_B(this.battle.FontSmall);
			this.objectiveText.set_B(this.battle.m_texFontSmall);
			((L)this.objectiveText).Position = this.GetObjectivePanelPosition();
			this.objectivePanel.set_B(this.battle.m_texObjectivePanel);
			((L)this.objectivePanel).Position = this.GetObjectivePanelPosition();
			this.objectiveText.set_F(EW.cgr(7245));
			((L)this.objectiveText).Color = Color.black;
			this.objectiveText.set_D(EW.cgr(7249));
			this.objectiveText.set_C(EW.A(7253));
			this.objectivePanel.set_F(EW.cgr(7257));
			this.objectivePanel.set_D(EW.cgr(7261));
			this.objectivePanel.set_C(EW.A(7265));
			this.objectivePanel.D();
			this.flashOverlay = this.game.World.A.A();
			this.flashOverlay.H();
			this.flashOverlay.set_B(Color.white);
			this.flashOverlay.set_F(EW.cgr(7269));
			this.flashOverlay.set_C(EW.A(7273));
			TB screenshotButtonSprite = content.A.A();
			screenshotButtonSprite.set_B(this.battle.m_texBtnScreenshot);
			screenshotButtonSprite.C();
			screenshotButtonSprite.set_C(EW.A(7277));
			this.screenshotButton = XD.A((L)screenshotButtonSprite);
			this.screenshotButton.add_A(new EventHandler(this.OnScreenshotClicked));
			this.buttons.A(this.screenshotButton);
			// The button from get_C leads to OnShareClicked, the one from get_D to
			// OnFacebookShareClicked, and the corner to CloseSharePanel.
			this.sharePanel = new CE(this.battle, this.battle.CommonElements.m_texPanelBackground, EW.cgr(7281) * Stage.FixX, EW.cgr(7285) * Stage.FixY, this.battle.CommonElements.m_texTitleBackground, this.battle.CommonElements.m_texBtnPay, this.battle.CommonElements.m_texBtnX, this.battle.FontMain, this.battle.m_texFontMain, this.battle.FontSmall, this.battle.m_texFontSmall, EW.A(7289), this.battle.Game.SharedState.Texts.A(DW.A(8955)), this.battle.Game.SharedState.Texts.A(DW.A(8978)), this.battle.Game.SharedState.Texts.A(DW.A(9025)), this.battle.Game.SharedState.Texts.A(DW.A(9038)));
			this.sharePanel.get_C().add_A(new EventHandler(this.OnShareClicked));
			((AF)this.sharePanel).CornerButton.set_A(this.battle.m_sndMenuClick);
			this.sharePanel.get_D().add_A(new EventHandler(this.OnFacebookShareClicked));
			((AF)this.sharePanel).CornerButton.add_A(new EventHandler(this.CloseSharePanel));
			// Camera.main is null when no camera is tagged MainCamera, so this line needs such a
			// camera in the scene.
			this.screenshotCapture = new BattleScreenshot(Camera.main.gameObject, this.battle.m_texScreenshotFrame);
			this.UpdateWarriorIndicators();
			this.loginPanel = new SocialLoginPanel(this.battle, this.battle.CommonElements, this.battle.LoginPanelElements, this.battle.FontMain, this.battle.m_texFontMain, this.battle.FontSmall, this.battle.m_texFontSmall, EW.A(7293));
			((AF)this.loginPanel).CornerButton.add_A(new EventHandler(this.CloseLoginPanel));
			((AF)this.loginPanel).CornerButton.set_A(this.battle.m_sndMenuClick);
			this.loginPanel.FacebookButton.add_A(new EventHandler(this.OnFacebookLoginClicked));
			this.loginPanel.FacebookButton.set_A(this.battle.m_sndMenuClick);
			this.loginPanel.TwitterButton.add_A(new EventHandler(this.OnTwitterLoginClicked));
			this.loginPanel.TwitterButton.set_A(this.battle.m_sndMenuClick);
			// TwitterManager.loginSucceededEvent is static. This subscription keeps the drawer
			// reachable, and OnTwitterLoginSucceeded keeps firing until Release removes it.
			TwitterManager.loginSucceededEvent += new Action<string>(this.OnTwitterLoginSucceeded);
			// True only when offerValidUntil lies later than now.
			bool hasOffer = this.offerValidUntil > DateTime.Now;
			this.marketPanel = new BuyPanel(this.battle, this.battle.CommonElements, this.battle.MarketElements, this.battle.SharedElements, this.battle.ShopElements, this.battle.FontMain, this.battle.m_texFontMain, this.battle.FontSmall, this.battle.m_texFontSmall, EW.A(7297), hasOffer);
			((AF)this.marketPanel).CornerButton.add_A(new EventHandler(this.CloseMarket));
			((AF)this.marketPanel).CornerButton.set_A(this.battle.m_sndMenuClick);
			this.marketPanel.FirstPayButtonControl.add_A(new EventHandler(this.OnBuyWithPrimaryPrice));
			this.marketPanel.SecondPayButtonControl.add_A(new EventHandler(this.OnBuyWithSecondaryPrice));
			this.marketPanel.InfoBar.A.add_A(new EventHandler(this.ToggleGoldPurchasePanel));
			this.marketPanel.InfoBar.A.set_A(this.clickSound);
			this.marketPanel.InfoBar.B.add_A(new EventHandler(this.ToggleDiamondPurchasePanel));
			this.marketPanel.InfoBar.B.set_A(this.clickSound);
			// Runs before the two purchase panels are built, so they are given the loaded expiry.
			this.LoadOfferExpiry();
			this.goldPurchasePanel = new PurchasePanel(this.battle, null, this.battle.CommonElements, this.battle.SharedElements, this.battle.FontMain, this.battle.m_texFontMain, this.battle.FontSmall, this.battle.m_texFontSmall, (ECurrency)EW.A(7301), this.offerValidUntil, EW.A(7305));
			((AF)this.goldPurchasePanel).CornerButton.add_A(new EventHandler(this.ClosePanel));
			((AF)this.goldPurchasePanel).CornerButton.set_A(this.clickSound);
			this.diamondPurchasePanel = new PurchasePanel(this.battle, null, this.battle.CommonElements, this.battle.SharedElements, this.battle.FontMain, this.battle.m_texFontMain, this.battle.FontSmall, this.battle.m_texFontSmall, (ECurrency)EW.A(7309), this.offerValidUntil, EW.A(7313));
			((AF)this.diamondPurchasePanel).CornerButton.add_A(new EventHandler(this.ClosePanel));
			((AF)this.diamondPurchasePanel).CornerButton.set_A(this.clickSound);
			// Both panels are built as QE and stored in WE fields. Each corner closes through
			// ClosePanel, and each main button opens the matching purchase panel.
			this.notEnoughDiamondsPanel = new QE(this.battle, this.battle.CommonElements, this.battle.FontMain, this.battle.m_texFontMain, this.battle.FontSmall, this.battle.m_texFontSmall, this.battle.CommonElements.m_texCurrency[EW.A(7317)], this.game.SharedState.Texts.A(DW.A(9055)), this.game.SharedState.Texts.A(DW.A(9090)), this.game.SharedState.Texts.A(DW.A(9143)), EW.A(7321));
			((AF)this.notEnoughDiamondsPanel).CornerButton.add_A(new EventHandler(this.ClosePanel));
			this.notEnoughDiamondsPanel.ButtonWidget.add_A(new EventHandler(this.OpenDiamondPurchasePanel));
			((AF)this.notEnoughDiamondsPanel).CornerButton.set_A(this.clickSound);
			this.notEnoughGoldPanel = new QE(this.battle, this.battle.CommonElements, this.battle.FontMain, this.battle.m_texFontMain, this.battle.FontSmall, this.battle.m_texFontSmall, this.battle.CommonElements.m_texCurrency[EW.A(7325)], this.game.SharedState.Texts.A(DW.A(9152)), this.game.SharedState.Texts.A(DW.A(9090)), this.game.SharedState.Texts.A(DW.A(9143)), EW.A(7329));
			((AF)this.notEnoughGoldPanel).CornerButton.add_A(new EventHandler(this.ClosePanel));
			this.notEnoughGoldPanel.ButtonWidget.add_A(new EventHandler(this.OpenGoldPurchasePanel));
			((AF)this.notEnoughGoldPanel).CornerButton.set_A(this.clickSound);
			// OK leads to OnRewardCollected, and the button is given
			// SharedElements.m_sndGoldReward.
			this.rewardPanel = new CurrencyRewardWindow(this.battle, this.battle.CommonElements, this.battle.SharedElements, this.battle.FontMain, this.battle.m_texFontMain, this.battle.FontSmall, this.battle.m_texFontSmall, EW.A(7333));
			this.rewardPanel.OkButton.add_A(new EventHandler(this.OnRewardCollected));
			this.rewardPanel.OkButton.set_A(this.battle.SharedElements.m_sndGoldReward);
		}

		public void ClosePanel(object sender, EventArgs e)
		{
			// The purchase and not-enough panels' corner buttons, the toggles and the back key all
			// close managed panels through here.
			this.panelManager.D();
		}

		public void ToggleGoldPurchasePanel(object sender, EventArgs e)
		{
			// Reference check against Current. Pressing the gold bar while the gold panel is
			// current closes it; otherwise the gold panel is passed to panelManager.A.
			if (this.panelManager.Current == this.goldPurchasePanel)
			{
				this.ClosePanel(sender, e);
			}
			else
			{
				this.panelManager.A((AF)this.goldPurchasePanel);
			}
		}

		public void ToggleDiamondPurchasePanel(object sender, EventArgs e)
		{
			if (this.panelManager.Current == this.diamondPurchasePanel)
			{
				this.ClosePanel(sender, e);
			}
			else
			{
				this.panelManager.A((AF)this.diamondPurchasePanel);
			}
		}

		protected void OpenGoldPurchasePanel(object sender, EventArgs e)
		{
			// Called by the not-enough-gold panel's button. Unlike the toggle, it never closes.
			this.panelManager.A((AF)this.goldPurchasePanel);
		}

		protected void OpenDiamondPurchasePanel(object sender, EventArgs e)
		{
			this.panelManager.A((AF)this.diamondPurchasePanel);
		}

		protected void OnRewardCollected(object sender, EventArgs e)
		{
			// Only a currency equal to the EW.A(7337) value credits diamonds; every other currency
			// credits gold. Reporting through AndroidWrappers.A is skipped for the one Reason
			// value tested.
			if ((int)this.rewardPanel.Currency == EW.A(7337))
			{
				this.game.SharedState.PlayerDiamonds.C(this.rewardPanel.Amount);
				if ((int)this.rewardPanel.Reason != EW.A(7341))
				{
					Game.AndroidWrappers.A(this.rewardPanel.Amount, EW.A(7345) != 0);
				}
			}
			else
			{
				this.game.SharedState.PlayerGold.C(this.rewardPanel.Amount);
				if ((int)this.rewardPanel.Reason != EW.A(7349))
				{
					Game.AndroidWrappers.A(this.rewardPanel.Amount, EW.A(7353) != 0);
				}
			}
			// game.W runs after the credit, whatever the currency.
			this.game.W();
			// When panelManager.cio() is 0, panelManager.A() runs. Then, if GameState matches the
			// tested value, battle.P is called and the three HUD flags are rewritten. Otherwise
			// panelManager.D is called.
			if (this.panelManager.cio() == 0)
			{
				this.panelManager.A();
				if ((int)this.battle.GameState == EW.A(7357))
				{
					this.battle.P();
					this.showResources = (EW.A(7361) != 0);
					this.showWarriorBar = (EW.A(7365) != 0);
					this.showScreenshotButton = (EW.A(7369) != 0);
				}
			}
			else
			{
				this.panelManager.D();
			}
		}

		public void Release(AC content)
		{
			// A new delegate for the same method and target equals the one added in Initialize, so
			// -= removes that subscription.
			TwitterManager.loginSucceededEvent -= new Action<string>(this.OnTwitterLoginSucceeded);
		}

		protected void LayoutHudPanel()
		{
			((L)this.hudPanel).Position = this.GetHudPanelPosition();
			// Each element is placed as an offset from the bar's current position, so the counters
			// and buttons move with the bar as panelSlideTimer changes. Offsets scale by FixX
			// across and by FixNoStretch down. This is valid only for the single-bar layout.
			this.firstWarriorIndicator.Position = ((L)this.hudPanel).Position + new Vector2(EW.cgr(7373) * Stage.FixX, EW.cgr(7377) * Stage.FixNoStretch);
			this.secondWarriorIndicator.Position = ((L)this.hudPanel).Position + new Vector2(EW.cgr(7381) * Stage.FixX, EW.cgr(7385) * Stage.FixNoStretch);
			this.thirdWarriorIndicator.Position = ((L)this.hudPanel).Position + new Vector2(EW.cgr(7389) * Stage.FixX, EW.cgr(7393) * Stage.FixNoStretch);
			Vector2 pausePosition = ((L)this.hudPanel).Position + new Vector2(EW.cgr(7397) * Stage.FixX, EW.cgr(7401) * Stage.FixNoStretch);
			// pauseButton is null when battle.E() was true in Initialize. The sprite is then moved
			// directly.
			if (this.pauseButton != null)
			{
				this.pauseButton.cih(pausePosition);
				this.pauseButton.C();
			}
			else
			{
				((L)this.pauseButtonSprite).Position = pausePosition;
			}
			this.resourceBar.A(((L)this.hudPanel).Position + new Vector2(EW.cgr(7405) * Stage.FixX, EW.cgr(7409) * Stage.FixNoStretch));
			// The y adds the spawn sprite's height over a constant, then subtracts a scaled
			// constant.
			this.spawnButton.cih(((L)this.hudPanel).Position + new Vector2(EW.cgr(7413) * Stage.FixX, ((L)this.spawnButtonSprite).Height / EW.cgr(7417) - EW.cgr(7421) * Stage.FixNoStretch));
			this.spawnButton.C();
			this.primaryResourceIndicator.Position = ((L)this.hudPanel).Position + new Vector2(EW.cgr(7425) * Stage.FixX, EW.cgr(7429) * Stage.FixNoStretch);
			this.secondaryResourceIndicator.Position = ((L)this.hudPanel).Position + new Vector2(EW.cgr(7433) * Stage.FixX, EW.cgr(7437) * Stage.FixNoStretch);
		}

		protected void UpdateScreenshotButton(float deltaTime)
		{
			bool showButton;
			// Any one failing condition gives showButton the constant from EW.A(7445): the flag
			// off, the button not Enabled, bounceTimer not at cna(), or panelSlideTimer not at
			// B(). Otherwise the result depends on whether screenshotCapture.IsBusy() matches the
			// EW.A(7441) value.
			if (!this.showScreenshotButton || !this.screenshotButton.Enabled || !this.bounceTimer.cna() || !this.panelSlideTimer.B())
			{
				showButton = EW.A(7445) != 0;
			}
			else
			{
				showButton = (this.screenshotCapture.IsBusy() ? 1 : 0) == EW.A(7441);
			}
			if (showButton)
			{
				// The timer moves at KR.B toward showing and at KR.C toward hiding, so the two
				// directions can run at different speeds.
				this.screenshotButtonTimer.C(deltaTime, TS.SS.QS.KR.B);
			}
			else
			{
				this.screenshotButtonTimer.cne(deltaTime, TS.SS.QS.KR.C);
			}
			// Mathf.Lerp clamps its t, so the button rests at hiddenY or shownY once the timer
			// passes either end. x stays a scaled constant in from the right screen edge.
			float hiddenY = Stage.ScreenHeight + EW.cgr(7449) * Stage.FixY;
			float shownY = Stage.ScreenHeight - EW.cgr(7453) * Stage.FixY;
			float t = Mathf.Pow(this.screenshotButtonTimer.get_A(), EW.cgr(7457));
			this.screenshotButton.cih(new Vector2(Stage.ScreenWidth - EW.cgr(7461) * Stage.FixX, Mathf.Lerp(hiddenY, shownY, t)));
		}

		protected void UpdateScreenshotFlash(float deltaTime)
		{
			if (this.flashActive)
			{
				// Until flashTimer.B() reports true, the overlay's F follows flashTimer.get_B().
				// On the first update after a click, skipFlashFrame is consumed instead of
				// stepping the timer.
				if (!this.flashTimer.B())
				{
					if (this.skipFlashFrame)
					{
						this.skipFlashFrame = (EW.A(7465) != 0);
					}
					else
					{
						this.flashTimer.C(deltaTime, TS.SS.QS.KR.A);
					}
					this.flashOverlay.set_F(this.flashTimer.get_B());
				}
				else
				{
					// On completion, the timer is reset to a constant, battle.R and then battle.O
					// are called, and sharePanel.B and flashActive are written from constants.
					this.flashTimer.set_A(EW.cgr(7469));
					this.battle.R();
					this.battle.O();
					this.sharePanel.B = (EW.A(7473) != 0);
					this.flashActive = (EW.A(7477) != 0);
				}
			}
		}

		protected void OnFacebookLoggedIn()
		{
			// Returns without any change unless MainServerCommunications.cnp() is true.
			// OnFacebookLoginClicked registers this method as a callback, so it can run after that
			// check was false.
			if (!this.battle.Game.MainServerCommunications.cnp())
			{
				return;
			}
			// FacebookLoginRewarded is read, then rewritten here, so the gold amount TS.SS.AK.D
			// and the diamond amount TS.SS.AK.C are only paid and reported while it is false.
			if (!this.battle.Game.SharedState.FacebookLoginRewarded)
			{
				this.battle.Game.SharedState.PlayerGold.C(TS.SS.AK.D);
				Game.AndroidWrappers.A(TS.SS.AK.D, EW.A(7481) != 0);
				this.battle.Game.SharedState.PlayerDiamonds.C(TS.SS.AK.C);
				Game.AndroidWrappers.A(TS.SS.AK.C, EW.A(7485) != 0);
				this.battle.Game.MainServerCommunications.A(DW.A(9179), DW.A(9192), DW.A(9205), DW.A(9038), TS.SS.AK.D, DW.A(2185));
				this.battle.Game.MainServerCommunications.A(DW.A(9179), DW.A(9192), DW.A(9205), DW.A(9038), TS.SS.AK.C, DW.A(2194));
				this.battle.Game.SharedState.FacebookLoginRewarded = (EW.A(7489) != 0);
				this.battle.Game.SoundPlayer.PlayOneShot(this.battle.m_sndGoldReward);
				Game.AndroidWrappers.K();
			}
			// These panel and share updates run on every successful call, even when the reward was
			// already given. They end with CloseSharePanel and RefreshLoginState.
			this.loginPanel.B = (EW.A(7493) != 0);
			this.loginPanel.FacebookLoggedIn = (EW.A(7497) != 0);
			this.shareConfirmed = (EW.A(7501) != 0);
			this.CloseSharePanel(this, null);
			this.loginPanel.RefreshLoginState();
		}

		protected void OnTwitterLoginSucceeded(string userName)
		{
			// battle.Game.R runs first, on every success.
			this.battle.Game.R();
			// This is the Twitter counterpart of the Facebook reward, with the amounts TS.SS.AK.F
			// and TS.SS.AK.E and the TwitterLoginRewarded flag.
			if (!this.battle.Game.SharedState.TwitterLoginRewarded)
			{
				this.battle.Game.SharedState.PlayerGold.C(TS.SS.AK.F);
				Game.AndroidWrappers.A(TS.SS.AK.F, EW.A(7505) != 0);
				this.battle.Game.SharedState.PlayerDiamonds.C(TS.SS.AK.E);
				Game.AndroidWrappers.A(TS.SS.AK.E, EW.A(7509) != 0);
				this.battle.Game.MainServerCommunications.A(DW.A(9179), DW.A(9192), DW.A(9205), DW.A(9216), TS.SS.AK.F, DW.A(2185));
				this.battle.Game.MainServerCommunications.A(DW.A(9179), DW.A(9192), DW.A(9205), DW.A(9216), TS.SS.AK.E, DW.A(2194));
				this.battle.Game.SharedState.TwitterLoginRewarded = (EW.A(7513) != 0);
				this.battle.Game.SoundPlayer.PlayOneShot(this.battle.m_sndGoldReward);
				Game.AndroidWrappers.L();
			}
			if (this.loginPanel != null)
			{
				this.loginPanel.TwitterLoggedIn = (EW.A(7517) != 0);
				this.loginPanel.RefreshLoginState();
			}
		}

		protected void OnFacebookLoginClicked(object sender, EventArgs e)
		{
			// Acts only while cnp() is false. OnFacebookLoggedIn is passed as the callback and
			// checks cnp() again before any reward.
			if (!this.battle.Game.MainServerCommunications.cnp())
			{
				this.battle.Game.MainServerCommunications.A(new Action(this.OnFacebookLoggedIn));
			}
		}

		protected void OnTwitterLoginClicked(object sender, EventArgs e)
		{
			// Offline, a Texts.A message goes to AndroidWrappers.E. When already logged in,
			// nothing happens here. Success arrives later through the static event hooked in
			// Initialize.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Game.AndroidWrappers.E(this.battle.Game.SharedState.Texts.A(DW.A(2218)));
			}
			else if (!TwitterAndroid.isLoggedIn())
			{
				TwitterAndroid.showLoginDialog();
			}
		}

		public void CloseLoginPanel(object sender, EventArgs e)
		{
			// OnFacebookShareClicked writes the same pair of flags when cnp() is false, each from
			// its own constants.
			this.loginPanel.B = (EW.A(7521) != 0);
			this.sharePanel.B = (EW.A(7525) != 0);
		}

		public void ShowMarketItem(MarketplaceItem item)
		{
			// Each overload first loads content into the panel, then opens it with OpenMarket. The
			// two-argument overload uses ShowResourceSale with affordCount.
			this.marketPanel.ShowItem(item);
			this.OpenMarket();
		}

		public void ShowMarketResource(EBattleResource battleResource)
		{
			this.marketPanel.ShowResource(battleResource);
			this.OpenMarket();
		}

		public void ShowMarketItem(MarketplaceItem item, int affordCount)
		{
			this.marketPanel.ShowResourceSale(item, affordCount);
			this.OpenMarket();
		}

		public void OpenMarket()
		{
			// The panel opens and the click plays in every case. The battle calls and the input,
			// MenuOpen, pause button, overlay and HUD flag writes happen only without a battle
			// intro. CloseMarket writes the same fields from its own constants, so keep the two in
			// step.
			this.panelManager.A((AF)this.marketPanel);
			this.battle.Game.SoundPlayer.PlayOneShot(this.clickSound);
			this.buttons.A();
			if (!this.battle.HasBattleIntro)
			{
				this.battle.Q();
				this.battle.BattleInput.D = (EW.A(7529) != 0);
				this.MenuOpen = (EW.A(7533) != 0);
				this.pauseButton.set_A((EW.A(7537) != 0));
				this.battle.Overlay.B = (EW.A(7541) != 0);
				this.showResources = (EW.A(7545) != 0);
				this.showWarriorBar = (EW.A(7549) != 0);
				this.showScreenshotButton = (EW.A(7553) != 0);
			}
		}

		protected void CloseMarket(object sender, EventArgs e)
		{
			// Only the corner button passes non-null EventArgs and so replaces BattleInput.A with
			// a new XG. Internal calls pass null and keep it, which lets OnPurchaseFinished read
			// BattleInput.A afterwards.
			if (e != null)
			{
				this.battle.BattleInput.A = new XG();
			}
			this.panelManager.D();
			this.buttons.A();
			if (!this.battle.HasBattleIntro)
			{
				this.battle.R();
				this.battle.BattleInput.D = (EW.A(7557) != 0);
				this.MenuOpen = (EW.A(7561) != 0);
				this.pauseButton.set_A((EW.A(7565) != 0));
				this.battle.Overlay.B = (EW.A(7569) != 0);
				this.showResources = (EW.A(7573) != 0);
				this.showWarriorBar = (EW.A(7577) != 0);
				this.showScreenshotButton = (EW.A(7581) != 0);
			}
		}

		protected void OnBuyWithPrimaryPrice(object sender, EventArgs e)
		{
			// Both branches overwrite paid, so its starting constant never reaches the final
			// check.
			bool paid = EW.A(7585) != 0;
			// An item purchase is taken unless MarketplaceItem equals the tested value; in that
			// case the panel sells a battle resource.
			if ((int)this.marketPanel.MarketplaceItem != EW.A(7589))
			{
				paid = this.BuyAndUnlockItem(this.marketPanel.MarketplaceItem, this.marketPanel.FirstCurrency, this.marketPanel.FirstPrice);
				this.OnPurchaseFinished(paid);
				if (paid)
				{
					// The report differs only in the DW.A string picked by IsDisabled. The price
					// is sent negated, as a spend.
					if (this.marketPanel.IsDisabled)
					{
						this.battle.Game.MainServerCommunications.A(DW.A(9231), DW.A(9240), ((Enum)this.marketPanel.MarketplaceItem).ToString(), DW.A(5613), -this.marketPanel.FirstPrice, ((Enum)this.marketPanel.FirstCurrency).ToString());
					}
					else
					{
						this.battle.Game.MainServerCommunications.A(DW.A(9231), DW.A(9253), ((Enum)this.marketPanel.MarketplaceItem).ToString(), DW.A(5613), -this.marketPanel.FirstPrice, ((Enum)this.marketPanel.FirstCurrency).ToString());
					}
					this.CloseMarket(this, null);
				}
			}
			else
			{
				// A failed purchase has already opened the not-enough panel inside
				// BuyBattleResource. This method then only plays the menu click.
				paid = this.BuyBattleResource(this.marketPanel.BattleResource, this.marketPanel.FirstAmount, this.marketPanel.FirstCurrency, this.marketPanel.FirstPrice);
				this.OnPurchaseFinished(paid);
				if (paid)
				{
					this.battle.Game.MainServerCommunications.A(DW.A(9231), DW.A(2276), ((Enum)this.marketPanel.BattleResource).ToString(), this.marketPanel.FirstAmount.ToString(), -this.marketPanel.FirstPrice, ((Enum)this.marketPanel.FirstCurrency).ToString());
					this.CloseMarket(this, null);
				}
			}
			if (!paid)
			{
				this.game.SoundPlayer.PlayOneShot(this.battle.m_sndMenuClick);
			}
		}

		protected void OnBuyWithSecondaryPrice(object sender, EventArgs e)
		{
			bool paid = EW.A(7593) != 0;
			// Unlike the primary price, an item bought here goes through BuyItem alone, so its
			// ItemManager entry is not written.
			if ((int)this.marketPanel.MarketplaceItem != EW.A(7597))
			{
				paid = this.BuyItem(this.marketPanel.MarketplaceItem, this.marketPanel.SecondCurrency, this.marketPanel.SecondPrice);
				this.OnPurchaseFinished(paid);
				if (paid)
				{
					this.battle.Game.MainServerCommunications.A(DW.A(9231), DW.A(9266), ((Enum)this.marketPanel.MarketplaceItem).ToString(), DW.A(5613), -this.marketPanel.SecondPrice, ((Enum)this.marketPanel.SecondCurrency).ToString());
					this.CloseMarket(this, null);
				}
			}
			else
			{
				paid = this.BuyBattleResource(this.marketPanel.BattleResource, this.marketPanel.SecondAmount, this.marketPanel.SecondCurrency, this.marketPanel.SecondPrice);
				this.OnPurchaseFinished(paid);
				if (paid)
				{
					this.battle.Game.MainServerCommunications.A(DW.A(9231), DW.A(2276), ((Enum)this.marketPanel.BattleResource).ToString(), this.marketPanel.SecondAmount.ToString(), -this.marketPanel.SecondPrice, ((Enum)this.marketPanel.SecondCurrency).ToString());
					this.CloseMarket(this, null);
				}
			}
			if (!paid)
			{
				this.game.SoundPlayer.PlayOneShot(this.battle.m_sndMenuClick);
			}
		}

		protected void OnPurchaseFinished(bool hasPaid)
		{
			// On success, the market closes before BattleInput.A is read. When its A is set, its B
			// is written; otherwise the unlock sound plays.
			if (hasPaid)
			{
				this.CloseMarket(this, null);
				if (this.battle.BattleInput.A.A)
				{
					this.battle.BattleInput.A.B = (EW.A(7601) != 0);
				}
				else
				{
					this.battle.Game.SoundPlayer.PlayOneShot(this.battle.m_sndUnlockItem);
				}
			}
		}

		protected bool BuyAndUnlockItem(EMarketplaceItem marketplaceItem, ECurrency currency, int costAmount)
		{
			// On success, the entry returned by ItemManager.A has its C written. Each branch
			// returns a constant.
			if (this.BuyItem(marketplaceItem, currency, costAmount))
			{
				SerialItemManagerEntry item = this.battle.Game.SharedState.ItemManager.A(this.marketPanel.MarketplaceItem);
				item.C = (EW.A(7605) != 0);
				return EW.A(7609) != 0;
			}
			return EW.A(7613) != 0;
		}

		protected bool BuyItem(EMarketplaceItem marketplaceItem, ECurrency currency, int costAmount)
		{
			// When CanPay fails, nothing is deducted or unlocked, and the not-enough panel for the
			// currency opens instead.
			if (this.CanPay(currency, costAmount))
			{
				// Any currency other than ECurrency.Gold is charged as diamonds. Each deduction is
				// reported to AndroidWrappers.B with its own constant.
				if (currency == ECurrency.Gold)
				{
					this.battle.Game.SharedState.PlayerGold.D(costAmount);
					Game.AndroidWrappers.B(costAmount, EW.A(7617) != 0);
				}
				else
				{
					this.battle.Game.SharedState.PlayerDiamonds.D(costAmount);
					Game.AndroidWrappers.B(costAmount, EW.A(7621) != 0);
				}
				// Ownership is recorded before the indicator refresh, because
				// UpdateWarriorIndicators reads marketplace.Unlocked.
				this.MarkItemOwned(marketplaceItem);
				this.UpdateWarriorIndicators();
				return EW.A(7625) != 0;
			}
			if (currency == ECurrency.Gold)
			{
				this.panelManager.A((AF)this.notEnoughGoldPanel);
			}
			else
			{
				this.panelManager.A((AF)this.notEnoughDiamondsPanel);
			}
			return EW.A(7629) != 0;
		}

		/// <summary>
		/// The resource is added before the currency is deducted. battleResources.Resources is indexed by
		/// the enum's integer value, so the enum must match that array's layout.
		/// </summary>
		protected bool BuyBattleResource(EBattleResource battleResource, int battleResourceCount, ECurrency currency, int currencyToPay)
		{
			if (this.CanPay(currency, currencyToPay))
			{
				this.battleResources.Resources[(int)battleResource].C(battleResourceCount);
				if (currency == ECurrency.Gold)
				{
					this.battle.Game.SharedState.PlayerGold.D(currencyToPay);
					Game.AndroidWrappers.B(currencyToPay, EW.A(7633) != 0);
				}
				else
				{
					this.battle.Game.SharedState.PlayerDiamonds.D(currencyToPay);
					Game.AndroidWrappers.B(currencyToPay, EW.A(7637) != 0);
				}
				return EW.A(7641) != 0;
			}
			// Failure opens the same not-enough panel as BuyItem and adds no resource.
			if (currency == ECurrency.Gold)
			{
				this.panelManager.A((AF)this.notEnoughGoldPanel);
			}
			else
			{
				this.panelManager.A((AF)this.notEnoughDiamondsPanel);
			}
			return EW.A(7645) != 0;
		}

		protected void MarkItemOwned(EMarketplaceItem marketplaceItem)
		{
			// Every entry whose Item matches gets IsUnlocked written and H called, not only the
			// first. The enum is then added to marketplace.Unlocked, which IsWarriorUnlocked
			// reads.
			foreach (MarketplaceItem metaData in this.marketplace.Items)
			{
				if (metaData.Item == marketplaceItem)
				{
					metaData.IsUnlocked = (EW.A(7649) != 0);
					metaData.H();
				}
			}
			this.marketplace.Unlocked.Add(marketplaceItem);
		}

		protected void OnScreenshotClicked(object sender, EventArgs e)
		{
			// Starts the sequence that UpdateScreenshotFlash drives. battle.Q runs, the capture is
			// taken, skipFlashFrame holds back one timer step, the overlay's F is set, and the
			// screenshot button's state is written.
			this.buttons.A();
			this.battle.Q();
			this.screenshotCapture.TakeScreenshot();
			this.skipFlashFrame = (EW.A(7653) != 0);
			this.flashOverlay.set_F(EW.cgr(7657));
			this.flashActive = (EW.A(7661) != 0);
			this.screenshotButton.set_A((EW.A(7665) != 0));
		}

		protected void OnShareClicked(object sender, EventArgs e)
		{
			// Both share flags are written before CloseSharePanel runs.
			this.shareRequested = (EW.A(7669) != 0);
			this.shareConfirmed = (EW.A(7673) != 0);
			this.CloseSharePanel(this, null);
		}

		protected void OnFacebookShareClicked(object sender, EventArgs e)
		{
			// With a cnp() session, the share flags are written and the share panel closes.
			// Otherwise the login and share panel flags are written, and the method returns before
			// CloseSharePanel.
			if (this.battle.Game.MainServerCommunications.cnp())
			{
				this.shareRequested = (EW.A(7677) != 0);
				this.shareConfirmed = (EW.A(7681) != 0);
			}
			else
			{
				this.loginPanel.B = (EW.A(7685) != 0);
				this.sharePanel.B = (EW.A(7689) != 0);
				return;
			}
			this.CloseSharePanel(this, null);
		}

		protected void CloseSharePanel(object sender, EventArgs e)
		{
			// This exit is shared by the share buttons, the corner button, the back key and
			// OnFacebookLoggedIn. It also calls battle.P and writes the screenshot button's state.
			this.sharePanel.B = (EW.A(7693) != 0);
			this.battle.P();
			this.buttons.A();
			this.screenshotButton.set_A((EW.A(7697) != 0));
		}

		protected void OnSpawnClicked(object sender, EventArgs e)
		{
			// battle.M runs before buttons.A.
			this.battle.M();
			this.buttons.A();
		}

		protected void OnNotificationClosed(object sender, EventArgs e)
		{
			this.buttons.A();
			this.buttons.A();
		}

		protected void OnMissionPanelQuit(object sender, EventArgs e)
		{
			// Writes the same two flags as OnConfirmationClosed, each from a different constant.
			this.missionPanel.B = (EW.A(7701) != 0);
			this.confirmationPanel.B = (EW.A(7705) != 0);
		}

		protected void OnConfirmationClosed(object sender, EventArgs e)
		{
			this.missionPanel.B = (EW.A(7709) != 0);
			this.confirmationPanel.B = (EW.A(7713) != 0);
		}

		protected void OnConfirmationAccepted(object sender, EventArgs e)
		{
			// battle.T runs first. The panel is then moved from its get_E position by a constant x
			// and a FixY-scaled y, and its B is written.
			this.battle.T();
			this.confirmationPanel.set_G(((AF)this.confirmationPanel).get_E() + new Vector2(EW.cgr(7717), EW.cgr(7721) * Stage.FixY));
			this.confirmationPanel.B = (EW.A(7725) != 0);
		}

		public void HandleBackButton()
		{
			// When battle.E() is true, the tutorial takes the key. This also keeps the possibly
			// null mission panel out of reach.
			if (this.battle.E())
			{
				this.battle.Tutorial.J();
				return;
			}
			// During a battle intro with neither panel's B set, a press acts only once both panel
			// tweens report cna(). Presses made mid-tween are dropped.
			if (this.battle.HasBattleIntro && !this.MissionPanel.B && !this.ConfirmationPanel.B)
			{
				if (((AF)this.MissionPanel).Tween.cna() && ((AF)this.ConfirmationPanel).Tween.cna())
				{
					this.battle.BattleIntro.F();
					this.Pause();
					this.marketPanel.B = (EW.A(7729) != 0);
				}
				return;
			}
			// The checks run in order, and only the first match is handled per press: mission
			// panel, confirmation, share, market, the panel manager's current panel, login. Pause
			// runs when none matches.
			if (this.MissionPanel.B)
			{
				this.ResumeFromPause();
			}
			else if (this.ConfirmationPanel.B)
			{
				this.OnConfirmationClosed(this, null);
			}
			else if (this.SharePanel.B)
			{
				this.CloseSharePanel(this, null);
			}
			else if (this.marketPanel.B)
			{
				this.CloseMarket(this, null);
			}
			else if (this.panelManager.Current != null && this.panelManager.Current.B)
			{
				this.ClosePanel(this, null);
			}
			else if (this.loginPanel != null && this.loginPanel.B)
			{
				this.CloseLoginPanel(this, null);
			}
			else
			{
				this.Pause();
			}
		}

		protected void Pause()
		{
			// Skipped while battle.con() is true or battle.E() is true. Otherwise the click plays,
			// battle.O is called, and the mission panel's B is written unless GameState equals the
			// tested value.
			if (!this.battle.con() && !this.battle.E())
			{
				this.game.SoundPlayer.PlayOneShot(this.clickSound);
				this.battle.O();
				if ((int)this.battle.GameState != EW.A(7761))
				{
					this.MissionPanel.B = (EW.A(7765) != 0);
				}
			}
		}

		protected void ResumeFromPause()
		{
			// The click plays only when con() is true. OnMissionPanelContinue then checks con()
			// again before calling battle.P.
			if (this.battle.con())
			{
				this.game.SoundPlayer.PlayOneShot(this.clickSound);
				this.OnMissionPanelContinue(this, null);
			}
		}

		protected void OnMissionPanelContinue(object sender, EventArgs e)
		{
			if (this.battle.con())
			{
				this.battle.P();
				this.missionPanel.B = (EW.A(7769) != 0);
			}
		}

		protected void OnPauseClicked(object sender, EventArgs e)
		{
			// The on-screen pause button takes the same path as the back key, so an open panel
			// closes before a pause happens.
			this.buttons.A();
			this.HandleBackButton();
		}

		protected Vector2 GetPrimaryResourcePosition()
		{
			// Reads leftHudPanel.Position, so it is valid only on the side-panel layout after
			// Initialize has placed that panel.
			return ((L)this.leftHudPanel).Position + new Vector2(EW.cgr(7773) * Stage.FixNoStretch, EW.cgr(7777) * Stage.FixNoStretch);
		}

		protected Vector2 GetSecondaryResourcePosition()
		{
			return ((L)this.leftHudPanel).Position + new Vector2(EW.cgr(7781) * Stage.FixNoStretch, EW.cgr(7785) * Stage.FixNoStretch);
		}

		protected void LayoutSidePanels()
		{
			// Every right-side element adds GetRightPanelSlideOffset, so it travels with the right
			// panel. The pause spot comes from GetLeftPanelPosition, which includes the left
			// slide. The spawn sprite is placed before spawnButton.cih reads its position.
			this.primaryResourceIndicator.Position = this.GetPrimaryResourcePosition();
			this.secondaryResourceIndicator.Position = this.GetSecondaryResourcePosition();
			this.firstWarriorIndicator.Position = new Vector2(Stage.ScreenWidth - EW.cgr(7789) * Stage.FixNoStretch + this.GetRightPanelSlideOffset(), EW.cgr(7793) * Stage.FixNoStretch);
			this.secondWarriorIndicator.Position = new Vector2(Stage.ScreenWidth - EW.cgr(7797) * Stage.FixNoStretch + this.GetRightPanelSlideOffset(), EW.cgr(7801) * Stage.FixNoStretch);
			this.thirdWarriorIndicator.Position = new Vector2(Stage.ScreenWidth - EW.cgr(7805) * Stage.FixNoStretch + this.GetRightPanelSlideOffset(), EW.cgr(7809) * Stage.FixNoStretch);
			((L)this.spawnButtonSprite).Position = new Vector2(Stage.ScreenWidth - EW.cgr(7813) * Stage.FixNoStretch + this.GetRightPanelSlideOffset(), EW.cgr(7817) * Stage.FixNoStretch);
			this.spawnButton.cih(((L)this.spawnButtonSprite).Position);
			Vector2 buttonPosition = this.GetLeftPanelPosition() + new Vector2(EW.cgr(7821) * Stage.FixNoStretch, EW.cgr(7825) * Stage.FixNoStretch);
			if (this.pauseButton != null)
			{
				this.pauseButton.cih(buttonPosition);
				this.pauseButton.C();
			}
			else
			{
				((L)this.pauseButtonSprite).Position = buttonPosition;
			}
			this.resourceBar.A(new Vector2(Stage.ScreenWidth - EW.cgr(7829) * Stage.FixNoStretch + this.GetRightPanelSlideOffset(), EW.cgr(7833) * Stage.FixNoStretch));
		}

		protected void ApplyTwirl(ref float relX, ref float relY)
		{
			// Only inputs with relX above a constant change. Time.time * twirlSpeed minus its
			// floor is the fractional part, in [0, 1). At time 2.25 with speed 2, the product 4.5
			// gives a phase of 0.5, which is scaled by a constant before Mathf.Sin.
			if (relX > EW.cgr(7837))
			{
				float twirlSpeed = TS.SS.QS.PS.C;
				float twirlOffset = TS.SS.QS.PS.D;
				float twirlRadius = TS.SS.QS.PS.E;
				float twirlAngle = Mathf.Sin((Time.time * twirlSpeed - Mathf.Floor(Time.time * twirlSpeed)) * EW.cgr(7841));
				// relX is pulled toward a constant minus twirlOffset by a factor of a constant
				// minus the sine. relY moves by the sine times twirlRadius. Both are changed in
				// place through ref.
				relX = relX - (relX - (EW.cgr(7845) - twirlOffset)) * (EW.cgr(7849) - twirlAngle);
				relY = relY + twirlAngle * twirlRadius;
			}
		}

		protected void SetSpawnButtonActive(bool active)
		{
			(((L)this.spawnButtonSprite).Batch as LB).B = ((L)this.spawnButtonSprite).Position.x;
			(((L)this.spawnButtonSprite).Batch as LB).C = ((L)this.spawnButtonSprite).Position.y;
			// The LB batch first gets the sprite's current position, because it was created with
			// the position at Initialize time. set_A runs only when Enabled is false for active
			// and true for inactive. The texture index then depends on active, Side and
			// SpawnOrderWarriors or SpawnChaosWarriors, giving four choices for each active state.
			int textureIndex = EW.A(7853);
			if (active)
			{
				if (!this.spawnButton.Enabled)
				{
					this.spawnButton.set_A((EW.A(7857) != 0));
				}
				if ((int)this.battle.Game.SharedState.Side == EW.A(7861))
				{
					textureIndex = !this.battle.SpawnOrderWarriors ? EW.A(7869) : EW.A(7865);
				}
				else
				{
					textureIndex = !this.battle.SpawnChaosWarriors ? EW.A(7877) : EW.A(7873);
				}
			}
			else
			{
				if (this.spawnButton.Enabled)
				{
					this.spawnButton.set_A((EW.A(7881) != 0));
				}
				if ((int)this.battle.Game.SharedState.Side == EW.A(7885))
				{
					textureIndex = !this.battle.SpawnOrderWarriors ? EW.A(7893) : EW.A(7889);
				}
				else
				{
					textureIndex = !this.battle.SpawnChaosWarriors ? EW.A(7901) : EW.A(7897);
				}
			}
			// The chosen index selects from battle.m_texAllGUIPics, so every index must lie within
			// that array.
			this.spawnButtonSprite.set_B(this.battle.m_texAllGUIPics[textureIndex]);
		}
	}
}
