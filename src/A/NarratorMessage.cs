/*
 * Shows one narrator message in a battle. A portrait, a text box and a text block are built by
 * Show, plus a skip prompt built once in the constructor, and are then animated by Update. Show
 * builds content only while isShowing is false, so a message has to be taken down by FadeOut or
 * Hide before another can replace it. Update then advances messageTimer while the portrait and box
 * bounce in, then advances pageTimer, and reads dismiss input once inputDelayTimer allows it. Set
 * TextColour and any position override before Show, and call Show before Update, because Update
 * uses the portrait, box and text block that Show creates.
 */
using UnityEngine;

namespace A
{
    /// <summary>
    /// Generic house for Cutscene, Test and Tutorial events that enable the Battle to
    /// display particular text messages.
    /// </summary>
    public sealed class NarratorMessage
    {
        // Gets and sets
        public bool CanDismiss { get { return canDismiss; } set { canDismiss = value; } }
        public bool IsActive { get { return isActive; } set { isActive = value; } }
        public bool Option1 { get { return option1; } set { option1 = value; } }
        public bool Option2 { get { return option2; } set { option2 = value; } }
        public bool Option3 { get { return option3; } set { option3 = value; } }
        public bool Option4 { get { return option4; } set { option4 = value; } }
        public bool Option5 { get { return option5; } set { option5 = value; } }
        public bool Option6 { get { return option6; } set { option6 = value; } }
        public bool Option7 { get { return option7; } set { option7 = value; } }
        public string Message { get { return message; } set { message = value; } }
        public FastFont Font { get { return font; } set { font = value; } }
        /// <summary>
        /// Read by Show only, and only while not already showing. A zero vector means no override,
        /// so an override at the exact origin is ignored.
        /// </summary>
        public Vector2 NarratorPositionOverride { get { return narratorPositionOverride; } set { narratorPositionOverride = value; } }
        public ESide Side { get { return side; } set { side = value; } }
        public bool IsShowing { get { return isShowing; } set { isShowing = value; } }
        public bool ShowPortrait { get { return showPortrait; } set { showPortrait = value; } }
        public US MessageTimer { get { return messageTimer; } set { messageTimer = value; } }
        /// <summary>
        /// There is no setter. SetPageDuration, ResetPageDuration and ResetTimers restart this
        /// timer instead.
        /// </summary>
        public US PageTimer { get { return pageTimer; } }
        /// <summary>
        /// Read by Show and passed to ApplyTextColour. Its integer value also indexes
        /// m_texNarrators, so the enum order must match that array.
        /// </summary>
        public TU TextColour { get { return textColour; } set { textColour = value; } }

        // Fields
        protected bool option7;
        /// <summary>
        /// Holds the previous frame's press state, so that a held press dismisses only once.
        /// </summary>
        protected bool wasPressed;
        /// <summary>
        /// Saved by ShowSkipPrompt and read back by RestoreSkipPrompt.
        /// </summary>
        protected bool skipPromptWasVisible;
        protected bool canDismiss;
        protected bool isActive;
        protected bool option1;
        protected bool option2;
        protected bool option3;
        protected bool option4;
        protected bool option5;
        protected bool option6;
        protected Battle battle;
        protected TutorialElements tutorialElements;
        protected AC atlasRenderer;
        protected FF battleSystem;
        protected string message;
        /// <summary>
        /// Set in Show. Counts of 1 to 4 pick the matching text box texture.
        /// </summary>
        protected int lineCount;
        protected FastFont font;
        protected FastTexture fontTexture;
        protected TB portrait;
        protected TB textBox;
        protected T textBlock;
        protected TextNode skipPrompt;
        protected Vector2 textBoxPosition;
        protected Vector2 narratorPosition;
        protected Vector2 narratorPositionOverride;
        /// <summary>
        /// Written into the input's A field before the press check in Update.
        /// </summary>
        protected Rect dismissArea;
        protected float textBoxWidth;

