/*
 * Moves a camera view (the PB held in view) once per frame through A. While bih is set, A first
 * advances the timed pans, zooms and rotations stored by the setup overloads of C, D, E, F and G.
 * It then reads keys and the mouse to move and turn the view. Unless free look or unclamped is on,
 * it finally pulls the ground point under the screen center into a rectangle that depends on
 * camera distance. Pan, zoom and rotation each own a US timer: setup resets the timer and stores
 * targets, and each Update method applies only the change since the previous frame. pivot is the
 * point rotations orbit, and every move shifts it too so it stays with the view.
 */
namespace A
{
    using System;
    using UnityEngine;

    public sealed class KJ : NJ
    {
        protected bool freeLook;
        protected bool unclamped;
        protected bool moveLeft;
        protected bool moveRight;
        protected bool moveForward;
        protected bool moveBack;
        protected bool rotateLeft;
        protected bool rotateRight;
        /// <summary>
        /// Chooses UpdatePanSpline over UpdatePan in A. It is set by the spline overloads of C and
        /// cleared by UpdatePanSpline once panTimer reports done.
        /// </summary>
        protected bool splinePanActive;
        /// <summary>
        /// Angle the rotation block in A applies around pivot and then resets, so a value set by F
        /// or UpdateRotation lasts exactly one frame.
        /// </summary>
        protected float rotationDelta;
        protected float rotationDuration;
        protected float rotationTarget;
        /// <summary>
        /// Chooses UpdateRotationEased over UpdateRotation. UpdateRotationEased clears it when
        /// rotationTimer is done, so later frames fall back to the linear path.
        /// </summary>
        protected bool easedRotation;
        protected float rotationExponent;
        protected US rotationTimer;
        /// <summary>
        /// Orbit center for rotations. F and the timed rotations replace it, and every pan, key
        /// move and clamp adds its offset so the center travels with the view.
        /// </summary>
        protected UnityEngine.Vector3 pivot;
        protected bool curveZoom;
        protected float mouseDeltaX;
        protected float mouseDeltaY;
        /// <summary>
        /// Whole world offset of a straight pan, computed once at setup. EvaluatePan scales it by
        /// the timer's progress.
        /// </summary>
        protected UnityEngine.Vector3 panOffset;
        protected UnityEngine.Vector3 splineStart;
        protected UnityEngine.Vector3 splineEnd;
        protected UnityEngine.Vector2 splineStartTangent;
        protected UnityEngine.Vector2 splineEndTangent;
        protected float panArgument1;
        protected float panArgument2;
        protected bool panArgumentsSet;
        /// <summary>
        /// Offsets added to the second and third control values of the curve zoom (x to the start
        /// side, y to the target side).
        /// </summary>
        protected UnityEngine.Vector2 zoomCurveTangents;
        protected US panTimer;
        protected float panDuration;
        protected US zoomTimer;
        protected float zoomDuration;
        /// <summary>
        /// Zoom factor already applied in the running zoom. Each frame the view is scaled by
        /// new/currentZoom, so the steps multiply up to the curve's value.
        /// </summary>
        protected float currentZoom;
        protected float zoomTarget;
        protected float zoomExponent;
        /// <summary>
        /// Screen point the zoom is centered on. It is projected to the world every frame, so the
        /// center follows camera motion.
        /// </summary>
        protected UnityEngine.Vector2 zoomScreenPoint;
        public bool bih;
        protected PB view;

        /// <summary>
        /// Each of the three timers starts from a value read from EW.cgr, and bih starts from a
        /// flag read from EW.A.
        /// </summary>
        public KJ()
        {
            this.rotationTimer = new US(EW.cgr(0xa271));
            this.pivot = UnityEngine.Vector3.zero;
            this.panOffset = UnityEngine.Vector3.zero;
            this.splineStart = UnityEngine.Vector3.zero;
            this.splineEnd = UnityEngine.Vector3.zero;
            this.splineStartTangent = UnityEngine.Vector2.zero;
            this.splineEndTangent = UnityEngine.Vector2.zero;
            this.zoomCurveTangents = UnityEngine.Vector2.zero;
            this.panTimer = new US(EW.cgr(0xa275));
            this.zoomTimer = new US(EW.cgr(0xa279));
            this.bih = EW.A(0xa27d) != 0;
        }

