/*
 * Builds three pieces of game UI. OptionsPanel creates three checkbox rows, a Facebook and a
 * Twitter button with two reward badges each, a picture and a reward label, and reads the login
 * state in its constructor. After that, every A(deltaTime) call places all of these relative to
 * the panel origin get_D(), and RefreshLoginState swaps the button textures and writes the static
 * offsets that this per-frame pass reads. ScreenMaskOverlay turns source images into screen-sized
 * mask textures in LoadMasks, creates a black background and an optional mask sprite in
 * Initialize, and cli pushes a computed strength onto whichever of the two is in use.
 * BattleMissionsPanel records which missions to track when it is built, and swaps their progress
 * pictures each time its B property is set to true.
 */
using A;

namespace A {
    /// <summary>
    /// Options dialog built on AF. The constructor creates every child element once,
    /// RefreshLoginState restyles the two login buttons, and A(deltaTime) repositions everything
    /// each frame from the panel origin.
    /// </summary>
    public sealed class OptionsPanel : AF {
        protected Game game;

        protected AC world;

        protected FF input;

        /// <summary>
        /// Holds the login and connected textures that RefreshLoginState swaps onto the two
        /// buttons.
        /// </summary>
        protected LoginPanelElements loginElements;

        protected FastFont font;

        protected FastTexture fontTexture;

        protected WD facebookButton;

        protected WD twitterButton;

        protected TB picture;

        /// <summary>
        /// Each checkbox row starts from the matching SharedState flag (NotificationsEnabled,
        /// MusicEnabled or SoundEnabled) and registers its own button with this panel's input.
        /// </summary>
        protected OptionsPanel.CheckboxOption notificationsOption;

        protected OptionsPanel.CheckboxOption musicOption;

        protected OptionsPanel.CheckboxOption soundOption;

        /// <summary>
        /// The constructor may widen acd to fit this label's width, and A sets its F value
        /// according to whether both services are logged in.
        /// </summary>
        protected TextLabel rewardText;

        /// <summary>
        /// Two badges per service. RefreshLoginState shows or hides each pair together, and A
        /// places them next to their button every frame.
        /// </summary>
        protected SD facebookReward1;

        protected SD facebookReward2;

        protected SD twitterReward1;

        protected SD twitterReward2;

        /// <summary>
        /// Login flags. The setters only store the value, so call RefreshLoginState afterwards to
        /// update textures, badges and offsets.
        /// </summary>
        protected bool twitterLoggedIn;

        protected bool facebookLoggedIn;

        /// <summary>
        /// Static, so shared by every OptionsPanel. RefreshLoginState writes these and A reads
        /// them, which means the latest refresh of any instance sets the button offsets for all
        /// instances.
        /// </summary>
        protected static UnityEngine.Vector2 facebookButtonOffset;

        protected static UnityEngine.Vector2 twitterButtonOffset;

        /// <summary>
        /// Vertical offset added to each badge's button position. It is chosen by side in the
        /// constructor and is static like the button offsets.
        /// </summary>
        protected static float rewardOffsetY;

