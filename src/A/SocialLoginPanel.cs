/*
 * Builds a panel with four icon and label pairs (pic, diamond, shield, smile), a footer label, and
 * facebook and twitter buttons that each have two reward displays, and lays all of them out again
 * on every frame. The constructor creates and styles every element. It widens acd when shieldLabel
 * does not fit and records the resulting contentShiftX, reads both login states and then calls
 * RefreshLoginState. RefreshLoginState swaps the button textures, shows or hides the rewards and
 * picks the static button offsets. A(deltaTime) positions everything from the panel's get_D()
 * using those offsets and contentShiftX, then advances the close timer that D starts. The button
 * offsets and rewardOffsetY are static, so every instance shares them.
 */
namespace A
{
    using UnityEngine;

    public sealed class SocialLoginPanel : AF
    {
        protected Game game;
        protected AC world;
        protected FF buttonGroup;
        protected LoginPanelElements elements;
        protected FastFont font;
        protected FastTexture fontTexture;
        protected WD facebookButton;
        protected WD twitterButton;
        protected TB picIcon;
        protected TB diamondIcon;
        protected TB shieldIcon;
        protected TB smileIcon;
        protected TextLabel picLabel;
        protected TextLabel diamondLabel;
        protected TextLabel shieldLabel;
        protected TextLabel smileLabel;
        protected TextLabel footerLabel;
        protected SD facebookReward1;
        protected SD facebookReward2;
        protected SD twitterReward1;
        protected SD twitterReward2;
        /// <summary>
        /// The setters on the two login properties below do not call RefreshLoginState, so
        /// textures, rewards and offsets follow a changed flag only once RefreshLoginState runs.
        /// </summary>
        protected bool twitterLoggedIn;
        protected bool facebookLoggedIn;
        protected WD activeButton;
        /// <summary>
        /// Counts seconds only while timerRunning is set; A compares it with TS.SS.AK.bnx on every
        /// frame.
        /// </summary>
        protected float timer;
        protected bool timerRunning;
        /// <summary>
        /// Static: each constructor overwrites it based on side, and A of every live panel reads
        /// the latest value.
        /// </summary>
        protected static float rewardOffsetY;
        /// <summary>
        /// Stays 0 unless the constructor widens acd; A adds it to the x of all four icons and of
        /// picLabel.
        /// </summary>
        protected float contentShiftX;

