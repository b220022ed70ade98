/*
 * Turns battle pointer and touch input into camera moves, object selection, marketplace scrolling
 * and item drops into the world. Update handles one frame. It runs wheel zoom first. Then, while
 * pointer.B holds, a press picks an InputState and held frames pan, pinch or drag items; otherwise
 * a release step acts on the state reached and resets it. Pan, rotation, zoom and scroll
 * velocities carry across frames and decay in fixed time steps. A drop whose item.F() is false is
 * parked in pendingPurchase. A later Update finishes it through the same placement methods once
 * pendingPurchase.B is set.
 */
namespace A {
    using System;
    using System.Collections.Generic;
    using static TS;
    using UnityEngine;

    public sealed class BattleInput {
        /// <summary>
        /// Gates only the one-finger pan in Update's drag states. Pinch zoom and rotation, wheel
        /// zoom and camera inertia do not read it.
        /// </summary>
        protected bool panningEnabled;
        /// <summary>
        /// Gates both the finger-driven marketplace scroll in its drag states and the coasting
        /// applied by UpdateMarketplaceScroll. While it is false, scrollVelocity is neither fed nor
        /// applied, only zeroed when an item is dropped into the world.
        /// </summary>
        protected bool marketplaceScrollEnabled;
        /// <summary>
        /// Changes how DragMarketplace moves the marketplace. When true, x stays at LiftPoint.x and
        /// y is clamped between LiftPoint.y and GrabPoint.y. When false, the raw position goes to
        /// Marketplace.B.
        /// </summary>
        protected bool lockHorizontalDrag;
        protected Battle battle;
        protected Stylus pointer;
        protected AC view;
        protected ESide side;
        protected FF guiLayer;
        protected CG marketplace;
        protected Tutorial tutorial;
        protected XS texts;
        /// <summary>
        /// Set by SelectObjectAt, and by PlaceBuilding and PlaceWarrior to the slot or castle they
        /// used. FinishItemDrop reads it to position the price effect and then clears it, so these
        /// writes must come before that call.
        /// </summary>
        protected Z selectedObject;
        /// <summary>
        /// Holds the selection that SelectObjectAt or the plain-release branch of Update replaced.
        /// set_A(Z) and the SelectedObject setter leave it unchanged.
        /// </summary>
        protected Z previousSelectedObject;
        /// <summary>
        /// Current step of the state machine driven by Update. Only InputState.A is named directly;
        /// every other comparison and assignment goes through an EW lookup. Only Update and
        /// FinishItemDrop write it.
        /// </summary>
        protected InputState state;
        /// <summary>
        /// Pointer position on the press frame. The tap radius, the upward drag that pulls an item
        /// out of the marketplace, and the snap-sound volume on release are all measured from it.
        /// </summary>
        protected Vector2 touchStart;
        /// <summary>
        /// Raw pointer position from the latest held frame. It gives the horizontal delta for
        /// marketplace scrolling and the point SelectObjectAt uses on a tap release.
        /// </summary>
        protected Vector2 lastTouch;
        /// <summary>
        /// Both smoothed points are set to the pointer on the press frame. Each held frame,
        /// previous takes the old smoothed value and smoothed eases toward the pointer. One-finger
        /// panning uses the world-space difference between the two, not the raw pointer.
        /// </summary>
        protected Vector2 previousSmoothedTouch;
        protected Vector2 smoothedTouch;
        /// <summary>
        /// Anchor for a marketplace item tip. Vector2.zero means not yet computed, so the first tap
        /// release fixes it and later releases reuse it. A hold on an item or the idle branch of
        /// Update sets it back to zero.
        /// </summary>
        protected Vector2 hintPosition;
        /// <summary>
        /// The previous and last tap pairs shift on each press. At release the previous pair
        /// therefore describes the press before the current one, and the double-tap test measures
        /// time and distance against it.
        /// </summary>
        protected float previousTapTime;
        protected Vector2 previousTapPosition;
        protected float lastTapTime;
        protected Vector2 lastTapPosition;
        protected int spareCounter;
        /// <summary>
        /// Marketplace coasting speed. It is blended from finger movement while dragging, decayed
        /// and applied by UpdateMarketplaceScroll, and set to an EW value when an item is released
        /// into the world.
        /// </summary>
        protected float scrollVelocity;
        /// <summary>
        /// Copied into pointer.A once, in Update's startup step. Nothing in this class assigns it,
        /// so it holds the bool default of false.
        /// </summary>
        protected bool pointerResetValue;
        /// <summary>
        /// Assigned from EW on a tap release and in the idle branch. The hold timer only advances
        /// on a held marketplace item while this is false.
        /// </summary>
        protected bool tapHandled;
        /// <summary>
        /// Startup marker. When GameState and this phase match their EW values, Update copies
        /// pointerResetValue into pointer.A and then assigns the phase another EW value.
        /// </summary>
        protected GT startupPhase;
        /// <summary>
        /// Carries leftover time between calls so UpdateMarketplaceScroll damps scrollVelocity in
        /// whole fixed steps. inertiaTimer does the same for the camera velocities in
        /// ApplyCameraInertia.
        /// </summary>
        protected float scrollDampingTimer;
        /// <summary>
        /// Advanced by C(deltaTime, JQ.A) while an item is held still within the tap radius. While
        /// its B() tests true, a tap release shows no building tip, does no double-tap focus and
        /// skips battle.V(). FinishItemDrop resets it through set_A.
        /// </summary>
        protected US holdTimer;
        /// <summary>
        /// When true, the next pinch frame only refreshes the touch lists and reassigns this flag,
        /// so the pinch starts from a fresh baseline rather than comparing with stale points.
        /// UpdateTouches also drops its smoothing while the flag is true.
        /// </summary>
        protected bool pinchReset;
        /// <summary>
        /// smoothedTouches keeps last frame's eased touch points and currentTouches holds this
        /// frame's points. They are paired by index, which is why smoothing only runs when both
        /// lists have the same count.
        /// </summary>
        protected List<Vector2> smoothedTouches;
        protected List<Vector2> currentTouches;
        /// <summary>
        /// Item under the pointer on the previous held frame. The hold timer only advances when the
        /// same item, compared by reference, is found two frames running.
        /// </summary>
        protected MarketplaceItem lastHeldItem;
        /// <summary>
        /// Object chosen by the last tap release that was not blocked. Tapping the same object
        /// again shows its info tip instead of running the double-tap check.
        /// </summary>
        protected W lastTappedBuilding;
        /// <summary>
        /// Pan, rotation and zoom velocities are estimated from finger motion, and
        /// ApplyCameraInertia uses them to coast the camera. cameraPivot is the point that rotation
        /// and zoom inertia act around. It moves with the pan and is reset to the pinch center
        /// while rotating.
        /// </summary>
        protected Vector3 panVelocity;
        protected Vector3 cameraPivot;
        protected float rotationVelocity;
        protected float inertiaTimer;
        protected float zoomVelocity;
        /// <summary>
        /// Built from the same battle and marketplace. Update calls E when an item is dragged out
        /// and G when it is dragged back, and calls B(deltaTime) on each frame it stays out.
        /// FinishItemDrop also calls G.
        /// </summary>
        protected MG dragIndicator;
        protected bool inputEnabled;
        /// <summary>
        /// Holds one parked request for each placement path: PlaceBuilding, PlaceWarrior,
        /// ApplyEnchantment and CastSpell. Update completes and clears each request once the
        /// object's B flag is set.
        /// </summary>
        protected XG pendingPurchase;
        protected bool allowZoom;
        protected bool allowKeyboard;
        protected bool quickSelect;
        /// <summary>
        /// The initial flags, the starting startupPhase and both list capacities come from EW
        /// lookups. battle is stored before its Game.SharedState is read for texts and side, so
        /// battle, Game and SharedState must be non-null here. side is read once, while other
        /// methods read SharedState.Side afresh.
        /// </summary>
        public BattleInput(Battle battle, AC view, FF guiLayer, Stylus pointer, CG marketplace) {
            this.panningEnabled = EW.A(17629) != 0;
            this.marketplaceScrollEnabled = EW.A(17633) != 0;
            this.touchStart = Vector2.zero;
            this.lastTouch = Vector2.zero;
            this.previousSmoothedTouch = Vector2.zero;
            this.smoothedTouch = Vector2.zero;
            this.hintPosition = Vector2.zero;
            this.previousTapPosition = Vector2.zero;
            this.lastTapPosition = Vector2.zero;
            this.tapHandled = EW.A(17637) != 0;
            this.startupPhase = (GT)EW.A(17641);
            this.holdTimer = new US();
            this.pinchReset = EW.A(17645) != 0;
            this.smoothedTouches = new List<Vector2>(EW.A(17649));
            this.currentTouches = new List<Vector2>(EW.A(17653));
            this.panVelocity = Vector3.zero;
            this.cameraPivot = Vector3.zero;
            this.inputEnabled = EW.A(17657) != 0;
            this.battle = battle;
            this.texts = this.battle.Game.SharedState.Texts;
            this.side = this.battle.Game.SharedState.Side;
            this.view = view;
            this.guiLayer = guiLayer;
            this.pointer = pointer;
            this.marketplace = marketplace;
            this.dragIndicator = new MG(battle, marketplace);
            this.pendingPurchase = new XG();
        }
        
        public bool PanningEnabled {
            get {
                return this.panningEnabled;
            }
            set {
                this.panningEnabled = value;
            }
        }
        
        public bool MarketplaceScrollEnabled {
            get {
                return this.marketplaceScrollEnabled;
            }
            set {
                this.marketplaceScrollEnabled = value;
            }
        }
        
        public bool LockHorizontalDrag {
            get {
                return this.lockHorizontalDrag;
            }
            set {
                this.lockHorizontalDrag = value;
            }
        }
        
        public Battle Battle {
            get {
                return this.battle;
            }
            set {
                this.battle = value;
            }
        }
        
        public Stylus Pointer {
            get {
                return this.pointer;
            }
            set {
                this.pointer = value;
            }
        }
        
        public AC View {
            get {
                return this.view;
            }
            set {
                this.view = value;
            }
        }
        
        public CG MarketplacePanel {
            get {
                return this.marketplace;
            }
            set {
                this.marketplace = value;
            }
        }
        
        public Z SelectedObject {
            get {
                return this.selectedObject;
            }
            set {
                this.selectedObject = value;
            }
        }
        
        public Z PreviousSelectedObject {
            get {
                return this.previousSelectedObject;
            }
            set {
                this.previousSelectedObject = value;
            }
        }
        
        /// <summary>
        /// Read-only from outside. Only Update and FinishItemDrop change the state.
        /// </summary>
        public InputState State {
            get {
                return this.state;
            }
        }
        
        public float ScrollVelocity {
            get {
                return this.scrollVelocity;
            }
            set {
                this.scrollVelocity = value;
            }
        }
        
        /// <summary>
        /// Replacing the timer swaps the object that Update advances and FinishItemDrop resets. The
        /// old instance keeps whatever time it had.
        /// </summary>
        public US HoldTimer {
            get {
                return this.holdTimer;
            }
            set {
                this.holdTimer = value;
            }
        }
        
        public bool InputEnabled {
            get {
                return this.inputEnabled;
            }
            set {
                this.inputEnabled = value;
            }
        }
        