        /// <summary>
        /// Order matters here. The input must exist before the checkbox rows and buttons register
        /// with it, and RefreshLoginState runs last because it touches the buttons and all four
        /// badges. Sizes and positions are constants multiplied by Stage.FixNoStretch, FixX or
        /// FixY, so the layout scales with the screen.
        /// </summary>
        public OptionsPanel(CampaignMap map, CommonElements common, LoginPanelElements login, FastFont titleFont, FastTexture titleFontTexture, FastFont font, FastTexture fontTexture, int depth) : base(map, common.m_texPanelBackground, EW.cgr(35081) * Stage.FixNoStretch, EW.cgr(35085) * Stage.FixNoStretch, common.m_texTitleBackground, titleFont, titleFontTexture, map.Game.SharedState.Texts.A(DW.A(23745)), common.m_texBtnX, depth) {
            this.game = map.Game;
            this.world = this.game.World;
            this.loginElements = login;
            ESide side = this.game.SharedState.Side;
            this.input = new FF(this.game.Stylus, this.game.SoundPlayer);
            // Any event raised by this panel's input goes to OnInputEvent, which calls back into
            // the input's parameterless A().
            this.input.add_A(new System.EventHandler(this.OnInputEvent));
            map.add_E(new System.EventHandler(this.input.A));
            this.font = font;
            this.fontTexture = fontTexture;
            // Row positions are offsets from the panel origin, not screen positions.
            // CheckboxOption.UpdatePosition adds get_D() to them every frame.
            UnityEngine.Vector2 notificationsPosition = new UnityEngine.Vector2(EW.cgr(35089) * Stage.FixNoStretch, EW.cgr(35093) * Stage.FixNoStretch);
            // Each child's depth is the panel depth plus its own constant, which fixes its
            // layering relative to the panel.
            this.notificationsOption = new OptionsPanel.CheckboxOption(this.world, this.input, map.m_texOptionsCheckbox, map.m_texOptionsCheck, map.FontSmall, map.m_texFontSmall, depth + EW.A(35097), notificationsPosition, map.Game.SharedState.Texts.A(DW.A(23760)), map.Game.SharedState.NotificationsEnabled);
            UnityEngine.Vector2 musicPosition = new UnityEngine.Vector2(EW.cgr(35101) * Stage.FixNoStretch, EW.cgr(35105) * Stage.FixNoStretch);
            this.musicOption = new OptionsPanel.CheckboxOption(this.world, this.input, map.m_texOptionsCheckbox, map.m_texOptionsCheck, map.FontSmall, map.m_texFontSmall, depth + EW.A(35109), musicPosition, map.Game.SharedState.Texts.A(DW.A(23787)), map.Game.SharedState.MusicEnabled);
            UnityEngine.Vector2 soundPosition = new UnityEngine.Vector2(EW.cgr(35113) * Stage.FixNoStretch, EW.cgr(35117) * Stage.FixNoStretch);
            this.soundOption = new OptionsPanel.CheckboxOption(this.world, this.input, map.m_texOptionsCheckbox, map.m_texOptionsCheck, map.FontSmall, map.m_texFontSmall, depth + EW.A(35121), soundPosition, map.Game.SharedState.Texts.A(DW.A(23798)), map.Game.SharedState.SoundEnabled);
            // The picture starts with the connected texture. RefreshLoginState, at the end of the
            // constructor, then sets whichever texture matches the actual login state.
            TB facebookPicture = this.world.get_A().A();
            facebookPicture.set_B(login.m_texConnectedFacebook);
            facebookPicture.D();
            facebookPicture.set_C(depth + EW.A(35125));
            // XD.A wraps the picture in a button, and that button is registered with the same
            // input as the checkbox buttons.
            this.facebookButton = XD.A((L)facebookPicture);
            this.input.A(this.facebookButton);
            TB twitterPicture = this.world.get_A().A();
            twitterPicture.set_B(login.m_texConnectedTwitter);
            twitterPicture.D();
            twitterPicture.set_C(depth + EW.A(35129));
            this.twitterButton = XD.A((L)twitterPicture);
            this.input.A(this.twitterButton);
            this.picture = this.world.get_A().A();
            this.picture.set_B(map.m_texOptionsPic);
            this.picture.D();
            this.picture.set_C(depth + EW.A(35133));
            this.rewardText = this.world.get_A().A();
            this.rewardText.set_B(font);
            this.rewardText.set_B(fontTexture);
            this.rewardText.set_B(map.Game.SharedState.Texts.A(DW.A(15352)));
            this.rewardText.G();
            this.rewardText.set_C(depth + EW.A(35137));
            this.rewardText.set_D(EW.cgr(35141));
            ((L)this.rewardText).set_B((int)side != EW.A(35145) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.DB);
            // If the label's drawn width (Width times get_D()) exceeds acd's width less a margin,
            // acd is widened to that drawn width plus a margin, so a longer text fits.
            if (this.rewardText.Width * this.rewardText.get_D() > this.acd.Width - EW.cgr(35149) * Stage.FixX) {
                this.acd.set_B(this.rewardText.Width * this.rewardText.get_D() + EW.cgr(35153) * Stage.FixX);
            }

            // Each of the four badges shows its own amount. The first two go with the Facebook
            // button and the last two with the Twitter button.
            int firstAmount = TS.SS.AK.C;
            int secondAmount = TS.SS.AK.D;
            int thirdAmount = TS.SS.AK.E;
            int fourthAmount = TS.SS.AK.F;
            // Badge colour depends on the player's side, like the reward label's colour; both
            // compare side with a constant.
            UnityEngine.Color color = (int)side != EW.A(35157) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.IB;
            // Each badge takes its currency icon from common.m_texCurrency at a constant index and
            // sits at its own depth offset.
            this.facebookReward1 = new SD(this.world, common.m_texCurrency[EW.A(35161)], font, fontTexture, color, firstAmount, depth + EW.A(35165));
            this.facebookReward2 = new SD(this.world, common.m_texCurrency[EW.A(35169)], font, fontTexture, color, secondAmount, depth + EW.A(35173));
            this.twitterReward1 = new SD(this.world, common.m_texCurrency[EW.A(35177)], font, fontTexture, color, thirdAmount, depth + EW.A(35181));
            this.twitterReward2 = new SD(this.world, common.m_texCurrency[EW.A(35185)], font, fontTexture, color, fourthAmount, depth + EW.A(35189));
            // All four badges get the same TS.SS.AK.bnw value on their A element.
            this.facebookReward1.get_A().set_D(TS.SS.AK.bnw);
            this.facebookReward2.get_A().set_D(TS.SS.AK.bnw);
            this.twitterReward1.get_A().set_D(TS.SS.AK.bnw);
            this.twitterReward2.get_A().set_D(TS.SS.AK.bnw);
            this.set_G(new UnityEngine.Vector2(Stage.ScreenWidth * EW.cgr(35193), EW.cgr(35197) * Stage.FixY));
            this.set_E(new UnityEngine.Vector2((float)(Stage.ScreenWidth / EW.A(35201)), EW.cgr(35205) * Stage.FixY));
            // rewardOffsetY is static and is reassigned on every construction, so the most
            // recently built panel decides it for all instances.
            OptionsPanel.rewardOffsetY = (int)side != EW.A(35209) ? EW.cgr(35217) * Stage.FixY : EW.cgr(35213) * Stage.FixY;
            // Login flags are read only once, here. Later changes have to go through the
            // properties followed by RefreshLoginState.
            this.facebookLoggedIn = this.game.MainServerCommunications.cnp();
            this.twitterLoggedIn = TwitterAndroid.isLoggedIn();
            this.RefreshLoginState();
        }