        public bool FreeLook
        {
            get
            {
                return this.freeLook;
            }
            set
            {
                this.freeLook = value;
            }
        }

        public bool Unclamped
        {
            get
            {
                return this.unclamped;
            }
            set
            {
                this.unclamped = value;
            }
        }

        /// <summary>
        /// bih under the name the battle intro sets it by: while it is set, A runs the timed pans,
        /// zooms and rotations.
        /// </summary>
        public bool InputLocked
        {
            get
            {
                return this.bih;
            }
            set
            {
                this.bih = value;
            }
        }

        /// <summary>
        /// C(point) under the name the battle intro calls it by.
        /// </summary>
        public Vector3 OffsetTo(Vector3 point)
        {
            return this.C(point);
        }

        /// <summary>
        /// D(point, duration) under the name the battle intro calls it by.
        /// </summary>
        public void MoveTo(Vector3 point, float duration)
        {
            this.D(point, duration);
        }

        public PB View
        {
            get
            {
                return this.view;
            }
            set
            {
                this.view = value;
            }
        }

        /// <summary>
        /// Projects a fixed screen focus point, built from the screen size, through view.C, and
        /// returns how far the view must shift so that point lies under the focus. Example: hit
        /// (2,3,0) and point (5,7,0) give (3,4,0). With no hit it returns zero, so callers that
        /// apply the result leave the view in place.
        /// </summary>
        public Vector3 C(Vector3 point)
        {
            Vector3 offset = Vector3.zero;
            Vector2 focus = new Vector2((float) (Stage.ScreenWidth / EW.A(0xa139)), Stage.ScreenHeight * EW.cgr(0xa13d));
            Vector3? hit = this.view.C(focus);
            if (hit.HasValue)
            {
                Vector3 center = hit.Value;
                Vector3 target = point;
                offset = target - center;
            }
            return offset;
        }

        /// <summary>
        /// Spline pan toward target.get_B(). A duration at or below the threshold jumps there at
        /// once through C(M). If the focus ray misses, splineStart keeps its previous value.
        /// </summary>
        public void C(M target, float duration, Vector2 startTangent, Vector2 endTangent)
        {
            if (duration <= EW.cgr(0xa141))
            {
                this.C(target);
            }
            else
            {
                Vector2 focus = new Vector2((float) (Stage.ScreenWidth / EW.A(0xa145)), Stage.ScreenHeight * EW.cgr(0xa149));
                Vector3? hit = this.view.C(focus);
                if (hit.HasValue)
                {
                    this.splineStart = hit.Value;
                }
                this.splineEnd = target.get_B();
                this.panDuration = duration;
                this.panTimer.set_A(EW.cgr(0xa14d));
                this.splinePanActive = EW.A(0xa151) != 0;
                this.splineStartTangent = startTangent;
                this.splineEndTangent = endTangent;
            }
        }

        /// <summary>
        /// Straight pan whose whole offset is fixed now. Later motion of the view during the pan
        /// does not change where the remaining steps lead.
        /// </summary>
        public void D(M target, float duration)
        {
            if (duration <= EW.cgr(0xa155))
            {
                this.C(target);
            }
            else
            {
                this.panDuration = duration;
                this.panOffset = this.C(target.get_B());
                this.panTimer.set_A(EW.cgr(0xa159));
            }
        }

        /// <summary>
        /// Instant version: shifts view and pivot by the full offset in one call.
        /// </summary>
        public void C(M target)
        {
            UnityEngine.Vector3 offset = this.C(target.get_B());
            this.view.D(offset);
            this.pivot += offset;
        }

