/*
 * Shows a cage icon textured with m_texSlaveInCage, together with a JE effect, for one YE owner.
 * ckl takes the icon from the owner's get_B().get_A() provider and starts the effect when not yet
 * shown. B() returns the icon and stops the effect. B(float) rescales both, and C(float) places
 * the icon each update and drives the effect from that placement.
 */
using UnityEngine;
namespace A {
    public sealed class DH {
        protected YE owner;
        protected bool isShown;
        protected JE effect;
        protected TB icon;

        public DH(YE a) {
            owner = a;
            effect = new JE(owner);
            // H is set only here, from NR.E times Stage.FixNoStretch; B(float) rescales F and E
            // but never H.
            effect.set_H(TS.SS.QS.NR.E * Stage.FixNoStretch);
            effect.set_F(TS.SS.QS.WR.UR.A);
            effect.set_E(TS.SS.QS.WR.UR.B);
        }
        /// <summary>
        /// get_A and set_A pass straight through to the effect's G value, so this class keeps no
        /// copy of it.
        /// </summary>
        public float get_A() {
            return effect.get_G();
        }
        public void set_A(float a) {
            effect.set_G(a);
        }

        public bool A() {
            return isShown;
        }
        protected LJ GetUnitInfo() {
            return ((owner.Unit as W).get_B() as LJ);
        }

        public void ckl() {
            if (!this.A()) {
                icon = owner.get_B().get_A().A();
                icon.set_C(EW.A(29349));
                effect.clm();
                isShown = (EW.A(29353) != 0);
            }
            LJ info = this.GetUnitInfo();
            icon.set_B(owner.get_B().m_texSlaveInCage);
            icon.D();
        }

        public void B() {
            if (this.A()) {
                owner.get_B().get_A().A(icon);
                icon = null;
                effect.D();
                isShown = (EW.A(29357) != 0);
            }
        }

        public void B(float a) {
            if (this.A()) {
                // Multiplies the base tuning values rather than the current ones, so calling twice
                // with the same factor gives the same result.
                icon.set_F(TS.SS.QS.WR.VR.A * a);
                effect.set_F(TS.SS.QS.WR.UR.A * a);
                effect.set_E(TS.SS.QS.WR.UR.B * a);
            }
        }

        public void C(float a) {
            if (this.A()) {
                (icon as L).set_B(new UnityEngine.Vector2(owner.ScreenPosition.x, owner.ScreenPosition.y) - new UnityEngine.Vector2(owner.Value * EW.cgr(29361) - (icon as L).Width / EW.cgr(29365), TS.SS.QS.WR.VR.B * Stage.FixNoStretch - (icon as L).get_C() / EW.cgr(29369)));
                // The anchor is read from the icon's position after set_B above, lowered by UR.C
                // times FixNoStretch, so this must follow the placement step.
                UnityEngine.Vector3 anchor = new UnityEngine.Vector3(((icon as L).get_B()).x, (icon as L).get_B().y - TS.SS.QS.WR.UR.C * Stage.FixNoStretch, EW.cgr(29373));
                // The effect receives the frame value, the anchor and the icon width, so it
                // follows wherever the icon was just placed.
                effect.A(a, anchor, (icon as L).Width);
            }
        }
    }
}