        public AC World {
            get {
                return this.world;
            }
        }

        public FF Input {
            get {
                return this.input;
            }
        }

        /// <summary>
        /// Setting B also passes the value the base stored on to the input, so after any set the
        /// input's B matches the panel's.
        /// </summary>
        public override bool B {
            get {
                return base.B;
            }
            set {
                base.B = value;
                this.input.set_B(base.B);
            }
        }

        public FastFont Font {
            get {
                return this.font;
            }
        }

        public FastTexture FontTexture {
            get {
                return this.fontTexture;
            }
        }

        public WD FacebookButton {
            get {
                return this.facebookButton;
            }
        }

        public WD TwitterButton {
            get {
                return this.twitterButton;
            }
        }

        public OptionsPanel.CheckboxOption NotificationsOption {
            get {
                return this.notificationsOption;
            }
        }

        public OptionsPanel.CheckboxOption MusicOption {
            get {
                return this.musicOption;
            }
        }

        public OptionsPanel.CheckboxOption SoundOption {
            get {
                return this.soundOption;
            }
        }

        public bool TwitterLoggedIn {
            get {
                return this.twitterLoggedIn;
            }
            set {
                this.twitterLoggedIn = value;
            }
        }

        public bool FacebookLoggedIn {
            get {
                return this.facebookLoggedIn;
            }
            set {
                this.facebookLoggedIn = value;
            }
        }

        protected void OnInputEvent(object sender, System.EventArgs e) {
            this.input.A();
        }

        public void RefreshLoginState() {
            // Parsed as loggedIn ? EW.A(34989) : (rewardedFlag == EW.A(34985) ? 1 : 0), then
            // tested for non-zero. Once the player is logged in, the constant alone decides;
            // otherwise the badges depend on whether SharedState records the reward as already
            // granted.
            bool showFacebookReward = (this.facebookLoggedIn ? EW.A(34989) : (this.game.SharedState.FacebookLoginRewarded ? 1 : 0) == EW.A(34985) ? 1 : 0) != 0;
            bool showTwitterReward = (this.twitterLoggedIn ? EW.A(34997) : (this.game.SharedState.TwitterLoginRewarded ? 1 : 0) == EW.A(34993) ? 1 : 0) != 0;
            TB facebookPicture = (object)this.facebookButton.get_A() as TB;
            // A logged-out service shows its login texture and a logged-in one its connected
            // texture. D() is re-run after each texture change, as everywhere else in this class.
            facebookPicture.set_B(!this.facebookLoggedIn ? this.loginElements.m_texLoginFacebook : this.loginElements.m_texConnectedFacebook);
            facebookPicture.D();
            // The button's A flag is true exactly when the login flag, taken as 0 or 1, equals a
            // constant.
            this.facebookButton.set_A((this.facebookLoggedIn ? 1 : 0) == EW.A(35001));
            this.facebookReward1.set_B(showFacebookReward);
            this.facebookReward2.set_B(showFacebookReward);
            TB twitterPicture = (object)this.twitterButton.get_A() as TB;
            twitterPicture.set_B(!this.twitterLoggedIn ? this.loginElements.m_texLoginTwitter : this.loginElements.m_texConnectedTwitter);
            twitterPicture.D();
            this.twitterReward1.set_B(showTwitterReward);
            this.twitterReward2.set_B(showTwitterReward);
            this.twitterButton.set_A((this.twitterLoggedIn ? 1 : 0) == EW.A(35005));
            // The two textures differ, so each login state has its own offset. A() reads these
            // statics on the next frame, which is when the new positions take effect.
            OptionsPanel.facebookButtonOffset = !this.facebookLoggedIn ? new UnityEngine.Vector2(EW.cgr(35017) * Stage.FixNoStretch, EW.cgr(35021) * Stage.FixNoStretch) : new UnityEngine.Vector2(EW.cgr(35009) * Stage.FixNoStretch, EW.cgr(35013) * Stage.FixNoStretch);
            OptionsPanel.twitterButtonOffset = !this.twitterLoggedIn ? new UnityEngine.Vector2(EW.cgr(35033) * Stage.FixNoStretch, EW.cgr(35037) * Stage.FixNoStretch) : new UnityEngine.Vector2(EW.cgr(35025) * Stage.FixNoStretch, EW.cgr(35029) * Stage.FixNoStretch);
        }