        /// <summary>
        /// Same as the M overload but with a world point. The short path uses clz instead.
        /// </summary>
        public void C(UnityEngine.Vector3 point, float duration, UnityEngine.Vector2 startTangent, UnityEngine.Vector2 endTangent)
        {
            if (duration <= EW.cgr(0xa15d))
            {
                this.clz(point);
            }
            else
            {
                UnityEngine.Vector2 focus = new UnityEngine.Vector2((float) (Stage.ScreenWidth / EW.A(0xa161)), Stage.ScreenHeight * EW.cgr(0xa165));
                UnityEngine.Vector3? hit = this.view.C(focus);
                if (hit.HasValue)
                {
                    this.splineStart = hit.Value;
                }
                this.splineEnd = point;
                this.panDuration = duration;
                this.panTimer.set_A(EW.cgr(0xa169));
                this.splinePanActive = EW.A(0xa16d) != 0;
                this.splineStartTangent = startTangent;
                this.splineEndTangent = endTangent;
            }
        }

        /// <summary>
        /// Straight timed pan to a world point. Its short-duration path is clz, the instant move.
        /// </summary>
        public void D(UnityEngine.Vector3 point, float duration)
        {
            if (duration <= EW.cgr(0xa171))
            {
                this.clz(point);
            }
            else
            {
                this.panDuration = duration;
                this.panOffset = this.C(point);
                this.panTimer.set_A(EW.cgr(0xa175));
            }
        }

        /// <summary>
        /// Starts the pan through D and then stores the two extra arguments with their flag.
        /// </summary>
        public void E(UnityEngine.Vector3 point, float duration, float argument1, float argument2)
        {
            this.D(point, duration);
            this.panArgumentsSet = EW.A(0xa179) != 0;
            this.panArgument1 = argument1;
            this.panArgument2 = argument2;
        }

        /// <summary>
        /// Instant move shared by the short-duration paths and by UpdatePanSpline, which calls it
        /// every frame with the spline's current point.
        /// </summary>
        public void clz(UnityEngine.Vector3 point)
        {
            UnityEngine.Vector3 offset = this.C(point);
            this.view.D(offset);
            this.pivot += offset;
        }

        /// <summary>
        /// Immediate rotation: it is only stored here and is applied by the next A, even when bih
        /// is false.
        /// </summary>
        public void F(UnityEngine.Vector3 pivotPoint, float angle)
        {
            this.rotationDelta = angle;
            this.pivot = pivotPoint;
        }

        /// <summary>
        /// A duration at or below the threshold falls back to F. Otherwise the angle is spread over
        /// rotationDuration by UpdateRotation.
        /// </summary>
        public void D(UnityEngine.Vector3 pivotPoint, float angle, float duration)
        {
            if (duration <= EW.cgr(0xa17d))
            {
                this.F(pivotPoint, angle);
            }
            else
            {
                this.rotationDuration = duration;
                this.pivot = pivotPoint;
                this.rotationTarget = angle;
                this.rotationTimer.set_A(EW.cgr(0xa181));
            }
        }

        /// <summary>
        /// D first resets the timer and target, and only then are the exponent and the easing flag
        /// stored, so UpdateRotationEased picks both up.
        /// </summary>
        public void G(UnityEngine.Vector3 pivotPoint, float angle, float duration, float exponent)
        {
            this.D(pivotPoint, angle, duration);
            this.rotationExponent = exponent;
            this.easedRotation = EW.A(0xa185) != 0;
        }

        /// <summary>
        /// factor mixes the timer value itself with a quadratic in the timer value, weighted by
        /// blend. The result is the part of panOffset reached at the timer's current value.
        /// </summary>
        protected UnityEngine.Vector3 EvaluatePan(US timer)
        {
            float overshoot = EW.cgr(0xa189) - ((EW.cgr(0xa18d) - timer.get_A()) * (EW.cgr(0xa191) - timer.get_A()));
            float blend = EW.cgr(0xa195);
            float factor = (timer.get_A() * (EW.cgr(0xa199) - blend)) + (overshoot * blend);
            return (this.panOffset * factor);
        }