        protected bool isShowing;
        protected bool showPortrait;
        protected US portraitTimer;
        protected US textBoxTimer;
        protected US pulseTimer;
        protected US messageTimer;
        protected US pageTimer;
        protected US inputDelayTimer;
        protected ESide side;
        protected float messageDuration;
        protected float pageDuration;
        protected bool resetInputDelay;
        protected TU textColour;
        protected AudioClip sound;
        protected int depth;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="atlasRenderer">AtlasRenderer.</param>
        /// <param name="battle">Battle.</param>
        /// <param name="battleSystem">FF BattleSystem.</param>
        /// <param name="sound">AudioClip for playing once we can display this message.</param>
        /// <param name="side">ESide enum.</param>
        /// <param name="depth">this's depth in the 2D Atlas/Layer system.</param>
        public NarratorMessage(AC atlasRenderer, Battle battle, FF battleSystem, AudioClip sound, ESide side, int depth)
        {
            // Messages start active. FadeOut, ResetTimers and the skip prompt pulse all require
            // isActive to be true.
            isActive = true;
            narratorPositionOverride = Vector2.zero;
            dismissArea = new Rect();

            this.showPortrait = true;
            portraitTimer = new US();
            textBoxTimer = new US();
            pulseTimer = new US();
            messageTimer = new US(10);
            pageTimer = new US(8);
            inputDelayTimer = new US();
            textColour = TU.A;

            this.atlasRenderer = atlasRenderer;
            this.battle = battle;
            // Cached once here, so this reads the battle's TutorialElements as they are at
            // construction.
            tutorialElements = this.battle.TutorialElements;
            this.battleSystem = battleSystem;
            this.side = side;

            font = this.battle.FontSmall;
            fontTexture = this.battle.m_texFontSmall;

            this.depth = depth;
            this.sound = sound;

            skipPrompt = atlasRenderer.A.A();
            skipPrompt.Font = font;
            skipPrompt.FontTexture = fontTexture;
            skipPrompt.Text = this.battle.Game.SharedState.Texts.A(8715);
            // The skip prompt sits at depth plus 5, above the text box (plus 3), the text block
            // (plus 2) and the portrait (depth).
            skipPrompt.set_C(this.depth + 5);

            // For example, with ScreenHeight 720 and DK.B at 0.1 the offset is 81. The prompt's y
            // is then 639, and on a 1280-wide screen its x is about 1152.
            float offset = Stage.ScreenHeight * TS.SS.NK.DK.B / 0.888889f;
            skipPrompt.set_B(new Vector2(Stage.ScreenWidth / 1.11111f, Stage.ScreenHeight - offset));
            // The size is measured from the text assigned above, so the text must be set before
            // this call.
            skipPrompt.UpdateSizeWithTextNoStretch();
            skipPrompt.set_F(1f);
        }

        // Sets up resources and flags dependent upon this.TextColour.
        public void ApplyTextColour(TU colour)
        {
            TU selected = colour;

            // Values C and E give the same position and width, and so do F and G. Any other value
            // leaves the previous position and width in place.
            switch (selected)
            {
                case TU.A:
                    narratorPosition = TS.SS.NK.HK.A;
                    textBoxWidth = 340f;
                    break;

                case TU.B:
                    narratorPosition = TS.SS.NK.HK.C;
                    textBoxWidth = 180f;
                    break;

                case TU.C:
                    narratorPosition = TS.SS.NK.HK.E;
                    textBoxWidth = 250f;
                    break;

                case TU.D:
                    narratorPosition = TS.SS.NK.HK.D;
                    textBoxWidth = 270f;
                    break;

                case TU.E:
                    narratorPosition = TS.SS.NK.HK.E;
                    textBoxWidth = 250f;
                    break;

                case TU.F:
                case TU.G:
                    narratorPosition = TS.SS.NK.HK.B;
                    textBoxWidth = 180f;
                    break;
            }
        }

