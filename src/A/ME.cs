/*
 * ME builds and animates a bar that shows the player's gold and diamond totals during a Battle.
 * Each currency gets a background piece, a bar, an icon, a frame, two sparkle objects and an LE
 * counter, all taken from battle.Game.World and placed at offsets from one shared anchor. The
 * constructor creates every piece and registers the two frame-based WD icons with an FF menu whose
 * events come back to OnMenuEvent. Each Update runs UpdateLayout, UpdateLabels, UpdateState and
 * then PulseIcon, so later steps see the positions and menu state that earlier steps set in the
 * same frame.
 */
namespace A {
    using System;
    using UnityEngine;
    /// <summary>
    /// The class is sealed, so its protected members are reachable only from ME itself and its
    /// nested LE.
    /// </summary>
    public sealed class ME {
        protected Game game;
        protected Battle battle;
        protected FF menu;
        protected US goldPulseTimer;
        protected US diamondPulseTimer;
        /// <summary>
        /// pulseEnabled gates PulseIcon together with menu.get_B(); it starts from EW.A(11861),
        /// where any nonzero value counts as true.
        /// </summary>
        protected bool pulseEnabled;
        protected LE goldLabel;
        protected LE diamondLabel;
        protected TB background;
        protected TB goldBar;
        protected TB goldCoin;
        protected TB diamondBar;
        protected TB diamondGem;
        TB diamondFrame;
        TB goldFrame;
        /// <summary>
        /// stateFlag is only stored and returned through StateFlag; no method of ME reads it.
        /// </summary>
        protected bool stateFlag;
        protected WD goldIcon;
        protected WD diamondIcon;
        /// <summary>
        /// highlighted chooses between two frame textures in the constructor and, when the battle
        /// has no intro, decides whether UpdateSparkles animates or parks the sparkles.
        /// </summary>
        protected bool highlighted;
        protected SharedPanelsElements panels;
        protected US diamondSparkleTimerA;
        protected US goldSparkleTimerA;
        protected US diamondSparkleTimerB;
        protected US goldSparkleTimerB;
        protected TB diamondSparkleA;
        protected TB diamondSparkleB;
        protected TB goldSparkleA;
        protected TB goldSparkleB;
        protected US slideTimer;
        /// <summary>
        /// shown starts false, so the constructor's first UpdateLayout drives slideTimer through
        /// cne with SlideOutTime rather than C with SlideInTime.
        /// </summary>
        protected bool shown;
        protected float slideInTime;
        protected float slideOutTime;
        /// <summary>
        /// anchor is recomputed on every UpdateLayout, and every piece except the sparkles, coin
        /// and gem is placed at an offset from it.
        /// </summary>
        protected Vector2 anchor;
        public ME(Battle battle, CommonElements common, SharedPanelsElements sharedPanels, FastFont font, FastTexture
         fontTexture, bool isHighlighted, int depth) {
            goldPulseTimer = new US();
            diamondPulseTimer = new US();
            pulseEnabled = EW.A(11861) != 0;
            stateFlag = EW.A(11865) != 0;
            // The A sparkle timers start from a random value between two EW bounds, so separate ME
            // instances begin at different points; the B timers are then reseeded from
            // goldSparkleTimerA plus EW offsets.
            diamondSparkleTimerA = new US(UnityEngine.Random.Range(EW.cgr(11869), EW.cgr(11873)));
            goldSparkleTimerA = new US(UnityEngine.Random.Range(EW.cgr(11877), EW.cgr(11881)));
            diamondSparkleTimerB = new US();
            goldSparkleTimerB = new US();
            slideTimer = new US();
            // The slide durations are copied as floats when the bar is built; later changes reach
            // this instance only through SlideInTime and SlideOutTime.
            slideInTime = TS.SS.VL.OL.A;
            slideOutTime = TS.SS.VL.OL.C;
            diamondSparkleTimerB = new US(goldSparkleTimerA.get_A() + EW.cgr(11885));
            goldSparkleTimerB = new US(goldSparkleTimerA.get_A() + EW.cgr(11889));
            game = battle.Game;
            this.battle = battle;
            panels = sharedPanels;
            highlighted = isHighlighted;
            // add_A routes menu events to OnMenuEvent, and battle.add_E subscribes menu.A, so the
            // battle holds a reference to this menu for as long as that subscription stays.
            menu = new FF(battle.Game.Stylus, battle.Game.SoundPlayer);
            menu.add_A(new EventHandler(this.OnMenuEvent));
            battle.add_E(new EventHandler(menu.A));
            // Each piece follows the same pattern: it is taken from battle.Game.World.A.A(), given
            // a texture from an EW index, and given depth plus an EW offset.
            background = battle.Game.World.A.A();
            background.set_B(panels.m_texCurrencyBarPics[EW.A(11893)]);
            background.set_C(depth);
            background.set_B(Stage.ScreenWidth);
            background.set_C(EW.cgr(11897) * Stage.FixNoStretch);
            goldBar = battle.Game.World.A.A();
            goldBar.set_B(panels.m_texCurrencyBarPics[EW.A(11901)]);
            goldBar.D();
            goldBar.set_C(depth + EW.A(11905));
            goldCoin = battle.Game.World.A.A();
            goldCoin.set_B(common.m_texCurrency[EW.A(11909)]);
            goldCoin.D();
            goldCoin.set_C(depth + EW.A(11913));
            // The coin's get_D is multiplied by an EW factor here, and UpdateLayout reads get_D
            // back to place the coin, so this must happen before the first layout call.
            goldCoin.set_D(goldCoin.get_D() * EW.cgr(11917));
            // The label starts at the current PlayerGold.cpm(), and LE sets both fromValue and
            // toValue to that number, so nothing counts up on creation; the empty suffix leaves
            // only the number.
            goldLabel = new LE(battle.Game.World, font, fontTexture, depth + EW.A(11921), new Vector2(EW.cgr(11925) *
             Stage.FixX, EW.cgr(11929) * Stage.FixNoStretch), game.SharedState.PlayerGold.cpm(), TS.SS.QS.ER.W,
             string.Empty);
            goldFrame = battle.Game.World.A.A();
            // highlighted picks the frame texture here; ClearHighlight later swaps it for the
            // EW.A(11677) entry.
            goldFrame.set_B(panels.m_texCurrencyBarPics[!highlighted ? EW.A(11937) : EW.A(11933)]);
            goldFrame.D();
            goldFrame.set_C(depth + EW.A(11941));
            goldFrame.set_F(EW.cgr(11945));
            // goldIcon wraps goldFrame, but its Batch is built from goldBar's position and from
            // its size scaled by TS.SS.VL.EL.D and C, so the icon's region follows the bar, not
            // the frame.
            goldIcon = XD.A(goldFrame);
            goldIcon.get_A().Batch = new MB(((L)goldBar).get_B(), goldBar.Width * TS.SS.VL.EL.D, goldBar.Height * TS.SS.VL.EL.C);
            // Gold is registered with the menu before diamond.
            menu.A(goldIcon);
            diamondBar = battle.Game.World.A.A();
            diamondBar.set_B(panels.m_texCurrencyBarPics[EW.A(11949)]);
            diamondBar.D();
            diamondBar.set_C(depth + EW.A(11953));
            diamondGem = battle.Game.World.A.A();
            diamondGem.set_B(common.m_texCurrency[EW.A(11957)]);
            diamondGem.D();
            diamondGem.set_C(depth + EW.A(11961));
            diamondGem.set_D(diamondGem.get_D() * EW.cgr(11965));
            diamondLabel = new LE(battle.Game.World, font, fontTexture, depth + EW.A(11969), new Vector2(EW.cgr(11973) *
             Stage.FixX, EW.cgr(11977) * Stage.FixNoStretch), game.SharedState.PlayerDiamonds.cpm(), TS.SS.QS.ER.AB,
             string.Empty);
            diamondFrame = battle.Game.World.A.A();
            diamondFrame.set_B(panels.m_texCurrencyBarPics[!highlighted ? EW.A(11985) : EW.A(11981)]);
            diamondFrame.D();
            diamondFrame.set_C(depth + EW.A(11989));
            diamondFrame.set_F(EW.cgr(11993));
            diamondIcon = XD.A(diamondFrame);
            diamondIcon.get_A().Batch = new MB(((L)diamondBar).get_B(), diamondBar.Width * TS.SS.VL.EL.D, diamondBar.Height * TS.SS.VL.EL.C);
            menu.A(diamondIcon);
            goldSparkleA = battle.Game.World.A.A();
            goldSparkleA.set_B(panels.m_texCurrencyBarPics[EW.A(11997)]);
            goldSparkleA.D();
            goldSparkleA.set_C(depth + EW.A(12001));
            goldSparkleB = battle.Game.World.A.A();
            goldSparkleB.set_B(panels.m_texCurrencyBarPics[EW.A(12005)]);
            goldSparkleB.D();
            goldSparkleB.set_C(depth + EW.A(12009));
            diamondSparkleA = battle.Game.World.A.A();
            diamondSparkleA.set_B(panels.m_texCurrencyBarPics[EW.A(12013)]);
            diamondSparkleA.D();
            diamondSparkleA.set_C(depth + EW.A(12017));
            diamondSparkleB = battle.Game.World.A.A();
            diamondSparkleB.set_B(panels.m_texCurrencyBarPics[EW.A(12021)]);
            diamondSparkleB.D();
            diamondSparkleB.set_C(depth + EW.A(12025));
            // This call must come after every piece exists, because UpdateLayout positions all of
            // them and rebuilds both icon batches.
            UpdateLayout(EW.cgr(12029));
        }
        public FF Menu {
            get { return menu; }
        }
        public bool MenuEnabled {
            get { return menu.get_B(); }
            set { menu.set_B(value); }
        }
        public bool PulseEnabled {
            get { return pulseEnabled; }
            set { pulseEnabled = value; }
        }
        public LE GoldLabel {
            get { return goldLabel; }
            set { goldLabel = value; }
        }
        public LE DiamondLabel {
            get { return diamondLabel; }
            set { diamondLabel = value; }
        }
        public TB GoldBar {
            get { return goldBar; }
        }
        public TB DiamondBar {
            get { return diamondBar; }
        }
        public bool StateFlag {
            get { return stateFlag; }
            set { stateFlag = value; }
        }
        public WD GoldIcon {
            get { return goldIcon; }
            set { goldIcon = value; }
        }
        public WD DiamondIcon {
            get { return diamondIcon; }
            set { diamondIcon = value; }
        }
        public US SlideTimer {
            get { return slideTimer; }
            set { slideTimer = value; }
        }
        /// <summary>
        /// The setter also writes menu.set_B, but UpdateState overwrites that flag on every Update,
        /// so Shown lasts longer in its effect on slideTimer in UpdateLayout.
        /// </summary>
        public bool Shown {
            get { return shown; }
            set {
                shown = value;
                menu.set_B(value);
            }
        }
        public float SlideInTime {
            get { return slideInTime; }
            set { slideInTime = value; }
        }
        public float SlideOutTime {
            get { return slideOutTime; }
            set { slideOutTime = value; }
        }
        /// <summary>
        /// The gold and diamond icons under the names the menu uses.
        /// </summary>
        public WD A {
            get { return goldIcon; }
        }
        public WD B {
            get { return diamondIcon; }
        }
        /// <summary>
        /// Update and Shown under the names the buy panel calls them by.
        /// </summary>
        public void F(float deltaTime) {
            Update(deltaTime);
        }
        public void set_D(bool value) {
            Shown = value;
        }
        /// <summary>
        /// sender and e are ignored; any menu event simply calls menu.A() with no arguments.
        /// </summary>
        protected void OnMenuEvent(object sender, EventArgs e) {
            menu.A();
        }
        protected void UpdateLabels(float deltaTime) {
            goldLabel.Update(deltaTime, game.SharedState.PlayerGold.cpm());
            diamondLabel.Update(deltaTime, game.SharedState.PlayerDiamonds.cpm());
        }
        /// <summary>
        /// timer.cnd runs even while pulsing is off, so the phase keeps advancing. The scale is
        /// Lerp(base, maxScale, sin(t*k)^p): a pulse of 0 gives the EW base value and a pulse of 1
        /// gives maxScale. While the menu or PulseEnabled is off, the icon keeps whatever scale it
        /// last had.
        /// </summary>
        protected void PulseIcon(WD icon, float deltaTime, US timer, float period, float maxScale) {
            timer.cnd(deltaTime, period);
            if (menu.get_B() && PulseEnabled) {
                float pulse = Mathf.Pow(Mathf.Sin(timer.get_A() * EW.cgr(11657)), EW.cgr(11661));
                icon.A((WD.UD)EW.A(11665)).set_C(Mathf.Lerp(EW.cgr(11669)
                 , maxScale, pulse));
            }
        }
        /// <summary>
        /// The early return skips the texture swap when highlighted is already false; otherwise
        /// both frames switch textures and have C() called.
        /// </summary>
        public void ClearHighlight() {
            if (!highlighted) {
                return;
            }
            highlighted = EW.A(11673) != 0;
            goldFrame.set_B(panels.m_texCurrencyBarPics[EW.A(11677)]);
            goldFrame.C();
            diamondFrame.set_B(panels.m_texCurrencyBarPics[EW.A(11681)]);
            diamondFrame.C();
        }
        /// <summary>
        /// When timer.cnb(deltaTime) returns true, the sparkle gets a new random set_E between two
        /// EW bounds; every call, even without that event, sets set_F from timer.get_B() and set_D
        /// from an EW base plus timer.get_A().
        /// </summary>
        protected void AnimateSparkle(ref US timer, TB sparkle, float deltaTime) {
            if (timer.cnb(deltaTime)) {
                sparkle.set_E(UnityEngine.Random.Range(EW.cgr(11685), EW.cgr(11689)));
            }
            sparkle.set_F(timer.get_B());
            sparkle.set_D(EW.cgr(11693) + timer.get_A());
        }
        /// <summary>
        /// The inactive branch sets set_F on all four sparkles but does not advance their timers,
        /// so they resume from the same point when activity returns.
        /// </summary>
        public void UpdateSparkles(float deltaTime, bool active) {
            if (active) {
                AnimateSparkle(ref goldSparkleTimerA, goldSparkleA, deltaTime);
                AnimateSparkle(ref goldSparkleTimerB, goldSparkleB, deltaTime);
                AnimateSparkle(ref diamondSparkleTimerA, diamondSparkleA, deltaTime);
                AnimateSparkle(ref diamondSparkleTimerB, diamondSparkleB, deltaTime);
            } else {
                diamondSparkleA.set_F(EW.cgr(11697));
                diamondSparkleB.set_F(EW.cgr(11701));
                goldSparkleA.set_F(EW.cgr(11705));
                goldSparkleB.set_F(EW.cgr(11709));
            }
        }
        public void UpdateLayout(float deltaTime) {
            if (shown) {
                slideTimer.C(deltaTime, SlideInTime);
            } else {
                slideTimer.cne(deltaTime, SlideOutTime);
            }
            // progress is an EW constant minus slideTimer.get_B() raised to an EW power.
            // Vector2.Lerp clamps it to 0..1, so anchor always stays between the two positions;
            // for example, a progress of 0.5 puts it at their midpoint.
            float progress = EW.cgr(11713) - Mathf.Pow(slideTimer.get_B(), EW.cgr(11717));
            Vector2 hiddenPosition = new Vector2(EW.cgr(11721) * Stage.FixX, EW.cgr(11725) * Stage.FixNoStretch);
            Vector2 shownPosition = new Vector2(EW.cgr(11729) * Stage.FixX, EW.cgr(11733) * Stage.FixNoStretch);
            anchor = Vector2.Lerp(hiddenPosition, shownPosition, progress);
            background.set_B(anchor + new Vector2(EW.cgr(11737), EW.cgr(11741) * Stage.FixNoStretch));
            goldBar.set_B(anchor + new Vector2(EW.cgr(11745) * Stage.FixX, EW.cgr(11749) * Stage.FixNoStretch));
            // The coin's x position depends on its own scaled width and on goldBar's width, and it
            // reads goldBar's new position, so it must follow the goldBar.set_B call above.
            goldCoin.set_B(((L)goldBar).get_B() + new Vector2((goldCoin.Width * goldCoin.get_D() * EW.cgr(11753) - goldBar.Width) * EW.cgr(11757)
             + EW.cgr(11761) * Stage.FixX, EW.cgr(11765) * Stage.FixNoStretch));
            goldFrame.set_B(anchor + new Vector2(EW.cgr(11769) * Stage.FixX, EW.cgr(11773) * Stage.FixNoStretch));
            diamondBar.set_B(anchor + new Vector2(EW.cgr(11777) * Stage.FixX, EW.cgr(11781) * Stage.FixNoStretch));
            diamondGem.set_B(((L)diamondBar).get_B() + new Vector2((diamondGem.Width * diamondGem.get_D() * EW.cgr(11785) - diamondBar.Width) * EW.cgr(11789)
             + EW.cgr(11793) * Stage.FixX, EW.cgr(11797) * Stage.FixNoStretch));
            diamondFrame.set_B(anchor + new Vector2(EW.cgr(11801) * Stage.FixX, EW.cgr(11805) * Stage.FixNoStretch));
            // The sparkles copy the frames' positions, so they must follow the frame updates
            // above.
            goldSparkleA.set_B(((L)goldFrame).get_B());
            goldSparkleB.set_B(((L)goldFrame).get_B());
            diamondSparkleA.set_B(((L)diamondFrame).get_B());
            diamondSparkleB.set_B(((L)diamondFrame).get_B());
            goldLabel.Position = anchor + new Vector2(EW.cgr(11809) * Stage.FixX, EW.cgr(11813) * Stage.FixNoStretch);
            diamondLabel.Position = anchor + new Vector2(EW.cgr(11817) * Stage.FixX, EW.cgr(11821) * Stage.FixNoStretch);
            // Both batches are rebuilt from the bars' new positions, so the icon regions move with
            // the slide instead of staying where the constructor put them.
            goldIcon.get_A().Batch = new MB(((L)goldBar).get_B(), goldBar.Width * TS.SS.VL.EL.D, goldBar.Height * TS.SS.VL.EL.C);
            diamondIcon.get_A().Batch = new MB(((L)diamondBar).get_B(), diamondBar.Width * TS.SS.VL.EL.D, diamondBar.Height * TS.SS.VL.EL.C);
        }
        /// <summary>
        /// With a battle intro, menu state, icon D values and sparkle activity all come from fixed
        /// EW values. Without one, sparkles run only while highlighted. Either branch replaces the
        /// menu flag that Shown set.
        /// </summary>
        public void UpdateState(float deltaTime) {
            if (battle.HasBattleIntro) {
                menu.set_B(EW.A(11825) != 0);
                diamondIcon.D(EW.cgr(11829));
                goldIcon.D(EW.cgr(11833));
                UpdateSparkles(deltaTime, EW.A(11837) != 0);
            } else {
                menu.set_B(EW.A(11841) != 0);
                diamondIcon.D(EW.cgr(11845));
                goldIcon.D(EW.cgr(11849));
                UpdateSparkles(deltaTime, highlighted);
            }
        }
        /// <summary>
        /// PulseIcon must come after UpdateState, because it reads the menu.get_B() value that
        /// UpdateState set this frame. Both icons share the same maxScale but use their own timers
        /// and EW periods.
        /// </summary>
        public void Update(float deltaTime) {
            UpdateLayout(deltaTime);
            UpdateLabels(deltaTime);
            UpdateState(deltaTime);
            PulseIcon(goldIcon, deltaTime, goldPulseTimer, EW.cgr(11853), TS.SS.VL.EL.DL.CL.A);
            PulseIcon(diamondIcon, deltaTime, diamondPulseTimer, EW.cgr(11857), TS.SS.VL.EL.DL.CL.A);
        }
        public sealed class LE {
            protected string suffix;
            protected int fromValue;
            protected int toValue;
            protected US countTimer;
            protected Vector2 position;
            protected TextLabel text;
            /// <summary>
            /// Update is called at once with an EW delta, so the text and its position are valid
            /// before the owner's first Update.
            /// </summary>
            public LE(AC world, FastFont font, FastTexture fontTexture, int depth, Vector2 labelPosition, int value, Color color, string
             labelSuffix) {
                text = world.A.A();
                text.set_B(font);
                text.set_B(fontTexture);
                text.set_C(depth + EW.A(12057));
                text.set_B(color);
                text.set_D(EW.cgr(12061));
                fromValue = value;
                toValue = value;
                countTimer = new US(EW.cgr(12065));
                suffix = labelSuffix;
                position = labelPosition;
                Update(EW.cgr(12069), value);
            }
            public Vector2 Position {
                get { return position; }
                set { position = value; }
            }
            public TextLabel Text {
                get { return text; }
                set { text = value; }
            }
            /// <summary>
            /// The exponent changes with direction, one for a decrease or no change and another for
            /// an increase. TS.WJ.C then turns fromValue, toValue and progress into the number
            /// shown.
            /// </summary>
            public int CurrentValue() {
                float progress = EW.cgr(12033) - Mathf.Pow(countTimer.get_B(), toValue <= fromValue ? EW.cgr(12041) : EW.cgr
                 (12037));
                int value = TS.WJ.C(fromValue, toValue, progress);
                return value;
            }
            public bool IsCounting() {
                return countTimer.B() ? EW.A(12045) != 0 : EW.A(12049) != 0;
            }
            /// <summary>
            /// Only a new target restarts the count, and fromValue takes the old toValue rather
            /// than the number on screen. For example, if the label is counting 100 to 200, shows
            /// 150, and the target becomes 300, the count restarts from 200. countTimer is advanced
            /// on every call, not only after a change.
            /// </summary>
            protected void SetTarget(float deltaTime, int target) {
                if (target != toValue) {
                    fromValue = toValue;
                    toValue = target;
                    countTimer.set_A(EW.cgr(12049));
                }
                // Decreases and unchanged values use TS.SS.VL.EL.B as the duration; increases use
                // bog.
                float duration = toValue <= fromValue ? TS.SS.VL.EL.B : TS.SS.VL.EL.bog;
                countTimer.C(deltaTime, duration);
            }
            public void Update(float deltaTime, int target) {
                SetTarget(deltaTime, target);
                // The string is set, then G() runs, then Width is read, so the x offset is
                // computed after the new text is applied.
                text.set_B(CurrentValue().ToString() + suffix);
                text.G();
                // x is moved left by Width divided by an EW constant and multiplied by get_D, so
                // longer numbers start further left of position; y is used as given.
                text.set_B(new Vector2(position.x - text.Width / EW.cgr(12053) * text.get_D(), position.y));
            }
        }
    }
}