        /// <summary>
        /// Evaluates before and after advancing the timer and moves by the difference. The steps
        /// therefore add up to the curve's full change, and moves made by keys or clamping during
        /// the pan are kept. Example: factor 0.40 then 0.55 moves the view by 0.15 × panOffset.
        /// </summary>
        protected void UpdatePan(float deltaTime)
        {
            if (!this.panTimer.B())
            {
                UnityEngine.Vector3 before = this.EvaluatePan(this.panTimer);
                this.panTimer.C(deltaTime, this.panDuration);
                UnityEngine.Vector3 after = this.EvaluatePan(this.panTimer);
                UnityEngine.Vector3 step = after - before;
                this.view.D(step);
                this.pivot += step;
            }
        }

        /// <summary>
        /// Nothing happens once zoomTimer reports done. The timer still advances on frames where
        /// the projection gives no hit, so those frames' zoom is skipped rather than delayed.
        /// </summary>
        protected void UpdateZoom(float deltaTime)
        {
            if (!this.zoomTimer.B())
            {
                this.zoomTimer.C(deltaTime, this.zoomDuration);
                UnityEngine.Vector3? hit = this.view.C(this.zoomScreenPoint);
                if ((hit.HasValue ? 1 : 0) != EW.A(0xa19d))
                {
                    float progress = EW.cgr(0xa1a1) - Mathf.Pow(this.zoomTimer.get_B(), this.zoomExponent);
                    float zoom = Mathf.Lerp(EW.cgr(0xa1a5), this.zoomTarget, progress);
                    // Example: currentZoom 1.2 and zoom 1.5 give ratio 1.25, so view.B applies
                    // 1.25 about the hit, and the total applied becomes 1.5.
                    float ratio = zoom / this.currentZoom;
                    this.view.B(ratio, hit.Value);
                    this.currentZoom = zoom;
                }
            }
        }

        /// <summary>
        /// Same incremental scaling as UpdateZoom, but the zoom value comes from TS.WJ.D over four
        /// control values built from zoomTarget and zoomCurveTangents, sampled at the timer's get_A
        /// value.
        /// </summary>
        protected void UpdateZoomCurve(float deltaTime)
        {
            if (!this.zoomTimer.B())
            {
                this.zoomTimer.C(deltaTime, this.zoomDuration);
                UnityEngine.Vector3? hit = this.view.C(this.zoomScreenPoint);
                if ((hit.HasValue ? 1 : 0) != EW.A(0xa1a9))
                {
                    float zoom = TS.WJ.D(EW.cgr(0xa1ad), EW.cgr(0xa1b1) + this.zoomCurveTangents.x, this.zoomTarget + this.zoomCurveTangents.y, this.zoomTarget, this.zoomTimer.get_A());
                    float ratio = zoom / this.currentZoom;
                    this.view.B(ratio, hit.Value);
                    this.currentZoom = zoom;
                }
            }
        }

        /// <summary>
        /// Sets rotationDelta to the frame's share of the angle: (rotationTarget − start value) ×
        /// how far the timer advanced. Over the run, the frames add up to the whole lerp.
        /// </summary>
        protected void UpdateRotation(float deltaTime)
        {
            if (!this.rotationTimer.B())
            {
                float previous = Mathf.Lerp(EW.cgr(0xa1b9), this.rotationTarget, this.rotationTimer.get_A());
                this.rotationTimer.C(deltaTime, this.rotationDuration);
                this.rotationDelta = Mathf.Lerp(EW.cgr(0xa1bd), this.rotationTarget, this.rotationTimer.get_A()) - previous;
            }
        }

        /// <summary>
        /// Like UpdateRotation, but the timer value is raised to rotationExponent before the lerp.
        /// The flag is cleared only on the first frame after the timer is done.
        /// </summary>
        protected void UpdateRotationEased(float deltaTime)
        {
            if (this.rotationTimer.B())
            {
                this.easedRotation = EW.A(0xa1c1) != 0;
            }
            else
            {
                float eased = Mathf.Pow(this.rotationTimer.get_A(), this.rotationExponent);
                float previous = Mathf.Lerp(EW.cgr(0xa1c5), this.rotationTarget, eased);
                this.rotationTimer.C(deltaTime, this.rotationDuration);
                eased = Mathf.Pow(this.rotationTimer.get_A(), this.rotationExponent);
                this.rotationDelta = Mathf.Lerp(EW.cgr(0xa1c9), this.rotationTarget, eased) - previous;
            }
        }