        // Accepts text to display for the user. Ensure you have set TextColour first if the default is not desired.
        public void Show(string text)
        {
            // These timer resets run on every call, even while showing. A repeated Show therefore
            // restarts the animation but keeps the old message.
            messageTimer.set_A(0f);
            battle.H(string.Empty);

            if (battle.Tutorial != null)
            {
                battle.Tutorial.Story.ShowPortrait = true;
                battle.Tutorial.ArrowsSpinning = true;
            }

            // When showPortrait is false, portraitTimer keeps its value and the portrait bounce
            // does not restart.
            if (this.showPortrait == true)
            {
                portraitTimer.set_A(0f);
            }
            
            textBoxTimer.set_A(0f);

            if (this.resetInputDelay == true)
            {
                inputDelayTimer.set_A(0);
                this.resetInputDelay = false;
            }

            // Length of message.
            messageDuration = TS.SS.NK.C + text.Length * TS.SS.NK.D;

            // Everything below runs once per display. A second Show while isShowing is true does
            // not replace the message.
            if (this.isShowing == false)
            {
                battle.Game.SoundPlayer.PlayOneShot(sound);

                this.isShowing = true;
                message = text;
                this.ApplyTextColour(textColour);

                // The override is given in unscaled units, because the multiplication by
                // FixNoStretch that follows applies to it too.
                if (narratorPositionOverride.sqrMagnitude > 0.0001f)
                {
                    narratorPosition = narratorPositionOverride;
                }

                narratorPosition *= Stage.FixNoStretch;

                // Example at FixNoStretch 1: a narrator at (100, 200) gives (130, 250). With 2
                // lines, the later offset of (-30, 20) moves it to (100, 270). That -30 is not
                // scaled.
                textBoxPosition = narratorPosition + new Vector2(30f * Stage.FixNoStretch, 50f * Stage.FixNoStretch);

                if (textBlock == null)
                {
                    // Created only once and reused for every later message.
                    textBlock = new T(atlasRenderer, font, fontTexture, side, TS.SS.NK.LK.KK.A * TS.SS.NK.LK.KK.D);
                }

                // The width passed is the first text box texture's width scaled by FixNoStretch,
                // whatever the final line count turns out to be.
                lineCount = textBlock.A(message, font, tutorialElements.m_texTextBoxes[0].Width * Stage.FixNoStretch);

                // Narrator portrait.
                if (portrait == null)
                {
                    portrait = atlasRenderer.A.A();
                }

                // The texture is chosen by the TextColour in force now. Changing TextColour later
                // does not change it until the next display.
                portrait.Texture = tutorialElements.m_texNarrators[(int)textColour];
                portrait.D();
                portrait.set_C(depth);
                portrait.set_D(TS.SS.NK.JK.IK.A);
                portrait.set_B(narratorPosition);

                Vector2 offset = new Vector2(-30f, lineCount * 10f * Stage.FixNoStretch);
                textBoxPosition += offset;

                // Message box.
                if (message != string.Empty)
                {
                    if (textBox == null)
                    {
                        textBox = atlasRenderer.A.A();
                    }

                    // A count of 0 or above 4 matches no case. The box then keeps the texture from
                    // its previous use.
                    switch (lineCount)
                    {
                        case 1:
                            textBox.Texture = tutorialElements.m_texTextBoxes[0];
                            break;

                        case 2:
                            textBox.Texture = tutorialElements.m_texTextBoxes[1];
                            break;

                        case 3:
                            textBox.Texture = tutorialElements.m_texTextBoxes[2];
                            break;

                        case 4:
                            textBox.Texture = tutorialElements.m_texTextBoxes[3];
                            break;
                    }

                    textBox.D();
                    textBox.set_C(depth + 3);
                    textBox.set_D(TS.SS.NK.LK.KK.A);
                    textBox.set_B(textBoxPosition);
                    textBox.Width = textBoxWidth;

                    Vector2 size = new Vector2(textBox.Width, textBox.Height);
                    Vector2 textPosition = textBoxPosition + new Vector2(25f, 8f * Stage.FixNoStretch);
                    textBlock.B(textPosition, size, message);
                    textBlock.A(depth + 2);
                    textBlock.D(textBoxWidth);

                    portrait.set_F(1f);
                    textBox.set_F(1f);
                    textBlock.E(1f);

                    // This covers almost the whole screen, from (7, 5) to the screen's far corner,
                    // so a press nearly anywhere can dismiss the message.
                    dismissArea = new Rect(Rect.MinMaxRect(7f, 5f, Stage.ScreenWidth, Stage.ScreenHeight));
                }

                // Sets the start pose from the current timer values straight away, so the first
                // frame does not wait for Update. Bounce(0) returns IK.A.
                portrait.set_D(Bounce(portraitTimer.get_A()) * TS.SS.NK.JK.IK.D);
                textBox.set_D(Bounce(textBoxTimer.get_A()) * TS.SS.NK.LK.KK.B);
                textBlock.set_B(textBox.get_D() * TS.SS.NK.LK.KK.D);
            }
        }

