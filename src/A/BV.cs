/*
 * Queues game actions as strings to send through m_game.ActionServer and replays received actions
 * by turn number. The payload overloads of A each build one action string and append it to
 * m_outgoing. A(float) passes incoming text to C and then flushes m_outgoing to the server. C
 * splits that text into turn markers and actions, filing each action under the last marker seen.
 * coe then advances m_currentTurn and runs that turn's actions through B, which calls into
 * m_battle by prefix; A(Battle, Game) must run before any of this.
 */
using System.Collections.Generic;
using UnityEngine;

namespace A
{
    public sealed class BV
    {
        /// <summary>
        /// Last turn applied by coe; A() compares it with m_receivedTurn.
        /// </summary>
        protected int m_currentTurn = 0;
        /// <summary>
        /// Set by turn markers in C; actions that arrive before any marker are filed under 0, which
        /// coe does not replay because it checks turns from 1 upward.
        /// </summary>
        protected int m_receivedTurn = 0;
        /// <summary>
        /// Joins queued actions in m_outgoing and splits incoming text in C.
        /// </summary>
        protected readonly string m_separator = DW.A(2211);
        protected string m_outgoing = string.Empty;
        /// <summary>
        /// Actions per turn, waiting for coe; an entry is removed once applied.
        /// </summary>
        protected Dictionary<int, List<string>> m_pendingActions = new Dictionary<int, List<string>>();
        /// <summary>
        /// While true, A() reports no turn ready.
        /// </summary>
        protected bool m_paused = false;
        protected Battle m_battle;
        protected Game m_game;
        protected float m_time = 0;

        protected static float s_time = 0f;

        public int CurrentTurn { get { return m_currentTurn; } }

        /// <summary>
        /// Puts the separator only between entries, so "x" then "y" gives x, separator, y, with
        /// none at either end.
        /// </summary>
        public void A(string a)
        {
            if (m_outgoing.Length > 0)
            {
                m_outgoing += m_separator;
            }
            m_outgoing += a;
        }
        public void A(EWarrior a)
        {
            // Prefix plus the enum name; B matches the name back as a suffix.
            this.A(DW.A(30621) + a);
        }

        public void A(ELevelObj a, Vector3 b)
        {
            // Only x and y are sent, as ints from TS.WJ.A; z is dropped, and B rebuilds floats
            // with TS.WJ.B.
            int px = TS.WJ.A(b.x);
            int py = TS.WJ.A(b.y);

            this.A(DW.A(10121) + a + DW.A(30630) + px + DW.A(30633) + py);
        }

        public void A(EEnchantment a, Vector3 b)
        {
            int px = TS.WJ.A(b.x);
            int py = TS.WJ.A(b.y);

            this.A(DW.A(30636) + a + DW.A(30630) + px + DW.A(30633) + py);
        }

        public void A(Vector3 a)
        {
            int px = TS.WJ.A(a.x);
            int py = TS.WJ.A(a.y);
            // Uses the side from shared state at the moment of queueing.
            this.A(DW.A(30651) + m_game.SharedState.Side + DW.A(30630) + px + DW.A(30633) + py);
        }

        public void A(bool a, Vector3 b)
        {
            int px = TS.WJ.A(b.x);
            int py = TS.WJ.A(b.y);
            // The side is sent as converted by ItemManager.A, not as stored in shared state.
            ESide side = ItemManager.A(m_game.SharedState.Side);
            // B tests these same two prefixes to choose between select and the other
            // TargetingManager mode.
            string prefix = a ? DW.A(30660) : DW.A(30673);
            this.A(prefix + side + DW.A(30630) + px + DW.A(30633) + py);
        }

        public void A(Battle a, Game b)
        {
            this.m_battle = a;
            this.m_game = b;
        }

        public bool A()
        {
            // True only when the server's B holds, a later turn was received than applied, and not
            // paused; received 5 with current 3 gives true.
            return m_game.ActionServer.B && m_receivedTurn > m_currentTurn && m_paused == false;
        }