        /// <summary>
        /// Replacing this swaps the object whose B flag Update polls; requests parked on the old
        /// object are no longer completed here.
        /// </summary>
        public XG PendingPurchase {
            get {
                return this.pendingPurchase;
            }
            set {
                this.pendingPurchase = value;
            }
        }
        
        /// <summary>
        /// The selected object under the accessor names the battle calls.
        /// </summary>
        public Z get_A() {
            return this.selectedObject;
        }
        
        /// <summary>
        /// Sets the selection directly. Unlike SelectObjectAt, it leaves previousSelectedObject as
        /// it was.
        /// </summary>
        public void set_A(Z selected) {
            this.selectedObject = selected;
        }
        
        /// <summary>
        /// The switches the tutorial turns, in the order BattleInput declares them: A panning, B
        /// the marketplace scroll, C the horizontal drag lock, D input.
        /// </summary>
        public void set_A(bool enabled) {
            this.panningEnabled = enabled;
        }
        
        public void set_B(bool enabled) {
            this.marketplaceScrollEnabled = enabled;
        }
        
        public void set_C(bool locked) {
            this.lockHorizontalDrag = locked;
        }
        
        public void set_D(bool enabled) {
            this.inputEnabled = enabled;
        }
        
        /// <summary>
        /// The switches the battle intro turns under its own names: clicks are InputEnabled, drag
        /// is PanningEnabled, and the menu's easy mode is LockHorizontalDrag. Zoom, keyboard and
        /// quick select are only kept, as nothing here reads them.
        /// </summary>
        public bool AllowClicks {
            get {
                return this.inputEnabled;
            }
            set {
                this.inputEnabled = value;
            }
        }
        
        public bool AllowDrag {
            get {
                return this.panningEnabled;
            }
            set {
                this.panningEnabled = value;
            }
        }
        
        public bool AllowZoom {
            get {
                return this.allowZoom;
            }
            set {
                this.allowZoom = value;
            }
        }
        
        public bool AllowKeyboard {
            get {
                return this.allowKeyboard;
            }
            set {
                this.allowKeyboard = value;
            }
        }
        
        /// <summary>
        /// Returns this same object, so menu code that writes EasyMode or QuickSelect through
        /// MenuInputs changes these very fields.
        /// </summary>
        public BattleInput MenuInputs {
            get {
                return this;
            }
        }
        
        public bool QuickSelect {
            get {
                return this.quickSelect;
            }
            set {
                this.quickSelect = value;
            }
        }
        
        public bool EasyMode {
            get {
                return this.lockHorizontalDrag;
            }
            set {
                this.lockHorizontalDrag = value;
            }
        }
        
        /// <summary>
        /// Update under the name the battle calls it by.
        /// </summary>
        public void C(float deltaTime) {
            this.Update(deltaTime);
        }
        
        /// <summary>
        /// Picks the object in view.A nearest to the point camera.C gives for a screen position,
        /// among the candidates whose Target.A accepts the camera-to-point segment. The old
        /// selection is saved and the current one cleared first. With no camera, no point or no
        /// accepted candidate, selectedObject therefore ends up null.
        /// </summary>
        public void SelectObjectAt(Vector2 screenPosition) {
            this.previousSelectedObject = this.selectedObject;
            this.selectedObject = null;
            // Only candidates strictly closer than this EW starting bound can be chosen.
            float bestDistance = EW.cgr(16341);
            PB camera = this.battle.God.A();
            if (camera == null) {
                return;
            }
            Vector3? hit = camera.C(screenPosition);
            // The hit's presence, as 0 or 1, is compared with an EW value. On a match the method
            // returns with nothing selected.
            if ((hit.HasValue ? 1 : 0) == EW.A(16345)) {
                return;
            }
            Vector3 target = hit.Value;
            // The segment from the camera position ((M)camera).B to the hit point, together with
            // its length, is handed to each candidate's Target.A. Only candidates it accepts are
            // ranked.
            Vector3 ray = target - ((M)camera).B;
            float rayLength = ray.magnitude;
            foreach (Z candidate in this.view.A) {
                if (!candidate.Target.A(((M)camera).B, target, rayLength)) {
                    continue;
                }
                // Ranking uses the distance from a candidate's position to the hit point, not to
                // the camera. Example: candidates 2 and 5 units from the point give the first one.
                // A later candidate also at 2 does not replace it, because the test is strict.
                float distance = (((M)candidate).B - target).magnitude;
                if (distance < bestDistance) {
                    this.selectedObject = candidate;
                    bestDistance = distance;
                }
            }
        }
        
        /// <summary>
        /// Maps state to a bool through EW lookups. If state matches either of the first two
        /// looked-up values, the result is whether a third lookup is nonzero. Otherwise the result
        /// is true only when state equals a fourth looked-up value.
        /// </summary>
        public bool IsInteracting() {
            return ((int)this.state == EW.A(16349) || (int)this.state == EW.A(16353) ? EW.A(16361) : (int)this.state == EW.A(16357) ? 1 : 0) != 0;
        }
        
        /// <summary>
        /// Rebuilds currentTouches from Input.touches each call. Touches in either of two phases
        /// named by EW values are left out. The result is smoothed against smoothedTouches when the
        /// lists line up.
        /// </summary>
        protected void UpdateTouches() {
            this.currentTouches.Clear();
            Touch[] touches = Input.touches;
            for (int i = EW.A(16365); i < touches.Length; i += EW.A(16381)) {
                Touch touch = touches[i];
                if ((int)touch.phase != EW.A(16369) && (int)touch.phase != EW.A(16373)) {
                    // Flips the touch y so it counts from the top. With ScreenHeight 1080 and a
                    // touch at y 100, the stored y is 980 minus the EW offset.
                    this.currentTouches.Add(new Vector2(touch.position.x, (float)Stage.ScreenHeight - (float)EW.A(16377) - touch.position.y));
                }
            }
            
            // Smoothing runs only when there were points last time, the counts match so index i is
            // the same finger, and no pinch reset is pending. Each point is lerped from its
            // smoothed value toward the new one by an EW factor, and the result is written to both
            // lists.
            if (this.smoothedTouches.Count > EW.A(16385) && this.smoothedTouches.Count == this.currentTouches.Count && !this.pinchReset) {
                for (int i = EW.A(16389); i < this.smoothedTouches.Count; i += EW.A(16397)) {
                    this.currentTouches[i] = Vector2.Lerp(this.smoothedTouches[i], this.currentTouches[i], EW.cgr(16393));
                    this.smoothedTouches[i] = this.currentTouches[i];
                }
            } else {
                // When the counts differ or a reset is pending, smoothing starts over from the raw
                // points. This frame then uses unsmoothed positions.
                this.smoothedTouches.Clear();
                foreach (Vector2 touch in this.currentTouches) {
                    this.smoothedTouches.Add(touch);
                }
            }
        }
        
        /// <summary>
        /// Builds a PinchSample only when currentTouches has the EW-given count; otherwise the
        /// sample keeps its two zero points and zero values. Center is always the midpoint of the
        /// two touches' world points when both project. Distance, Angle and ScreenDistance come
        /// from the raw touches for a first sample and from shifted touches when previous is given.
        /// If a projection fails, those values stay zero.
        /// </summary>
        protected PinchSample ReadPinch(PB camera, PinchSample previous) {
            PinchSample sample = new PinchSample();
            if (this.currentTouches.Count == EW.A(16401)) {
                sample.Points[EW.A(16405)] = this.currentTouches[EW.A(16409)];
                sample.Points[EW.A(16413)] = this.currentTouches[EW.A(16417)];
                Vector3? first = camera.C(this.currentTouches[EW.A(16421)]);
                Vector3? second = camera.C(this.currentTouches[EW.A(16425)]);
                if (first.HasValue && second.HasValue) {
                    // Center uses the unshifted touches, so it reflects where the fingers are now.
                    // Update pans by how much this midpoint moved between samples.
                    sample.Center = (first.Value + second.Value) / EW.cgr(16429);
                    if (previous == null) {
                        Vector3 span = first.Value - second.Value;
                        sample.Distance = span.magnitude;
                        sample.Angle = -WJ.cmt((Vector2)span) * EW.cgr(16433);
                        sample.ScreenDistance = (this.currentTouches[EW.A(16437)] - this.currentTouches[EW.A(16441)]).magnitude;
                    }
                }
                if (previous != null) {
                    // shift is how far the screen midpoint of the two fingers moved since
                    // previous. Subtracting it puts both fingers back around the old midpoint.
                    // Distance and Angle then change only with spread and twist, and a two-finger
                    // slide reads as no zoom or rotation.
                    Vector2 shift = (this.currentTouches[EW.A(16445)] + this.currentTouches[EW.A(16449)]) / EW.cgr(16453) - (previous.Points[EW.A(16457)] + previous.Points[EW.A(16461)]) / EW.cgr(16465);
                    first = camera.C(this.currentTouches[EW.A(16469)] - shift);
                    second = camera.C(this.currentTouches[EW.A(16473)] - shift);
                    if (first.HasValue && second.HasValue) {
                        Vector3 span = first.Value - second.Value;
                        sample.Distance = span.magnitude;
                        sample.Angle = -WJ.cmt((Vector2)span) * EW.cgr(16477);
                        sample.ScreenDistance = (this.currentTouches[EW.A(16481)] - this.currentTouches[EW.A(16485)]).magnitude;
                    }
                }
            }
            return sample;
        }
        
        /// <summary>
        /// Coasts the camera from the stored velocities. It returns at once with no camera, or
        /// while state is one of three EW-looked-up values. In that case the velocities neither
        /// decay nor move the camera.
        /// </summary>
        protected void ApplyCameraInertia(float deltaTime) {
            PB camera = this.battle.God.A();
            if (camera == null || (int)this.state == EW.A(16489) || (int)this.state == EW.A(16493) || (int)this.state == EW.A(16497)) {
                return;
            }
            // Damping runs in fixed steps of EW.cgr(16501) / XO.S seconds, so its strength does
            // not depend on frame rate. Example: with a step of 0.02 s and deltaTime 0.05, two
            // steps run and 0.01 carries over in inertiaTimer.
            float step = EW.cgr(16501) / TS.SS.VP.XO.S;
            this.inertiaTimer += deltaTime;
            while (this.inertiaTimer >= step) {
                // Each step multiplies a velocity by a / (b + |v| / c) with EW constants. The
                // share kept therefore depends on the current speed, not just on time.
                this.panVelocity *= EW.cgr(16505) / (EW.cgr(16509) + this.panVelocity.magnitude / EW.cgr(16513));
                this.rotationVelocity *= EW.cgr(16517) / (EW.cgr(16521) + Mathf.Abs(this.rotationVelocity) / EW.cgr(16525));
                this.zoomVelocity *= EW.cgr(16529) / (EW.cgr(16533) + Mathf.Abs(this.zoomVelocity) / EW.cgr(16537));
                this.inertiaTimer -= step;
            }
            // Pan moves the camera and the pivot by the same amount, so rotation and zoom inertia
            // stay centered on the same ground point.
            camera.D(this.panVelocity * deltaTime);
            this.cameraPivot += this.panVelocity * deltaTime;
            camera.C(-this.rotationVelocity * deltaTime, this.cameraPivot);
            float distance = (((M)camera).B - this.cameraPivot).magnitude;
            float targetDistance = distance + this.zoomVelocity * deltaTime;
            // Zoom inertia is applied as a distance ratio about the pivot. Example: a pivot 10
            // away, zoomVelocity 2 and deltaTime 0.5 give a target of 11 and a factor of 1.1
            // passed to camera.B.
            float zoomFactor = targetDistance / distance;
            camera.B(zoomFactor, this.cameraPivot);
        }
        
