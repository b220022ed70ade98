/*
 * Drives scene lighting from a game time value. A(HG, ESide) finds the sun and fill lights by name
 * and picks four keyframes of sun, fill and ambient colour for the given side; A() must run only
 * after that setup. Each A() call reads the time from game.cji().get_A(), blends the keyframes in
 * the cycle 1, 2, 3, 4 and back to 1, holding each for a span, then applies a global tint and
 * three fade factors. It finally rotates the sun along a day or night arc, sets its shadow
 * strength and stores a brightness value.
 */
using UnityEngine;
namespace A {
    public sealed class EH {
        protected HG game;
        /// <summary>
        /// Set at the end of A() from the ambient and sun red channels; it stays 0 until A() first
        /// runs.
        /// </summary>
        protected float brightness;
        protected UnityEngine.Light sunLight;
        protected UnityEngine.Light fillLight;
        protected UnityEngine.Color sunColor1;
        protected UnityEngine.Color fillColor1;
        protected UnityEngine.Color ambientColor1;
        protected UnityEngine.Color sunColor2;
        protected UnityEngine.Color fillColor2;
        protected UnityEngine.Color ambientColor2;
        protected UnityEngine.Color sunColor3;
        protected UnityEngine.Color fillColor3;
        protected UnityEngine.Color ambientColor3;
        protected UnityEngine.Color sunColor4;
        protected UnityEngine.Color fillColor4;
        protected UnityEngine.Color ambientColor4;
        /// <summary>
        /// Each factor is compared in A() with an EW.cgr constant; when it differs, its colour is
        /// lerped from black by the factor, dimming that light.
        /// </summary>
        protected float ambientFactor = EW.cgr(29849);
        protected float sunFactor = EW.cgr(29853);
        protected float fillFactor = EW.cgr(29857);

        public EH() {

        }
        public float get_A() {
            return brightness;
        }
        public float get_B() {
            return ambientFactor;
        }
        public void set_B(float a) {
            ambientFactor = a;
        }

        public float get_C() {
            return sunFactor;
        }
        public void set_C(float a) {
            sunFactor = a;
        }

        public float get_D() {
            return fillFactor;
        }
        public void set_D(float a) {
            fillFactor = a;
        }

        /// <summary>
        /// Must run before A(), which uses game and both lights; GameObject.Find returns null when
        /// no object has the name, and GetComponent on that null throws.
        /// </summary>
        public void A(HG a, ESide b) {
            game = a;
            UnityEngine.GameObject sunObject = GameObject.Find(DW.A(15157));
            sunLight = sunObject.GetComponent<Light>();
            UnityEngine.GameObject fillObject = GameObject.Find(DW.A(15192));
            (this.fillLight) = fillObject.GetComponent<Light>();
            // The side is compared with a single enum value from EW.A; every other side gets the
            // other palette.
            bool isFirstSide = b == (ESide)EW.A(29377);
            (this.sunColor1) = !isFirstSide ? new Color(EW.cgr(29393), EW.cgr(29397), EW.cgr(29401)) : new Color(EW.cgr(29381), EW.cgr(29385), EW.cgr(29389));
            (this.fillColor1) = !isFirstSide ? new Color(EW.cgr(29417), EW.cgr(29421), EW.cgr(29425)) : new Color(EW.cgr(29405), EW.cgr(29409), EW.cgr(29413));
            (this.ambientColor1) = !isFirstSide ? new Color(EW.cgr(29441), EW.cgr(29445), EW.cgr(29449)) : new Color(EW.cgr(29429), EW.cgr(29433), EW.cgr(29437));
            (this.sunColor2) = !isFirstSide ? new Color(EW.cgr(29465), EW.cgr(29469), EW.cgr(29473)) : new Color(EW.cgr(29453), EW.cgr(29457), EW.cgr(29461));
            (this.fillColor2) = !isFirstSide ? new Color(EW.cgr(29489), EW.cgr(29493), EW.cgr(29497)) : new Color(EW.cgr(29477), EW.cgr(29481), EW.cgr(29485));
            (this.ambientColor2) = !isFirstSide ? new Color(EW.cgr(29513), EW.cgr(29517), EW.cgr(29521)) : new Color(EW.cgr(29501), EW.cgr(29505), EW.cgr(29509));
            (this.sunColor3) = !isFirstSide ? new Color(EW.cgr(29537), EW.cgr(29541), EW.cgr(29545)) : new Color(EW.cgr(29525), EW.cgr(29529), EW.cgr(29533));
            (this.fillColor3) = !isFirstSide ? new Color(EW.cgr(29561), EW.cgr(29565), EW.cgr(29569)) : new Color(EW.cgr(29549), EW.cgr(29553), EW.cgr(29557));
            (this.ambientColor3) = !isFirstSide ? new Color(EW.cgr(29585), EW.cgr(29589), EW.cgr(29593)) : new Color(EW.cgr(29573), EW.cgr(29577), EW.cgr(29581));
            (this.sunColor4) = !isFirstSide ? new Color(EW.cgr(29609), EW.cgr(29613), EW.cgr(29617)) : new Color(EW.cgr(29597), EW.cgr(29601), EW.cgr(29605));
            (this.fillColor4) = !isFirstSide ? new Color(EW.cgr(29633), EW.cgr(29637), EW.cgr(29641)) : new Color(EW.cgr(29621), EW.cgr(29625), EW.cgr(29629));
            (this.ambientColor4) = !isFirstSide ? new Color(EW.cgr(29657), EW.cgr(29661), EW.cgr(29665)) : new Color(EW.cgr(29645), EW.cgr(29649), EW.cgr(29653));
        }

