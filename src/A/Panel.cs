/*
 * Implements a screen panel built from a background sprite, an optional title bar with title text,
 * and an optional corner button that is registered with the panel's controls. The background's
 * position and scale are the source of truth: changing either moves and scales the other pieces
 * through UpdateLayout. Each Update advances the tween with ShowSpeed while the panel is active
 * and with HideSpeed otherwise, then moves the panel along a line between the position chosen by
 * the current Transition and ShownPosition. PanelStack drives IsActive, Transition and
 * ExitPosition to animate panels in and out.
 */
namespace A {
    using System;
    using UnityEngine;
    
    public class Panel {
        /// <summary>
        /// Read by PanelStack: a transient panel is never pushed onto its history, and closing it
        /// returns to the previous panel.
        /// </summary>
        protected bool isTransient;
        protected TB background;
        protected TB titleBar;
        protected TextLabel titleText;
        protected FF controls;
        protected WD cornerButton;
        /// <summary>
        /// Multiplies the corner button's own width and height when UpdateLayout places it, so the
        /// offset is measured in button sizes rather than pixels.
        /// </summary>
        protected Vector2 cornerButtonOffset;
        protected bool isActive;
        protected TransitionKind transition;
        protected US tween;
        protected Vector2 shownPosition;
        protected Vector2 hiddenPosition;
        protected Vector2 enterPosition;
        protected Vector2 exitPosition;
        protected float showSpeed;
        protected float hideSpeed;

        /// <summary>
        /// The title bar, title text and corner button are created before the three position
        /// assignments at the end. Setting Position runs UpdateLayout, which reads those fields.
        /// </summary>
        public Panel(Stage stage, FastTexture backgroundTexture, float width, float height, FastTexture titleBarTexture, FastFont titleFont, FastTexture titleFontTexture, string title, FastTexture cornerButtonTexture, int layer) {
            this.cornerButtonOffset = new Vector2((float) EW.cgr(13457), (float) EW.cgr(13461));
            this.tween = new US();
            this.showSpeed = TS.SS.VL.OL.A;
            this.hideSpeed = TS.SS.VL.OL.C;
            this.controls = new FF(stage.Game.Stylus, stage.Game.SoundPlayer);
            this.controls.add_A(new EventHandler(this.OnControlsEvent));
            this.controls.set_B(EW.A(13465) != 0);
            // Subscribes a handler on the controls object to the stage's event, so the controls
            // receive that event for as long as the stage holds the subscription.
            stage.add_E(new EventHandler(this.controls.A));
            this.background = stage.Game.World.A.A();
            this.background.set_B(backgroundTexture);
            this.background.set_B(width);
            this.background.set_C(height);
            this.background.set_C(layer + EW.A(13469));
            // The title bar and title text are created only when a title bar texture is given.
            // Title and FitTitleBar read them without a null check.
            if (titleBarTexture != null) {
                this.titleBar = stage.Game.World.A.A();
                this.titleBar.set_B(titleBarTexture);
                this.titleBar.D();
                TB bar = this.titleBar;
                // The title bar's size is scaled by one of two factors, chosen by whether the
                // game's shared Side value equals a constant. The title text below picks its style
                // by the same test.
                bar.set_C(bar.get_C() * (((int) stage.Game.SharedState.Side != EW.A(13473)) ? EW.cgr(13481) : EW.cgr(13477)));
                this.titleBar.set_C(layer);
                this.titleText = stage.Game.World.A.A();
                this.titleText.set_B(titleFont);
                this.titleText.set_B(titleFontTexture);
                this.titleText.set_C(layer + EW.A(13485));
                this.titleText.set_D(TS.SS.QS.KQ.A);
                this.titleText.set_B(((int) stage.Game.SharedState.Side != EW.A(13489)) ? TS.SS.QS.ER.LB : TS.SS.QS.ER.KB);
                this.titleText.set_B(title);
                // The text is applied before FitTitleBar because the fit reads the title text's
                // width.
                this.titleText.G();
                this.FitTitleBar();
            }
            if (cornerButtonTexture != null) {
                TB buttonSprite = stage.Game.World.A.A();
                buttonSprite.set_B(cornerButtonTexture);
                buttonSprite.D();
                buttonSprite.set_C(layer + EW.A(13493));
                buttonSprite.set_F(EW.cgr(13497));
                this.cornerButton = XD.A(buttonSprite);
                this.controls.A(this.cornerButton);
            }
            this.ShownPosition = new Vector2((float) (Stage.ScreenWidth / EW.A(13501)), EW.cgr(13505) * Stage.FixY);
            this.EnterPosition = new Vector2((float) (Stage.ScreenWidth / EW.A(13509)), EW.cgr(13513) * Stage.FixY);
            // Assigning Position here, rather than the field, triggers the first UpdateLayout so
            // all child pieces start aligned with the background.
            this.Position = new Vector2((float) (Stage.ScreenWidth / EW.A(13517)), (float) (Stage.ScreenHeight / EW.A(13521)));
        }

        public bool IsTransient {
            get {
                return this.isTransient;
            }
            set {
                this.isTransient = value;
            }
        }

        public TB Background {
            get {
                return this.background;
            }
        }

        public FF Controls {
            get {
                return this.controls;
            }
        }

        public WD CornerButton {
            get {
                return this.cornerButton;
            }
        }

