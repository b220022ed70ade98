/*
 * Runs a crossfade between the current music (NB) and an optional next track (MusicSource), with
 * an optional overlay image. B(side, type, currentGoal, nextGoal) starts a fade: it stores the
 * goals, resets both levels, sets the timer from the gap between the goals and picks a side
 * setting for the music. The update handler A(object, EventArgs) reads the delta from its Stage.UV
 * args and moves currentLevel and nextLevel toward their goals. ApplyLevels then turns the current
 * level into music volume or, while covered, into overlay alpha. When both levels finish,
 * fadeChanged fires once for each started fade, gated by notifyPending.
 */
using System;
using UnityEngine;

namespace A
{
    /// <summary>
    /// 音楽管理クラス
    /// </summary>
    public sealed partial class OG
    {
        public enum NG
        {
            A,
            B,
            C,
            E = 3,
            N = 4,
            /// <summary>
            /// The tutorial's fades (Tutorial: Hide when leaving for an upgrade, kk at night and at
            /// the end), numbered after the others.
            /// </summary>
            Hide = 5,
            kk = 6,
        }

        protected NB music;

        private MusicSource nextMusic;

        private OG.NG fadeType;

        private ESide fadeSide;

        private float currentGoal;

        private float nextGoal;

        /// <summary>
        /// Starts at |nextGoal - currentGoal|. While it is above zero only one level moves, chosen
        /// by nextLouder; after it runs out both move. With goals 1 and 3, the timer starts at 2
        /// and only nextLevel advances until 2 units of delta have passed.
        /// </summary>
        private float fadeTimer;

        private bool nextLouder;

        protected TB overlay;

        protected bool overlayOnFirst;

        protected bool overlayOnSecond;

        /// <summary>
        /// Set when a fade starts and cleared when the completion event is raised, so each fade
        /// notifies once.
        /// </summary>
        protected bool notifyPending;

        private EventHandler fadeChanged;

        private US nextLevel = new US();

        private US currentLevel = new US();

        /// <summary>
        /// Compares the fade goal with a looked-up threshold only while a fade is active.
        /// </summary>
        /// <summary>
        /// True once both levels have reached their end: the fade is done.
        /// </summary>
        public bool A()
        {
            return this.currentLevel.B() && this.nextLevel.B();
        }

        public bool C()
        {
            // Both C() and D() compare their goal with a constant only while IsActive(), and
            // return a fixed answer otherwise.
            return this.IsActive() ? this.currentGoal > EW.cgr(20693) : EW.A(20697) != 0;
        }

        public bool D()
        {
            return this.IsActive() ? this.nextGoal > EW.cgr(20701) : EW.A(20705) != 0;
        }

        private bool IsActive()
        {
            // A fadeSide of 0 gives a fixed answer; any other side makes the result depend on
            // fadeType.
            return ((int)this.fadeSide == 0 ? EW.A(20689) : (((int)this.fadeType == EW.A(20681) ? 1 : 0) == EW.A(20685) ? 1 : 0)) != 0;
        }

        /// <summary>
        /// This constructor leaves music null, and B, cjm and ApplyLevels all use music.
        /// </summary>
        public OG()
        {
        }

        public OG(NB music)
        {
            this.A(music);
        }

        public OG(NB music, MusicSource nextMusic)
        {
            this.A(music);
            this.A(nextMusic);
        }

        public void add_A(EventHandler handler)
        {
            this.fadeChanged += handler;
        }

        public void remove_A(EventHandler handler)
        {
            this.fadeChanged -= handler;
        }

        public NB GetMusic()
        {
            return this.music;
        }

        public void A(NB music)
        {
            this.music = music;
        }

        public void A(MusicSource nextMusic)
        {
            this.nextMusic = nextMusic;
        }

        public US get_A()
        {
            return this.nextLevel;
        }