        // Modifier for message page timer that lasts for the sum of time (in seconds) specified in parameter.
        public void SetPageDuration(float duration)
        {
            pageDuration = duration;
            pageTimer.set_A(0f);
        }

        // Modifier for message page timer that repopulates and starts a new timer.
        public void ResetPageDuration()
        {
            pageDuration = TS.SS.NK.F;
            pageTimer.set_A(0f);
        }

        /// <summary>
        /// Lerp clamps time to the range 0 to 1, but the sine term is not clamped. Because time is
        /// cubed, the wobble starts slowly and its phase speeds up as time nears 1. At time 0 the
        /// wave is zero, so the result is exactly IK.A.
        /// </summary>
        protected float Bounce(float time)
        {
            float baseValue = Mathf.Lerp(TS.SS.NK.JK.IK.A, TS.SS.NK.JK.IK.B, time);

            float wave = (Mathf.Sin(time * time * time * 37.699112f) * TS.SS.NK.JK.IK.C);

            return baseValue + wave;
        }

        // Animates the message stuff if we can.
        public void Update(float deltaTime, Stylus input)
        {
            // Until inputDelayTimer reports B(), no input is read and only the delay timer
            // advances.
            if (inputDelayTimer.B())
            {
                // Dismissal is considered only when canDismiss is true and battleSystem.B finds
                // nothing for the input's A and B values.
                if (canDismiss && battleSystem.B(input.A, input.B) == null)
                {
                    // This changes the caller's input object.
                    input.A = dismissArea;

                    // Acts only on the frame the press begins, because wasPressed still holds the
                    // previous frame's state.
                    if (input.Pressed && wasPressed != input.Pressed)
                    {
                        battle.StoryManager.F();

                        if (battle.Tutorial != null && battle.Tutorial.Story.Text != string.Empty)
                        {
                            // This only happens when the tutorial story text is not already empty.
                            battle.Tutorial.Story.Text = "NAME";
                        }

                        this.FadeOut();
                    }

                    wasPressed = input.Pressed;
                }
                else if (input.B == true)
                {
                    this.resetInputDelay = false;
                }

                // The skip prompt pulses only after both the text box and message timers report
                // B(), and while the message is showing and active.
                if (textBoxTimer.B() && messageTimer.B() && this.isShowing == true && isActive == true)
                {
                    this.PulseSkipPrompt(deltaTime);
                }
            }
            else
            {
                inputDelayTimer.C(deltaTime, TS.SS.NK.E);
            }
            
            if (messageTimer.B())
            {
                // pageDuration starts at 0 and stays there until SetPageDuration or
                // ResetPageDuration is called. Until then the page timer is held at 0.
                if (pageDuration <= 0f)
                {
                    pageTimer.set_A(0f);
                }
                else
                {
                    pageTimer.C(deltaTime, pageDuration);
                }
            }
            else
            {
                // Each bounce below uses the timer value from before this frame's advance.
                messageTimer.C(deltaTime, messageDuration);

                // The portrait bounces from the first frame; the text box joins only once
                // portraitTimer.get_A() reaches TS.SS.NK.LK.A, so the box follows the portrait.
                portrait.set_D(Bounce(portraitTimer.get_A()) * TS.SS.NK.JK.IK.D);

                portraitTimer.C(deltaTime, TS.SS.NK.JK.B);

                if (portraitTimer.get_A() >= TS.SS.NK.LK.A)
                {
                    textBox.set_D(Bounce(textBoxTimer.get_A()) * TS.SS.NK.LK.KK.B);
                    textBlock.set_B(textBox.get_D() * TS.SS.NK.LK.KK.D);

                    textBoxTimer.C(deltaTime, TS.SS.NK.LK.B);
                }

                // Stops the arrows that Show started spinning once the portrait timer reaches 0.9.
                if (portraitTimer.get_A() >= 0.9f && battle.Tutorial != null)
                {
                    battle.Tutorial.ArrowsSpinning = false;
                }
            }
        }

