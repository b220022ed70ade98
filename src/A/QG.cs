/*
 * Plays the battle's day-time music on two sources added to the owner, plus a separate overlay
 * source. A and B(dayTime, position) start the clip for a day time at an offset. B(HG), called
 * with current progress, swaps the sources near the end of a clip, starts the next day time's clip
 * and fades out the old one. E pauses both sources and plays the overlay, C resumes and stops the
 * overlay, and D stops everything. Every entry point returns early while stopped is set, and most
 * also return while the overlay is active.
 */
using UnityEngine;

namespace A
{
    /// <summary>
    /// BGMクラス
    /// </summary>
    public sealed class QG
    {
        protected AudioSource fadingSource;
        protected AudioSource activeSource;
        protected AudioSource overlaySource;

        protected bool activePaused;

        protected bool fadingPaused;

        /// <summary>
        /// Reads the shared MusicEnabled setting each time a volume is set, so toggling it takes
        /// effect on the next start or fade step.
        /// </summary>
        protected bool intenseFlag;

        protected bool swapFlag;

        protected AudioClip firstClip;
        protected AudioClip secondClip;
        protected AudioClip thirdClip;
        protected AudioClip fourthClip;
        protected AudioClip overlayClip;
        protected Battle battle;
        protected bool stopped;

        protected bool overlayActive;

        protected bool swapPending;

        public QG(Battle battle, GameObject owner, AudioSource overlaySource, AudioClip firstClip, AudioClip secondClip, AudioClip thirdClip, AudioClip fourthClip, AudioClip overlayClip)
        {
            this.swapPending = EW.A(20957) != 0;
            this.battle = battle;
            this.firstClip = firstClip;
            this.secondClip = secondClip;
            this.thirdClip = thirdClip;
            this.fourthClip = fourthClip;
            this.overlayClip = overlayClip;
            this.fadingSource = owner.AddComponent<AudioSource>();
            this.activeSource = owner.AddComponent<AudioSource>();
            this.overlaySource = overlaySource;
        }

        public bool get_A()
        {
            return this.overlayActive;
        }

        public void set_A(bool active)
        {
            // Acts only on an actual change, so setting the same value twice neither restarts nor
            // stops the overlay.
            if (this.overlayActive != active)
            {
                this.overlayActive = active;
                if (this.overlayActive)
                {
                    this.PlayOverlay();
                }
                else
                {
                    this.StopOverlay();
                }
            }
        }

        protected void PlayOverlay()
        {
            if (!this.overlaySource.isPlaying)
            {
                this.overlaySource.clip = this.overlayClip;
                // The overlay clip starts muted when music is disabled, but it still plays.
                this.overlaySource.volume = this.battle.Game.SharedState.MusicEnabled ? TS.SS.EQ.DQ.A : EW.cgr(20885);
                this.overlaySource.Play();
            }
        }

        protected void StopOverlay()
        {
            this.overlaySource.Stop();
            this.overlaySource.clip = null;
        }

        protected AudioClip GetClip(EDayTime dayTime)
        {
            // The day time is shifted by a constant so that four values map to the four clips; any
            // other value gives a null clip.
            switch ((int)dayTime - EW.A(20889))
            {
                case 0:
                    {
                        return this.firstClip;
                    }

                case 1:
                    {
                        return this.secondClip;
                    }

                case 2:
                    {
                        return this.thirdClip;
                    }

                case 3:
                    {
                        return this.fourthClip;
                    }

                default:
                    {
                        return null;
                    }
            }
        }

        public void A(EDayTime dayTime, float position)
        {
            if (this.get_A() || this.stopped)
            {
                return;
            }

            HG state = new HG();

            state.set_A(dayTime);
            state.get_A().set_A(position);
            this.Prepare(state);

            this.activeSource.volume = EW.cgr(20893);
            this.activeSource.clip = this.GetClip(state.get_A());
            // The start offset is bqd plus the position scaled by bpt. If bqd were 2 and bpt 60,
            // position 0.5 would start at 32 seconds.
            this.activeSource.time = TS.SS.EQ.bqd + state.get_A().get_A() * TS.SS.VP.WO.bpt;
            this.activeSource.Play();

            // Starting here goes straight into E(), which pauses the new clip and plays the
            // overlay, so it is heard only after C().
            this.E();

            this.activeSource.volume = this.battle.Game.SharedState.MusicEnabled ? TS.SS.bnu : EW.cgr(20897);
        }

        public void C()
        {
            if (this.get_A() || this.stopped)
            {
                return;
            }

            if (this.activePaused)
            {
                this.activeSource.Play();
                this.activePaused = EW.A(20901) != 0;
            }

            if (this.fadingPaused)
            {
                this.fadingSource.Play();
                this.fadingPaused = EW.A(20905) != 0;
            }

            // Resuming always stops the overlay, even if nothing was paused.
            this.StopOverlay();
        }

