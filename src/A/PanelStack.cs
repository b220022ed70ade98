/*
 * Keeps one current panel and a history stack of earlier non-transient panels. Show pushes the
 * current panel and activates the new one. CloseCurrent and GoBack deactivate the current panel,
 * and PopPrevious reactivates the most recent history entry. Each change sets a panel's Transition
 * and ExitPosition before its IsActive flag, so its next Update animates toward the right point.
 */
namespace A {
    using System.Collections.Generic;
    using UnityEngine;
    
    public sealed class PanelStack {
        protected Panel current;
        protected Stack<Panel> history = new Stack<Panel>();

        public PanelStack() {
        }

        public Panel Current {
            get {
                return this.current;
            }
        }

        public void Show(Panel panel) {
            if (this.current != null) {
                this.current.Transition = (Panel.TransitionKind) EW.A(13525);
                // The outgoing panel's exit is derived from where the incoming panel enters, so
                // the two move in matching directions.
                this.current.ExitPosition = this.GetExitPosition(this.current, panel.EnterPosition);
                if (!this.current.IsTransient) {
                    this.history.Push(this.current);
                }
                this.current.IsActive = EW.A(13529) != 0;
            }
            panel.IsActive = EW.A(13533) != 0;
            panel.Transition = (Panel.TransitionKind) EW.A(13537);
            this.current = panel;
        }

        /// <summary>
        /// A next panel entering past the right edge sends this panel off to the left, and one
        /// entering left of a threshold sends it right. Otherwise x stays at ShownPosition.x and y
        /// mirrors the entry. For example, entering at (400, 900) with shown (400, 300) gives an
        /// exit at (400, -900).
        /// </summary>
        public Vector2 GetExitPosition(Panel panel, Vector2 nextEnterPosition) {
            if (nextEnterPosition.x > Stage.ScreenWidth) {
                return new Vector2((float) (-Stage.ScreenWidth / EW.A(13541)), panel.ShownPosition.y);
            }
            if (nextEnterPosition.x < EW.cgr(13545)) {
                return new Vector2((float) (Stage.ScreenWidth * EW.cgr(13549)), panel.ShownPosition.y);
            }
            return new Vector2(panel.ShownPosition.x, -nextEnterPosition.y);
        }

        public void CloseCurrent() {
            if (this.current == null) {
                return;
            }
            this.current.ExitPosition = this.GetExitPosition(this.current, this.current.EnterPosition);
            this.current.Transition = (Panel.TransitionKind) EW.A(13553);
            this.current.IsActive = EW.A(13557) != 0;
            // Closing a non-transient panel leaves it as Current, deactivated. Only a transient
            // panel hands control back to the history.
            if (this.current.IsTransient) {
                this.PopPrevious();
            }
        }

        /// <summary>
        /// Requires a non-null Current. Negating the enter position flips the tests in
        /// GetExitPosition. In the vertical branch the exit y equals the enter y instead of its
        /// negation.
        /// </summary>
        public void CloseCurrentReversed() {
            this.current.ExitPosition = this.GetExitPosition(this.current, -this.current.EnterPosition);
            this.current.Transition = (Panel.TransitionKind) EW.A(13561);
            this.current.IsActive = EW.A(13565) != 0;
            if (this.current.IsTransient) {
                this.PopPrevious();
            }
        }

        /// <summary>
        /// Counts only pushed panels. Transient panels and the current panel are not included.
        /// </summary>
        public int GetDepth() {
            return this.history.Count;
        }

        public void PopPrevious() {
            if (this.history.Count > EW.A(13569)) {
                Panel previous = this.history.Pop();
                // Reads Current's enter position, so it relies on Current being set whenever the
                // history has entries to pop.
                previous.ExitPosition = this.GetExitPosition(previous, this.current.EnterPosition);
                previous.Transition = (Panel.TransitionKind) EW.A(13573);
                previous.IsActive = EW.A(13577) != 0;
                this.current = previous;
            } else this.current = null;
        }

        public void GoBack() {
            if (this.current != null) {
                this.current.Transition = (Panel.TransitionKind) EW.A(13581);
                this.current.IsActive = EW.A(13585) != 0;
            }
            this.PopPrevious();
        }
    }
}