        /// <summary>
        /// Per-frame layout after the base update. Every child is placed from the panel origin
        /// get_D(), so moving the panel moves all of them.
        /// </summary>
        public override void A(float deltaTime) {
            base.A(deltaTime);
            // The label's F value takes one constant while either service is still logged out and
            // another once both are logged in.
            this.rewardText.set_F(!this.facebookLoggedIn || !this.twitterLoggedIn ? EW.A(35045) : EW.A(35041));
            ((L)this.picture).set_B(((AF)this).get_D() + new UnityEngine.Vector2(EW.cgr(35049) * Stage.FixNoStretch, EW.cgr(35053) * Stage.FixNoStretch));
            ((L)this.rewardText).set_B(((AF)this).get_D() + new UnityEngine.Vector2(EW.cgr(35057) * Stage.FixNoStretch, EW.cgr(35061) * Stage.FixNoStretch));
            // Buttons are positioned before the badges because the badges read the buttons' new
            // positions just below. Swapping the order would leave the badges one frame behind.
            this.facebookButton.get_A().set_B(((AF)this).get_D() + OptionsPanel.facebookButtonOffset);
            this.twitterButton.get_A().set_B(((AF)this).get_D() + OptionsPanel.twitterButtonOffset);
            // Each badge has its own constant x offset from its button, while all four share
            // rewardOffsetY as their y offset.
            this.facebookReward1.set_A(this.facebookButton.get_A().get_B() + new UnityEngine.Vector2(EW.cgr(35065) * Stage.FixNoStretch, OptionsPanel.rewardOffsetY));
            this.facebookReward2.set_A(this.facebookButton.get_A().get_B() + new UnityEngine.Vector2(EW.cgr(35069) * Stage.FixNoStretch, OptionsPanel.rewardOffsetY));
            this.twitterReward1.set_A(this.twitterButton.get_A().get_B() + new UnityEngine.Vector2(EW.cgr(35073) * Stage.FixNoStretch, OptionsPanel.rewardOffsetY));
            this.twitterReward2.set_A(this.twitterButton.get_A().get_B() + new UnityEngine.Vector2(EW.cgr(35077) * Stage.FixNoStretch, OptionsPanel.rewardOffsetY));
            this.notificationsOption.UpdatePosition(((AF)this).get_D());
            this.musicOption.UpdatePosition(((AF)this).get_D());
            this.soundOption.UpdatePosition(((AF)this).get_D());
        }

        /// <summary>
        /// One toggle row: a box sprite wrapped as the row's button, a check sprite that the
        /// Checked setter updates, and a text label, all placed from a stored offset relative to
        /// the panel.
        /// </summary>
        public sealed class CheckboxOption {
            protected TB box;

            protected TB check;

            protected TextLabel label;

            /// <summary>
            /// Offset from the panel origin. It is fixed at construction and applied in
            /// UpdatePosition.
            /// </summary>
            protected UnityEngine.Vector2 offset;

            protected WD button;

            /// <summary>
            /// Nothing in this class changes this value on its own; it changes only through the
            /// Checked setter.
            /// </summary>
            protected bool checkedState;

            public CheckboxOption(AC world, FF input, FastTexture boxTexture, FastTexture checkTexture, FastFont font, FastTexture fontTexture, int depth, UnityEngine.Vector2 offset, string text, bool isChecked) {
                this.box = world.get_A().A();
                this.box.set_B(boxTexture);
                this.box.D();
                this.box.set_C(depth);
                this.button = XD.C((L)this.box);
                input.A(this.button);
                this.check = world.get_A().A();
                this.check.set_B(checkTexture);
                this.check.D();
                this.check.set_C(depth + EW.A(35249));
                // This must come after check is created, because the setter writes to check. It
                // also seeds checkedState from isChecked.
                this.Checked = isChecked;
                this.label = world.get_A().A();
                this.label.set_B(font);
                this.label.set_B(fontTexture);
                this.label.set_B(text);
                this.label.G();
                this.label.set_C(depth + EW.A(35253));
                this.label.set_D(EW.cgr(35257));
                ((L)this.label).set_B(TS.SS.QS.ER.DB);
                this.offset = offset;
            }

            public WD Button {
                get {
                    return this.button;
                }
            }

            public bool Checked {
                get {
                    return this.checkedState;
                }
                set {
                    // The check sprite's F value is set to one constant when checked and another
                    // when not. The state field is written afterwards, and no event is raised.
                    this.check.set_F(!value ? EW.cgr(35225) : EW.cgr(35221));
                    this.checkedState = value;
                }
            }

            /// <summary>
            /// Places the box at origin plus offset, then places the check and the label relative
            /// to the box. The label's x offset also includes its own Width divided by a constant
            /// and multiplied by get_D(), so its anchor shifts with its drawn width.
            /// </summary>
            public void UpdatePosition(UnityEngine.Vector2 origin) {
                ((L)this.box).set_B(origin + this.offset);
                ((L)this.check).set_B(((L)this.box).get_B() + new UnityEngine.Vector2(EW.cgr(35229) * Stage.FixNoStretch, EW.cgr(35233) * Stage.FixNoStretch));
                ((L)this.label).set_B(((L)this.box).get_B() + new UnityEngine.Vector2(EW.cgr(35237) * Stage.FixNoStretch + this.label.Width / EW.cgr(35241) * this.label.get_D(), EW.cgr(35245) * Stage.FixNoStretch));
            }
        }
    }