        public SocialLoginPanel(Stage stage, CommonElements common, LoginPanelElements panelElements, FastFont titleFont, FastTexture titleFontTexture, FastFont labelFont, FastTexture labelFontTexture, int depth) :
            base(stage, common.m_texPanelBackground, EW.cgr(30177) *
            Stage.FixNoStretch, EW.cgr(30181) *
            Stage.FixNoStretch, common.m_texTitleBackground, titleFont, titleFontTexture, stage.Game.SharedState.Texts.A(DW.A(15219)),
            common.m_texBtnX, depth)
        {
            // Cached so the rest of the constructor and RefreshLoginState can reach shared state,
            // stylus, sound player and server communications without going through stage.
            game = stage.Game;
            world = game.World;
            elements = panelElements;
            ESide side = game.SharedState.Side;
            buttonGroup = new FF(game.Stylus, game.SoundPlayer);
            // OnButtonGroupEvent reacts to buttonGroup's event by calling buttonGroup.A().
            buttonGroup.add_A(new System.EventHandler(this.OnButtonGroupEvent));
            // Forwards the stage's E event to buttonGroup.A, so buttonGroup receives stage events
            // without this panel relaying them.
            stage.add_E(new System.EventHandler(buttonGroup.A));
            font = labelFont;
            fontTexture = labelFontTexture;
            // Starts with the connected texture; the RefreshLoginState call at the end of the
            // constructor swaps it to the login texture when facebookLoggedIn is false.
            TB facebookIcon = world.get_A().A();
            facebookIcon.set_B(panelElements.m_texConnectedFacebook);
            facebookIcon.D();
            // Every element's set_C gets depth plus its own EW.A offset, so all layering moves
            // together with the depth argument.
            facebookIcon.set_C(depth + EW.A(30185));
            facebookButton = XD.A((L) facebookIcon);
            buttonGroup.A(facebookButton);
            TB twitterIcon = world.get_A().A();
            twitterIcon.set_B(panelElements.m_texConnectedTwitter);
            twitterIcon.D();
            twitterIcon.set_C(depth + EW.A(30189));
            twitterButton = XD.A((L) twitterIcon);
            buttonGroup.A(twitterButton);
            picIcon = world.get_A().A();
            picIcon.set_B(panelElements.m_texPic);
            picIcon.D();
            picIcon.set_C(depth + EW.A(30193));
            // Every label gets the label font and texture, a localized text from Texts, its own
            // depth and a set_D value. Its colour is JB unless side equals the compared constant,
            // in which case it is DB.
            picLabel = world.get_A().A();
            picLabel.set_B(labelFont);
            picLabel.set_B(labelFontTexture);
            picLabel.set_B(stage.Game.SharedState.Texts.A(DW.A(15246)));
            picLabel.G();
            picLabel.set_C(depth + EW.A(30197));
            picLabel.set_D(EW.cgr(30201));
            ((L) picLabel).set_B((int) side != EW.A(30205) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.DB);
            diamondIcon = world.get_A().A();
            diamondIcon.set_B(panelElements.m_texDiamond);
            diamondIcon.D();
            diamondIcon.set_C(depth + EW.A(30209));
            diamondLabel = world.get_A().A();
            diamondLabel.set_B(labelFont);
            diamondLabel.set_B(labelFontTexture);
            diamondLabel.set_B(stage.Game.SharedState.Texts.A(DW.A(15263)));
            diamondLabel.G();
            diamondLabel.set_C(depth + EW.A(30213));
            diamondLabel.set_D(EW.cgr(30217));
            ((L) diamondLabel).set_B((int) side != EW.A(30221) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.DB);
            shieldIcon = world.get_A().A();
            shieldIcon.set_B(panelElements.m_texShield);
            shieldIcon.D();
            shieldIcon.set_C(depth + EW.A(30225));
            shieldLabel = world.get_A().A();
            shieldLabel.set_B(labelFont);
            shieldLabel.set_B(labelFontTexture);
            shieldLabel.set_B(stage.Game.SharedState.Texts.A(DW.A(15278)));
            shieldLabel.G();
            shieldLabel.set_C(depth + EW.A(30229));
            shieldLabel.set_D(EW.cgr(30233));
            ((L) shieldLabel).set_B((int) side != EW.A(30237) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.DB);

            // Only shieldLabel's scaled width (Width times get_D()) plus a FixX-scaled margin is
            // checked against acd.Width. When it is too wide, acd is resized to fit it.
            if ((EW.cgr(30241) * Stage.FixX) +
                (((L) shieldLabel).Width * shieldLabel.get_D()) >
                acd.Width)
            {
                contentShiftX = acd.Width;
                acd.set_B(((L) shieldLabel).Width * shieldLabel.get_D() + (EW.cgr(30245) *
                    Stage.FixX));
                // The old width is kept so the width change can be turned into a shift. For
                // example, if acd.Width was 400 and becomes 480, contentShiftX is -80 divided by
                // EW.cgr(30249).
                contentShiftX = (contentShiftX - acd.Width) /
                    EW.cgr(30249);
            }

            smileIcon = world.get_A().A();
            smileIcon.set_B(panelElements.m_texSmile);
            smileIcon.D();
            smileIcon.set_C(depth + EW.A(30253));
            smileLabel = world.get_A().A();
            smileLabel.set_B(labelFont);
            smileLabel.set_B(labelFontTexture);
            smileLabel.set_B(stage.Game.SharedState.Texts.A(DW.A(15311)));
            smileLabel.G();
            smileLabel.set_C(depth + EW.A(30257));
            smileLabel.set_D(EW.cgr(30261));
            ((L) smileLabel).set_B((int) side != EW.A(30265) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.DB);
            footerLabel = world.get_A().A();
            footerLabel.set_B(labelFont);
            footerLabel.set_B(labelFontTexture);
            footerLabel.set_B(stage.Game.SharedState.Texts.A(DW.A(15352)));
            footerLabel.G();
            footerLabel.set_C(depth + EW.A(30269));
            footerLabel.set_D(EW.cgr(30273));
            ((L) footerLabel).set_B((int) side != EW.A(30277) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.DB);
            // The four reward amounts come from TS.SS.AK.C to F: two for facebook and two for
            // twitter.
            int facebookAmount1 = TS.SS.AK.C;
            int facebookAmount2 = TS.SS.AK.D;
            int twitterAmount1 = TS.SS.AK.E;
            int twitterAmount2 = TS.SS.AK.F;
            // Unlike the labels, the reward colour falls back to IB instead of DB on the compared
            // side.
            Color rewardColor = (int) side != EW.A(30281) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.IB;
            // Each SD takes a currency texture picked by index, the shared label font, the amount
            // and its own depth offset.
            facebookReward1 = new SD(world, common.m_texCurrency[EW.A(30285)], labelFont, labelFontTexture, rewardColor, facebookAmount1, depth + EW.A(30289));
            facebookReward2 = new SD(world, common.m_texCurrency[EW.A(30293)], labelFont, labelFontTexture, rewardColor, facebookAmount2, depth + EW.A(30297));
            twitterReward1 = new SD(world, common.m_texCurrency[EW.A(30301)], labelFont, labelFontTexture, rewardColor, twitterAmount1, depth + EW.A(30305));
            twitterReward2 = new SD(world, common.m_texCurrency[EW.A(30309)], labelFont, labelFontTexture, rewardColor, twitterAmount2, depth + EW.A(30313));
            // All four reward displays get the same TS.SS.AK.bnw value through set_D on their
            // get_A().
            facebookReward1.get_A().set_D(TS.SS.AK.bnw);
            facebookReward2.get_A().set_D(TS.SS.AK.bnw);
            twitterReward1.get_A().set_D(TS.SS.AK.bnw);
            twitterReward2.get_A().set_D(TS.SS.AK.bnw);
            set_G(new Vector2(Stage.ScreenWidth * EW.cgr(30317), EW.cgr(30321) *
                Stage.FixY));
            base.set_E(new Vector2(Stage.ScreenWidth / EW.A(30325), EW.cgr(30329) *
                Stage.FixY));
            // The vertical gap between each button and its rewards depends on side, scaled by
            // FixY.
            rewardOffsetY = (int) side != EW.A(30333) ? EW.cgr(30341) *
                Stage.FixY : EW.cgr(30337) *
                Stage.FixY;
            // Facebook state comes from the server communications object and twitter state from
            // TwitterAndroid.
            facebookLoggedIn = game.MainServerCommunications.cnp();
            twitterLoggedIn = TwitterAndroid.isLoggedIn();
            // Has to come after the buttons and all four SD objects exist, because
            // RefreshLoginState calls methods on them and would throw on a null field.
            this.RefreshLoginState();
        }