        /// <summary>
        /// Moves the dragged marketplace to the pointer. Both paths pass integer coordinates, so
        /// fractions are truncated.
        /// </summary>
        protected void DragMarketplace(Vector2 position) {
            if (this.lockHorizontalDrag) {
                Vector2 current = this.marketplace.LiftPoint;
                int x = (int)current.x;
                // Example: LiftPoint (100.7, 300), GrabPoint y 500 and pointer (240, 620) give
                // C(100, 500). The x is pinned and y is held at the grab limit.
                int y = (int)Mathf.Clamp((int)position.y, this.marketplace.LiftPoint.y, (float)(int)this.marketplace.GrabPoint.y);
                this.marketplace.C(x, y);
            } else {
                ((Marketplace)this.marketplace).B((int)position.x, (int)position.y);
            }
        }

        /// <summary>
        /// Expects one call per frame with that frame's elapsed seconds. Velocity estimates divide
        /// by deltaTime and are skipped when it is not above an EW threshold.
        /// </summary>
        public void Update(float deltaTime) {
            // Runs when GameState and startupPhase match their EW values. Because startupPhase is
            // reassigned right after, the copy into pointer.A does not repeat while the new phase
            // differs.
            if ((int)this.battle.GameState == EW.A(16541) && (int)this.startupPhase == EW.A(16545)) {
                this.pointer.A = this.pointerResetValue;
                this.startupPhase = (GT)EW.A(16549);
            }
            // Everything below, including inertia and parked purchases, waits while inputEnabled
            // is false. Coasting stops and stays frozen until input is enabled again.
            if (this.inputEnabled) {
                if (!this.battle.E() && !this.battle.HasBattleIntro) {
                    // Wheel zoom is skipped during battle.E() and the battle intro. The axis named
                    // by a DW string is scaled by XO.O, and only a nonzero result acts.
                    float scroll = Input.GetAxis(DW.A(9354)) * TS.SS.VP.XO.O;
                    if (scroll != EW.cgr(16553)) {
                        PB camera = this.battle.God.A();
                        Vector3 offset = ((M)camera).B - camera.Target;
                        float distance = offset.magnitude;
                        // The target distance is the current distance times (EW base minus
                        // scroll), clamped to [XO.C, XO.D]. Focus.D receives the ratio current /
                        // target with speed XO.N, limit XO.V and the pointer position. Example:
                        // distance 20 clamped to 18 gives a ratio of about 1.11.
                        float targetDistance = Mathf.Clamp(distance * (EW.cgr(16557) - scroll), TS.SS.VP.XO.C, TS.SS.VP.XO.D);
                        float zoomSpeed = TS.SS.VP.XO.N;
                        float ratio = distance / targetDistance;
                        Vector2 pointerPosition = new Vector2((float)this.pointer.A, (float)this.pointer.B);
                        float zoomLimit = TS.SS.VP.XO.V;
                        camera.Focus.D(ratio, zoomSpeed, zoomLimit, pointerPosition);
                    }
                }
                // This branch covers the press and held frames. The else-if chain after it runs
                // the release handling for the state reached, and the final else is the idle
                // reset.
                if (this.pointer.B) {
                    if (this.battle.Helper.Visible) {
                        this.battle.Helper.A();
                    }
                    // aof is reassigned from EW on every held frame and grows by deltaTime in the
                    // idle branch. It therefore counts idle time from that value.
                    this.battle.BattleStatistics.aof = EW.cgr(16561);
                    Vector2 position = new Vector2((float)this.pointer.A, (float)this.pointer.B);
                    Vector2 fromStart = position - this.touchStart;
                    float distanceSquared = fromStart.sqrMagnitude;
                    // The tap radius in pixels is QS.NQ.A scaled by Stage.FixX. Squared lengths
                    // are compared to avoid a square root. With radius 15, a move of (9, 12) has a
                    // squared length of 225, which is not under 225, so it already counts as
                    // outside.
                    float tapRadius = TS.SS.QS.NQ.A * Stage.FixX;
                    bool withinTapRadius = distanceSquared < tapRadius * tapRadius;
                    // guiLayer.B at the pointer is tested for null, and that 0/1 result is
                    // compared with an EW value.
                    bool overGui = (this.guiLayer.B(this.pointer.A, this.pointer.B) == null ? 1 : 0) == EW.A(16565);
                    // Press frame. The start point and both smoothed points are set to the
                    // pointer, then the press is classified in priority order. The order is: GUI,
                    // the two marketplace hit areas, a Stylus.C() touch count, a helper tip under
                    // the pointer, and otherwise a remaining camera state. Two of these branches
                    // also keep marketplace coasting running.
                    if (this.state == InputState.A) {
                        this.touchStart.x = (float)this.pointer.A;
                        this.touchStart.y = (float)this.pointer.B;
                        this.smoothedTouch.x = (float)this.pointer.A;
                        this.smoothedTouch.y = (float)this.pointer.B;
                        this.previousSmoothedTouch.x = (float)this.pointer.A;
                        this.previousSmoothedTouch.y = (float)this.pointer.B;
                        // With no marketplace, hitArea takes an EW fallback value instead of
                        // asking marketplace.A.
                        NT hitArea = this.marketplace == null ? (NT)EW.A(16569) : this.marketplace.A(this.pointer.A, this.pointer.B);
                        if (overGui) {
                            this.state = (InputState)EW.A(16573);
                            this.UpdateMarketplaceScroll(deltaTime);
                        } else if ((int)hitArea == EW.A(16577)) {
                            // ciy tries to grab an item at the press point. Its result picks which
                            // of two marketplace states the press enters.
                            bool grabbed = this.marketplace.ciy((int)position.x, (int)position.y);
                            this.state = (InputState)(!grabbed ? EW.A(16585) : EW.A(16581));
                        } else if ((int)hitArea == EW.A(16589)) {
                            this.state = (InputState)EW.A(16593);
                        } else if (Stylus.C() == EW.A(16597)) {
                            this.state = (InputState)EW.A(16601);
                        } else if (this.battle.BattleGUI.get_J() && this.battle.Helper.A(new Vector2((float)this.Pointer.A, (float)this.Pointer.B)) != null) {
                            this.state = (InputState)EW.A(16605);
                        } else {
                            this.state = (InputState)EW.A(16609);
                            this.UpdateMarketplaceScroll(deltaTime);
                        }
                        // Tap history shifts on every press, whichever state was chosen. The last
                        // pair becomes the previous pair and this press becomes the last, timed
                        // with unscaled real time.
                        float now = Time.realtimeSinceStartup;
                        this.previousTapTime = this.lastTapTime;
                        this.previousTapPosition = this.lastTapPosition;
                        this.lastTapTime = now;
                        this.lastTapPosition = new Vector2((float)this.pointer.A, (float)this.pointer.B);
                    } else {
                        // Held frames ease the smoothed point toward the pointer by EW lerp
                        // factors per axis. The pre-update value is kept as the previous smoothed
                        // point for panning.
                        this.previousSmoothedTouch.x = this.smoothedTouch.x;
                        this.previousSmoothedTouch.y = this.smoothedTouch.y;
                        this.smoothedTouch.x = Mathf.Lerp(this.smoothedTouch.x, (float)this.pointer.A, EW.cgr(16613));
                        this.smoothedTouch.y = Mathf.Lerp(this.smoothedTouch.y, (float)this.pointer.B, EW.cgr(16617));
                        if ((int)this.state == EW.A(16621) || (int)this.state == EW.A(16625)) {
                            // deltaX compares the raw pointer with lastTouch, not the smoothed
                            // point. A held item adds C() times RS.B, and the sum is divided by
                            // Stage.FixX before Marketplace.A scrolls.
                            float deltaX = position.x - this.lastTouch.x;
                            float itemOffset = EW.cgr(16629);
                            MarketplaceItem heldItem = this.marketplace.ckp();
                            if (heldItem != null) {
                                itemOffset = heldItem.C() * TS.SS.RS.B;
                            }
                            if (this.marketplaceScrollEnabled) {
                                ((Marketplace)this.marketplace).A((deltaX + itemOffset) / Stage.FixX);
                                if (deltaTime > EW.cgr(16633)) {
                                    // scrollVelocity keeps an EW share of its old value and adds
                                    // an EW share of this frame's speed deltaX / deltaTime.
                                    // Example with shares of 0.5 each: an old value of 200 and a
                                    // 10 pixel move over 0.02 s (500 per second) give 350.
                                    this.scrollVelocity = this.scrollVelocity * EW.cgr(16637) + deltaX / deltaTime * EW.cgr(16641);
                                }
                            }
                            this.lastTouch.x = (float)this.pointer.A;
                            this.lastTouch.y = (float)this.pointer.B;
                            // selectedHere records, through two EW values, that marketplace.B had
                            // to pick an item under the pointer this frame. When it tests true,
                            // DraggedItem is cleared after the hold check.
                            bool selectedHere = (byte)EW.A(16645) != 0;
                            if (this.marketplace.ckp() == null) {
                                this.marketplace.B(this.pointer.A, this.pointer.B);
                                selectedHere = (byte)EW.A(16649) != 0;
                            }
                            MarketplaceItem currentItem = this.marketplace.ckp();
                            // The hold timer advances only if all of these hold: the pointer is
                            // still inside the tap radius, an item is held, no tap was handled,
                            // and the item is the same as last frame. It also needs the timer's
                            // B() to be false or battle.Overlay.A to be set. Zeroing hintPosition
                            // makes the next tip recompute its anchor.
                            if (withinTapRadius && currentItem != null && !this.tapHandled && (object)this.lastHeldItem == (object)currentItem) {
                                if (!this.holdTimer.B() || this.battle.Overlay.A) {
                                    this.holdTimer.C(deltaTime, TS.SS.QS.JQ.A);
                                    this.hintPosition = Vector2.zero;
                                }
                            }
                            // Stored after the hold check so the next frame compares against this
                            // frame's item.
                            this.lastHeldItem = currentItem;
                            if (selectedHere) {
                                ((Marketplace)this.marketplace).DraggedItem = null;
                            }
                            // In this state the marketplace follows the pointer.
                            if ((int)this.state == EW.A(16653)) {
                                this.DragMarketplace(position);
                                Vector2 dragOffset = this.touchStart - position;
                                // dragOffset.y is touchStart.y minus the pointer y, so only motion
                                // toward smaller y counts. Reaching RS.A switches to the
                                // dragged-out state, starts the indicator, plays the attach sound
                                // and sets the item alpha to LM.B.
                                if (dragOffset.y >= TS.SS.RS.A) {
                                    this.state = (InputState)EW.A(16657);
                                    this.dragIndicator.E();
                                    this.battle.Game.SoundPlayer.PlayOneShot(this.battle.m_sndItemAttach);
                                    ((Marketplace)this.marketplace).DraggedItem.RootGroup.Alpha = TS.SS.VP.LM.B;
                                }
                            }
                        } else if ((int)this.state == EW.A(16661)) {
                            // While the item is out, the marketplace still follows the pointer.
                            // This check uses the absolute vertical offset from touchStart. Below
                            // RS.A, the item goes back: alpha is restored from EW and the
                            // indicator is stopped with G.
                            this.DragMarketplace(position);
                            Vector2 dragOffset = position - this.touchStart;
                            float verticalDistance = Mathf.Abs(dragOffset.y);
                            if (verticalDistance < TS.SS.RS.A) {
                                this.state = (InputState)EW.A(16665);
                                ((Marketplace)this.marketplace).DraggedItem.RootGroup.Alpha = EW.cgr(16669);
                                this.dragIndicator.G();
                                this.battle.Game.SoundPlayer.PlayOneShot(this.battle.m_sndItemAttach);
                            } else {
                                this.dragIndicator.B(deltaTime);
                            }
                        } else if ((int)this.state == EW.A(16673) || (int)this.state == EW.A(16677)) {
                            // When the touch count matches the EW value, the press switches state
                            // here without panning this frame.
                            if (Stylus.C() == EW.A(16681)) {
                                this.state = (InputState)EW.A(16685);
                            } else {
                                // In the first of these two states, leaving the tap radius clears
                                // SelectedObject and switches to the other state. The release then
                                // takes a different branch, and the panning below continues.
                                if ((int)this.state == EW.A(16689) && !withinTapRadius) {
                                    this.SelectedObject = null;
                                    this.state = (InputState)EW.A(16693);
                                }
                                if (this.panningEnabled) {
                                    PB camera = this.battle.God.A();
                                    if (camera != null) {
                                        // Both smoothed points are projected with camera.C. pan is
                                        // from minus to, the opposite of the finger's world
                                        // motion. If either projection fails, the camera does not
                                        // move this frame.
                                        Vector3? from = camera.C(this.previousSmoothedTouch);
                                        Vector3? to = camera.C(this.smoothedTouch);
                                        if (from.HasValue && to.HasValue) {
                                            Vector3 pan = from.Value - to.Value;
                                            if (deltaTime > EW.cgr(16697)) {
                                                float speed = pan.magnitude / deltaTime;
                                                float relativeSpeed = speed / TS.SS.VP.XO.Q;
                                                // The pan is scaled by clamp((speed / XO.Q)^p, lo,
                                                // hi), with the exponent and bounds from EW. Example
                                                // with p 0.5: a speed four times XO.Q gives 2 before
                                                // clamping, and a quarter of it gives 0.5.
                                                float factor = Mathf.Clamp(Mathf.Pow(relativeSpeed, EW.cgr(16701)), EW.cgr(16705), EW.cgr(16709));
                                                pan *= factor;
                                                // panVelocity blends in the scaled pan per second
                                                // for later coasting. Rotation and zoom velocities
                                                // are overwritten with EW values, which discards any
                                                // earlier twist or pinch velocity.
                                                this.panVelocity = this.panVelocity * EW.cgr(16713) + pan / deltaTime * EW.cgr(16717);
                                                this.rotationVelocity = EW.cgr(16721);
                                                this.zoomVelocity = EW.cgr(16725);
                                            }
                                            camera.D(pan);
                                        }
                                    }
                                }
                            }
                            // Marketplace coasting keeps running while the camera is dragged.
                            this.UpdateMarketplaceScroll(deltaTime);
                        } else if ((int)this.state == EW.A(16729) && !this.battle.E() && !this.battle.HasBattleIntro) {
                            int touchCount = Stylus.C();
                            // A touch count equal to this EW value leaves the pinch state and sets
                            // pinchReset from EW, ready for the next pinch.
                            if (touchCount == EW.A(16733)) {
                                this.state = (InputState)EW.A(16737);
                                this.pinchReset = EW.A(16741) != 0;
                            }
                            if (touchCount == EW.A(16745)) {
                                PB camera = this.battle.God.A();
                                if (camera != null) {
                                    // When Stylus.D() holds or a reset is pending, this frame only
                                    // refreshes the touches to form a baseline, so the first real
                                    // pinch frame does not jump.
                                    if (Stylus.D() || this.pinchReset) {
                                        this.UpdateTouches();
                                        this.pinchReset = EW.A(16749) != 0;
                                    } else {
                                        // before is read from last frame's smoothed touches,
                                        // UpdateTouches refreshes them, and after is read relative
                                        // to before. This order makes the two samples describe the
                                        // same fingers one frame apart.
                                        PinchSample before = this.ReadPinch(camera, null);
                                        this.UpdateTouches();
                                        PinchSample after = this.ReadPinch(camera, before);
                                        Vector2 beforeSpan = before.Points[EW.A(16753)] - before.Points[EW.A(16757)];
                                        float beforeScreenDistance = beforeSpan.magnitude;
                                        Vector2 afterSpan = after.Points[EW.A(16761)] - after.Points[EW.A(16765)];
                                        float afterScreenDistance = afterSpan.magnitude;
                                        // averageScreenDistance is the sum of both spreads times
                                        // an EW factor. spreadFactor raises its share of
                                        // ScreenWidth to an EW power and later scales rotation by
                                        // how far apart the fingers are.
                                        float averageScreenDistance = (beforeScreenDistance + afterScreenDistance) * EW.cgr(16769);
                                        float screenDistanceChange = Mathf.Abs(beforeScreenDistance - afterScreenDistance);
                                        float spreadFactor = Mathf.Pow(averageScreenDistance / (float)Stage.ScreenWidth, EW.cgr(16773));
                                        Vector2 firstMove = after.Points[EW.A(16777)] - before.Points[EW.A(16781)];
                                        float totalMove = firstMove.magnitude + (after.Points[EW.A(16785)] - before.Points[EW.A(16789)]).magnitude;
                                        // pinchRatio is the change in spread divided by the total
                                        // finger travel. Example: two fingers each moving 10 px
                                        // straight apart give 20 / 20 = 1. Both moving 10 px the
                                        // same way give 0 / 20 = 0.
                                        float pinchRatio = screenDistanceChange / totalMove;
                                        Vector3 beforeCenter = before.Center;
                                        // If the pinch center did not move, the pan velocity only
                                        // decays by an EW factor. Otherwise the camera pans by the
                                        // center's world shift.
                                        if (beforeCenter.x == after.Center.x && beforeCenter.y == after.Center.y && beforeCenter.z == after.Center.z) {
                                            this.panVelocity *= EW.cgr(16821);
                                        } else {
                                            // before minus after is the world shift of the center,
                                            // negated as in one-finger panning. It gets the same
                                            // speed-based scaling against XO.Q before camera.D,
                                            // and is then blended into panVelocity.
                                            Vector3 pan = before.Center - after.Center;
                                            if (deltaTime > EW.cgr(16793)) {
                                                float speed = pan.magnitude / deltaTime;
                                                float relativeSpeed = speed / TS.SS.VP.XO.Q;
                                                float factor = Mathf.Clamp(Mathf.Pow(relativeSpeed, EW.cgr(16797)), EW.cgr(16801), EW.cgr(16805));
                                                pan *= factor;
                                            }
                                            camera.D(pan);
                                            if (deltaTime > EW.cgr(16809)) {
                                                this.panVelocity = this.panVelocity * EW.cgr(16813) + pan / deltaTime * EW.cgr(16817);
                                            }
                                        }
                                        // zoomWeight raises the finger spread, relative to an EW
                                        // share of ScreenWidth, to an EW power. zoomBlend = w / (w
                                        // + c) turns it into the fraction used to lerp distance
                                        // and, later, angle.
                                        float zoomWeight = Mathf.Pow(after.ScreenDistance / ((float)Stage.ScreenWidth * EW.cgr(16825)), EW.cgr(16829));
                                        float zoomBlend = zoomWeight / (zoomWeight + EW.cgr(16833));
                                        // Zoom applies only when the world distances differ and
                                        // both exceed an EW minimum. Otherwise zoomVelocity
                                        // decays.
                                        if (before.Distance != after.Distance && before.Distance > EW.cgr(16837) && after.Distance > EW.cgr(16841)) {
                                            float targetDistance = Mathf.Lerp(before.Distance, after.Distance, zoomBlend);
                                            // The target distance is lerped from before toward
                                            // after by zoomBlend. The factor is then lerped from
                                            // an EW base toward target / before by pinchRatio^p,
                                            // so slides and twists zoom less. Example: before 10,
                                            // after 12 and zoomBlend 0.5 give a target of 11 and a
                                            // full ratio of 1.1.
                                            float zoomFactor = Mathf.Lerp(EW.cgr(16845), targetDistance / before.Distance, Mathf.Pow(pinchRatio, EW.cgr(16849)));
                                            if (deltaTime > EW.cgr(16853)) {
                                                float distanceChange = targetDistance - before.Distance;
                                                float zoomSpeed = Mathf.Abs(distanceChange) / deltaTime;
                                                float relativeZoomSpeed = zoomSpeed / TS.SS.VP.XO.R;
                                                float zoomScale = Mathf.Clamp(Mathf.Pow(relativeZoomSpeed, EW.cgr(16857)), EW.cgr(16861), EW.cgr(16865));
                                                // The factor is raised to a speed-based power, with
                                                // speed relative to XO.R. It is then turned into a
                                                // rate: the camera's distance to the new center
                                                // times (factor minus an EW base), per second,
                                                // blended into zoomVelocity.
                                                zoomFactor = Mathf.Pow(zoomFactor, zoomScale);
                                                Vector3 toCenter = ((M)camera).B - after.Center;
                                                float cameraDistance = toCenter.magnitude;
                                                float zoomRate = cameraDistance * (zoomFactor - EW.cgr(16869)) / deltaTime;
                                                this.zoomVelocity = this.zoomVelocity * EW.cgr(16873) + zoomRate * EW.cgr(16877);
                                            }
                                            // camera.B scales about after.Center, the same call
                                            // ApplyCameraInertia makes about cameraPivot.
                                            camera.B(zoomFactor, after.Center);
                                        } else {
                                            this.zoomVelocity *= EW.cgr(16881);
                                        }
                                        // Rotation is weighted down as pinchRatio grows, and
                                        // further by zoomBlend and spreadFactor. A pure spread
                                        // therefore turns the camera little.
                                        if (before.Angle != after.Angle) {
                                            float rotationWeight = EW.cgr(16885) - Mathf.Pow(pinchRatio, EW.cgr(16889));
                                            float rotationBlend = zoomBlend * rotationWeight * spreadFactor;
                                            // When the angles differ by more than an EW threshold,
                                            // the lower one is raised by an EW amount, so the lerp
                                            // does not take the long way across the wrap point.
                                            if (after.Angle - before.Angle > EW.cgr(16893)) {
                                                before.Angle = before.Angle + EW.cgr(16897);
                                            } else if (before.Angle - after.Angle > EW.cgr(16901)) {
                                                after.Angle = after.Angle + EW.cgr(16905);
                                            }
                                            float targetAngle = Mathf.Lerp(before.Angle, after.Angle, rotationBlend);
                                            float rotation = targetAngle - before.Angle;
                                            if (deltaTime > EW.cgr(16909)) {
                                                float rotationSpeed = Mathf.Abs(rotation) / deltaTime;
                                                float relativeRotationSpeed = rotationSpeed / TS.SS.VP.XO.P;
                                                float rotationScale = Mathf.Clamp(Mathf.Pow(relativeRotationSpeed, EW.cgr(16913)), EW.cgr(16917), EW.cgr(16921));
                                                rotation *= rotationScale;
                                                this.rotationVelocity = this.rotationVelocity * EW.cgr(16925) + rotation / deltaTime * EW.cgr(16929);
                                                // The pivot moves to the pinch center so rotation
                                                // inertia turns about the point the fingers last
                                                // twisted around.
                                                this.cameraPivot = after.Center;
                                            }
                                            // The negated rotation is applied about the pinch
                                            // center. ApplyCameraInertia negates rotationVelocity
                                            // the same way, so coasting turns in the same
                                            // direction.
                                            camera.C(-rotation, after.Center);
                                        } else {
                                            this.rotationVelocity *= EW.cgr(16933);
                                        }
                                    }
                                }
                            } else {
                                // Any other touch count sets pinchReset from EW, so the next
                                // matching frame takes a new baseline.
                                this.pinchReset = EW.A(16937) != 0;
                            }
                            this.UpdateMarketplaceScroll(deltaTime);
                        } else if ((int)this.state == EW.A(16941)) {
                            this.UpdateMarketplaceScroll(deltaTime);
                        }
                    }
                    // Updated on every held frame after the state work. Scrolling therefore reads
                    // last frame's point, and release branches see the final held position.
                    this.lastTouch.x = (float)this.pointer.A;
                    this.lastTouch.y = (float)this.pointer.B;
                } else if ((int)this.state == EW.A(16945)) {
                    this.UpdateMarketplaceScroll(deltaTime);
                    this.SelectObjectAt(this.lastTouch);
                    // An object whose side B differs from SharedState.Side goes to battle.H,
                    // counts in RB and is not kept selected.
                    if (this.SelectedObject != null && this.SelectedObject.B != this.battle.Game.SharedState.Side) {
                        this.battle.H(this.SelectedObject);
                        this.battle.BattleStatistics.RB += EW.A(16949);
                        this.SelectedObject = null;
                    } else if (!this.holdTimer.B() && this.battle.SelectingEnabled) {
                        // A second tap on the object remembered from the last tap shows its info
                        // tip, unless its ObjectType equals an EW value. The selection is then
                        // cleared.
                        if (this.SelectedObject != null && (object)this.SelectedObject == (object)this.lastTappedBuilding) {
                            W building = this.SelectedObject as W;
                            if (building != null && (int)building.ObjectType != EW.A(16953)) {
                                // The tip shifts by FQ.C times Stage.FixY when pointer.A / FixY is
                                // below FQ.A, and by FQ.B times FixY otherwise.
                                float tipOffset = (!(this.pointer.A / Stage.FixY < TS.SS.QS.JQ.FQ.A) ? TS.SS.QS.JQ.FQ.B : TS.SS.QS.JQ.FQ.C) * Stage.FixY;
                                Vector2 tipPosition = new Vector2((float)this.pointer.A, (float)this.pointer.B + tipOffset);
                                this.battle.Helper.A(new R.Q(this.texts, this.side, building), tipPosition, EW.A(16957) != 0);
                            }
                            this.SelectedObject = null;
                        } else {
                            // Double tap: the previous pair holds the press before this one,
                            // because this press already shifted the history.
                            this.tapHandled = EW.A(16961) != 0;
                            float now = Time.realtimeSinceStartup;
                            float sincePreviousTap = now - this.previousTapTime;
                            Vector2 fromPreviousTap = new Vector2((float)this.pointer.A, (float)this.pointer.B) - this.previousTapPosition;
                            float previousTapDistance = fromPreviousTap.magnitude;
                            // The focus runs when this press came within OQ.A × FixNoStretch
                            // pixels and XO.I seconds of the one before. It is also skipped during
                            // battle.E() and the intro. Example: presses 8 px and 0.2 s apart pass
                            // limits of 10 px and 0.3 s.
                            if (previousTapDistance < TS.SS.QS.OQ.A * (float)Stage.FixNoStretch && sincePreviousTap < TS.SS.VP.XO.I && !this.battle.E() && !this.battle.HasBattleIntro) {
                                PB camera = this.battle.God.A();
                                if (camera != null) {
                                    camera.Focus.C(this.lastTouch);
                                }
                                // lastTapTime is overwritten with an EW value. At the next press
                                // it becomes previousTapTime, which changes what the next interval
                                // measures.
                                this.lastTapTime = EW.cgr(16965);
                            }
                        }
                        // battle.V() runs for each tap the hold timer did not block. The
                        // selection, as a W or null, becomes the object for the repeat-tap check.
                        this.battle.V();
                        this.lastTappedBuilding = this.SelectedObject as W;
                    }
                    this.state = (InputState)EW.A(16969);
                } else if ((int)this.state == EW.A(16973)) {
                    this.previousSelectedObject = this.selectedObject;
                    this.selectedObject = null;
                    if (this.battle.SelectingEnabled) {
                        this.battle.V();
                    }
                    this.state = (InputState)EW.A(16977);
                } else if ((int)this.state == EW.A(16981)) {
                    this.scrollVelocity = EW.cgr(16985);
                    bool used = EW.A(16989) != 0;
                    MarketplaceItem item = this.marketplace.ckp();
                    // An item must be held and pass item.E(), and GameState must differ from an EW
                    // value.
                    if ((int)this.battle.GameState != EW.A(16993) && item != null && item.E()) {
                        if ((int)item.A == EW.A(16997)) {
                            this.SelectObjectAt(item.Position);
                        }
                        // For one item kind, an object must be found at the drop point. Four other
                        // kinds need no selection, and any other kind stops here.
                        if (this.selectedObject != null || (int)item.A == EW.A(17001) || (int)item.A == EW.A(17005) || (int)item.A == EW.A(17009) || (int)item.A == EW.A(17013)) {
                            EMarketplaceItemType itemType = item.Category;
                            // Category minus an EW base picks the handler. Case 0 resolves an
                            // ELevelObj into a slot, 2 uses the player's castle, 1 an EEnchantment
                            // and 3 a spell. Each case needs a camera and a hit point for
                            // item.Position and breaks out otherwise, leaving used as it was.
                            switch ((int)itemType - EW.A(17017)) {
                            case 0: {
                                ELevelObj buildingType = Marketplace.ckv(item.A);
                                ESide buildingSide = ItemManager.cjz(buildingType);
                                PB camera = this.battle.God.A();
                                if (camera == null) {
                                    break;
                                }
                                Vector3? hit = camera.C(item.Position);
                                if ((hit.HasValue ? 1 : 0) == EW.A(17021)) {
                                    break;
                                }
                                Vector3 target = hit.Value;
                                W nearestSlot = null;
                                W nearestBuilding = null;
                                // One pass over the buildings of buildingSide finds both the
                                // nearest usable slot and the nearest building of any kind.
                                LinkedList<W> buildings = this.battle.Game.World.A.A(buildingSide);
                                foreach (W candidate in buildings) {
                                    Vector3 candidatePosition = ((M)candidate).B;
                                    // Candidates are compared with z replaced by an EW constant.
                                    // The range checks below use the same flattening, while the
                                    // current pick goes into WJ.A with its full position.
                                    Vector3 flatPosition = new Vector3(candidatePosition.x, ((M)candidate).B.y, EW.cgr(17025));
                                    // matchesType requires the same ObjectType and a C value above
                                    // an EW threshold. isFreeSlot combines ObjectType, side and
                                    // buildingType tests with EW values.
                                    bool matchesType = (byte)(candidate.ObjectType != buildingType ? EW.A(17033) : candidate.C > EW.cgr(17029) ? 1 : 0) != 0;
                                    bool isFreeSlot = (byte)((int)candidate.ObjectType != 0 || ((Z)candidate).B != buildingSide || ((Z)candidate).B != buildingSide || (int)buildingType == EW.A(17037) ? EW.A(17049) : ((int)buildingType == EW.A(17041) ? 1 : 0) == EW.A(17045) ? 1 : 0) != 0;
                                    // A candidate passing either test competes for nearestSlot.
                                    // The first one is taken, and later ones replace it when
                                    // WJ.A(candidate, current, target) is true.
                                    if (matchesType || isFreeSlot) {
                                        if (nearestSlot == null) {
                                            nearestSlot = candidate;
                                        } else if (WJ.A(flatPosition, ((M)nearestSlot).B, target)) {
                                            nearestSlot = candidate;
                                        }
                                    }
                                    if (nearestBuilding == null) {
                                        nearestBuilding = candidate;
                                    } else if (WJ.A(flatPosition, ((M)nearestBuilding).B, target)) {
                                        nearestBuilding = candidate;
                                    }
                                }
                                bool handled = false;
                                if (nearestSlot != null) {
                                    Vector3 slotPosition = ((M)nearestSlot).B;
                                    Vector3 toTarget = new Vector3(slotPosition.x, ((M)nearestSlot).B.y, EW.cgr(17053)) - target;
                                    // Only a drop within the slot's Radius plus WM.E counts.
                                    // Example: Radius 2 and WM.E 0.5 accept a target 2.4 away and
                                    // reject one 2.6 away. Inside that range, exactly one outcome
                                    // runs, and handled is set even when only a tip is shown.
                                    if (toTarget.magnitude < nearestSlot.Radius + TS.SS.VP.RN.WM.E) {
                                        // A slot of the same type whose level get_E() has reached
                                        // WM.A gets one tip. A slot that has reached
                                        // battle.cop(side), other than two EW types, gets another
                                        // tip outside the intro.
                                        if (nearestSlot.ObjectType == buildingType && ((MJ)nearestSlot.B).get_E() >= TS.SS.VP.RN.WM.A) {
                                            this.battle.Helper.A(new R.Q(this.texts, buildingSide, (DU)EW.A(17057)), item.Position, EW.A(17061) != 0);
                                        } else if (nearestSlot.ObjectType == buildingType && ((MJ)nearestSlot.B).get_E() >= this.battle.cop(buildingSide) && (int)buildingType != EW.A(17065) && (int)buildingType != EW.A(17069)) {
                                            if (!this.battle.E() && !this.battle.HasBattleIntro) {
                                                this.battle.Helper.A(new R.Q(this.texts, buildingSide, (DU)EW.A(17073)), item.Position, EW.A(17077) != 0);
                                            }
                                        } else if (!item.F()) {
                                            this.pendingPurchase.LevelObjRequest = new XG.TG(item, nearestSlot, buildingType);
                                            int missing = item.Price - item.B();
                                            this.battle.BattleGUI.A(item, missing);
                                        } else {
                                            used = this.PlaceBuilding(item, nearestSlot, buildingType);
                                        }
                                        handled = true;
                                    }
                                }
                                // Missing a slot but landing on a nearby building of type 0 on
                                // side ItemManager.A(buildingSide) gives its own tip.
                                if (!handled && nearestBuilding != null) {
                                    Vector3 buildingPosition = ((M)nearestBuilding).B;
                                    if ((new Vector3(buildingPosition.x, ((M)nearestBuilding).B.y, EW.cgr(17081)) - target).magnitude < nearestBuilding.Radius + TS.SS.VP.RN.WM.E && (int)nearestBuilding.ObjectType == 0 && ((Z)nearestBuilding).B == ItemManager.A(buildingSide)) {
                                        this.battle.Helper.A(new R.Q(this.texts, buildingSide, (DU)EW.A(17085)), item.Position, EW.A(17089) != 0);
                                        handled = true;
                                    }
                                }
                                // Any drop still unhandled gets a tip. Two building types always
                                // get one message, and the rest get another outside battle.E() and
                                // the intro.
                                if (!handled) {
                                    if ((int)buildingType == EW.A(17093) || (int)buildingType == EW.A(17097)) {
                                        this.battle.Helper.A(new R.Q(this.texts, buildingSide, (DU)EW.A(17101)), item.Position, EW.A(17105) != 0);
                                    } else if (!this.battle.E() && !this.battle.HasBattleIntro) {
                                        this.battle.Helper.A(new R.Q(this.texts, buildingSide, (DU)EW.A(17109)), item.Position, EW.A(17113) != 0);
                                    }
                                }
                                break;
                            }
                            case 2: {
                                PB camera = this.battle.God.A();
                                if (camera == null) {
                                    break;
                                }
                                Vector3? hit = camera.C(item.Position);
                                if ((hit.HasValue ? 1 : 0) == EW.A(17117)) {
                                    break;
                                }
                                Vector3 target = hit.Value;
                                // The castle type comes from which of two EW values matches the
                                // player's side, and chj looks it up. With no castle, nothing
                                // happens and used keeps its start value.
                                ELevelObj castleType = (ELevelObj)((int)this.battle.Game.SharedState.Side != EW.A(17121) ? EW.A(17129) : EW.A(17125));
                                W castle = this.battle.Game.World.A.chj(castleType);
                                if (castle != null) {
                                    if (!item.F()) {
                                        this.pendingPurchase.ark = new XG.UG(item, target, castle);
                                        int missing = item.Price - item.B();
                                        this.battle.BattleGUI.A(item, missing);
                                    } else {
                                        used = this.PlaceWarrior(item, target, castle);
                                    }
                                }
                                break;
                            }
                            case 1: {
                                EEnchantment enchantment = Marketplace.ckt(item.A);
                                ESide enchantmentSide = Marketplace.A(item.A);
                                PB camera = this.battle.God.A();
                                if (camera == null) {
                                    break;
                                }
                                Vector3? hit = camera.C(item.Position);
                                if ((hit.HasValue ? 1 : 0) == EW.A(17133)) {
                                    break;
                                }
                                Vector3 target = hit.Value;
                                // When no building in reach accepts the enchantment, the tip text
                                // depends on whether the enchantment equals an EW value.
                                if (this.CanEnchant(enchantment, target)) {
                                    if (!item.F()) {
                                        this.pendingPurchase.arl = new XG.VG(item, enchantment, target);
                                        int missing = item.Price - item.B();
                                        this.battle.BattleGUI.A(item, missing);
                                    } else {
                                        used = this.ApplyEnchantment(item, enchantment, target);
                                    }
                                } else if ((int)enchantment == EW.A(17137)) {
                                    this.battle.Helper.A(new R.Q(this.texts, enchantmentSide, (DU)EW.A(17141)), item.Position, EW.A(17145) != 0);
                                } else {
                                    this.battle.Helper.A(new R.Q(this.texts, enchantmentSide, (DU)EW.A(17149)), item.Position, EW.A(17153) != 0);
                                }
                                break;
                            }
                            case 3: {
                                PB camera = this.battle.God.A();
                                if (camera == null) {
                                    break;
                                }
                                Vector3? hit = camera.C(item.Position);
                                if ((hit.HasValue ? 1 : 0) == EW.A(17157)) {
                                    break;
                                }
                                Vector3 target = hit.Value;
                                // When the spell has no valid target, the tip text depends on
                                // whether item.A equals an EW value.
                                if (this.CanCastSpell(item, target)) {
                                    if (!item.F()) {
                                        this.pendingPurchase.arm = new XG.WG(item, target);
                                        int missing = item.Price - item.B();
                                        this.battle.BattleGUI.A(item, missing);
                                    } else {
                                        used = this.CastSpell(item, target);
                                    }
                                } else {
                                    ESide spellSide = Marketplace.A(item.A);
                                    DU message = (DU)((int)item.A != EW.A(17161) ? EW.A(17169) : EW.A(17165));
                                    this.battle.Helper.A(new R.Q(this.texts, spellSide, message), item.Position, EW.A(17173) != 0);
                                }
                                break;
                            }
                            }
                        }
                    }
                    // Runs for every drop that reached this branch, whether it was used, rejected
                    // or parked. A parked item is finished a second time when its request
                    // completes.
                    this.FinishItemDrop(item, used);
                } else if ((int)this.state == EW.A(17177) || (int)this.state == EW.A(17181)) {
                    if (this.marketplace.ckp() != null) {
                        this.marketplace.cko();
                        // Volume is the base level scaled by how far the item was pulled up,
                        // capped by an EW value. The base is an EW value when sound is off and
                        // TS.SS.bnt otherwise. Example: a pull of 50 with RS.A 100 gives half the
                        // base, assuming the cap is not reached.
                        float dragDistance = Mathf.Max(EW.cgr(17185), this.touchStart.y - (float)this.pointer.B);
                        float dragRatio = Mathf.Min(EW.cgr(17189), dragDistance / TS.SS.RS.A);
                        float volume = !this.battle.Game.SharedState.SoundEnabled ? EW.cgr(17193) : TS.SS.bnt;
                        float snapVolume = volume * dragRatio;
                        this.battle.Game.SoundPlayer.PlayOneShot(this.battle.m_sndItemSnap, snapVolume);
                    }
                    // Releasing over the EW-given hit area near the press point, with
                    // marketplace.anf true and battle.E() false, counts as a tap on an item.
                    NT releaseArea = this.marketplace.A(this.pointer.A, this.pointer.B);
                    if ((int)releaseArea == EW.A(17197)) {
                        Vector2 releasePosition = new Vector2((float)this.pointer.A, (float)this.pointer.B);
                        Vector2 fromTap = releasePosition - this.lastTapPosition;
                        float tapDistance = fromTap.magnitude;
                        if (tapDistance < TS.SS.QS.OQ.A * (float)Stage.FixNoStretch && !this.battle.E() && this.marketplace.anf) {
                            this.marketplace.B(this.pointer.A, this.pointer.B);
                            MarketplaceItem tappedItem = this.marketplace.ckp();
                            if (tappedItem != null && !tappedItem.IsUnlocked) {
                                // A locked item opens BattleGUI.A(item). When marketplace.ang is
                                // set, this happens only for items of one EW kind.
                                if (!this.marketplace.ang || this.marketplace.ang && (int)tappedItem.A == EW.A(17201)) {
                                    this.battle.BattleGUI.A(tappedItem);
                                }
                            } else if (tappedItem != null) {
                                // An unlocked item's tip sits above its position by an offset
                                // chosen by side. hintPosition is computed only while it is zero,
                                // so repeated taps keep the first anchor.
                                float tipOffset = ((int)this.battle.Game.SharedState.Side != EW.A(17205) ? EW.A(17213) : EW.A(17209)) * Stage.FixY;
                                if (this.hintPosition == Vector2.zero) {
                                    this.hintPosition = new Vector2(tappedItem.Position.x, tappedItem.Position.y - tipOffset);
                                }
                                if (tappedItem.IsUnlocked) {
                                    this.battle.Helper.A(new R.Q(this.texts, this.side, tappedItem.A), this.hintPosition, EW.A(17217) != 0);
                                }
                            }
                            ((Marketplace)this.marketplace).DraggedItem = null;
                        }
                    }
                    this.state = (InputState)EW.A(17221);
                } else if ((int)this.state == EW.A(17225)) {
                    // Tip release: the helper tip at the pointer decides the action, and a miss
                    // just resets the state.
                    R.P tip = this.battle.Helper.A(new Vector2((float)this.Pointer.A, (float)this.Pointer.B));
                    if (tip != null) {
                        // Four DU values count as resource tips. Outside battle.E() and the intro,
                        // these open BattleGUI.A for the matching EBattleResource, which the
                        // switch picks by offset.
                        bool isResourceTip = (byte)((int)tip.A == EW.A(17229) || (int)tip.A == EW.A(17233) || (int)tip.A == EW.A(17237) ? EW.A(17245) : (int)tip.A == EW.A(17241) ? 1 : 0) != 0;
                        if (isResourceTip && !this.battle.E() && !this.battle.HasBattleIntro) {
                            DU tipType = tip.A;
                            switch ((int)tipType - EW.A(17249)) {
                            case 0:
                                this.battle.BattleGUI.A((EBattleResource)EW.A(17253));
                                break;
                            case 5:
                                this.battle.BattleGUI.A((EBattleResource)EW.A(17257));
                                break;
                            case 1:
                                this.battle.BattleGUI.A((EBattleResource)EW.A(17261));
                                break;
                            case 6:
                                this.battle.BattleGUI.A((EBattleResource)EW.A(17265));
                                break;
                            }
                        }
                        if (!isResourceTip) {
                            // Other tips are reshown with their own text, centered on the tip
                            // rectangle and shifted in y by an EW amount times Stage.FixY.
                            Rect tipRect = tip.A;
                            Vector2 tipCenter = tipRect.center;
                            Vector2 tipPosition = new Vector2(tipCenter.x, tip.A.center.y + EW.cgr(17269) * (float)Stage.FixY);
                            R.Q details = new R.Q(this.texts, this.side, tip.A);
                            // For one tip type, the text is built from battle time. A localized
                            // title has a DW placeholder replaced by time.A plus an EW offset. A
                            // day-time line is then appended, its key chosen by EDayTime and, for
                            // two of the values, by side.
                            if ((int)tip.A == EW.A(17273)) {
                                HG time = new HG();
                                time.A = this.battle.BattleTime.A;
                                time.A.A = this.battle.BattleTime.A.A;
                                time.A = this.battle.BattleTime.A;
                                string title = this.texts.A(DW.A(12335)) + DW.A(12354) + this.texts.A(time.A.ToString());
                                details.A = title.Replace(DW.A(8524), (time.A + EW.A(17277)).ToString());
                                string dayTimeText = string.Empty;
                                EDayTime dayTime = time.A;
                                switch ((int)dayTime - EW.A(17281)) {
                                case 0:
                                case 2:
                                    dayTimeText = this.texts.A(DW.A(12359));
                                    break;
                                case 1:
                                    dayTimeText = (int)this.battle.Game.SharedState.Side != EW.A(17285) ? this.texts.A(DW.A(12387)) : this.texts.A(DW.A(12374));
                                    break;
                                case 3:
                                    dayTimeText = (int)this.battle.Game.SharedState.Side != EW.A(17289) ? this.texts.A(DW.A(12374)) : this.texts.A(DW.A(12387));
                                    break;
                                }
                                details.A = details.A + DW.A(12396) + this.texts.A(DW.A(12403)) + dayTimeText;
                            }
                            this.battle.Helper.A(details, tipPosition, EW.A(17293) != 0);
                        }
                        // The state is reset whether or not a tip was found.
                        this.state = (InputState)EW.A(17297);
                    } else {
                        this.state = (InputState)EW.A(17301);
                    }
                } else {
                    this.tapHandled = EW.A(17305) != 0;
                    this.hintPosition = Vector2.zero;
                    this.pinchReset = EW.A(17309) != 0;
                    this.state = (InputState)EW.A(17313);
                    this.UpdateMarketplaceScroll(deltaTime);
                    this.battle.BattleStatistics.aof += deltaTime;
                }
                // Inertia runs after the state handling on every frame while input is enabled.
                // ApplyCameraInertia itself skips the active drag states.
                this.ApplyCameraInertia(deltaTime);
                // Each parked kind is completed independently: it is placed, passed to
                // FinishItemDrop with the result, and then cleared. purchased only carries the
                // result of the last kind run.
                if (this.pendingPurchase.B) {
                    bool purchased = EW.A(17317) != 0;
                    if (this.pendingPurchase.LevelObjRequest != null) {
                        purchased = this.PlaceBuilding(this.pendingPurchase.LevelObjRequest.A, this.pendingPurchase.LevelObjRequest.aro, this.pendingPurchase.LevelObjRequest.arp);
                        this.FinishItemDrop(this.pendingPurchase.LevelObjRequest.A, purchased);
                        this.pendingPurchase.LevelObjRequest = null;
                    }
                    if (this.pendingPurchase.ark != null) {
                        purchased = this.PlaceWarrior(this.pendingPurchase.ark.A, this.pendingPurchase.ark.arq, this.pendingPurchase.ark.arr);
                        this.FinishItemDrop(this.pendingPurchase.ark.A, purchased);
                        this.pendingPurchase.ark = null;
                    }
                    if (this.pendingPurchase.arl != null) {
                        purchased = this.ApplyEnchantment(this.pendingPurchase.arl.A, this.pendingPurchase.arl.ars, this.pendingPurchase.arl.art);
                        this.FinishItemDrop(this.pendingPurchase.arl.A, purchased);
                        this.pendingPurchase.arl = null;
                    }
                    if (this.pendingPurchase.arm != null) {
                        purchased = this.CastSpell(this.pendingPurchase.arm.A, this.pendingPurchase.arm.arv);
                        this.FinishItemDrop(this.pendingPurchase.arm.A, purchased);
                        this.pendingPurchase.arm = null;
                    }
                    // The pending flags are reassigned from EW after processing, so another
                    // completion waits for B to be set again.
                    this.pendingPurchase.A = EW.A(17321) != 0;
                    this.pendingPurchase.B = EW.A(17325) != 0;
                }
            }
        }
        