    public sealed partial class ScreenMaskOverlay {
        /// <summary>
        /// One generated texture per MaskKind value from Mask0 upward. LoadMasks fills it, and
        /// Initialize and ShowMask read it.
        /// </summary>
        protected FastTexture[] masks;
        /// <summary>
        /// Supplies the value that ComputeFactor reads through get_A().
        /// </summary>
        protected EH source;
        /// <summary>
        /// Recomputed by UpdateActive. While it is false, cli applies zero strength.
        /// </summary>
        protected bool active;
        /// <summary>
        /// When set, UpdateActive decides from a constant alone and ignores the current mask.
        /// </summary>
        protected bool forced;
        protected ScreenMaskOverlay.MaskKind currentMask;
        /// <summary>
        /// Created only when Initialize is called with withMask true; otherwise it stays null.
        /// </summary>
        protected TB maskSprite;
        protected NB background;
        /// <summary>
        /// cli applies zero strength until this is set.
        /// </summary>
        protected US target;
        /// <summary>
        /// Multiplier in ComputeStrength.
        /// </summary>
        protected float intensity;
        /// <summary>
        /// Together with active and target, one of the three conditions for non-zero strength in
        /// cli.
        /// </summary>
        protected bool enabled;

        /// <summary>
        /// The array size, the starting mask kind, the intensity and the enabled flag all come from
        /// constants. active stays false until UpdateActive runs.
        /// </summary>
        public ScreenMaskOverlay() {
            this.masks = new FastTexture[EW.A(35577)];
            this.currentMask = (ScreenMaskOverlay.MaskKind)EW.A(35581);
            this.intensity = EW.cgr(35585);
            this.enabled = EW.A(35589) != 0;
        }

        public bool IsActive {
            get {
                return this.active;
            }
        }

        /// <summary>
        /// Parsed as forced ? EW.A(35269) : ((maskMatches ? 1 : 0) == EW.A(35265) ? 1 : 0), then
        /// tested for non-zero, where maskMatches compares CurrentMask with EW.A(35261). A forced
        /// overlay therefore takes its state from a constant, and an unforced one from whether one
        /// particular mask kind is shown. Only the Forced setter and ShowMask call this.
        /// </summary>
        protected void UpdateActive() {
            this.active = (this.forced ? EW.A(35269) : ((int)this.CurrentMask == EW.A(35261) ? 1 : 0) == EW.A(35265) ? 1 : 0) != 0;
        }

        public bool Forced {
            get {
                return this.forced;
            }
            set {
                this.forced = value;
                this.UpdateActive();
            }
        }

        public ScreenMaskOverlay.MaskKind CurrentMask {
            get {
                return this.currentMask;
            }
        }

        public NB Background {
            get {
                return this.background;
            }
        }

        public US Target {
            get {
                return this.target;
            }
            set {
                this.target = value;
            }
        }

        public float Intensity {
            get {
                return this.intensity;
            }
            set {
                this.intensity = value;
            }
        }

        public bool Enabled {
            get {
                return this.enabled;
            }
            set {
                this.enabled = value;
            }
        }

