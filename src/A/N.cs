/*
 * Shows a floating label, optionally with a resource icon, that drifts from a world position
 * toward a fixed offset and is projected to the screen on every update. Battle, Gui, FinishedList
 * and Layer must be set before any start overload of A runs, because those overloads read the
 * fonts and textures from battle and get their labels from gui. C then advances the timer and
 * fades, scales and repositions the label. On the call where the timer completes, C adds the
 * instance to the shared finished list. A() hands the label and icon back through gui.A.
 */
using System.Collections;
using UnityEngine;

namespace A
{
    public sealed class N
    {
        public Battle Battle
        {
            get
            {
                return this.battle;
            }
            set
            {
                this.battle = value;
            }
        }

        public AC Gui
        {
            get
            {
                return this.gui;
            }
            set
            {
                this.gui = value;
            }
        }

        public ArrayList FinishedList
        {
            get
            {
                return this.finished;
            }
            set
            {
                this.finished = value;
            }
        }

        public int Layer
        {
            get
            {
                return this.layer;
            }
            set
            {
                this.layer = value;
            }
        }

        /// <summary>
        /// Each set_A overload writes the same field as the matching property setter; the argument
        /// type picks the overload.
        /// </summary>
        public void set_A(Battle value)
        {
            this.battle = value;
        }

        public void set_A(AC value)
        {
            this.gui = value;
        }

        public void set_A(ArrayList value)
        {
            this.finished = value;
        }

        public void set_A(int value)
        {
            this.layer = value;
        }

        public void A(Vector3 position, string message)
        {
            this.timer.set_A(EW.cgr(1196));
            this.startPos = position;
            // The end point is the start plus a constant offset, so every label of this kind
            // drifts the same way whatever its start position.
            this.endPos = position + new Vector3(EW.cgr(1200), EW.cgr(1204), TS.SS.QS.OS.B);
            this.scale = EW.cgr(1208);
            // The label is fetched before its font, texture and message are set; G() runs after
            // the message is set.
            this.text = this.gui.A.A();
            this.text.set_B(this.battle.FontSmall);
            this.text.set_B(this.battle.m_texFontSmall);
            this.text.set_B(message);
            this.text.G();
            this.text.set_C(this.layer);
            // The Side check picks one of two ER values, so the label's look follows which side
            // the shared state reports.
            this.text.set_B(((int)this.battle.Game.SharedState.Side != EW.A(1212)) ? TS.SS.QS.ER.L : TS.SS.QS.ER.K);
            // Clearing icon makes UpdatePosition use its text-only branch.
            this.icon = null;
            this.UpdatePosition();
        }

        public void A(Vector3 position, int amount)
        {
            this.timer.set_A(EW.cgr(1216));
            this.startPos = position;
            this.endPos = position + new Vector3(EW.cgr(1220), EW.cgr(1224), TS.SS.QS.OS.B);
            string text = amount.ToString();
            // Only a positive amount gets a side-dependent prefix in front of the ToString digits.
            // Zero has no prefix, and a negative amount shows only its own minus sign.
            if (amount > 0)
            {
                if ((int)this.battle.Game.SharedState.Side == EW.A(1228))
                {
                    text = DW.A(5613) + text;
                }
                else
                {
                    text = DW.A(5616) + text;
                }
            }
            this.scale = EW.cgr(1232);
            this.text = this.gui.A.A();
            this.text.set_B(this.battle.FontResources);
            this.text.set_B(this.battle.m_texFontResources);
            this.text.set_B(text);
            this.text.G();
            this.text.set_D(EW.cgr(1236));
            this.text.set_C(this.layer);
            this.text.set_B(TS.SS.QS.ER.J);
            this.icon = null;
            this.UpdatePosition();
        }

        /// <summary>
        /// Runs the int overload first, then overrides its ER value, its scale and its text. The
        /// sign here depends only on the amount, so a side-dependent prefix from the int overload
        /// is replaced.
        /// </summary>
        public void A(Vector3 position, EBattleResource resource, int amount)
        {
            this.A(position, amount);
            this.text.set_B(((int)this.battle.Game.SharedState.Side != EW.A(1240)) ? TS.SS.QS.ER.F : TS.SS.QS.ER.B);
            this.text.set_D(EW.cgr(1244));
            string sign = (amount > EW.A(1248)) ? DW.A(5616) : string.Empty;
            this.text.set_B(sign + amount.ToString());
            this.icon = this.gui.A.A();
            this.icon.set_B(this.battle.m_texAllResources[(int)resource]);
            this.icon.D();
            this.icon.set_C(this.layer);
            this.icon.set_D(EW.cgr(1252));
            EBattleResource ebattleResource = resource;
            // Only the resource values at offset 0 and 2 from EW.A(1256) override the ER value;
            // any other resource keeps the value chosen from Side above.
            switch ((int)ebattleResource - EW.A(1256))
            {
                case 0:
                    this.text.set_B(TS.SS.QS.ER.J);
                    break;
                case 2:
                    this.text.set_B(TS.SS.QS.ER.H);
                    break;
            }
            this.UpdatePosition();
        }