        /// <summary>
        /// Checks whether a spell would find a target at a world point. It returns the EW starting
        /// value for spells outside the three handled groups.
        /// </summary>
        protected bool CanCastSpell(MarketplaceItem item, Vector3 target) {
            bool canCast = EW.A(17329) != 0;
            ESpell spell = Marketplace.B(item.A);
            ESide targetSide = ItemManager.ckg(spell);
            float radius = this.battle.ItemManager.B(spell);
            // Spell minus an EW base groups the spells. Offsets 0–2 and 4–6 and offset 3 all need
            // a living unit in reach. Offset 7 needs a corpse whose B.cmk() holds.
            switch ((int)spell - EW.A(17333)) {
            case 0:
            case 1:
            case 2:
            case 4:
            case 5:
            case 6: {
                LinkedList<YB> units = this.battle.Game.World.A.Warriors.GetWarriors(targetSide);
                foreach (YB unit in units) {
                    float reach = radius + unit.Radius;
                    float reachSquared = reach * reach;
                    // A unit counts when its C is above an EW threshold, F is false and it lies
                    // within radius + unit.Radius. Example: radius 3, unit radius 1 and offset (3,
                    // 2, 0) give a squared length of 13, within 16.
                    if (unit.C > EW.cgr(17337) && !unit.F) {
                        Vector3 offset = ((M)unit).B - target;
                        if (offset.sqrMagnitude <= reachSquared) {
                            canCast = EW.A(17341) != 0;
                            break;
                        }
                    }
                }
                break;
            }
            case 3: {
                LinkedList<YB> units = this.battle.Game.World.A.Warriors.GetWarriors(targetSide);
                foreach (YB unit in units) {
                    float reach = radius + unit.Radius;
                    float reachSquared = reach * reach;
                    if (unit.C > EW.cgr(17345) && !unit.F) {
                        Vector3 offset = ((M)unit).B - target;
                        if (offset.sqrMagnitude <= reachSquared) {
                            canCast = EW.A(17349) != 0;
                            break;
                        }
                    }
                }
                break;
            }
            case 7: {
                LinkedList<YB> corpses = this.battle.Game.World.A.get_A();
                foreach (YB corpse in corpses) {
                    float reach = radius + corpse.Radius;
                    float reachSquared = reach * reach;
                    if (corpse.B.cmk()) {
                        if ((((M)corpse).B - target).sqrMagnitude <= reachSquared) {
                            canCast = EW.A(17353) != 0;
                            break;
                        }
                    }
                }
                break;
            }
            }
            return canCast;
        }
        