        /// <summary>
        /// Default zoom, with duration and exponent taken from constants. Resetting currentZoom is
        /// needed because UpdateZoom divides by it.
        /// </summary>
        public void C(float zoom, UnityEngine.Vector2 screenPoint)
        {
            this.zoomTimer.set_A(EW.cgr(0xa1cd));
            this.currentZoom = EW.cgr(0xa1d1);
            this.zoomTarget = zoom;
            this.zoomDuration = EW.cgr(0xa1d5);
            this.zoomScreenPoint = screenPoint;
            this.zoomExponent = EW.cgr(0xa1d9);
            this.curveZoom = EW.A(0xa1dd) != 0;
        }

        public void D(float zoom, float duration, float exponent, UnityEngine.Vector2 screenPoint)
        {
            this.zoomTimer.set_A(EW.cgr(0xa1e1));
            this.currentZoom = EW.cgr(0xa1e5);
            this.zoomTarget = zoom;
            this.zoomDuration = duration;
            this.zoomScreenPoint = screenPoint;
            this.zoomExponent = exponent;
            this.curveZoom = EW.A(0xa1e9) != 0;
        }

        /// <summary>
        /// Curve zoom. zoomExponent is not set, because UpdateZoomCurve does not read it.
        /// </summary>
        public void C(float zoom, float duration, UnityEngine.Vector2 screenPoint, UnityEngine.Vector2 tangents)
        {
            this.zoomTimer.set_A(EW.cgr(0xa1ed));
            this.currentZoom = EW.cgr(0xa1f1);
            this.zoomTarget = zoom;
            this.zoomDuration = duration;
            this.zoomScreenPoint = screenPoint;
            this.curveZoom = EW.A(0xa1f5) != 0;
            this.zoomCurveTangents = tangents;
        }

        /// <summary>
        /// Toggles between two zoom levels. It measures the camera-to-aim distance, finds which of
        /// XO.J and XO.K it is nearer to, and zooms toward the other one with that level's
        /// duration. Example: distance 12, J 10, K 30 gives toFirst 2 &lt; toSecond 28, so level K,
        /// duration M and ratio 12/30 = 0.4.
        /// </summary>
        public void C(UnityEngine.Vector2 screenPoint)
        {
            float distance = (((M) this.view).get_B() - this.view.get_C()).magnitude;
            float toFirst = Mathf.Abs(distance - TS.SS.VP.XO.J);
            float toSecond = Mathf.Abs(distance - TS.SS.VP.XO.K);
            float level = (toFirst < toSecond) ? TS.SS.VP.XO.K : TS.SS.VP.XO.J;
            float duration = (toFirst < toSecond) ? TS.SS.VP.XO.M : TS.SS.VP.XO.L;
            float ratio = distance / level;
            float exponent = TS.SS.VP.XO.V;
            this.D(ratio, duration, exponent, screenPoint);
        }

        /// <summary>
        /// Only x and y follow the spline; z is left at zero in the point passed to clz. The frame
        /// that clears the flag still advances and applies the spline once more.
        /// </summary>
        protected void UpdatePanSpline(float deltaTime)
        {
            if (this.panTimer.B())
            {
                this.splinePanActive = EW.A(0xa1f9) != 0;
            }
            this.panTimer.C(deltaTime, this.panDuration);
            UnityEngine.Vector3 position = UnityEngine.Vector3.zero;
            position.x = TS.WJ.D(this.splineStart.x, this.splineStart.x + this.splineStartTangent.x, this.splineEnd.x + this.splineEndTangent.x, this.splineEnd.x, this.panTimer.get_A());
            position.y = TS.WJ.D(this.splineStart.y, this.splineStart.y + this.splineStartTangent.y, this.splineEnd.y + this.splineEndTangent.y, this.splineEnd.y, this.panTimer.get_A());
            this.clz(position);
        }