        public void D()
        {
            if (this.stopped)
            {
                return;
            }

            // After this every public entry point returns early, and only the paused flags are
            // reset.
            this.stopped = EW.A(20909) != 0;

            this.overlaySource.Stop();
            this.activeSource.Stop();
            this.fadingSource.Stop();
            this.activePaused = EW.A(20913) != 0;
            this.fadingPaused = EW.A(20917) != 0;
        }

        public void E()
        {
            if (this.get_A() || this.stopped)
            {
                return;
            }

            // Only sources that were actually playing are marked paused, so C() restarts just
            // those.
            if (this.activeSource.isPlaying)
            {
                this.activeSource.Pause();
                this.activePaused = EW.A(20921) != 0;
            }

            if (this.fadingSource.isPlaying)
            {
                this.fadingSource.Pause();
                this.fadingPaused = EW.A(20925) != 0;
            }

            this.PlayOverlay();
        }

        /// <summary>
        /// Whether the gameplay music plays: clearing it pauses the music for the overlay (E),
        /// setting it resumes (C).
        /// </summary>
        public bool Enabled
        {
            get { return !this.activePaused && !this.fadingPaused; }
            set
            {
                if (value)
                {
                    this.C();
                }
                else
                {
                    this.E();
                }
            }
        }

        /// <summary>
        /// After the game was in the background the battle's music pauses, as on a pause (E).
        /// </summary>
        public void HandlePause()
        {
            this.E();
        }

        protected void Prepare(HG state)
        {
        }

        public void B(EDayTime dayTime, float position)
        {
            if (this.get_A() || this.stopped)
            {
                return;
            }

            HG state = new HG();

            state.set_A(dayTime);
            state.get_A().set_A(position);
            this.Prepare(state);

            // Unlike A, this starts without pausing and drops any crossfade still playing on the
            // fading source.
            this.fadingSource.Stop();
            this.activeSource.clip = this.GetClip(state.get_A());
            this.activeSource.time = TS.SS.EQ.bqd + state.get_A().get_A() * TS.SS.VP.WO.bpt;
            this.activeSource.Play();

            this.activeSource.volume = this.battle.Game.SharedState.MusicEnabled ? TS.SS.bnu : EW.cgr(20929);
            this.swapPending = EW.A(20933) != 0;
        }

        public void B(HG source)
        {
            // No crossover is done while the active music is paused.
            if (this.get_A() || this.stopped || this.activePaused)
            {
                return;
            }

            HG state = new HG();

            state.set_A(source.get_A());
            state.get_A().set_A(source.get_A().get_A());
            this.Prepare(state);

            // Time left in the clip: the unplayed share of progress scaled by bpt. The crossover
            // starts once this falls within the bqd lead-in.
            float remaining = (EW.cgr(20937) - state.get_A().get_A()) * TS.SS.VP.WO.bpt;
            if (remaining <= TS.SS.EQ.bqd)
            {
                if (this.swapPending)
                {
                    AudioSource previous = this.fadingSource;

                    // The two sources trade places, so the clip that was playing keeps going on
                    // fadingSource while activeSource takes the next one.
                    this.fadingSource = this.activeSource;
                    this.activeSource = previous;

                    EDayTime nextDayTime = state.cjh();
                    this.activeSource.clip = this.GetClip(nextDayTime);
                    // The new clip starts as far into its own lead-in as this one is into its
                    // ending. With bqd 2 and 1.5 remaining, it starts at 0.5 seconds.
                    this.activeSource.time = TS.SS.EQ.bqd - remaining;
                    this.activeSource.Play();

                    this.activeSource.volume = this.battle.Game.SharedState.MusicEnabled ? TS.SS.bnu : EW.cgr(20941);
                    this.swapPending = EW.A(20945) != 0;
                }

                if (this.fadingSource.isPlaying)
                {
                    // The old clip fades linearly with the time left: with 1 of 2 remaining it
                    // plays at half its full volume.
                    float fade = remaining / TS.SS.EQ.bqd;
                    this.fadingSource.volume = (this.battle.Game.SharedState.MusicEnabled ? TS.SS.bnu : EW.cgr(20949)) * fade;
                }
            }
            else
            {
                if (this.fadingSource.isPlaying)
                {
                    // Outside the crossover window, a fading source that is still playing is
                    // stopped and swapPending is rearmed for the next clip end.
                    this.fadingSource.Stop();
                }
                this.swapPending = EW.A(20953) != 0;
            }
        }
    }
}
