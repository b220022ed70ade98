/*
 * Runs a battle intro as a small state machine over FH, stepped by A(float) on each update.
 * A(Battle, AC, int) stores the battle and layer, and B() then builds a fade overlay, loading
 * image and logo and starts the entry fade. When that fade ends, F() either hands control to the
 * battle GUI via G() or shows a play button through C(). A click, or the mission panel's tween
 * finishing, starts the exit fade through A(object, EventArgs). When that fade completes, the
 * finished event fires and every sprite is given back to the layer.
 */
using System;
using UnityEngine;
namespace A {
    public sealed class GH {
        public enum FH {
            A,
            B,
            C,
            D,
            E,
            F
        }
        protected GH.FH state;
        protected Battle battle;
        protected AC layer;
        protected FF buttonInput;
        protected US fadeTimer;
        protected US logoTimer = new US(EW.cgr(30001));
        protected TB playButton;
        protected WD buttonWidget;
        protected L fadeOverlay;
        protected L loadingImage;
        protected TB logo;
        protected int baseDepth;
        private EventHandler finishedHandler;
        public GH() {
        }

        /// <summary>
        /// add_A and remove_A manage the finished event, which A() raises at the end of the exit
        /// fade.
        /// </summary>
        public void add_A(EventHandler a) {
            finishedHandler += a;
        }

        public void remove_A(EventHandler a) {
            finishedHandler -= a;
        }

        public GH.FH get_A() {
            return state;
        }
        public void set_A(GH.FH a) {
            state = a;
        }

        public void A() {
            // Invoking a null delegate throws, hence the check; the sender is this and the args
            // are null.
            if (finishedHandler != null) {
                finishedHandler.Invoke(this, null);
            }
        }