        /// <summary>
        /// These initial values only last until the first RefreshLoginState call, which every
        /// constructor makes and which reassigns both offsets.
        /// </summary>
        protected static Vector2 facebookButtonOffset = new Vector2(EW.cgr(30345) *
            Stage.FixNoStretch, EW.cgr(30349) *
            Stage.FixNoStretch);

        protected static Vector2 twitterButtonOffset = new Vector2(EW.cgr(30353) *
            Stage.FixNoStretch, EW.cgr(30357) *
            Stage.FixNoStretch);

        public AC World
        {
            get { return world; }
        }

        public FF ButtonGroup
        {
            get { return buttonGroup; }
        }

        /// <summary>
        /// After setting base.B, the setter reads base.B back and passes that value to buttonGroup,
        /// so the group follows whatever the base getter reports.
        /// </summary>
        public override bool B
        {
            get { return base.B; }

            set
            {
                base.B = value;
                buttonGroup.set_B(base.B);
            }
        }

        /// <summary>
        /// Starts the close timer: A closes the panel (through the corner button) once it reaches
        /// TS.SS.AK.bnx.
        /// </summary>
        public void D()
        {
            timerRunning = true;
        }

        public FastFont Font
        {
            get { return font; }
        }

        public FastTexture FontTexture
        {
            get { return fontTexture; }
        }