        /// <summary>
        /// Casts only after CanCastSpell succeeds for the same item and point. cast then records
        /// whether any target was actually affected, and success updates statistics, usage counts
        /// and sound.
        /// </summary>
        protected bool CastSpell(MarketplaceItem item, Vector3 target) {
            bool cast = EW.A(17357) != 0;
            if (this.CanCastSpell(item, target)) {
                ESpell spell = Marketplace.B(item.A);
                ESide targetSide = ItemManager.ckg(spell);
                float radius = this.battle.ItemManager.B(spell);
                switch ((int)spell - EW.A(17361)) {
                case 0:
                case 1:
                case 2:
                case 4:
                case 5:
                case 6: {
                    LinkedList<YB> units = this.battle.Game.World.A.Warriors.GetWarriors(targetSide);
                    // Unlike CanCastSpell, this loop does not stop at the first hit: every unit in
                    // reach gets B.C(spell).
                    foreach (YB unit in units) {
                        float reach = radius + unit.Radius;
                        float reachSquared = reach * reach;
                        if (unit.C > EW.cgr(17365) && !unit.F) {
                            Vector3 offset = ((M)unit).B - target;
                            if (offset.sqrMagnitude <= reachSquared) {
                                unit.B.C(spell);
                                cast = EW.A(17369) != 0;
                            }
                        }
                    }
                    break;
                }
                case 3: {
                    // Targets are collected first, so the loop over the warrior list finishes
                    // before any clone is created.
                    LinkedList<YB> affected = new LinkedList<YB>();
                    LinkedList<YB> units = this.battle.Game.World.A.Warriors.GetWarriors(targetSide);
                    foreach (YB unit in units) {
                        float reach = radius + unit.Radius;
                        float reachSquared = reach * reach;
                        if (unit.C > EW.cgr(17373) && !unit.F) {
                            Vector3 offset = ((M)unit).B - target;
                            if (offset.sqrMagnitude <= reachSquared) {
                                affected.AddLast(unit);
                            }
                        }
                    }
                    cast = affected.Count > EW.A(17377);
                    foreach (YB source in affected) {
                        // Each clone is spawned at the source position plus an offset built from
                        // VJ.A draws, scaled and shifted by EW constants in x and y.
                        Vector3 spawnOffset = new Vector3(VJ.A * EW.cgr(17381) - EW.cgr(17385), VJ.A * EW.cgr(17389) - EW.cgr(17393), EW.cgr(17397));
                        // A clone copies the source's scale, C and D values. Home is cleared,
                        // Forced is set from EW and B.J() runs, then Active and F are assigned
                        // from EW.
                        YB clone = this.battle.God.A(source.Warrior, ((M)source).B + spawnOffset);
                        clone.B.ScaleMult = source.B.ScaleMult;
                        clone.C = source.C;
                        clone.D = source.D;
                        clone.B.Home = null;
                        clone.B.Forced = EW.A(17401) != 0;
                        clone.B.J();
                        clone.Active = EW.A(17405) != 0;
                        clone.F = EW.A(17409) != 0;
                    }
                    break;
                }
                case 7: {
                    // As with clones, corpses in reach are gathered before any change, and the
                    // count decides cast.
                    LinkedList<YB> raised = new LinkedList<YB>();
                    LinkedList<YB> corpses = this.battle.Game.World.A.get_A();
                    foreach (YB corpse in corpses) {
                        float reach = radius + corpse.Radius;
                        float reachSquared = reach * reach;
                        if (corpse.B.cmk()) {
                            if ((((M)corpse).B - target).sqrMagnitude <= reachSquared) {
                                raised.AddLast(corpse);
                            }
                        }
                    }
                    cast = raised.Count > EW.A(17413);
                    foreach (YB corpse in raised) {
                        // Each corpse gets B.E(), and corpse.B is passed to view.A.A. A warrior of
                        // the same kind is then spawned at the corpse position.
                        corpse.B.E();
                        this.view.A.A(corpse.B);
                        YB zombie = this.battle.God.A(corpse.Warrior, ((M)corpse).B);
                        zombie.B.ScaleMult = corpse.B.ScaleMult;
                        zombie.C = corpse.D;
                        zombie.D = corpse.D;
                        zombie.B.Home = null;
                        zombie.B.Forced = EW.A(17417) != 0;
                        zombie.B.J();
                        zombie.Active = EW.A(17421) != 0;
                        // When the new warrior's side equals an EW value, it moves between side
                        // lists. Its SideNode is removed from one list before AddLast on the other
                        // returns the new node. Its side is reassigned, B.T() runs and its
                        // WorldNode is removed from view.A.
                        if ((int)((Z)zombie).B == EW.A(17425)) {
                            this.battle.Game.World.A.Warriors.GetWarriors((ESide)EW.A(17429)).Remove(zombie.Config.SideNode);
                            zombie.Config.SideNode = this.battle.Game.World.A.Warriors.GetWarriors((ESide)EW.A(17433)).AddLast(zombie);
                            ((Z)zombie).B = (ESide)EW.A(17437);
                            zombie.B.T();
                            if (zombie.WorldNode != null) {
                                this.view.A.Remove(zombie.WorldNode);
                                zombie.WorldNode = null;
                            }
                        }
                        zombie.B.J();
                        // The warrior is marked with the zombie texture and an EW spell effect.
                        // Its damage multiplier, scale and K are multiplied by KP.U, KP.V and
                        // KP.W.
                        zombie.SecondaryTexture = this.battle.m_texZombie;
                        zombie.UseSecondaryTexture = EW.A(17441) != 0;
                        zombie.B.C((ESpell)EW.A(17445));
                        OJ stats = zombie.B;
                        stats.DamageMult = stats.DamageMult * TS.SS.VP.LP.KP.U;
                        ((M)zombie).Scale = ((M)zombie).Scale * TS.SS.VP.LP.KP.V;
                        OJ combat = zombie.B;
                        combat.K = combat.K * TS.SS.VP.LP.KP.W;
                    }
                    break;
                }
                }
            }
            if (cast) {
                this.battle.BattleStatistics.NB += EW.A(17449);
                this.battle.Game.SharedState.LastBattleMarketItemUses[(int)item.A] += EW.A(17453);
                this.battle.Game.SoundPlayer.PlayOneShot(this.battle.m_sndBoughtEnchantment);
            }
            return cast;
        }
        