        public void set_A(US level)
        {
            // The value is copied into the existing US instance rather than replacing it, so
            // references already handed out by get_A() stay current.
            this.nextLevel.set_A(level.get_A());
        }

        public US get_B()
        {
            return this.currentLevel;
        }

        public void set_B(US level)
        {
            this.currentLevel.set_A(level.get_A());
        }

        /// <summary>
        /// フェード状態に変化があったことをデリゲートメソッドにより通知を行う
        /// </summary>
        private void RaiseFadeChanged()
        {
            if (this.fadeChanged != null)
            {
                // Raised with null event args, so handlers can only use the sender.
                this.fadeChanged(this, null);
            }
        }

        public void A(AC source, FastTexture texture, bool overlayOnFirst, bool overlayOnSecond, int layer)
        {
            if (this.overlay == null)
            {
                // The overlay is created once from the source and reused on later calls.
                this.overlay = source.get_A().A();
            }

            // A null texture keeps the earlier image and layout but still updates both cover flags
            // below.
            if (texture != null)
            {
                this.overlay.set_B(texture);
                this.overlay.H();
                ((L)this.overlay).set_B(new Vector2((float)(Stage.ScreenWidth / EW.A(20709)), (float)(Stage.ScreenHeight / EW.A(20713))));
                this.overlay.set_C(layer);
                this.overlay.set_F(EW.cgr(20717));
            }
            this.overlayOnFirst = overlayOnFirst;
            this.overlayOnSecond = overlayOnSecond;
        }

        public void A(ESide side, NG type)
        {
            // Each goal is picked from one of two configured values according to the fade type.
            float from = (int)type != EW.A(20721) ? TS.SS.CQ.XP.A : TS.SS.CQ.WP.A;
            float to = (int)type != EW.A(20725) ? TS.SS.CQ.ZP.A : TS.SS.CQ.YP.A;
            this.B(side, type, from, to);
        }

        public void A(ESide side, NG type, float duration)
        {
            // Equal goals give a timer of 0 and nextLouder false, so both levels advance from the
            // first update.
            this.B(side, type, duration, duration);
        }

        public void B(ESide side, NG type, float currentGoal, float nextGoal)
        {
            // A side of 0 is replaced with a looked-up side before being stored.
            this.fadeSide = (int)side != 0 ? side : (ESide)EW.A(20729);
            this.fadeType = type;
            this.currentGoal = currentGoal;
            this.nextGoal = nextGoal;
            this.currentLevel.set_A(EW.cgr(20733));
            this.nextLevel.set_A(EW.cgr(20737));
            this.fadeTimer = Mathf.Abs(this.nextGoal - this.currentGoal);
            this.nextLouder = nextGoal > currentGoal;

            // The music's B setting depends on which of two looked-up sides was passed, with a
            // third value for any other side.
            if ((int)side == EW.A(20741))
            {
                this.music.set_B(TS.SS.CQ.AQ.C);
            }
            else if ((int)side == EW.A(20745))
            {
                this.music.set_B(TS.SS.CQ.AQ.B);
            }
            else
            {
                this.music.set_B(TS.SS.CQ.AQ.A);
            }

            this.music.set_F((int)this.fadeType != EW.A(20749) ? EW.cgr(20757) : EW.cgr(20753));
            this.notifyPending = EW.A(20761) != 0;
        }

        /// <summary>
        /// Changes only the current goal during a fade; fadeTimer and nextLouder keep the values B
        /// computed.
        /// </summary>
        public void A(float currentGoal)
        {
            this.currentGoal = currentGoal;
        }

        /// <summary>
        /// フェード状態をリセットする
        /// </summary>
        public void cjm()
        {
            // Resets the music value, both levels, both goals and the timer, and clears the
            // pending notification.
            this.music.set_F(EW.cgr(20765));
            this.currentLevel.set_A(EW.cgr(20769));
            this.nextLevel.set_A(EW.cgr(20773));
            this.currentGoal = EW.cgr(20777);
            this.nextGoal = EW.cgr(20781);
            this.fadeTimer = EW.cgr(20785);
            this.notifyPending = EW.A(20789) != 0;
        }

