/*
 * Coordinates the shop screens: the currency bar, the gold and diamond purchase panels, the spell
 * selection panel, a main shop with two side shops, two offer windows, a triple-upgrade window and
 * a confirmation window. Initialize must run before any handler or Update. It loads the element
 * sets for the current side, builds every panel, and wires button handlers and sounds. The
 * handlers change SharedState currencies and selections and report to AndroidWrappers and
 * MainServerCommunications. They then hand a panel to m_ndrRoot.A, or back out with m_ndrRoot.D,
 * and compare m_ndrRoot.Current with the panels to decide whether a button opens or closes. Three
 * events tell the owner about front-menu, new-offers and go-on requests. Update ends special
 * offers after expiry and ticks each panel built here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using A;


namespace TS.SS.MP
{
    using TS = global::A.TS;
    public sealed class ShopPanels
    {
        protected Stage m_stgStage;
        protected Game m_gApp;
        protected AC m_wWorld;
        protected BF m_ndrRoot;
        protected FastFont m_texBlurry;
        protected FastTexture m_texBlank;
        protected FastFont m_tilWords;
        protected FastTexture m_texYellow;
        protected AudioClip m_sndRadio;

        protected CurrencyBar m_wNewOffers;
        protected ShopElements m_seShopEls;
        protected CommonElements m_ceCommonEls;
        protected SharedPanelsElements m_spePurchasePanelEls;
        protected PurchasePanel m_ppDiamondsPurchasePanel;
        protected PurchasePanel m_ppGoldPurchasePanel;
        protected MarketplacePanel m_wSelectSpells;
        protected CurrencyRewardWindow m_wSure;
        protected Shop m_wStartShops;
        protected Shop m_wStartShopsNoOrder;
        protected Shop m_wStartShopsNoChaos;
        /// <summary>
        /// Base value for the last constructor argument of each panel. Every panel gets this plus
        /// its own constant, and the main and side shops get it unchanged.
        /// </summary>
        protected int m_iOfferReduce;
        /// <summary>
        /// When true, OnBack returns at once, so corner buttons and the shop-toggle path do
        /// nothing.
        /// </summary>
        protected bool m_bIsTouchBlocked;
        protected WE m_wTripleOffer;
        protected WE m_wLimitedOffer;
        protected QF m_wTripleUpgradesSelect;
        /// <summary>
        /// Starts at construction time. LoadOfferExpirationDate replaces it only when a stored
        /// value exists. Initialize and Update compare it with DateTime.Now.
        /// </summary>
        protected DateTime m_dtDateOfExpiration = DateTime.Now;

        public enum Mode
        {
            Default = 0
        }

        /// <summary>
        /// Backing delegates for the three events below. They stay null until something subscribes,
        /// which is why each Raise method checks for null first.
        /// </summary>
        protected EventHandler m_evhFrontMenuRequested;
        protected EventHandler m_evhNewOffersRequested;
        protected EventHandler m_evhGoOnRequested;

        public ShopPanels(Stage stage, BF root, FastFont blurry, FastTexture blank, FastFont words, FastTexture yellow, AudioClip radioSound, int offerReduce)
        {
            m_stgStage = stage;
            m_gApp = stage.Game;
            m_wWorld = stage.Game.World;
            m_ndrRoot = root;
            m_texBlurry = blurry;
            m_texBlank = blank;
            m_tilWords = words;
            m_texYellow = yellow;
            m_sndRadio = radioSound;
            m_iOfferReduce = offerReduce;
        }

        public event EventHandler FrontMenuRequested
        {
            add { m_evhFrontMenuRequested += value; }
            remove { m_evhFrontMenuRequested -= value; }
        }

        public event EventHandler NewOffersRequested
        {
            add { m_evhNewOffersRequested += value; }
            remove { m_evhNewOffersRequested -= value; }
        }

        public event EventHandler GoOnRequested
        {
            add { m_evhGoOnRequested += value; }
            remove { m_evhGoOnRequested -= value; }
        }

        public void RaiseFrontMenuRequested()
        {
            if (m_evhFrontMenuRequested != null)
            {
                // Handlers receive null rather than EventArgs.Empty, so they must not read members
                // of e.
                EventArgs args = null;
                m_evhFrontMenuRequested(this, args);
            }
        }

        public void RaiseNewOffersRequested()
        {
            if (m_evhNewOffersRequested != null)
            {
                EventArgs args = null;
                m_evhNewOffersRequested(this, args);
            }
        }

        public void RaiseGoOnRequested()
        {
            if (m_evhGoOnRequested != null)
            {
                EventArgs args = null;
                m_evhGoOnRequested(this, args);
            }
        }

        /// <summary>
        /// The screen shown, or null. Game tells it when the app goes to the background.
        /// </summary>
        public AF Current
        {
            get { return m_ndrRoot.Current; }
        }

        public CurrencyBar NewOffers
        {
            get { return m_wNewOffers; }
        }

        public SharedPanelsElements PurchasePanelElements
        {
            get { return m_spePurchasePanelEls; }
            set { m_spePurchasePanelEls = value; }
        }

        public MarketplacePanel SelectSpells
        {
            get { return m_wSelectSpells; }
            set { m_wSelectSpells = value; }
        }

        public CurrencyRewardWindow Sure
        {
            get { return m_wSure; }
            set { m_wSure = value; }
        }

        public Shop StartShops
        {
            get { return m_wStartShops; }
            set { m_wStartShops = value; }
        }

        public Shop StartShopsNoOrder
        {
            get { return m_wStartShopsNoOrder; }
            set { m_wStartShopsNoOrder = value; }
        }

        public Shop StartShopsNoChaos
        {
            get { return m_wStartShopsNoChaos; }
            set { m_wStartShopsNoChaos = value; }
        }

        public bool IsTouchBlocked
        {
            get { return m_bIsTouchBlocked; }
            set { m_bIsTouchBlocked = value; }
        }

        public void LoadOfferExpirationDate()
        {
            // TrippleOfferValidUntil holds a DateTime in ToBinary form, and zero means none is
            // stored. With zero, the field keeps its construction time, which is already past when
            // Initialize checks it, so the offer counts as not valid.
            if (m_gApp.SharedState.TrippleOfferValidUntil != 0L)
            {
                m_dtDateOfExpiration = DateTime.FromBinary(m_gApp.SharedState.TrippleOfferValidUntil);
            }
        }

        public int GetUpgradesItemIndex()
        {
            // The offer item recorded for the current side is looked up in the main shop's
            // carousel. When there is none, the stored per-side index is used instead.
            MarketplaceOffer offer = m_gApp.SharedState.ShopOffers.A(m_gApp.SharedState.Side);
            int result;
            if (offer != null)
            {
                result = m_wStartShops.Carousel.IndexOf(offer.Item);
            }
            else
            {
                // The side's integer value is compared with a constant to choose between the Chaos
                // and Order stored index.
                result = (((int) m_gApp.SharedState.Side != EW.A(14873))
                              ? m_gApp.SharedState.ChaosUpgradesItemIndex
                              : m_gApp.SharedState.OrderUpgradesItemIndex);
            }
            return result;
        }

        public void Initialize(CommonElements commonElements)
        {
            m_ceCommonEls = commonElements;
            // Both element sets are loaded by a DW key for the current side, and each is passed to
            // JD.A before any panel uses it.
            m_spePurchasePanelEls = JD.A<SharedPanelsElements>(DW.A(12065), m_gApp.SharedState.Side);
            JD.A(m_spePurchasePanelEls);
            m_seShopEls = JD.A<ShopElements>(DW.A(12106), m_gApp.SharedState.Side);
            JD.A(m_seShopEls);
            LoadOfferExpirationDate();
            // Offer validity is decided only once, here, for the currency bar. Later expiry is
            // handled in Update.
            var isOfferValid = m_dtDateOfExpiration > DateTime.Now;
            m_wNewOffers = new CurrencyBar(m_stgStage, commonElements, m_spePurchasePanelEls, m_texBlurry, m_texBlank, isOfferValid, m_iOfferReduce + EW.A(14877));
            m_wNewOffers.MainButton.add_A(OnShopClicked);
            m_wNewOffers.MainButton.set_A(m_sndRadio);
            m_wNewOffers.GoldButton.add_A(OnGoldClicked);
            m_wNewOffers.GoldButton.set_A(m_sndRadio);
            m_wNewOffers.DiamondsButton.add_A(OnDiamondsClicked);
            m_wNewOffers.DiamondsButton.set_A(m_sndRadio);
            m_wNewOffers.StarsButton.add_A(OnFreeOffersClicked);
            m_wNewOffers.StarsButton.set_A(m_sndRadio);

            // The gold and diamond panels share the currency bar and differ only in the currency
            // constant and the offset added to m_iOfferReduce. Both receive the expiration date
            // loaded above.
            m_ppGoldPurchasePanel = new PurchasePanel(m_stgStage, m_wNewOffers, m_ceCommonEls, m_spePurchasePanelEls,
                                                      m_texBlurry, m_texBlank, m_tilWords, m_texYellow,
                                                      (ECurrency) EW.A(14881), m_dtDateOfExpiration,
                                                      m_iOfferReduce + EW.A(14885));
            m_ppGoldPurchasePanel.CornerButton.add_A(OnBack);
            m_ppGoldPurchasePanel.CornerButton.set_A(m_sndRadio);

            m_ppDiamondsPurchasePanel = new PurchasePanel(m_stgStage, m_wNewOffers, m_ceCommonEls, m_spePurchasePanelEls,
                                                          m_texBlurry, m_texBlank, m_tilWords, m_texYellow,
                                                          (ECurrency) EW.A(14889), m_dtDateOfExpiration,
                                                          m_iOfferReduce + EW.A(14893));
            m_ppDiamondsPurchasePanel.CornerButton.add_A(OnBack);
            m_ppDiamondsPurchasePanel.CornerButton.set_A(m_sndRadio);

            m_wSelectSpells = new MarketplacePanel(m_stgStage, commonElements, m_spePurchasePanelEls, m_texBlurry, m_texBlank, m_tilWords,
                                     m_texYellow, m_iOfferReduce + EW.A(14897));
            m_wSelectSpells.CornerButton.add_A(OnBack);
            m_wSelectSpells.FirstPayButton.add_A(OnNormalStartClicked);
            m_wSelectSpells.SecondPayButton.add_A(OnBoostedStartClicked);
            m_wSelectSpells.ThirdPayButton.add_A(OnPremiumStartClicked);
            m_wSelectSpells.ItemButtons.add_A(OnSpellClicked);
            // Only the corner button and the first pay button get a click sound. The boosted and
            // premium handlers play m_sndRadio themselves, and only on their not-enough-diamonds
            // path.
            m_wSelectSpells.CornerButton.set_A(m_sndRadio);
            m_wSelectSpells.FirstPayButton.set_A(m_sndRadio);
            m_wStartShops = new Shop(m_stgStage, commonElements, m_spePurchasePanelEls, m_texBlurry, m_texBlank, m_tilWords,
                                      m_texYellow, m_iOfferReduce, m_seShopEls, m_sndRadio);
            // This index sets the main shop's item. The side shops use the same index shifted down
            // and up by constants, so the three carousels start one step apart.
            int itemIndex = GetUpgradesItemIndex();
            m_wStartShops.CurItem = m_wStartShops.Carousel.GetItem(itemIndex);
            m_wStartShops.CornerButton.add_A(OnBack);
            m_wStartShops.CornerButton.set_A(m_sndRadio);
            // A failed purchase in the main shop opens the matching offer window: the limited
            // offer for gold and the triple offer for diamonds.
            this.m_wStartShops.NotEnoughGold += ShowLimitedOffer;
            this.m_wStartShops.NotEnoughDiamonds += ShowTripleOffer;
            
            // The side shops get a null sound. They are attached to the main shop one panel width
            // (plus a scaled margin) to its left and right, and linked as the carousel's Left and
            // Right so that they move with it.
            m_wStartShopsNoOrder = new Shop(m_stgStage, commonElements, m_spePurchasePanelEls, m_texBlurry, m_texBlank,
                                            m_tilWords, m_texYellow, m_iOfferReduce, m_seShopEls, null);
            m_wStartShopsNoOrder.AttachTo(m_wStartShops, new Vector2(-m_wStartShops.Panel.Width - EW.cgr(14901) * Stage.FixX, EW.cgr(14905)));
            m_wStartShopsNoOrder.CurItem = m_wStartShopsNoOrder.Carousel.GetItem(itemIndex - EW.A(14909));
            m_wStartShops.Carousel.Left = m_wStartShopsNoOrder;
            m_wStartShopsNoChaos = new Shop(m_stgStage, commonElements, m_spePurchasePanelEls, m_texBlurry, m_texBlank,
                                            m_tilWords, m_texYellow, m_iOfferReduce, m_seShopEls, null);
            m_wStartShopsNoChaos.AttachTo(m_wStartShops, new Vector2(m_wStartShops.Panel.Width + EW.cgr(14913) * Stage.FixX, EW.cgr(14917)));
            m_wStartShopsNoChaos.CurItem = m_wStartShopsNoChaos.Carousel.GetItem(itemIndex + EW.A(14921));
            m_wStartShops.Carousel.Right = m_wStartShopsNoChaos;

            // The two offer windows differ in their currency texture and headline text. Each
            // window's main button opens the purchase panel for its own currency.
            m_wTripleOffer =
                new QE(m_stgStage, commonElements, m_texBlurry, m_texBlank, m_tilWords, m_texYellow,
                       commonElements.m_texCurrency[EW.A(14925)],
                       m_gApp.SharedState.Texts.A(DW.A(9055)),
                       m_gApp.SharedState.Texts.A(DW.A(9090)),
                       m_gApp.SharedState.Texts.A(DW.A(9143)),
                       m_iOfferReduce + EW.A(14929));
            m_wTripleOffer.CornerButton.add_A(OnBack);
            m_wTripleOffer.ButtonWidget.add_A(ShowDiamondsPurchasePanel);
            m_wTripleOffer.CornerButton.set_A(m_sndRadio);
            m_wLimitedOffer =
                new QE(m_stgStage, commonElements, m_texBlurry, m_texBlank, m_tilWords, m_texYellow,
                       commonElements.m_texCurrency[EW.A(14933)],
                       m_gApp.SharedState.Texts.A(DW.A(9152)),
                       m_gApp.SharedState.Texts.A(DW.A(9090)),
                       m_gApp.SharedState.Texts.A(DW.A(9143)),
                       m_iOfferReduce + EW.A(14937));
            m_wLimitedOffer.CornerButton.add_A(OnBack);
            m_wLimitedOffer.ButtonWidget.add_A(ShowGoldPurchasePanel);
            m_wLimitedOffer.CornerButton.set_A(m_sndRadio);
            m_wTripleUpgradesSelect = new QF(m_stgStage, commonElements, m_spePurchasePanelEls,
                                                         m_texBlurry, m_texBlank, m_tilWords,
                                                         m_texYellow,
                                                         commonElements.m_texCurrency[EW.A(14941)],
                                                         m_iOfferReduce + EW.A(14945));
            m_wTripleUpgradesSelect.CornerButton.add_A(OnBack);
            m_wTripleUpgradesSelect.ButtonWidget.add_A(OnTripleUpgradeBought);
            m_wTripleUpgradesSelect.CornerButton.set_A(m_sndRadio);
            // PurchasePanelElements returns the same element set loaded in this method.
            m_wSure = new CurrencyRewardWindow(m_stgStage, commonElements, PurchasePanelElements, m_texBlurry, m_texBlank, m_tilWords, m_texYellow, m_iOfferReduce + EW.A(14949));
            m_wSure.OkButton.add_A(OnSureConfirmed);
            m_wSure.OkButton.set_A(m_spePurchasePanelEls.m_sndGoldReward);  
        }

        protected void OnSureConfirmed(object sender, EventArgs e)
        {
            // The confirmed Amount goes to C on the chosen currency. OnSpellClicked uses this same
            // call to return gold. AndroidWrappers is told only when the amount differs from a
            // constant.
            if ((int) m_wSure.Currency == EW.A(14953))
            {
                m_gApp.SharedState.PlayerDiamonds.C(m_wSure.Amount);
                if ((int) m_wSure.Amount != EW.A(14957))
                {
                    Game.AndroidWrappers.A(m_wSure.Amount, (EW.A(14961) != 0));
                }
            }
            else
            {
                m_gApp.SharedState.PlayerGold.C(m_wSure.Amount);
                if ((int) m_wSure.Amount != EW.A(14965))
                {
                    Game.AndroidWrappers.A(m_wSure.Amount, (EW.A(14969) != 0));
                }
            }
            // After the reward is applied, m_gApp.W() runs. Then m_ndrRoot.cio() decides between
            // the root's A() and D().
            m_gApp.W();
            if (m_ndrRoot.cio() == 0)
            {
                m_ndrRoot.A();
            }
            else
            {
                m_ndrRoot.D();
            }
        }

        public void OnShopClicked(object sender, EventArgs e)
        {
            // The button toggles. If the main shop is already current, or the bar's Flag is false,
            // it acts as Back. Otherwise it raises FrontMenuRequested, sets the two first-time
            // flags from constants, records the current item as the side's offer, sets Flag from a
            // constant and opens the shop. OnBack sets Flag again when leaving the shop.
            if ((m_ndrRoot.Current == m_wStartShops) || (!m_wNewOffers.Flag))
            {
                OnBack(sender, e);
                return;
            }
            RaiseFrontMenuRequested();
            m_stgStage.Game.SharedState.ShowClickOnShopFirstTime = EW.A(14973) != 0;
            m_stgStage.Game.SharedState.ShowClickOnShopOffer = EW.A(14977) != 0;
            m_stgStage.Game.SharedState.ShopOffers.A(this.m_wStartShops.CurItem);
            m_wNewOffers.Flag = (EW.A(14981) != 0);
            m_ndrRoot.A(m_wStartShops);
        }

        public void OnGoldClicked(object sender, EventArgs e)
        {
            // Opening the gold panel while it is already current closes it instead. The diamonds
            // handler below works the same way.
            if (this.m_ndrRoot.Current == this.m_ppGoldPurchasePanel)
            {
                OnBack(sender, e);
                return;
            }
            RaiseFrontMenuRequested();
            m_ndrRoot.A(m_ppGoldPurchasePanel);
        }

        public void OnDiamondsClicked(object sender, EventArgs e)
        {
            if (this.m_ndrRoot.Current == this.m_ppDiamondsPurchasePanel)
            {
                OnBack(sender, e);
                return;
            }
            RaiseFrontMenuRequested();
            m_ndrRoot.A(m_ppDiamondsPurchasePanel);
        }

        public void OnFreeOffersClicked(object sender, EventArgs e)
        {
            // Without network reachability, a localized text is passed to AndroidWrappers.E.
            // Otherwise the free-offers call Q() runs.
            if (Application.internetReachability == NetworkReachability.NotReachable)
                Game.AndroidWrappers.E(m_gApp.SharedState.Texts.A(DW.A(2218)));
            else
                Game.AndroidWrappers.Q();
        }

        protected void OnPremiumStartClicked(object sender, EventArgs e)
        {
            // Price check. With fewer diamonds than IM.A, the click sound plays and the triple
            // offer opens, and no currency changes.
            if (m_gApp.SharedState.PlayerDiamonds.cpm() < TS.SS.VP.KM.IM.A)
            {
                m_gApp.SoundPlayer.PlayOneShot(m_sndRadio);
                ShowTripleOffer(sender, e);
                return;
            }
            // On success, the price is taken, reported to AndroidWrappers and to the server as a
            // negative amount, and the start type is set before StartBattle.
            m_gApp.SharedState.PlayerDiamonds.D(TS.SS.VP.KM.IM.A);
            Game.AndroidWrappers.B(TS.SS.VP.KM.IM.A, (EW.A(14985) != 0));
            m_stgStage.Game.MainServerCommunications.A(DW.A(12131), DW.A(12148), DW.A(12159), DW.A(5613),
                                                       -(TS.SS.VP.KM.IM.A), DW.A(2194));
            m_gApp.SharedState.BattleStartType = (EBattleStartType) EW.A(14989);
            StartBattle();
        }

        protected void OnBoostedStartClicked(object sender, EventArgs e)
        {
            if (m_gApp.SharedState.PlayerDiamonds.cpm() < TS.SS.VP.KM.HM.A)
            {
                m_gApp.SoundPlayer.PlayOneShot(m_sndRadio);
                ShowTripleOffer(sender, e);
                return;
            }
            m_gApp.SharedState.PlayerDiamonds.D(TS.SS.VP.KM.HM.A);
            Game.AndroidWrappers.B(TS.SS.VP.KM.HM.A, (EW.A(14993) != 0));
            m_stgStage.Game.MainServerCommunications.A(DW.A(12131), DW.A(12148), DW.A(12168), DW.A(5613),
                                                       -(TS.SS.VP.KM.HM.A), DW.A(2194));
            m_gApp.SharedState.BattleStartType = (EBattleStartType) EW.A(14997);
            StartBattle();
        }

        public void OnNormalStartClicked(object sender, EventArgs e)
        {
            // The normal start has no price check and no cost. It only sets the start type.
            m_gApp.SharedState.BattleStartType = (EBattleStartType) EW.A(15001);
            StartBattle();
        }

        protected void StartBattle()
        {
            // Each spell that is both selected and charged is reported to the server with its gold
            // price as a negative amount. Spells with a price that does not pass the check in
            // OnSpellClicked never become charged, so they are skipped. The enumerator is disposed
            // in finally even if a call throws.
            var enumerator = m_wSelectSpells.Spells.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var spell = enumerator.Current;
                    if (spell.Selected && spell.Charged)
                    {
                        m_gApp.MainServerCommunications.A(DW.A(12131), DW.A(12181), DW.A(12194), spell.Name(),
                                                          -(spell.GoldPrice), DW.A(2185));
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            // GoOnRequested is raised only after every report has been sent.
            RaiseGoOnRequested();
            Game.AndroidWrappers.A(EW.A(15005) != 0);
        }

        protected void ShowLimitedOffer(object sender, EventArgs e)
        {
            m_ndrRoot.A(m_wLimitedOffer);
        }

        public void ShowTripleOffer(object sender, EventArgs e)
        {
            m_ndrRoot.A(m_wTripleOffer);
        }

        protected void OnSpellClicked(object sender, EventArgs e)
        {
            var args = e as FF.DF;
            var text = args.A();
            // The clicked text's Id is the index into the selection panel's Spells.
            var spell = m_wSelectSpells.Spells[text.Id];
            // A spell with upgrades opens the triple-upgrade window instead, and RefreshSlots is
            // not reached.
            if (spell.Upgrades != 0)
            {
                ShowTripleUpgradesSelect(spell);
                return;
            }
            // The three branches are deselect, not enough gold, and select. Deselecting pairs C
            // with subtracting from GoldSpentOnPowerups, and selecting pairs D with adding to it.
            // For example, with gold 250 and a price of 100, a select gives 150 and adds 100
            // spent, and a second click gives 250 back and subtracts 100 again. This holds only
            // when the price passes the constant check.
            if (spell.Selected)
            {
                spell.Selected = EW.A(15009) != 0;
                if (spell.GoldPrice > EW.A(15013))
                {
                    m_gApp.SharedState.PlayerGold.C(spell.GoldPrice);
                    Game.AndroidWrappers.A(spell.GoldPrice, (EW.A(15017) != 0));
                    m_gApp.SharedState.GoldSpentOnPowerups -= spell.GoldPrice;
                    spell.Charged = EW.A(15021) != 0;
                }
                m_gApp.SharedState.SelectedSpells.Remove(spell.Item);
            }
            else if (m_gApp.SharedState.PlayerGold.cpm() < spell.GoldPrice)
            {
                // With too little gold, the limited offer opens and the selection stays unchanged,
                // but the slots are still refreshed.
                ShowLimitedOffer(sender, e);
            }
            else
            {
                spell.Selected = EW.A(15025) != 0;
                if (spell.GoldPrice > EW.A(15029))
                {
                    m_gApp.SharedState.PlayerGold.D(spell.GoldPrice);
                    Game.AndroidWrappers.B(spell.GoldPrice, (EW.A(15033) != 0));
                    m_gApp.SharedState.GoldSpentOnPowerups += spell.GoldPrice;
                    spell.Charged = EW.A(15037) != 0;
                }
                m_gApp.SharedState.SelectedSpells.Add(spell.Item);
            }
            m_wSelectSpells.RefreshSlots();
        }

        protected void ShowTripleUpgradesSelect(DI spell)
        {
            m_wTripleUpgradesSelect.Show(spell);
            m_ndrRoot.A(m_wTripleUpgradesSelect);
        }

        protected void ShowGoldPurchasePanel(object sender, EventArgs e)
        {
            m_ndrRoot.A(m_ppGoldPurchasePanel);
        }

        protected void ShowDiamondsPurchasePanel(object sender, EventArgs e)
        {
            m_ndrRoot.A(m_ppDiamondsPurchasePanel);
        }

        protected void OnTripleUpgradeBought(object sender, EventArgs e)
        {
            var args = e as FF.DF;
            var text = args.A();
            var index = text.Id;
            var spell = m_wSelectSpells.Spells[index];
            // The spell's D value is both the diamond price and the amount reported.
            if (m_gApp.SharedState.PlayerDiamonds.cpm() >= spell.D)
            {
                m_gApp.SharedState.PlayerDiamonds.D(spell.D);
                Game.AndroidWrappers.B(spell.D, (EW.A(15041) != 0));
                m_gApp.MainServerCommunications.A(DW.A(12131), DW.A(9253), DW.A(12194), spell.Name(), -(spell.D),
                                                  DW.A(2194));
                // On purchase, the spell is unlocked, selected and added to SelectedSpells, just
                // as a paid select would add it.
                spell.Unlock();
                spell.Selected = EW.A(15045) != 0;
                m_gApp.SharedState.SelectedSpells.Add(spell.Item);
                // The item manager entry for the spell has its C flag set from a constant. Its
                // purchase date is set to now minus a TimeSpan built from constants (days, hours,
                // minutes, seconds). The window then closes with D.
                var item = m_gApp.SharedState.ItemManager.A(m_wSelectSpells.Spells[index].Item) as SI;
                ((SerialItemManagerEntry) item).C = EW.A(15049) != 0;
                item.PurchaseDate = (DateTime.Now - new TimeSpan(EW.A(15053), EW.A(15057), EW.A(15061), EW.A(15065)));
                m_ndrRoot.D();
                return;
            }
            // With too few diamonds, the triple offer opens with null EventArgs.
            ShowTripleOffer(this, null);
        }

        public void OnBack(object sender, EventArgs e)
        {
            if (m_bIsTouchBlocked)
            {
                return;
            }
            // With no current panel there is nothing to close, so NewOffersRequested is raised
            // instead.
            if (m_ndrRoot.Current == null)
            {
                RaiseNewOffersRequested();
                return;
            }
            // Leaving the main shop sets the bar's Flag from a constant, which re-enables
            // OnShopClicked, and calls the server's G().
            if (m_ndrRoot.Current == m_wStartShops)
            {
                m_wNewOffers.Flag = (EW.A(15069) != 0);
                m_gApp.MainServerCommunications.G();
            }
            m_ndrRoot.D();
        }

        public void Update(float deltaTime)
        {
            // After expiry, the special offers end and the bar's highlight is turned off. This is
            // skipped while either purchase panel is current, so an open panel keeps its offer
            // until it closes. The condition stays true afterwards, so the calls repeat on every
            // later frame.
            if ((m_dtDateOfExpiration < DateTime.Now) && (this.m_ndrRoot.Current != this.m_ppDiamondsPurchasePanel) &&
                (m_ndrRoot.Current != m_ppGoldPurchasePanel))
            {
                m_ppGoldPurchasePanel.EndSpecialOffer();
                m_ppDiamondsPurchasePanel.EndSpecialOffer();
                m_wNewOffers.DisableHighlight();
            }
            m_wSelectSpells.A(deltaTime);
            m_ppGoldPurchasePanel.A(deltaTime);
            m_ppDiamondsPurchasePanel.A(deltaTime);
            m_wStartShops.Update(deltaTime);
            m_wStartShopsNoOrder.Update(deltaTime);
            m_wStartShopsNoChaos.Update(deltaTime);
            m_wNewOffers.Update(deltaTime);
            m_wTripleOffer.A(deltaTime);
            m_wLimitedOffer.A(deltaTime);
            m_wTripleUpgradesSelect.A(deltaTime);
            m_wSure.A(deltaTime);
        }
    }
}
