using UnityEngine;

namespace A
{
	/// <summary>
	/// The battle GUI (Battle.BattleGUI) under the names the battle calls it by, and its per-frame
	/// update.
	/// </summary>
	public sealed partial class MenuDrawer
	{
		/// <summary>
		/// The resources the two resource indicators show, picked by side in Initialize.
		/// </summary>
		protected EBattleResource primaryResource;
		protected EBattleResource secondaryResource;

		public CounterLabel D
		{
			get { return this.secondWarriorIndicator; }
		}

		public CounterLabel E
		{
			get { return this.thirdWarriorIndicator; }
		}

		/// <summary>
		/// Whether the GUI's buttons take input (the intro turns them off while it runs).
		/// </summary>
		public bool InputEnabled
		{
			get { return this.buttons.get_B(); }
			set { this.buttons.set_B(value); }
		}

		/// <summary>
		/// Whether the HUD with its buttons is shown (HudHidden the other way round).
		/// </summary>
		public bool ButtonsVisible
		{
			get { return !this.hudHidden; }
			set { this.hudHidden = !value; }
		}

		/// <summary>
		/// The state Game's back key reads (DISABLED unless something sets it), and whether the
		/// HUD's pause and spawn buttons take presses (the intro turns them off while it runs).
		/// </summary>
		protected EBattleGUIState state;
		protected bool importantElementsEnabled = true;

		public CG get_A()
		{
			return this.marketplace;
		}

		/// <summary>
		/// The battle GUI as Game's back key reaches it: itself.
		/// </summary>
		public MenuDrawer Current
		{
			get { return this; }
		}

		public EBattleGUIState State
		{
			get { return this.state; }
			set { this.state = value; }
		}

		/// <summary>
		/// The back key in the tutorial's state: the tutorial's own toggle (J).
		/// </summary>
		public void MainTutSecondClick()
		{
			this.J();
		}

		public bool ImportantElementsEnabled
		{
			get { return this.importantElementsEnabled; }
			set
			{
				this.importantElementsEnabled = value;
				this.spawnButton.set_A(value);
				if (this.pauseButton != null)
				{
					this.pauseButton.set_A(value);
				}
			}
		}

		/// <summary>
		/// Whether the marketplace strip is shown.
		/// </summary>
		public bool MarketplaceVisible
		{
			get { return this.marketplace.Visible; }
			set { this.marketplace.Visible = value; }
		}

		/// <summary>
		/// Whether the player can pay the amount: gold from the player's gold, every other
		/// currency from the diamonds (BuyItem charges it so).
		/// </summary>
		protected bool CanPay(ECurrency currency, int amount)
		{
			XV purse = currency == ECurrency.Gold ? this.battle.Game.SharedState.PlayerGold : this.battle.Game.SharedState.PlayerDiamonds;
			return purse.GetValue() >= amount;
		}

		public void set_A(bool menuOpen)
		{
			this.menuOpen = menuOpen;
		}

		public void set_A(EMarketplaceItem offerItem)
		{
			this.offerItem = offerItem;
		}

		public US get_C()
		{
			return this.panelSlideTimer;
		}

		public void set_F(bool objectiveVisible)
		{
			this.objectiveVisible = objectiveVisible;
		}

		public void set_G(bool showWarriorBar)
		{
			this.showWarriorBar = showWarriorBar;
		}

		public void set_H(bool showResources)
		{
			this.showResources = showResources;
		}

		public void set_I(bool showScreenshotButton)
		{
			this.showScreenshotButton = showScreenshotButton;
		}

		public bool get_J()
		{
			return this.showOffers;
		}

		/// <summary>
		/// The objective countdown's value.
		/// </summary>
		public void A(int value)
		{
			this.SetObjectiveValue(value);
		}

		public void A(MarketplaceItem item)
		{
			this.ShowMarketItem(item);
		}

		public void A(MarketplaceItem item, int affordCount)
		{
			this.ShowMarketItem(item, affordCount);
		}

		public void A(EBattleResource battleResource)
		{
			this.ShowMarketResource(battleResource);
		}

		/// <summary>
		/// Leaving the battle.
		/// </summary>
		public void B(AC content)
		{
			this.Release(content);
		}

		/// <summary>
		/// Opens the mission panel; the start screen (GH) waits for it to close before it fades
		/// out.
		/// </summary>
		public void B()
		{
			if (this.missionPanel != null)
			{
				this.missionPanel.B = true;
			}
		}

		/// <summary>
		/// The tutorial overlay's skip, which ends the tutorial as the back key does.
		/// </summary>
		public void J()
		{
			this.battle.Tutorial.J();
		}

		/// <summary>
		/// Whether the buy panel shows its currency bar: while the market menu is open.
		/// </summary>
		public bool K()
		{
			return this.menuOpen;
		}

		/// <summary>
		/// The back key, when the battle GUI has nothing of its own to do with it.
		/// </summary>
		public void OnButton()
		{
			this.HandleBackButton();
		}

		/// <summary>
		/// Per frame: the resource indicators show the battle's current resources, then the
		/// indicators, the start screen, the marketplace strip, the objective panel, the screenshot button and flash and
		/// every panel move on, and the HUD is laid out the way Initialize built it for the side.
		/// </summary>
		public void A(DG current, DG shown, float deltaTime, bool paused)
		{
			this.primaryResourceIndicator.Value = current.A(this.primaryResource);
			this.secondaryResourceIndicator.Value = current.A(this.secondaryResource);
			this.primaryResourceIndicator.Update(deltaTime);
			this.secondaryResourceIndicator.Update(deltaTime);
			this.firstWarriorIndicator.Update(deltaTime);
			this.secondWarriorIndicator.Update(deltaTime);
			this.thirdWarriorIndicator.Update(deltaTime);
			this.notification.A(deltaTime);
			this.marketplace.Update(deltaTime);
			this.UpdateObjectivePanel(deltaTime);
			this.UpdateScreenshotButton(deltaTime);
			this.UpdateScreenshotFlash(deltaTime);
			if (this.missionPanel != null)
			{
				this.missionPanel.A(deltaTime);
			}
			if (this.offerPanel != null)
			{
				this.offerPanel.A(deltaTime);
			}
			this.confirmationPanel.A(deltaTime);
			this.sharePanel.A(deltaTime);
			this.loginPanel.A(deltaTime);
			this.marketPanel.A(deltaTime);
			this.goldPurchasePanel.A(deltaTime);
			this.diamondPurchasePanel.A(deltaTime);
			this.notEnoughDiamondsPanel.A(deltaTime);
			this.notEnoughGoldPanel.A(deltaTime);
			this.rewardPanel.A(deltaTime);
			if (this.hudPanel != null)
			{
				this.LayoutHudPanel();
			}
			else
			{
				this.LayoutSidePanels();
			}
		}
	}

	/// <summary>
	/// The first warrior indicator under the name the battle manager calls it by (C is also the
	/// panel slide timer's method name, get_C).
	/// </summary>
	public static class MenuDrawerCalls
	{
		extension(MenuDrawer a)
		{
			public CounterLabel C
			{
				get { return a.FirstWarriorIndicator; }
			}
		}
	}
}