        protected void ApplyLevels()
        {
            // Depending on the fade type, the level is taken from one of the two values
            // currentLevel exposes.
            float level = (int)this.fadeType != EW.A(20793) ? this.currentLevel.get_A() : this.currentLevel.get_B();
            // Covered means the overlay is shown for this fade type, given the two flags set by
            // the overlay setup call.
            bool covered = (this.overlayOnFirst && (int)this.fadeType == EW.A(20797) ? EW.A(20809) : !this.overlayOnSecond ? EW.A(20805) : ((int)this.fadeType == EW.A(20801) ? 1 : 0)) != 0;

            if (covered)
            {
                float span = TS.SS.CQ.BQ.A;
                // The overlay alpha ramps over the top span of the level range. With threshold t,
                // a level of t + span/2 gives alpha 0.5, and a level of t + span gives 1.
                float threshold = EW.cgr(20813) - span;
                if (level > threshold)
                {
                    this.overlay.set_F((level - threshold) / span);
                }
                else
                {
                    this.overlay.set_F(EW.cgr(20817));
                }

                // While covered, the music gets a constant instead of following the level.
                this.music.set_F(EW.cgr(20821));
            }
            else
            {
                this.music.set_F(level);
            }
        }

        public void A(object sender, EventArgs args)
        {
            // Returns before reading args, so updates that arrive when no fade is active cost
            // nothing.
            if (!this.IsActive())
            {
                return;
            }

            Stage.UV update = args as Stage.UV;
            float delta = update.A();

            // Checked before advancing, so the event fires on the update after both levels reach
            // their end.
            if (this.notifyPending && this.A())
            {
                this.notifyPending = EW.A(20825) != 0;
                this.RaiseFadeChanged();
            }

            if (!this.A())
            {
                this.fadeTimer -= delta;
                if (this.fadeTimer <= EW.cgr(20829))
                {
                    this.fadeTimer = EW.cgr(20833);
                    // Without a next track, nextLevel is set directly, so completion depends on
                    // the current level alone.
                    if (this.nextMusic != null)
                    {
                        this.nextLevel.C(delta, this.nextGoal);

                        if ((int)this.fadeType == EW.A(20837))
                        {
                            // Depending on the fade type, the next track either rises with the
                            // level or falls as its inverse. With DQ.B = 0.8 and level 0.25, that
                            // gives 0.2 or 0.6.
                            this.nextMusic.set_A(TS.SS.EQ.DQ.B * this.nextLevel.get_A());
                        }
                        else
                        {
                            this.nextMusic.set_A(TS.SS.EQ.DQ.B - TS.SS.EQ.DQ.B * this.nextLevel.get_A());
                        }
                    }
                    else
                    {
                        this.nextLevel.set_A(EW.cgr(20841));
                    }

                    this.currentLevel.C(delta, this.currentGoal);
                }
                else if (this.nextLouder)
                {
                    // The next track's volume is only set on this path when nextMusic is set.
                    this.nextLevel.C(delta, this.nextGoal);

                    if (this.nextMusic != null)
                    {
                        if ((int)this.fadeType == EW.A(20845))
                        {
                            this.nextMusic.set_A(TS.SS.EQ.DQ.B * this.nextLevel.get_A());
                        }
                        else
                        {
                            this.nextMusic.set_A(TS.SS.EQ.DQ.B - TS.SS.EQ.DQ.B * this.nextLevel.get_A());
                        }
                    }
                }
                else
                {
                    // Moves only the current track's level, toward currentGoal.
                    this.currentLevel.C(delta, this.currentGoal);
                }

                // Applied on every update that advanced a level, so the music volume or overlay
                // alpha follows straight away.
                this.ApplyLevels();
            }
        }
    }
}