        public void A() {
            float time = game.cji().get_A();
            // Thresholds are tested in order, and the first one that time does not exceed chooses
            // the segment.
            if (time <= EW.cgr(29669)) {
                // Color.Lerp clamps t to 0..1, so a t above 1 just yields the second keyframe.
                float t = time / EW.cgr(29673);
                sunLight.color = UnityEngine.Color.Lerp(this.sunColor1, this.sunColor2, t);
                this.fillLight.color = UnityEngine.Color.Lerp(this.fillColor1, this.fillColor2, t);
                RenderSettings.ambientLight = UnityEngine.Color.Lerp(this.ambientColor1, this.ambientColor2, t);
            }
            else if (time <= EW.cgr(29677)) {
                // Holds keyframe 2 unchanged through this span, with no blending.
                sunLight.color = this.sunColor2;
                this.fillLight.color = this.fillColor2;
                RenderSettings.ambientLight = this.ambientColor2;
            }
            else if (time <= EW.cgr(29681)) {
                // Time is shifted by one EW.cgr value and divided by another to form the blend
                // factor; if they were 10 and 5, time 12.5 gives t = 0.5, halfway from keyframe 2
                // to 3.
                float t = (time - EW.cgr(29685)) / EW.cgr(29689);
                sunLight.color = UnityEngine.Color.Lerp(this.sunColor2, this.sunColor3, t);
                this.fillLight.color = UnityEngine.Color.Lerp(this.fillColor2, this.fillColor3, t);
                RenderSettings.ambientLight = UnityEngine.Color.Lerp(this.ambientColor2, this.ambientColor3, t);
            }
            else if (time <= EW.cgr(29693)) {
                sunLight.color = this.sunColor3;
                this.fillLight.color = this.fillColor3;
                RenderSettings.ambientLight = this.ambientColor3;
            }
            else if (time <= EW.cgr(29697)) {
                float t = (time - EW.cgr(29701)) / EW.cgr(29705);
                sunLight.color = UnityEngine.Color.Lerp(this.sunColor3, this.sunColor4, t);
                this.fillLight.color = UnityEngine.Color.Lerp(this.fillColor3, this.fillColor4, t);
                RenderSettings.ambientLight = UnityEngine.Color.Lerp(this.ambientColor3, this.ambientColor4, t);
            }
            else if (time <= EW.cgr(29709)) {
                sunLight.color = this.sunColor4;
                this.fillLight.color = this.fillColor4;
                RenderSettings.ambientLight = this.ambientColor4;
            }
            else {
                // The last segment blends from keyframe 4 back to keyframe 1, so the colour cycle
                // closes.
                float t = (time - EW.cgr(29713)) / EW.cgr(29717);
                sunLight.color = UnityEngine.Color.Lerp(this.sunColor4, this.sunColor1, t);
                this.fillLight.color = UnityEngine.Color.Lerp(this.fillColor4, this.fillColor1, t);
                RenderSettings.ambientLight = UnityEngine.Color.Lerp(this.ambientColor4, this.ambientColor1, t);
            }
            // The tint is applied to the keyframe result only when TS.SS.D differs from an EW.cgr
            // value; D is the lerp weight, so larger D pulls all three colours further toward the
            // fixed tints.
            if (TS.SS.D != EW.cgr(29721)) {
                UnityEngine.Color tintLightColor = new Color(EW.cgr(29725), EW.cgr(29729), EW.cgr(29733));
                UnityEngine.Color tintAmbientColor = new Color(EW.cgr(29737), EW.cgr(29741), EW.cgr(29745));
                sunLight.color = UnityEngine.Color.Lerp(this.sunLight.color, tintLightColor, TS.SS.D);
                this.fillLight.color = UnityEngine.Color.Lerp(this.fillLight.color, tintLightColor, TS.SS.D);
                RenderSettings.ambientLight = UnityEngine.Color.Lerp(RenderSettings.ambientLight, tintAmbientColor, TS.SS.D);
            }
            if (this.get_B() != EW.cgr(29749)) {
                // A lerp from black by factor f multiplies r, g and b by f; a factor of 0.5 halves
                // them. Alpha also moves toward black's alpha of 1.
                RenderSettings.ambientLight = UnityEngine.Color.Lerp(UnityEngine.Color.black, RenderSettings.ambientLight, this.get_B());
            }
            if (this.get_C() != EW.cgr(29753)) {
                sunLight.color = UnityEngine.Color.Lerp(UnityEngine.Color.black, sunLight.color, this.get_C());
            }
            if (this.get_D() != EW.cgr(29757)) {
                fillLight.color = UnityEngine.Color.Lerp(UnityEngine.Color.black, this.fillLight.color, this.get_D());
            }
            // These are only defaults; both branches below overwrite pitch and yaw before the sun
            // is rotated.
            float pitch = EW.cgr(29761);
            float yaw = EW.cgr(29765);
            float pitchHigh = EW.cgr(29769);
            float pitchLow = EW.cgr(29773);
            float yawFrom = EW.cgr(29777);
            float yawTo = EW.cgr(29781);
            float shadowBase = EW.cgr(29785);
            float shadowPeak = EW.cgr(29789);
            float dayStart = EW.cgr(29793);
            float dayEnd = EW.cgr(29797);
            // Outside the day window the sun follows a night arc; inside it, pitch stays low and
            // only yaw sweeps.
            if (time < dayStart || time > dayEnd) {
                // Times after dayEnd are measured from dayEnd; earlier times add EW.cgr(29801)
                // minus dayEnd. The sum is divided by EW.cgr(29805) plus dayStart minus dayEnd to
                // give nightProgress.
                float nightProgress = (!(time > dayEnd) ? time + (EW.cgr(29801) - dayEnd) : time - dayEnd) / (EW.cgr(29805) + dayStart - dayEnd);
                float nightSin = UnityEngine.Mathf.Sin(nightProgress * EW.cgr(29809));
                float nightCos = (UnityEngine.Mathf.Cos(nightProgress * EW.cgr(29813)) + EW.cgr(29817)) * EW.cgr(29821);
                // Mathf.Lerp clamps its factor to 0..1, so negative sine values pin pitch and
                // shadow strength to their low ends.
                pitch = UnityEngine.Mathf.Lerp(pitchLow, pitchHigh, nightSin);
                yaw = UnityEngine.Mathf.Lerp(yawFrom, yawTo, nightCos);
                sunLight.shadowStrength = UnityEngine.Mathf.Lerp(shadowBase, shadowPeak, nightSin);
            }
            else {
                // dayProgress runs from 0 at dayStart to 1 at dayEnd, and the cosine ease makes
                // yaw move slowly at both ends.
                float dayProgress = (time - dayStart) / (dayEnd - dayStart);
                float dayCurve = (EW.cgr(29825) - UnityEngine.Mathf.Cos(dayProgress * EW.cgr(29829))) * EW.cgr(29833);
                pitch = pitchLow;
                yaw = UnityEngine.Mathf.Lerp(yawFrom, yawTo, dayCurve);
                // Shadow strength is reset to its base each daytime call, undoing any value set on
                // the night arc.
                sunLight.shadowStrength = shadowBase;
            }
            (sunLight as UnityEngine.Component).transform.rotation = UnityEngine.Quaternion.Euler(pitch, yaw, EW.cgr(29837));
            (this.brightness) = (RenderSettings.ambientLight.r * EW.cgr(29841) + this.sunLight.color.r) / EW.cgr(29845);
        }

    }
}