        /// <summary>
        /// True when any building of the enchantment's target side accepts it through B.C and lies
        /// within radius + building.Radius of the point. This check compares plain lengths, while
        /// the spell checks compare squared ones.
        /// </summary>
        protected bool CanEnchant(EEnchantment enchantment, Vector3 target) {
            bool canEnchant = EW.A(17457) != 0;
            ESide targetSide = ItemManager.ckf(enchantment);
            float radius = this.battle.ItemManager.B(enchantment);
            foreach (W building in this.battle.Game.World.A.A(targetSide)) {
                LJ enchantments = building.B;
                if (enchantments.C(enchantment)) {
                    if ((((M)building).B - target).magnitude <= radius + building.Radius) {
                        canEnchant = EW.A(17461) != 0;
                        break;
                    }
                }
            }
            return canEnchant;
        }
        
        /// <summary>
        /// battle.E(target, enchantment) does the work. On success, the item's usage count and OB
        /// rise.
        /// </summary>
        protected bool ApplyEnchantment(MarketplaceItem item, EEnchantment enchantment, Vector3 target) {
            bool applied = this.battle.E(target, enchantment);
            if (applied) {
                this.battle.Game.SharedState.LastBattleMarketItemUses[(int)item.A] += EW.A(17465);
                this.battle.BattleStatistics.OB += EW.A(17469);
                // The sound index comes from cks or ckr on item.A, depending on whether side
                // differs from an EW value, and indexes m_sndEnchantments.
                int soundIndex = (int)((int)this.side != EW.A(17473) ? (LU)Marketplace.cks(item.A) : Marketplace.ckr(item.A));
                this.battle.Game.SoundPlayer.PlayOneShot(this.battle.m_sndEnchantments[soundIndex]);
            }
            return applied;
        }
        