        /// <summary>
        /// Builds a texture the size of the screen divided by scale, fills it with fillColor, and
        /// copies the source image, resized nearest-neighbour, into the rectangle at position.
        /// Every pixel starts as fillColor and is written at most once, so the alpha test keeps a
        /// source pixel only where its alpha is lower than fillColor's and writes fillColor
        /// everywhere else.
        /// </summary>
        protected UnityEngine.Texture2D CreateMaskTexture(UnityEngine.Texture2D source, UnityEngine.Vector2 position, bool stretch, UnityEngine.Color32 fillColor) {
            int scale = EW.A(35273);
            // Size is the source size divided by scale, then scaled by FixX horizontally and by
            // FixY or FixNoStretch vertically depending on stretch. Position is divided by scale,
            // but the size is not divided a second time.
            UnityEngine.Vector2 size = new UnityEngine.Vector2((float)(((UnityEngine.Texture)source).width / scale), (float)(((UnityEngine.Texture)source).height / scale));
            size = stretch ? new UnityEngine.Vector2(size.x * Stage.FixX, size.y * Stage.FixY) : new UnityEngine.Vector2(size.x * Stage.FixX, size.y * Stage.FixNoStretch);
            UnityEngine.Rect rect = new UnityEngine.Rect(position.x / scale, position.y / scale, size.x, size.y);
            // The last argument is Texture2D's mip-chain flag.
            UnityEngine.Texture2D result = new UnityEngine.Texture2D(Stage.ScreenWidth / scale, Stage.ScreenHeight / scale, (UnityEngine.TextureFormat)EW.A(35277), EW.A(35281) != 0);
            UnityEngine.Color32[] pixels = result.GetPixels32();
            UnityEngine.Color32[] sourcePixels = source.GetPixels32();
            int count, i;
            for (count = pixels.Length, i = EW.A(35285); i < count; i += EW.A(35289)) {
                pixels[i] = fillColor;
            }

            // Clamps the target rectangle to the texture, rounding inward. The loops below include
            // bottom and right, so those two bounds are limited by the result's height and width.
            int top = UnityEngine.Mathf.CeilToInt(UnityEngine.Mathf.Max(EW.cgr(35293), rect.yMin));
            int bottom = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Min((float)(((UnityEngine.Texture)result).height - EW.A(35297)), rect.yMax));
            int left = UnityEngine.Mathf.CeilToInt(UnityEngine.Mathf.Max(EW.cgr(35301), rect.xMin));
            int right = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Min((float)(((UnityEngine.Texture)result).width - EW.A(35305)), rect.xMax));
            int width = right - left;
            int height = bottom - top;
            int rowStride = ((UnityEngine.Texture)result).width;
            int lastRow = ((UnityEngine.Texture)result).height - EW.A(35309);
            // Source rows are measured from the rectangle's bottom edge. Unity pixel arrays start
            // at the bottom row while top counts down from the screen's top, so the screen-top row
            // maps to the highest source row.
            int sourceTop = (int)UnityEngine.Mathf.Clamp((rect.height - (top - rect.yMin)) / rect.height * ((UnityEngine.Texture)source).height, EW.cgr(35313), (float)(((UnityEngine.Texture)source).height - EW.A(35317)));
            int sourceBottom = (int)UnityEngine.Mathf.Clamp((rect.height - (bottom - rect.yMin)) / rect.height * ((UnityEngine.Texture)source).height, EW.cgr(35321), (float)(((UnityEngine.Texture)source).height - EW.A(35325)));
            int sourceHeight = sourceBottom - sourceTop;
            // Horizontal source bounds are the clipped rectangle's edges taken as a proportion
            // across the source width and clamped to valid columns.
            int sourceLeft = (int)UnityEngine.Mathf.Clamp((left - rect.xMin) / rect.width * ((UnityEngine.Texture)source).width, EW.cgr(35329), (float)(((UnityEngine.Texture)source).width - EW.A(35333)));
            int sourceRight = (int)UnityEngine.Mathf.Clamp((right - rect.xMin) / rect.width * ((UnityEngine.Texture)source).width, EW.cgr(35337), (float)(((UnityEngine.Texture)source).width - EW.A(35341)));
            // Rows are flipped with lastRow - row when indexing pixels, matching the flipped
            // source rows above.
            for (int row = top; row <= bottom; row += EW.A(35357)) {
                int target = (lastRow - row) * rowStride + left;
                // The source row is chosen by the row's integer proportion of the clipped height.
                int sourceRowStart = (sourceTop + sourceHeight * (row - top) / height) * ((UnityEngine.Texture)source).width;
                int sourceStart = sourceRowStart + sourceLeft;
                int sourceEnd = sourceRowStart + sourceRight;
                int sourceWidth = sourceEnd - sourceStart;
                for (int column = EW.A(35345); column <= width; column += EW.A(35353)) {
                    // Nearest-neighbour column. With sourceStart 0, sourceWidth 63 and width 127,
                    // column 127 reads index 63, and column 64 reads 63*64/127 = 31 after integer
                    // division.
                    int sourceIndex = sourceStart + sourceWidth * column / width;
                    ref UnityEngine.Color32 pixel = ref pixels[target];
                    pixel = sourcePixels[sourceIndex].a >= pixels[target].a ? fillColor : sourcePixels[sourceIndex];
                    target += EW.A(35349);
                }
            }