        /// <summary>
        /// Key codes come from EW.A. mouseDeltaX is mouse x minus a screen-width-based center, and
        /// mouseDeltaY is that center's y minus mouse y, so the two axes have opposite signs.
        /// </summary>
        protected void ReadInput(float deltaTime)
        {
            if (UnityEngine.Input.GetKeyDown((UnityEngine.KeyCode) EW.A(0xa1fd)))
            {
                // Recomputed only on the frame the key goes down, from the current value compared
                // with a constant.
                this.freeLook = (this.freeLook ? 1 : 0) == EW.A(0xa201);
            }
            this.moveLeft = UnityEngine.Input.GetKey((UnityEngine.KeyCode) EW.A(0xa205));
            this.moveRight = UnityEngine.Input.GetKey((UnityEngine.KeyCode) EW.A(0xa209));
            this.moveForward = UnityEngine.Input.GetKey((UnityEngine.KeyCode) EW.A(0xa20d));
            this.moveBack = UnityEngine.Input.GetKey((UnityEngine.KeyCode) EW.A(0xa211));
            this.mouseDeltaX = -(Stage.ScreenWidth / EW.A(0xa215) - UnityEngine.Input.mousePosition.x);
            this.mouseDeltaY = (Stage.ScreenHeight / EW.A(0xa219)) - UnityEngine.Input.mousePosition.y;
        }

