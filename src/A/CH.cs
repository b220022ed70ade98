/*
 * Attaches an enchantment icon and an FI effect to one YE owner. ckj takes an icon from the
 * owner's get_B().get_A() provider and textures it by the unit's Enchantment. B() hands the icon
 * back and stops the effect. A(float) rescales both, and B(float) advances the effect on every
 * call and, while shown, re-anchors the icon and the owner.
 */
using UnityEngine;
namespace A {
    public sealed class CH {
        protected YE owner;
        protected bool isShown;
        protected FI effect;
        protected TB icon;

        public CH(YE a) {
            owner = a;
            effect = new FI(owner);
            effect.set_F(TS.SS.QS.TR.RR.A);
            effect.set_E(TS.SS.QS.TR.RR.B);
        }

        public bool A() {
            return isShown;
        }
        protected LJ GetUnitInfo() {
            return ((owner.Unit as W).get_B() as LJ);
        }

        public void ckj() {
            if (!this.A()) {
                // The icon and effect are acquired only when not already shown; later calls just
                // refresh the texture and position.
                icon = owner.get_B().get_A().A();
                icon.set_C(EW.A(29313));
                effect.clm();
                isShown = (EW.A(29317) != 0);
            }
            LJ info = this.GetUnitInfo();
            // Enchantment is cast to int and used as an index into m_texAllEnchantments, so it
            // must fall inside that array.
            icon.set_B(owner.get_B().m_texAllEnchantments[(int)info.Enchantment]);
            icon.D();
            // Runs the per-update step once with an EW.cgr value, so the icon is positioned right
            // after it is refreshed.
            this.B(EW.cgr(29321));
        }

        public void B() {
            if (this.A()) {
                // The icon goes back to the provider it came from in ckj, and the field is cleared
                // so it is not reused.
                owner.get_B().get_A().A(icon);
                icon = null;
                effect.D();
                isShown = (EW.A(29325) != 0);
            }
        }

        public void A(float a) {
            if (this.A()) {
                // Scales the base tuning values rather than the current ones, so repeated calls
                // with one factor don't compound.
                icon.set_F(TS.SS.QS.TR.SR.A * a);
                effect.set_F(TS.SS.QS.TR.RR.A * a);
                effect.set_E(TS.SS.QS.TR.RR.B * a);
            }
        }

        public void B(float a) {
            // effect.B runs even while hidden; only the repositioning below depends on the shown
            // state.
            effect.B(a);
            if (this.A()) {
                LJ info = this.GetUnitInfo();
                effect.set_G(info.get_G().get_A());
                (icon as L).set_B(new UnityEngine.Vector2(owner.ScreenPosition.x, owner.ScreenPosition.y) - new UnityEngine.Vector2(owner.Value * EW.cgr(29329) - (icon as L).Width / EW.cgr(29333), (icon as L).get_C() / EW.cgr(29337) - TS.SS.QS.TR.SR.B));
                YE target = owner;
                // Shifts the owner's screen position by the icon's get_C() plus owner.C() in y,
                // with EW.cgr offsets on the other axes.
                target.set_B(target.ScreenPosition - new UnityEngine.Vector3(EW.cgr(29341), (icon as L).get_C() + owner.C(), EW.cgr(29345)));
            }
        }
    }
}