        /// <summary>
        /// Places a bought warrior. Two EW warrior kinds are spawned straight at the drop point and
        /// always count as placed. Others come from the castle with the boost flag from battle.coq
        /// for the player's side, and count only when God.A returns a spawn.
        /// </summary>
        protected bool PlaceWarrior(MarketplaceItem item, Vector3 target, W castle) {
            bool placed = EW.A(17477) != 0;
            EWarrior warrior = Marketplace.cku(item.A);
            if ((int)warrior == EW.A(17481) || (int)warrior == EW.A(17485)) {
                this.battle.God.A(warrior, target);
                placed = EW.A(17489) != 0;
            } else {
                // The castle is selected before spawning, so FinishItemDrop later shows the price
                // effect at the castle's screen position.
                this.selectedObject = castle;
                bool boosted = this.battle.coq(this.battle.Game.SharedState.Side);
                EJ spawned = this.battle.God.A(castle, warrior, boosted);
                if (spawned != null) {
                    this.battle.God.cjq(warrior);
                    placed = EW.A(17493) != 0;
                }
            }
            // On success, usage is counted only when the item's side equals the player's side. CB
            // rises for every item except one EW kind.
            if (placed) {
                ESide itemSide = Marketplace.A(item.A);
                if (itemSide == this.battle.Game.SharedState.Side) {
                    this.battle.Game.SharedState.LastBattleMarketItemUses[(int)item.A] += EW.A(17497);
                }
                if ((int)item.A != EW.A(17501)) {
                    this.battle.BattleStatistics.CB += EW.A(17505);
                }
                EMarketplaceItem marketItem = item.A;
                // Two EW bases split the item kinds into two runs of three, each with its own
                // counter. Items outside both runs add nothing here.
                switch ((int)marketItem - EW.A(17509)) {
                case 0:
                    this.battle.BattleStatistics.U += EW.A(17517);
                    break;
                case 1:
                    this.battle.BattleStatistics.V += EW.A(17521);
                    break;
                case 2:
                    this.battle.BattleStatistics.W += EW.A(17525);
                    break;
                default:
                    switch ((int)marketItem - EW.A(17513)) {
                    case 0:
                        this.battle.BattleStatistics.Z += EW.A(17529);
                        break;
                    case 1:
                        this.battle.BattleStatistics.AB += EW.A(17533);
                        break;
                    case 2:
                        this.battle.BattleStatistics.BB += EW.A(17537);
                        break;
                    }
                    break;
                }
                this.battle.Game.SoundPlayer.PlayOneShot(this.battle.m_sndBoughtWarrior);
            }
            return placed;
        }
        