        /// <summary>
        /// Order matters here. Scripted motion first, then input, rotation, and the clamp last, so
        /// nothing moves the view past the bounds after the clamp.
        /// </summary>
        public override void A(float deltaTime)
        {
            if (this.bih)
            {
                if (this.splinePanActive)
                {
                    this.UpdatePanSpline(deltaTime);
                }
                else
                {
                    this.UpdatePan(deltaTime);
                }
                if (this.curveZoom)
                {
                    this.UpdateZoomCurve(deltaTime);
                }
                else
                {
                    this.UpdateZoom(deltaTime);
                }
                if (this.easedRotation)
                {
                    this.UpdateRotationEased(deltaTime);
                }
                else
                {
                    this.UpdateRotation(deltaTime);
                }
            }
            this.ReadInput(deltaTime);
            UnityEngine.Vector3 move = UnityEngine.Vector3.zero;
            // Horizontal forward from the view's get_B to its get_C. Outside free look its z is
            // replaced before normalizing, so key movement ignores the camera's pitch.
            UnityEngine.Vector3 forward = this.view.get_C() - ((M) this.view).get_B();
            if (!this.freeLook)
            {
                forward.z = EW.cgr(0xa21d);
            }
            forward.Normalize();
            UnityEngine.Vector3 right = UnityEngine.Vector3.Cross(forward, this.view.get_B());
            if (this.moveLeft)
            {
                move -= right;
            }
            if (this.moveRight)
            {
                move += right;
            }
            if (this.moveForward)
            {
                move += forward;
            }
            if (this.moveBack)
            {
                move -= forward;
            }
            // Normalizing keeps diagonal movement at the same speed as straight movement. Both
            // ends of the view and pivot shift together, so the viewing direction is kept.
            if (move.sqrMagnitude > EW.cgr(0xa221))
            {
                move.Normalize();
                move *= EW.cgr(0xa225) * deltaTime;
                PB positioned = this.view;
                ((M) positioned).set_B(((M) positioned).get_B() + move);
                PB aimed = this.view;
                aimed.set_C(aimed.get_C() + move);
                this.pivot += move;
            }
            // The rotation block runs only when some source asks for it: a stored rotationDelta,
            // exactly one of rotateLeft and rotateRight, or mouse offset while in free look.
            if (((this.rotationDelta != EW.cgr(0xa229)) || (this.rotateLeft != this.rotateRight)) || (this.freeLook && ((this.mouseDeltaX != EW.cgr(0xa22d)) || (this.mouseDeltaY != EW.cgr(0xa231)))))
            {
                float speed = EW.cgr(0xa235);
                UnityEngine.Vector3 direction = this.view.get_C() - ((M) this.view).get_B();
                UnityEngine.Vector3 target = this.view.get_C() - this.pivot;
                UnityEngine.Vector3 position = ((M) this.view).get_B() - this.pivot;
                float yaw = EW.cgr(0xa239);
                float pitch = EW.cgr(0xa23d);
                if (this.rotateLeft)
                {
                    yaw -= speed * deltaTime;
                }
                if (this.rotateRight)
                {
                    yaw += speed * deltaTime;
                }
                if (this.freeLook)
                {
                    // In free look the key yaw is scaled, and the mouse offset from screen center
                    // adds yaw and pitch. Both are then cleared, so each read counts once.
                    yaw *= EW.cgr(0xa241);
                    yaw -= ((this.mouseDeltaX * EW.cgr(0xa245)) * speed) * deltaTime;
                    pitch -= ((this.mouseDeltaY * EW.cgr(0xa249)) * speed) * deltaTime;
                    this.mouseDeltaX = EW.cgr(0xa24d);
                    this.mouseDeltaY = EW.cgr(0xa251);
                }
                // Yaw, including rotationDelta, turns around an axis fixed by constants; pitch
                // turns around right.
                UnityEngine.Quaternion rotation = UnityEngine.Quaternion.AngleAxis(yaw + this.rotationDelta, new UnityEngine.Vector3(EW.cgr(0xa255), EW.cgr(0xa259), EW.cgr(0xa25d))) * UnityEngine.Quaternion.AngleAxis(pitch, right);
                UnityEngine.Matrix4x4 matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, rotation, UnityEngine.Vector3.one);
                direction = matrix.MultiplyVector(direction);
                // A scripted rotation orbits both ends around pivot. Free look turns the aim
                // around the position. Otherwise the position swings around the aim point.
                if (this.rotationDelta != EW.cgr(0xa261))
                {
                    target = matrix.MultiplyVector(target);
                    position = matrix.MultiplyVector(position);
                    ((M) this.view).set_B(this.pivot + position);
                    this.view.set_C(this.pivot + target);
                }
                else if (this.freeLook)
                {
                    this.view.set_C(((M) this.view).get_B() + direction);
                }
                else
                {
                    ((M) this.view).set_B(this.view.get_C() - direction);
                }
                this.rotationDelta = EW.cgr(0xa265);
            }
            // Example: XO.C 10, XO.D 30 and distance 20 give amount 0.5, so each bound lies
            // halfway between bpv and bpw. InverseLerp limits amount to 0–1 outside that range.
            if (!this.freeLook && !this.unclamped)
            {
                Vector2 screenCenter = new Vector2((float) (Stage.ScreenWidth / EW.A(0xa269)), (float) (Stage.ScreenHeight / EW.A(0xa26d)));
                Vector3? hit = this.view.C(screenCenter);
                if (hit.HasValue)
                {
                    Vector3 center = hit.Value;
                    float distance = (((M) this.view).get_B() - this.view.get_C()).magnitude;
                    float amount = Mathf.InverseLerp(TS.SS.VP.XO.C, TS.SS.VP.XO.D, distance);
                    float minX = Mathf.Lerp(TS.SS.VP.XO.bpv.xMin, TS.SS.VP.XO.bpw.xMin, amount);
                    float maxX = Mathf.Lerp(TS.SS.VP.XO.bpv.xMax, TS.SS.VP.XO.bpw.xMax, amount);
                    float minY = Mathf.Lerp(TS.SS.VP.XO.bpv.yMin, TS.SS.VP.XO.bpw.yMin, amount);
                    float maxY = Mathf.Lerp(TS.SS.VP.XO.bpv.yMax, TS.SS.VP.XO.bpw.yMax, amount);
                    float clampedX = TS.WJ.C(center.x, minX, maxX);
                    float clampedY = TS.WJ.C(center.y, minY, maxY);
                    Vector3 clamped = new Vector3(clampedX, clampedY, center.z);
                    // Moves view and pivot by the clamp correction, which is zero when the center
                    // is already inside.
                    this.view.D(clamped - center);
                    this.pivot += clamped - center;
                }
            }
        }
    }
}