            // Apply sends the pixel changes to the GPU; without it the texture would not show
            // them.
            result.SetPixels32(pixels);
            result.Apply();
            return result;
        }

        /// <summary>
        /// Generates masks[i] for each kind in the loop's range, each with its own screen position
        /// and stretch flag. sources is indexed by the same i, so it must hold at least as many
        /// images as the loop visits.
        /// </summary>
        public void LoadMasks(UnityEngine.Texture2D[] sources) {
            UnityEngine.Vector2 position = UnityEngine.Vector2.zero;
            // The fill colour and the default stretch flag come from constants and are shared by
            // every mask.
            UnityEngine.Color32 fillColor = new UnityEngine.Color32((byte)EW.A(35361), (byte)EW.A(35365), (byte)EW.A(35369), (byte)EW.A(35373));
            bool stretch = EW.A(35377) != 0;
            for (int i = EW.A(35381); i < EW.A(35509); i += EW.A(35505)) {
                switch ((ScreenMaskOverlay.MaskKind)i) {
                    case ScreenMaskOverlay.MaskKind.Mask0: {
                        position = new UnityEngine.Vector2(EW.cgr(35385), EW.cgr(35389));
                        stretch = EW.A(35393) != 0;
                        break;
                    }
                    case ScreenMaskOverlay.MaskKind.Mask1: {
                        position = new UnityEngine.Vector2(EW.cgr(35397), EW.cgr(35401));
                        stretch = EW.A(35405) != 0;
                        break;
                    }
                    case ScreenMaskOverlay.MaskKind.Mask2: {
                        position = new UnityEngine.Vector2(EW.cgr(35409), EW.cgr(35413));
                        stretch = EW.A(35417) != 0;
                        break;
                    }
                    case ScreenMaskOverlay.MaskKind.Mask3: {
                        position = new UnityEngine.Vector2(EW.cgr(35421), EW.cgr(35425));
                        stretch = EW.A(35429) != 0;
                        break;
                    }
                    case ScreenMaskOverlay.MaskKind.Mask4: {
                        position = new UnityEngine.Vector2(EW.cgr(35433), EW.cgr(35437));
                        stretch = EW.A(35441) != 0;
                        break;
                    }
                    case ScreenMaskOverlay.MaskKind.Mask5: {
                        position = new UnityEngine.Vector2(EW.cgr(35445), EW.cgr(35449));
                        stretch = EW.A(35453) != 0;
                        break;
                    }
                    case ScreenMaskOverlay.MaskKind.Mask6: {
                        position = new UnityEngine.Vector2(EW.cgr(35457), EW.cgr(35461));
                        stretch = EW.A(35465) != 0;
                        break;
                    }
                    case ScreenMaskOverlay.MaskKind.Mask7: {
                        position = new UnityEngine.Vector2(EW.cgr(35469), EW.cgr(35473));
                        stretch = EW.A(35477) != 0;
                        break;
                    }
                    case ScreenMaskOverlay.MaskKind.Mask8: {
                        position = new UnityEngine.Vector2(EW.cgr(35481), EW.cgr(35485));
                        stretch = EW.A(35489) != 0;
                        break;
                    }
                    case ScreenMaskOverlay.MaskKind.Mask9: {
                        position = new UnityEngine.Vector2(EW.cgr(35493), EW.cgr(35497));
                        stretch = EW.A(35501) != 0;
                        break;
                    }
                }

                // Scales position the same way CreateMaskTexture scales size, so the rectangle and
                // its position use matching factors.
                position = stretch ? new UnityEngine.Vector2(position.x * Stage.FixX, position.y * Stage.FixY) : new UnityEngine.Vector2(position.x * Stage.FixX, position.y * Stage.FixNoStretch);
                this.masks[i] = new FastTexture(this.CreateMaskTexture(sources[i], position, stretch, fillColor));
            }
        }

        /// <summary>
        /// Creates a black full-screen background at depth and, when withMask is true, a mask
        /// sprite at the same depth; both start with an F value taken from constants. With a mask,
        /// LoadMasks has to run first, because the sprite's initial texture is read from masks.
        /// </summary>
        public void Initialize(AC world, EH source, bool withMask, int depth) {
            this.source = source;
            this.background = world.get_A().A();
            this.background.set_B(UnityEngine.Color.black);
            this.background.H();
            this.background.set_C(depth);
            this.background.set_F(EW.cgr(35513));
            if (withMask) {
                this.maskSprite = world.get_A().A();
                this.maskSprite.set_B(this.masks[EW.A(35517)]);
                this.maskSprite.H();
                ((L)this.maskSprite).set_B(new UnityEngine.Vector2((float)(Stage.ScreenWidth / EW.A(35521)), (float)(Stage.ScreenHeight / EW.A(35525))));
                this.maskSprite.set_C(depth);
                this.maskSprite.set_F(EW.cgr(35529));
            }
        }

        /// <summary>
        /// Records the mask, sets the sprite's texture, recomputes active and reapplies the
        /// strength through cli. Kinds whose value is below the EW.A(35533) threshold get a null
        /// texture instead of an array slot. This requires a mask sprite, that is, Initialize
        /// called with withMask true.
        /// </summary>
        public void ShowMask(ScreenMaskOverlay.MaskKind mask) {
            this.currentMask = mask;
            int index = (int)mask;
            FastTexture texture = index < EW.A(35533) ? null : this.masks[index];
            this.maskSprite.set_B(texture);
            this.UpdateActive();
            this.cli();
        }

        /// <summary>
        /// Applies the strength while the overlay is active and enabled: to the mask sprite when a
        /// mask is shown, else to the plain background. Before the battle gives it a target there
        /// is no strength.
        /// </summary>
        public void cli() {
            // Zero unless active, enabled and a set target all hold.
            float strength = this.active && this.enabled && this.target != null ? this.ComputeStrength() : 0f;
            // A sprite with no texture, after HideMask or a below-threshold kind in ShowMask,
            // counts as unmasked.
            bool masked = this.maskSprite != null && this.maskSprite.get_B() != null;
            // Exactly one of the background and the mask sprite receives the strength and the
            // other receives zero, so the two layers never stack.
            this.background.set_F(masked ? 0f : strength);
            if (this.maskSprite != null) {
                this.maskSprite.set_F(masked ? strength : 0f);
            }
        }

        /// <summary>
        /// Clears the sprite's texture and resets currentMask to a constant kind. It does not call
        /// UpdateActive or cli, so active and the applied strengths keep their values until one of
        /// those runs.
        /// </summary>
        public void HideMask() {
            this.currentMask = (ScreenMaskOverlay.MaskKind)EW.A(35537);
            this.maskSprite.set_B(null);
        }

        /// <summary>
        /// The falloff is a constant minus target.get_B() raised to a constant power. Its product
        /// with ComputeFactor and Intensity is the strength that cli applies.
        /// </summary>
        protected float ComputeStrength() {
            float falloff = EW.cgr(35541) - UnityEngine.Mathf.Pow(this.target.get_B(), EW.cgr(35545));
            float strength = this.ComputeFactor() * falloff * this.Intensity;
            return strength;
        }

        /// <summary>
        /// Adds TS.SS.NK.H to the source's get_A() value and divides the sum by a constant.
        /// </summary>
        protected float ComputeFactor() {
            float value = this.source.get_A();
            return (TS.SS.NK.H + value) / EW.cgr(35549);
        }
        /// <summary>
        /// Hidden and None are negative and have no slot in masks. Mask0 onward double as indices
        /// into masks and into the sources array that LoadMasks receives.
        /// </summary>
        public enum MaskKind {
            Hidden = -2,
            None = -1,
            Mask0 = 0,
            Mask1 = 1,
            Mask2 = 2,
            Mask3 = 3,
            Mask4 = 4,
            Mask5 = 5,
            Mask6 = 6,
            Mask7 = 7,
            Mask8 = 8,
            Mask9 = 9,
            Mask10 = 10
        }
    }
    /// <summary>
    /// Battle missions panel built on XE. It records which missions to track when it is built and
    /// refreshes their progress pictures whenever B is set to true.
    /// </summary>
    public sealed class BattleMissionsPanel : XE {
        protected Battle battle;
        protected int missionCount;
        /// <summary>
        /// One entry per mission in MissionStatus order, so index i matches mission i and the
        /// base's element i.
        /// </summary>
        protected System.Collections.Generic.List<bool> trackedMissions;
        protected FastTexture[] progressTextures;

        /// <summary>
        /// LoadMissions runs last, so missionCount and trackedMissions exist before any later set
        /// of B calls UpdateProgress.
        /// </summary>
        public BattleMissionsPanel(Battle battle, MissionsPanelElements missionsElements, CommonElements common, FastFont titleFont, FastTexture titleFontTexture, FastFont font, FastTexture fontTexture, FastTexture iconTexture, int depth) : base(battle, common.m_texPanelBackground, common.m_texTitleBackground, missionsElements.m_texMissionsPanelPics, titleFont, titleFontTexture, font, fontTexture, iconTexture, (SH.RH)EW.A(35625), depth) {
            this.battle = battle;
            this.progressTextures = missionsElements.m_texMissionProgressPics;
            base.C(ref abu, (QU)EW.A(35629));
            base.C(ref abt, (QU)EW.A(35633));
            this.set_E(new UnityEngine.Vector2((float)(Stage.ScreenWidth / EW.A(35637)), EW.cgr(35641) * Stage.FixY));
            this.set_G(new UnityEngine.Vector2((float)(Stage.ScreenWidth / EW.A(35645)), EW.cgr(35649) * Stage.FixY));
            this.set_D(TS.SS.VP.MP.A);
            this.set_E(TS.SS.VP.MP.B);
            this.cin();
            this.LoadMissions();
        }

        /// <summary>
        /// Only a true value triggers a refresh; setting B to false just passes through to the
        /// base.
        /// </summary>
        public override bool B {
            get {
                return base.B;
            }
            set {
                base.B = value;
                if (base.B) {
                    this.UpdateProgress();
                }
            }
        }

        /// <summary>
        /// Takes a snapshot: the count and the tracked flags are read once, so a mission whose flag
        /// changes later is not re-evaluated. A mission is tracked when its get_A() flag, taken as
        /// 0 or 1, equals a constant.
        /// </summary>
        protected void LoadMissions() {
            this.missionCount = this.battle.MissionStatus.A();
            this.trackedMissions = new System.Collections.Generic.List<bool>(this.missionCount);
            for (int i = EW.A(35593); i < this.missionCount; i += EW.A(35601)) {
                QH mission = this.battle.MissionStatus.A(i);
                bool tracked = (mission.get_A() ? 1 : 0) == EW.A(35597);
                this.trackedMissions.Add(tracked);
            }
        }

        /// <summary>
        /// States A and D each have their own picture; every other state falls back to a third
        /// slot.
        /// </summary>
        protected FastTexture GetProgressTexture(UH.TH state) {
            UH.TH current = state;
            switch (current) {
                case UH.TH.A: {
                    return this.progressTextures[EW.A(35605)];
                }

                case UH.TH.D: {
                    return this.progressTextures[EW.A(35609)];
                }
                default: {
                    return this.progressTextures[EW.A(35613)];
                }
            }
        }

        /// <summary>
        /// For each tracked mission, asks MissionStatus.clf(i) for its state, puts the matching
        /// picture on element i of base.get_C().get_A(), then re-runs D() on it. That list must
        /// have at least missionCount entries.
        /// </summary>
        protected void UpdateProgress() {
            for (int i = EW.A(35617); i < this.missionCount; i += EW.A(35621)) {
                if (this.trackedMissions[i]) {
                    UH.TH state = this.battle.MissionStatus.clf(i);
                    base.get_C().get_A()[i].set_B(this.GetProgressTexture(state));
                    base.get_C().get_A()[i].D();
                }
            }
        }
    }
}