        public Vector2 CornerButtonOffset {
            get {
                return this.cornerButtonOffset;
            }
            set {
                this.cornerButtonOffset = value;
            }
        }

        public virtual bool IsActive {
            get {
                return this.isActive;
            }
            set {
                this.isActive = value;
                // Passing the same flag to the controls means a panel that is not active does not
                // have its controls enabled.
                this.controls.set_B(value);
            }
        }

        public TransitionKind Transition {
            get {
                return this.transition;
            }
            set {
                this.transition = value;
            }
        }

        public US Tween {
            get {
                return this.tween;
            }
            set {
                this.tween = value;
            }
        }

        public Vector2 Position {
            get {
                return this.background.Position;
            }
            // Only PanelStack-independent code inside the class can move the panel, normally
            // through Update. The change check skips UpdateLayout when the position is unchanged.
            protected set {
                if (this.background.Position != value) {
                    this.background.set_B(value);
                    this.UpdateLayout();
                }
            }
        }

        public float Scale {
            get {
                return this.background.get_D();
            }
            set {
                if (this.background.get_D() != value) {
                    this.background.set_D(value);
                    this.UpdateLayout();
                }
            }
        }

        /// <summary>
        /// Recomputes child positions from the background's position and scale. The title bar's
        /// vertical offset grows with both the background's and the bar's size times the scale. The
        /// title text follows the bar's centre and scales its base size by the same factor. The
        /// corner button's x combines the background width with the button width times
        /// cornerButtonOffset.x.
        /// </summary>
        protected void UpdateLayout() {
            Vector2 vector = this.background.Position;
            float num = this.background.get_D();
            if (this.titleBar != null) {
                this.titleBar.set_B(new Vector2(vector.x, vector.y - (this.background.get_C() + this.titleBar.get_C() * EW.cgr(13425)) * num * EW.cgr(13429)));
                this.titleBar.set_D(num);
                this.titleText.set_B(this.titleBar.Position);
                this.titleText.set_D(TS.SS.QS.KQ.A * num);
            }
            if (this.cornerButton != null) {
                Vector2 buttonPosition;
                buttonPosition.x = vector.x + (this.background.Width + this.cornerButton.get_A().Width * this.cornerButtonOffset.x) * num * EW.cgr(13433);
                buttonPosition.y = vector.y - this.background.get_C() * num * EW.cgr(13437) + this.cornerButton.get_A().get_C() * this.cornerButtonOffset.y;
                this.cornerButton.cih(buttonPosition);
                this.cornerButton.C();
            }
        }

        public Vector2 ShownPosition {
            get {
                return this.shownPosition;
            }
            set {
                this.shownPosition = value;
            }
        }

        public Vector2 HiddenPosition {
            get {
                return this.hiddenPosition;
            }
            set {
                this.hiddenPosition = value;
            }
        }

        public Vector2 EnterPosition {
            get {
                return this.enterPosition;
            }
            set {
                this.enterPosition = value;
            }
        }

        public Vector2 ExitPosition {
            get {
                return this.exitPosition;
            }
            set {
                this.exitPosition = value;
            }
        }

        /// <summary>
        /// Picks the off-screen end point of the animation. Any value outside the three cases falls
        /// back to the enter position.
        /// </summary>
        protected Vector2 GetTransitionPosition() {
            switch (this.transition) {
                case TransitionKind.Enter:
                    return this.enterPosition;
                case TransitionKind.Exit:
                    return this.exitPosition;
                case TransitionKind.Hidden:
                    return this.hiddenPosition;
            }
            return this.enterPosition;
        }

        protected Vector2 GetAnimatedPosition() {
            // The tween's value is eased through a power curve before interpolating. At t equal to
            // one, Lerp returns ShownPosition exactly.
            float t = EW.cgr(13441) - Mathf.Pow(this.tween.get_B(), EW.cgr(13445));
            return Vector2.Lerp(this.GetTransitionPosition(), this.ShownPosition, t);
        }

        public string Title {
            get {
                return this.titleText.get_B();
            }
            set {
                this.titleText.set_B(value);
                this.titleText.G();
                this.FitTitleBar();
            }
        }

        public float ShowSpeed {
            get {
                return this.showSpeed;
            }
            set {
                this.showSpeed = value;
            }
        }

        public float HideSpeed {
            get {
                return this.hideSpeed;
            }
            set {
                this.hideSpeed = value;
            }
        }

        /// <summary>
        /// Keeps the bar at least a fixed fraction of the background width, but widens it when the
        /// title text plus a margin proportional to the bar's size needs more room.
        /// </summary>
        protected void FitTitleBar() {
            float num = this.background.Width * EW.cgr(13449);
            this.titleBar.set_B(Mathf.Max(num, this.titleText.Width + this.titleBar.get_C() * EW.cgr(13453)));
        }

        protected void OnControlsEvent(object sender, EventArgs e) {
            this.controls.A();
        }

        /// <summary>
        /// Must be called every frame. It reassigns Position even when the panel has finished
        /// animating, which is cheap because the setter ignores unchanged values.
        /// </summary>
        public virtual void Update(float deltaTime) {
            if (this.isActive) {
                this.tween.C(deltaTime, this.ShowSpeed);
            } else {
                this.tween.cne(deltaTime, this.HideSpeed);
            }
            this.Position = this.GetAnimatedPosition();
        }

        public enum TransitionKind {
            Enter,
            Exit,
            Hidden
        }
    }
}