        /// <summary>
        /// Ends every drop. A used item pays its price through battle.E and plays its effect; an
        /// unused one plays the snap sound. Both paths then return the marketplace, reset the
        /// state, selection, hold timer and indicator.
        /// </summary>
        protected void FinishItemDrop(MarketplaceItem item, bool used) {
            if (used) {
                Vector2 effectPosition = item.Position;
                this.battle.BattleStatistics.RB += EW.A(17541);
                // Except for two EW item kinds, the effect moves to where the selected object
                // projects on screen through view.A.B. If the projection yields nothing, it stays
                // at the item.
                if ((int)item.A != EW.A(17545) && (int)item.A != EW.A(17549) && this.selectedObject != null) {
                    Vector3? screenPosition = this.view.A.B(((M)this.selectedObject).B);
                    if (screenPosition.HasValue) {
                        Vector3 point = screenPosition.Value;
                        effectPosition = new Vector2(point.x, point.y);
                    }
                }
                this.battle.E(item.PriceResource, (float)item.Price);
                item.B(effectPosition);
            } else {
                this.battle.Game.SoundPlayer.PlayOneShot(this.battle.m_sndItemSnap);
            }
            // Runs after the effect position was taken, because this step clears the
            // selectedObject that position came from.
            this.marketplace.cko();
            this.state = (InputState)EW.A(17553);
            this.selectedObject = null;
            this.holdTimer.set_A(EW.cgr(17557));
            this.dragIndicator.G();
        }
        
        /// <summary>
        /// Places or upgrades a building in a slot through battle.E with the prefab for the type.
        /// On success it selects the slot, counts statistics and plays the building sound.
        /// </summary>
        private bool PlaceBuilding(MarketplaceItem item, W slot, ELevelObj buildingType) {
            // upgrade comes from whether slot.ObjectType equals an EW value, checked against a
            // second EW value.
            bool upgrade = ((int)slot.ObjectType == EW.A(17561) ? 1 : 0) == EW.A(17565);
            GameObject prefab = this.battle.E(buildingType);
            bool placed = this.battle.E(prefab, slot);
            if (placed) {
                this.selectedObject = slot;
                // MB counts new buildings only. Building_Castle's DB and the first offset case's
                // EB count on every placement, while the other per-type counters skip upgrades.
                if (!upgrade) {
                    this.battle.BattleStatistics.MB += EW.A(17569);
                }
                EMarketplaceItem marketItem = item.A;
                switch (marketItem) {
                case EMarketplaceItem.Building_Castle:
                    this.battle.BattleStatistics.DB += EW.A(17577);
                    break;
                case EMarketplaceItem.Building_Cottage:
                    if (!upgrade) {
                        this.battle.BattleStatistics.FB += EW.A(17585);
                    }
                    break;
                case EMarketplaceItem.Building_Temple:
                    if (!upgrade) {
                        this.battle.BattleStatistics.GB += EW.A(17589);
                    }
                    break;
                case EMarketplaceItem.Building_GuardTower:
                    if (!upgrade) {
                        this.battle.BattleStatistics.HB += EW.A(17593);
                    }
                    break;
                case EMarketplaceItem.Building_CannonTower:
                    if (!upgrade) {
                        this.battle.BattleStatistics.IB += EW.A(17597);
                    }
                    break;
                default:
                    switch ((int)marketItem - EW.A(17573)) {
                    case 0:
                        this.battle.BattleStatistics.EB += EW.A(17581);
                        break;
                    case 1:
                        if (!upgrade) {
                            this.battle.BattleStatistics.JB += EW.A(17601);
                        }
                        break;
                    case 2:
                        if (!upgrade) {
                            this.battle.BattleStatistics.KB += EW.A(17605);
                        }
                        break;
                    case 3:
                        if (!upgrade) {
                            this.battle.BattleStatistics.LB += EW.A(17609);
                        }
                        break;
                    }
                    break;
                }
                this.battle.Game.SoundPlayer.PlayOneShot(this.battle.m_sndBoughtBuilding);
            }
            return placed;
        }
        
        /// <summary>
        /// Coasts the marketplace using the same fixed-step damping as ApplyCameraInertia, with
        /// steps of EW.cgr(17613) / LM.A seconds. It then scrolls by scrollVelocity × deltaTime.
        /// Called from many Update branches, including idle, so the scroll keeps gliding after
        /// release.
        /// </summary>
        public void UpdateMarketplaceScroll(float deltaTime) {
            if (this.marketplaceScrollEnabled) {
                float step = EW.cgr(17613) / TS.SS.VP.LM.A;
                this.scrollDampingTimer += deltaTime;
                while (this.scrollDampingTimer >= step) {
                    // Example: with a damping step of 0.02 s and deltaTime 0.05, two damping steps
                    // run and 0.01 carries over in scrollDampingTimer.
                    float damped = this.scrollVelocity * EW.cgr(17617) / (EW.cgr(17621) + Mathf.Abs(this.scrollVelocity) / EW.cgr(17625));
                    this.scrollVelocity = damped;
                    this.scrollDampingTimer -= step;
                }
                ((Marketplace)this.marketplace).A(this.scrollVelocity * deltaTime);
            }
        }

        /// <summary>
        /// Ten states numbered 0 to 9. Update names only A, on the press frame, and reaches every
        /// other state through EW lookups.
        /// </summary>
        public enum InputState {
            
            A = 0,
            
            B = 1,
            
            C = 2,
            
            D = 3,
            
            E = 4,
            
            F = 5,
            
            G = 6,
            
            H = 7,
            
            I = 8,
            
            J = 9,
        }
        
        /// <summary>
        /// One reading of a two-finger gesture taken by ReadPinch. It holds the screen points, the
        /// world center, the world span length and angle, and the screen span length.
        /// </summary>
        protected sealed class PinchSample {
            protected float distance;
            protected float angle;
            protected float screenDistance;
            protected List<Vector2> points = new List<Vector2>(EW.A(17661));
            protected Vector3 center = Vector3.zero;

            /// <summary>
            /// Two zero entries are added up front so ReadPinch can write Points by index. Update
            /// can then read both entries even when the touch count did not match.
            /// </summary>
            public PinchSample() {
                this.points.Add(Vector2.zero);
                this.points.Add(Vector2.zero);
            }
            
            public List<Vector2> Points {
                get {
                    return this.points;
                }
                set {
                    this.points = value;
                }
            }
            
            public Vector3 Center {
                get {
                    return this.center;
                }
                set {
                    this.center = value;
                }
            }
            
            public float Distance {
                get {
                    return this.distance;
                }
                set {
                    this.distance = value;
                }
            }
            
            public float Angle {
                get {
                    return this.angle;
                }
                set {
                    this.angle = value;
                }
            }
            
            public float ScreenDistance {
                get {
                    return this.screenDistance;
                }
                set {
                    this.screenDistance = value;
                }
            }
        }
    }

    /// <summary>
    /// The battle input under the property names the battle GUI uses: A the pending purchase, D
    /// whether input is on (the method forms set_A and set_D are BattleInput's own).
    /// </summary>
    public static class VFCalls {
        /// <summary>
        /// The members here are extension properties on BattleInput. They keep no state of their
        /// own and read and write the instance passed as a.
        /// </summary>
        extension(BattleInput a) {
            public XG A {
                get {
                    return a.PendingPurchase;
                }
                set {
                    a.PendingPurchase = value;
                }
            }
            
            public bool D {
                get {
                    return a.InputEnabled;
                }
                set {
                    a.InputEnabled = value;
                }
            }
        }
    }
}