        // Fade off.
        public void FadeOut()
        {
            // Does nothing if the message is not showing or not active, so calling it twice is
            // harmless. The portrait is only changed when showPortrait is true.
            if (this.isShowing == true && isActive == true)
            {
                this.isShowing = false;

                if (this.showPortrait == true)
                {
                    portrait.set_F(0f);
                }

                textBox.set_F(0f);
                textBlock.E(0f);

                skipPrompt.set_F(0f);

                // Setting messageTimer to 1 stops Update from running the intro animation branch
                // for this message.
                messageTimer.set_A(1f);
            }
        }

        // Off.
        public void Hide()
        {
            // Unlike FadeOut, this ignores isActive, isShowing and showPortrait, and always sets
            // the portrait too.
            this.isShowing = false;

            portrait.set_F(0f);

            textBox.set_F(0f);
            textBlock.E(0f);

            skipPrompt.set_F(0f);

            messageTimer.set_A(1f);
        }

        // On.
        public void ShowSkipPrompt()
        {
            if(this.isShowing == true)
            {
                portrait.set_F(0f);

                textBox.set_F(0f);
                textBlock.E(0f);

                // The earlier state is recorded only while showing. Otherwise the previously saved
                // value is kept for RestoreSkipPrompt.
                skipPromptWasVisible = skipPrompt.get_F() != 0f ? true : false;
            }

            // The prompt is set to 1 whether or not a message is showing.
            skipPrompt.set_F(1f);
        }

        // On/off.
        public void RestoreSkipPrompt()
        {
            // Does nothing unless a message is showing. When it does run, it applies the state
            // ShowSkipPrompt saved.
            if (this.isShowing == true)
            {
                portrait.set_F(0f);

                textBox.set_F(0f);
                textBlock.E(0f);

                skipPrompt.set_F(skipPromptWasVisible == true ? 1f : 0f);
            }
        }

        /// <summary>
        /// Restarts only the message and page timers. The portrait, text box and pulse timers keep
        /// their values.
        /// </summary>
        public void ResetTimers()
        {
            if (isActive == true)
            {
                messageTimer.set_A(0f);
                pageTimer.set_A(0f);
            }
        }

        // Pulse effect.
        protected void PulseSkipPrompt(float deltaTime)
        {
            if (isActive == true)
            {
                pulseTimer.cnd(deltaTime, TS.SS.NK.J);

                // For a pulse time from 0 to 1 the sine rises from 0 to about 1 and falls back.
                // Lerp then gives K at the ends and 0.65 near 0.5. Because Lerp clamps, any
                // negative sine value also yields K.
                float wave = Mathf.Sin(pulseTimer.get_A() * 3.14159f);

                skipPrompt.set_F(Mathf.Lerp(TS.SS.NK.K, 0.65f, wave));
            }
            else
            {
                skipPrompt.set_F(1f);
            }
        }
    }
}