        public WD FacebookButton
        {
            get { return facebookButton; }
        }

        public WD TwitterButton
        {
            get { return twitterButton; }
        }

        public bool TwitterLoggedIn
        {
            get { return twitterLoggedIn; }
            set { twitterLoggedIn = value; }
        }

        public bool FacebookLoggedIn
        {
            get { return facebookLoggedIn; }
            set { facebookLoggedIn = value; }
        }

        public WD ActiveButton
        {
            get { return activeButton; }
            set { activeButton = value; }
        }

        protected void OnButtonGroupEvent(object sender, System.EventArgs e)
        {
            buttonGroup.A();
        }

        public void RefreshLoginState()
        {
            // The conditional binds looser than ==. When logged in, the result is EW.A(30009) !=
            // 0. Otherwise the rewarded flag, as 0 or 1, is compared with EW.A(30005). The twitter
            // line follows the same pattern.
            bool showFacebookReward = (facebookLoggedIn ? EW.A(30009) : (game.SharedState.FacebookLoginRewarded ? 1 : 0) == EW.A(30005) ? 1 : 0) != 0;
            bool showTwitterReward = (twitterLoggedIn ? EW.A(30017) : (game.SharedState.TwitterLoginRewarded ? 1 : 0) == EW.A(30013) ? 1 : 0) != 0;
            TB facebookIcon = facebookButton.get_A() as TB;
            // Picks the login texture when not logged in and the connected texture otherwise. As
            // in the constructor, each texture change is followed by D().
            facebookIcon.set_B(!facebookLoggedIn ? elements.m_texLoginFacebook : elements.m_texConnectedFacebook);
            facebookIcon.D();
            // The login flag, as 0 or 1, is compared with a constant before being passed to set_A.
            facebookButton.set_A((facebookLoggedIn ? 1 : 0) == EW.A(30021));
            facebookReward1.set_B(showFacebookReward);
            facebookReward2.set_B(showFacebookReward);
            TB twitterIcon = twitterButton.get_A() as TB;
            twitterIcon.set_B(!twitterLoggedIn ? elements.m_texLoginTwitter : elements.m_texConnectedTwitter);
            twitterIcon.D();
            twitterReward1.set_B(showTwitterReward);
            twitterReward2.set_B(showTwitterReward);
            twitterButton.set_A((twitterLoggedIn ? 1 : 0) == EW.A(30025));
            // Reassigns the static offsets for each login state; A reads them on every frame, so
            // the new positions apply from the next A call.
            facebookButtonOffset = !facebookLoggedIn ? new Vector2(EW.cgr(30037) * Stage.FixNoStretch, EW.cgr(30041) *
                Stage.FixNoStretch) : new Vector2(EW.cgr(30029) * Stage.FixNoStretch, EW.cgr(30033) *
                Stage.FixNoStretch);
            twitterButtonOffset = !twitterLoggedIn ? new Vector2(EW.cgr(30053) * Stage.FixNoStretch, EW.cgr(30057) *
                Stage.FixNoStretch) : new Vector2(EW.cgr(30045) * Stage.FixNoStretch, EW.cgr(30049) *
                Stage.FixNoStretch);
        }