        protected void B(string a)
        {
            // Each EWarrior below MAX is tried as a suffix and the first match wins; a string with
            // no match does nothing.
            if (a.StartsWith(DW.A(30621)) && a.Length > 16)
            {
                for (int i = 0; i < (int)EWarrior.MAX; ++i)
                {
                    EWarrior warrior = (EWarrior)i;
                    if (a.EndsWith(warrior.ToString()))
                    {
                        this.m_battle.E(warrior);
                        break;
                    }
                }
            }
            else if (a.StartsWith(DW.A(10121)) && a.Length > 13)
            {
                // The name starts at fixed index 12 and runs to the first comma; a comma at 20
                // gives chars 12 to 19, a comma before 12 drops the action.
                int comma = a.IndexOf(',');
                if (comma < 12)
                {
                    return;
                }
                string name = a.Substring(12, comma - 12);
                string coords = a.Substring(comma + 1);

                for (int i = 0; i < (int)ELevelObj.MAX; ++i)
                {
                    ELevelObj levelObj = (ELevelObj)i;
                    if (name.Equals(levelObj.ToString()))
                    {
                        int px; int py;
                        // Bad coordinates end the search, so the action is dropped.
                        if (!TryParseCoords(coords, out px, out py))
                        {
                            break;
                        }
                        float fx = TS.WJ.B(px);
                        float fy = TS.WJ.B(py);
                        Vector2 pos = new Vector2(fx, fy);
                        // The side comes from the object type; the GameObject returned by
                        // m_battle.E is passed back together with the target found at that
                        // position.
                        ESide side = ItemManager.cjz(levelObj);
                        W target = m_game.World.A.A(pos, side);
                        GameObject obj = this.m_battle.E(levelObj);
                        this.m_battle.E(obj, target);
                        break;
                    }
                }
            }
            else if (a.StartsWith(DW.A(30636)) && a.Length > 24)
            {
                int comma = a.IndexOf(',');
                // Same layout as the level-object case, with the name starting at index 23.
                if (comma < 23)
                {
                    return;
                }
                string name = a.Substring(23, comma - 23);
                string coords = a.Substring(comma + 1);

                for (int i = 0; i < (int)EEnchantment.MAX; ++i)
                {
                    EEnchantment enchantment = (EEnchantment)i;
                    if (name.Equals(enchantment.ToString()))
                    {
                        int px; int py;
                        if (!TryParseCoords(coords, out px, out py))
                        {
                            break;
                        }
                        float fx = TS.WJ.B(px);
                        float fy = TS.WJ.B(py);
                        Vector2 pos = new Vector2(fx, fy);
                        ESide side = ItemManager.ckf(enchantment);
                        W target = m_game.World.A.A(pos, side);
                        // Applied only when a target exists, it has a holder B, and that holder's
                        // C accepts the enchantment.
                        if (target != null)
                        {
                            LJ holder = target.B;
                            if (holder != null && holder.C(enchantment))
                            {
                                holder.E(enchantment);
                            }
                        }
                        break;
                    }
                }
            }
            else if (a == DW.A(30690))
            {
                // This and the next exact match call m_battle.E for Order with true and false; the
                // last two below do the same for Chaos.
                this.m_battle.E(ESide.Order, true);
            }
            else if (a == DW.A(30713))
            {
                this.m_battle.E(ESide.Order, false);
            }
            else if (a.StartsWith(DW.A(30651)) && a.Length > 9)
            {
                // Side is read from chars 8 to 11 and coordinates from 17, so shorter strings are
                // dropped.
                if (a.Length < 17)
                {
                    return;
                }
                // Any four chars other than DW.A(30736) count as Chaos.
                ESide side = a.Substring(8, 4).Equals(DW.A(30736)) ? ESide.Order : ESide.Chaos;
                string coords = a.Substring(17);
                int px; int py;
                if (!TryParseCoords(coords, out px, out py))
                {
                    return;
                }
                float fx = TS.WJ.B(px);
                float fy = TS.WJ.B(py);
                Vector2 pos = new Vector2(fx, fy);
                W target = this.m_game.World.A.A(pos, side);
                // O runs only if coy accepts the target.
                if (this.m_battle.coy(target))
                {
                    this.m_battle.O(target);
                }
            }
            else if (a.StartsWith(DW.A(30660)) || a.StartsWith(DW.A(30673)))
            {
                bool select = a.StartsWith(DW.A(30660));
                // Header is 18 chars for select and 12 otherwise, plus 8 for side and coordinate
                // start; a select string needs at least 26 chars.
                if (a.Length < (select ? 18 : 12) + 8)
                {
                    return;
                }
                string rest = select ? a.Substring(18) : a.Substring(12);
                // Within rest, the side is at chars 1 to 4 and coordinates begin at 8.
                ESide side = rest.Substring(1, 4).Equals(DW.A(30736)) ? ESide.Order : ESide.Chaos;
                string coords = rest.Substring(8);
                int px; int py;
                if (!TryParseCoords(coords, out px, out py))
                {
                    return;
                }
                float fx = TS.WJ.B(px);
                float fy = TS.WJ.B(py);
                // The z of 0.7 takes part both in the lookups and in the distance comparison
                // below.
                Vector3 pos = new Vector3(fx, fy, 0.7f);

                W sideTarget = this.m_game.World.A.A(pos, side);
                W target = sideTarget;
                W neutralTarget = this.m_game.World.A.A(pos, ESide.Neutral);

                // ESide.Neutral is used to look up a neutral target. The nearer target by squared
                // distance wins, and a tie goes to neutral.
                if (neutralTarget != null)
                {
                    float sideDist; float neutralDist;
                    // A missing side target counts as float.MaxValue, so the neutral one wins.
                    sideDist = sideTarget != null ? (((M)sideTarget).B - pos).sqrMagnitude : float.MaxValue;
                    neutralDist = (((M)neutralTarget).B - pos).sqrMagnitude;
                    target = (sideDist < neutralDist) ? sideTarget : neutralTarget;
                }

                this.m_battle.TargetingManager.A(target, side, select);

                if (select == true && this.m_battle.TargetingManager.A(target) == true)
                {
                    this.m_battle.I(target);
                }
                else if (select == false)
                {
                    this.m_battle.J(target);
                }
            }
            else if (a == DW.A(30747))
            {
                this.m_battle.E(ESide.Chaos, true);
            }
            else if (a == DW.A(30770))
            {
                this.m_battle.E(ESide.Chaos, false);
            }
            return;
        }