        /// <summary>
        /// Must run before B(), C() and A(float), since it creates fadeTimer and buttonInput and
        /// takes the play button from the layer.
        /// </summary>
        public void A(Battle a, AC b, int g) {
            baseDepth = g;
            battle = a;
            layer = b;
            state = (GH.FH)EW.A(29861);
            fadeTimer = new US();
            playButton = layer.get_A().A();
            playButton.set_B(battle.m_texBtnPlay);
            buttonInput = new FF(battle.Game.Stylus, battle.Game.SoundPlayer);
        }
        public void B() {
            // The overlay, loading image and logo all come from the layer's get_A() provider and
            // are returned in D() or when the exit fade ends.
            fadeOverlay = (NB)layer.get_A().A();
            fadeOverlay.H();
            fadeOverlay.set_C(baseDepth);
            (fadeOverlay as NB).set_B((battle.Game.SharedState.Side != (ESide)EW.A(29865) ? TS.SS.CQ.AQ.B : TS.SS.CQ.AQ.C));
            fadeOverlay.set_F(EW.cgr(29869));
            loadingImage = (TB)layer.get_A().A();
            (loadingImage as TB).set_B(battle.m_texLoading);
            (loadingImage as TB).H();
            loadingImage.set_B(new UnityEngine.Vector2((float)(Stage.ScreenWidth / EW.A(29873)), (float)(Stage.ScreenHeight / EW.A(29877))));
            // Depths are offsets from the baseDepth passed to A(Battle, AC, int).
            loadingImage.set_C(baseDepth + EW.A(29881));
            loadingImage.set_F(EW.cgr(29885));
            logo = TS.XJ.A(layer, battle.m_texBattleTowersLogo, battle.Game.SharedState.Side, EW.cgr(29889), baseDepth + EW.A(29893));
            state = (GH.FH)EW.A(29897);
            fadeTimer.set_A(EW.cgr(29901));
            // One update runs at once with an EW.cgr step, so the new state is applied without
            // waiting for the next update.
            this.A(EW.cgr(29905));
        }
        public void C() {
            // The button's x and right edge scale with Stage.FixX; only its y depends on the side.
            float buttonX = EW.cgr(29909) * Stage.FixX;
            float buttonRight = buttonX + EW.cgr(29913) * Stage.FixX;
            playButton.D();
            if (battle.Game.SharedState.Side == (ESide)EW.A(29917)) {
                (playButton as L).set_B(new UnityEngine.Vector2(buttonX, EW.cgr(29921) * Stage.FixY));
            }
            else {
                (playButton as L).set_B(new UnityEngine.Vector2(buttonX, EW.cgr(29925) * Stage.FixY));
            }
            playButton.set_C(baseDepth + EW.A(29929));
            buttonWidget = XD.A(playButton as L);
            // A click calls A(object, EventArgs), which starts the exit fade.
            buttonWidget.add_A(new System.EventHandler(A));
            buttonWidget.A((WD.UD)EW.A(29933)).set_A(buttonRight);
            buttonWidget.set_B((TS.SS.QS.YQ.XQ.E));
            (this.buttonInput).A();
            (buttonInput).A(buttonWidget);
            (buttonInput).A(this, new Stage.UV(EW.cgr(29937)));
        }
        /// <summary>
        /// Unregisters the widget from input before returning the button and logo; the null check
        /// on playButton in A(float) depends on the field being cleared here.
        /// </summary>
        protected void D() {
            (buttonInput).B(buttonWidget);
            buttonWidget = null;
            (layer.get_A()).A(playButton);
            playButton = null;
            (layer.get_A()).A(logo);
            logo = null;
        }
        public void E() {
            (buttonInput).C(buttonWidget);
        }
        /// <summary>
        /// Also reached from state case 2 once the mission panel tween reports cna(); it plays the
        /// click sound, switches state and resets fadeTimer.
        /// </summary>
        public void A(object a, EventArgs b) {
            (battle.Game.SoundPlayer).PlayOneShot(battle.m_sndMenuClick);
            state = (GH.FH)EW.A(29941);
            fadeTimer.set_A(EW.cgr(29945));
            (battle).P();
            battle.BattleGUI.get_A().set_A(EW.cgr(29949));
        }
        /// <summary>
        /// Runs when the entry fade completes: it sets ItemManager.asd, then battle.col() picks
        /// between the battle GUI and showing the play button.
        /// </summary>
        protected void F() {
            state = (GH.FH)EW.A(29953);
            ItemManager.asd = (EMarketplaceItem)EW.A(29957);
            if (battle.col()) {
                state = (GH.FH)EW.A(29961);
                this.G();
            }
            else {
                this.C();
            }
        }
        protected void G() {
            logo.set_F(EW.cgr(29965));
            battle.BattleGUI.B();
            battle.BattleGUI.get_A().set_B(EW.A(29969) != 0);
        }
        public void A(float a) {
            GH.FH current = state;
            // Cases are offsets from EW.A(29973), so case 4 is the state four above it; any state
            // outside 0..4 does nothing.
            switch ((int)current - EW.A(29973)) {
                case 0:
                    fadeTimer.C(a, TS.SS.VP.MP.A);
                    fadeOverlay.set_F(fadeTimer.get_A());
                    if (fadeTimer.B()) {
                        this.F();
                    }
                    break;
                case 4: {
                    fadeTimer.C(a, TS.SS.VP.MP.B);
                    fadeOverlay.set_F(fadeTimer.get_B());
                    float progress = fadeTimer.get_B();
                    // Exit-fade progress is split in two: the overlay ramps over the first
                    // overlayShare, and the loading image ramps over the rest. With shares of 0.75
                    // and 0.25, progress 0.5 gives an overlay alpha of about 0.67, and 0.875 gives
                    // a loading alpha of 0.5.
                    float loadingShare = TS.SS.CQ.BQ.A;
                    float overlayShare = EW.cgr(29977) - loadingShare;
                    if (progress > overlayShare) {
                        fadeOverlay.set_F(EW.cgr(29981));
                        loadingImage.set_F((progress - overlayShare) / loadingShare);
                    }
                    else {
                        fadeOverlay.set_F(progress / overlayShare);
                        loadingImage.set_F(EW.cgr(29985));
                    }
                    // The logo copies the loading image's alpha only once logoTimer reports done;
                    // before that it gets a fixed EW.cgr value.
                    logo.set_F(!logoTimer.B() ? EW.cgr(29989) : loadingImage.get_F());
                    // BattleGUI.get_A() may be null here, so it is checked before being faded with
                    // the loading image.
                    if (battle.BattleGUI.get_A() != null) {
                        battle.BattleGUI.get_A().D(loadingImage.get_F());
                    }
                    buttonInput.A(this, new Stage.UV(a));
                    if (playButton != null) {
                        // Multiplies the current alpha on every update, so the button fades faster
                        // than the timer alone.
                        playButton.set_F(playButton.get_F() * fadeTimer.get_B());
                    }
                    // The finished event fires before D() and the release of the overlay and
                    // image, so handlers run while the sprites still exist.
                    if (fadeTimer.B()) {
                        state = (GH.FH)EW.A(29993);
                        this.A();
                        this.D();
                        (layer.get_A()).A(fadeOverlay as NB);
                        fadeOverlay = null;
                        (layer.get_A()).A(loadingImage as TB);
                        loadingImage = null;
                    }
                    break;
                }
                case 1:
                    logoTimer.cne(a, EW.cgr(29997));
                    logo.set_F(logoTimer.get_A());
                    break;
                case 2:
                    // Waits for the mission panel's tween to report cna(), then takes the same
                    // path as a button click.
                    if (((AF)battle.BattleGUI.MissionPanel).Tween.cna()) {
                        this.A(this, null);
                    }
                    break;
                case 3:
                    buttonInput.A(this, new Stage.UV(a));
                    break;
            }
        }
    }
}