        public override void A(float deltaTime)
        {
            // The base update runs first. Each element is then placed from the panel's get_D().
            // The diamond, shield and smile labels are offset from their own icon's get_B(), so
            // they inherit contentShiftX. picLabel adds contentShiftX directly, and footerLabel
            // ignores it. Each label's x also adds its Width times get_D() divided by a constant.
            base.A(deltaTime);
            ((L) picIcon).set_B(((AF) this).get_D() + new Vector2(EW.cgr(30065) *
                Stage.FixNoStretch + contentShiftX, EW.cgr(30069) * Stage.FixNoStretch));
            ((L) picLabel).set_B(((AF) this).get_D() + new Vector2(EW.cgr(30073) *
                Stage.FixNoStretch + ((L) picLabel).Width *
                picLabel.get_D() / EW.cgr(30077) + contentShiftX, EW.cgr(30081) * Stage.FixNoStretch));
            ((L) diamondIcon).set_B(((AF) this).get_D() + new Vector2(EW.cgr(30085) *
                Stage.FixNoStretch + contentShiftX, EW.cgr(30089) * Stage.FixNoStretch));
            ((L) diamondLabel).set_B(((L) diamondIcon).get_B() + new Vector2(EW.cgr(30093) *
                Stage.FixNoStretch + ((L) diamondLabel).Width *
                diamondLabel.get_D() / EW.cgr(30097), EW.cgr(30101) * Stage.FixNoStretch));
            ((L) shieldIcon).set_B(((AF) this).get_D() + new Vector2(EW.cgr(30105) *
                Stage.FixNoStretch + contentShiftX, EW.cgr(30109) * Stage.FixNoStretch));
            ((L) shieldLabel).set_B(((L) shieldIcon).get_B() + new Vector2(EW.cgr(30113) *
                Stage.FixNoStretch + ((L) shieldLabel).Width *
                shieldLabel.get_D() / EW.cgr(30117), EW.cgr(30121) * Stage.FixNoStretch));
            ((L) smileIcon).set_B(((AF) this).get_D() + new Vector2(EW.cgr(30125) *
                Stage.FixNoStretch + contentShiftX, EW.cgr(30129) * Stage.FixNoStretch));
            ((L) smileLabel).set_B(((L) smileIcon).get_B() + new Vector2(EW.cgr(30133) *
                Stage.FixNoStretch + ((L) smileLabel).Width *
                smileLabel.get_D() / EW.cgr(30137), EW.cgr(30141) * Stage.FixNoStretch));
            ((L) footerLabel).set_B(((AF) this).get_D() + new Vector2(EW.cgr(30145) *
                Stage.FixNoStretch, EW.cgr(30149) * Stage.FixNoStretch));
            // Each button is moved with cih to the panel's get_D() plus its current static offset,
            // then C() is called.
            facebookButton.cih(((AF) this).get_D() + facebookButtonOffset);
            facebookButton.C();
            twitterButton.cih(((AF) this).get_D() + twitterButtonOffset);
            twitterButton.C();
            // The rewards read each button's get_A().get_B() after cih and C have run this frame,
            // at a fixed x offset and the shared rewardOffsetY.
            facebookReward1.set_A(facebookButton.get_A().get_B() + new Vector2(EW.cgr(30153) *
                Stage.FixNoStretch, rewardOffsetY));
            facebookReward2.set_A(facebookButton.get_A().get_B() + new Vector2(EW.cgr(30157) *
                Stage.FixNoStretch, rewardOffsetY));
            twitterReward1.set_A(twitterButton.get_A().get_B() + new Vector2(EW.cgr(30161) *
                Stage.FixNoStretch, rewardOffsetY));
            twitterReward2.set_A(twitterButton.get_A().get_B() + new Vector2(EW.cgr(30165) *
                Stage.FixNoStretch, rewardOffsetY));
            // The timer grows only after D has set timerRunning.
            if (timerRunning)
            {
                timer += deltaTime;
            }

            // The check runs even while the timer is stopped, but timer changes only while it
            // runs, so it fires once the accumulated time reaches TS.SS.AK.bnx.
            if (timer >= TS.SS.AK.bnx)
            {
                ach.A();
                // After ach.A() runs, both timerRunning and timer are reassigned so the threshold
                // is not reached again on the next frame unless the timer runs again.
                timerRunning = EW.A(30169) != 0;
                timer = EW.cgr(30173);
            }
        }
    }
}