        /// <summary>
        /// Skips the first char, reads x up to the first comma, then skips one char after it and
        /// drops the last char for y: "(12, 34)" gives comma 3, x "12", y from 5 with length 2,
        /// "34". Returns false if the comma is missing, the text is too short, or either part is
        /// not an int.
        /// </summary>
        private static bool TryParseCoords(string coords, out int px, out int py)
        {
            px = 0;
            py = 0;
            int yComma = coords.IndexOf(',');
            if (yComma < 0 || coords.Length < yComma + 3)
            {
                return false;
            }
            return int.TryParse(coords.Substring(1, yComma - 1), out px)
                && int.TryParse(coords.Substring(yComma + 2, coords.Length - yComma - 3), out py);
        }

        protected void C(string a)
        {
            // RemoveEmptyEntries keeps doubled or trailing separators from producing empty
            // actions.
            string[] parts = a.Split(new string[] { this.m_separator }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string part in parts)
            {
                // A marker with a number from index 4 sets the turn; if it fails to parse, the
                // part is dropped, and a marker of 5 chars or fewer falls through and is queued as
                // an action.
                if (part.StartsWith(DW.A(30793)) && part.Length > 5)
                {
                    string turn = part.Substring(4);
                    int receivedTurn;
                    if (int.TryParse(turn, out receivedTurn))
                    {
                        this.m_receivedTurn = receivedTurn;
                    }
                }
                else
                {
                    // One message may hold several markers, each switching where the following
                    // actions go.
                    if (!this.m_pendingActions.ContainsKey(this.m_receivedTurn))
                    {
                        this.m_pendingActions.Add(this.m_receivedTurn, new List<string>());
                    }
                    this.m_pendingActions[this.m_receivedTurn].Add(part);
                }
            }
        }

        public void coe()
        {
            // Incremented first, so turn n's actions run when the counter reaches n.
            m_currentTurn++;
            if (m_pendingActions.ContainsKey(m_currentTurn))
            {
                List<string> actions = m_pendingActions[m_currentTurn];
                foreach (string action in actions)
                {
                    this.B(action);
                }
                // Removed after applying so a turn never runs twice.
                m_pendingActions.Remove(m_currentTurn);
            }
        }

        public void A(float a)
        {
            string incoming;
            // Incoming text is handled before sending; m_outgoing is cleared only after it has
            // been handed to the server.
            incoming = m_game.ActionServer.A();
            if (incoming.Length > 0)
            {
                this.C(incoming);
            }
            if (m_outgoing.Length > 0)
            {
                m_game.ActionServer.A(m_outgoing);
                m_outgoing = string.Empty;
            }
        }
    }
}