        /// <summary>
        /// Acts only while a label is held, so a second call does nothing; the icon is released
        /// only together with the text.
        /// </summary>
        public void A()
        {
            if (this.text != null)
            {
                this.gui.A.A(this.text);
                this.text = null;
                if (this.icon != null)
                {
                    this.gui.A.A(this.icon);
                    this.icon = null;
                }
                this.timer.set_A(EW.cgr(1260));
            }
        }

        private void UpdatePosition()
        {
            // The eased progress mixes the timer value with its square by a constant weight, so
            // motion starts slower than linear. For example, a timer value of 0.5 gives t between
            // 0.25 and 0.5.
            float t = Mathf.Lerp(this.timer.get_A(), this.timer.get_A() * this.timer.get_A(), EW.cgr(1264));
            Vector3 worldPos = Vector3.Lerp(this.startPos, this.endPos, t);
            Vector3? screenPos = this.gui.A.B(worldPos);
            if (screenPos.HasValue)
            {
                Vector3 pos = screenPos.Value;
                if (this.icon != null)
                {
                    // The text moves right by a share of the icon's scaled width, and the icon
                    // moves left by shares of both scaled widths, so the pair sits side by side
                    // around the projected point.
                    this.text.set_B(new Vector2(pos.x + this.icon.Width * this.icon.get_D() / EW.cgr(1268), pos.y));
                    this.icon.set_B(new Vector2(pos.x - this.text.Width * this.text.get_D() / EW.cgr(1272) - this.icon.Width * this.icon.get_D() / EW.cgr(1276), pos.y));
                }
                else
                {
                    this.text.set_B((Vector2)pos);
                }
            }
            else
            {
                // When the world point has no screen position, only the set_F value changes and
                // the last screen position is kept.
                this.text.set_F(EW.cgr(1280));
                if (this.icon != null)
                {
                    this.icon.set_F(EW.cgr(1284));
                }
            }
        }

        /// <summary>
        /// Expects a label from a start overload, since text is dereferenced without a null check.
        /// </summary>
        public void C(float deltaTime, float alpha)
        {
            if (this.timer.B())
            {
                return;
            }
            this.timer.C(deltaTime, TS.SS.QS.OS.C);
            // The set_F value ramps up as get_B grows toward OS.D, is held at a constant after
            // that, and is then multiplied by the caller's alpha.
            float num = ((this.timer.get_B() >= TS.SS.QS.OS.D) ? EW.cgr(1288) : (this.timer.get_B() / TS.SS.QS.OS.D)) * alpha;
            float num2 = EW.cgr(1292);
            // The scale wobble applies only while get_A is below OS.E. After that num2 keeps its
            // constant default, so the scale settles at a fixed multiple of the scale field.
            if (this.timer.get_A() < TS.SS.QS.OS.E)
            {
                US us = new US(this.timer.get_A() / TS.SS.QS.OS.E);
                num2 = us.get_A() + us.get_B() * Mathf.Sin((EW.cgr(1296) - us.get_B() * us.get_B()) * EW.cgr(1300) * EW.cgr(1304));
            }
            this.text.set_F(num);
            // Squaring num2 makes a change in the oscillation show up more strongly in the final
            // scale.
            this.text.set_D(num2 * num2 * this.scale);
            if (this.icon != null)
            {
                this.icon.set_F(num);
                this.icon.set_D(num2 * num2 * EW.cgr(1308));
            }
            this.UpdatePosition();
            // The instance is added only on the call where the timer completes, because any later
            // call returns at the top.
            if (this.timer.B())
            {
                this.finished.Add(this);
            }
        }

        private Battle battle;

        private AC gui;

        private ArrayList finished;

        private US timer = new US();

        private Vector3 startPos;

        private Vector3 endPos;

        private TextLabel text;

        private TB icon;

        private int layer;

        private float scale = EW.cgr(1312);
    }
}
