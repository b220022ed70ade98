/*
 * Gives targeting feedback for the item selected in the marketplace. E() reads the selection, sets
 * radius by the item's category, starts the targeting lights and world flag for most categories,
 * and creates the range marker. B(deltaTime) is the per-frame entry: UpdateMarker finds the cursor
 * point, advances or resets the shared pulse, flags units or slots by whether they fall within
 * reach, and passes the result to ApplyRangeMarker and SetBaseMarkerHighlight. G() undoes this by
 * ending targeting, resetting the flags and giving both markers back to the world. UpdateMarker
 * does nothing while rangeMarker is null, so E() must run before per-frame updates show anything.
 */
using UnityEngine;
using System.Collections.Generic;

namespace A
{
    public sealed class MG
    {
        /// <summary>
        /// Static, so every MG shares one pair of colours, and each constructor overwrites them;
        /// get_A() and get_B() always return whatever the most recently built MG chose.
        /// </summary>
        protected static Color s_primaryColor;
        protected static Color s_secondaryColor;

        public enum LG
        {
            A,
            B,
            C,
            D,
            E,
            F,
            G,
        }

        protected Battle battle;
        protected Marketplace marketplace;
        protected SceneObject rangeMarker;
        protected SceneObject baseMarker;
        /// <summary>
        /// Set by E() for the current category. UpdateMarker scales it into reach, and in the
        /// approach case it is also the snap distance.
        /// </summary>
        protected float radius;
        /// <summary>
        /// The scale the base marker was created with, which SetBaseMarkerHighlight puts back when
        /// highlighted.
        /// </summary>
        protected float baseMarkerScale;
        /// <summary>
        /// Shared animation value: set_A restarts it, C(delta, ...) advances it, get_B feeds the
        /// marker's scale curve and get_A its colour blend.
        /// </summary>
        protected US pulse = new US();
        /// <summary>
        /// The slot the range marker last snapped to. Moving to a different slot restarts the
        /// pulse, and E() clears it so the first snap after a new selection also restarts it.
        /// </summary>
        protected W lockedSlot;

        public MG(Battle battle, Marketplace marketplace)
        {
            this.battle = battle;
            this.marketplace = marketplace;

            // Both colours follow from this single side test, made when the object is constructed.
            bool isFirstSide = (int)battle.Game.SharedState.Side == EW.A(20673);
            MG.s_primaryColor = isFirstSide ? TS.SS.VP.ZO.YO.B : TS.SS.VP.ZO.YO.D;
            MG.s_secondaryColor = isFirstSide ? TS.SS.VP.ZO.YO.C : TS.SS.VP.ZO.YO.E;
        }

        public static Color get_A()
        {
            return MG.s_primaryColor;
        }

        public static Color get_B()
        {
            return MG.s_secondaryColor;
        }

        /// <summary>
        /// Creates the marker only once, so later calls with a different scale change nothing while
        /// it exists. If the world has no slot for the side's base object, no marker is made and
        /// baseMarkerScale keeps its earlier value.
        /// </summary>
        protected void ShowBaseMarker(float scale)
        {
            if (this.baseMarker == null)
            {
                // Chooses one of two level objects, depending on whether the shared side equals
                // the looked-up side value.
                ELevelObj baseObject = (ELevelObj)((int)this.battle.Game.SharedState.Side != EW.A(20333) ? EW.A(20341) : EW.A(20337));
                W baseSlot = this.battle.Game.World.get_A().chj(baseObject);
                if (baseSlot != null)
                {
                    // Built from the same prefab as the range marker, then placed at the base
                    // slot's x and y with the TM.B depth and given the requested scale.
                    this.baseMarker = this.battle.Game.World.get_A().A(this.battle.m_prfbSpellRange);
                    this.baseMarker.Color = TS.SS.VP.UM.TM.bpc;
                    ((M)this.baseMarker).set_B(new Vector3(((M)baseSlot).get_B().x, ((M)baseSlot).get_B().y, TS.SS.VP.UM.TM.B));
                    ((M)this.baseMarker).set_B(scale);
                    this.baseMarkerScale = scale;
                }
            }
        }

        protected void HideBaseMarker()
        {
            // Hands the marker back to the world and clears the field, so a later ShowBaseMarker
            // builds a new one.
            if (this.baseMarker != null)
            {
                this.battle.Game.World.get_A().A(this.baseMarker);
                this.baseMarker = null;
            }
        }

        /// <summary>
        /// Reuses an existing marker instead of building a second one, but resets the pulse on
        /// every call, so each new selection restarts the animation.
        /// </summary>
        protected void EnsureRangeMarker()
        {
            if (this.rangeMarker == null)
            {
                this.rangeMarker = this.battle.Game.World.get_A().A(this.battle.m_prfbSpellRange);
            }
            this.pulse.set_A(EW.cgr(20345));
        }

        /// <summary>
        /// Sets the two light values and the world flag. EndTargeting writes the same three
        /// settings from different constants, in reverse order.
        /// </summary>
        protected void BeginTargeting()
        {
            this.battle.Lights.set_C(EW.cgr(20349));
            this.battle.Lights.set_D(EW.cgr(20353));
            this.battle.Game.World.get_A().set_B(EW.A(20357) != 0);
        }

        protected void EndTargeting()
        {
            this.battle.Game.World.get_A().set_B(EW.A(20361) != 0);
            this.battle.Lights.set_C(EW.cgr(20365));
            this.battle.Lights.set_D(EW.cgr(20369));
        }

        public void E()
        {
            // A null selection returns before the radius, lights or marker are touched.
            MarketplaceItem selection = this.marketplace.ckp();

            if (selection == null)
            {
                return;
            }

            EMarketplaceItemType kind = selection.Category;
            // The category is shifted by a constant so that four item kinds map to cases 0 to 3.
            // Any other category leaves radius as it was but still reaches EnsureRangeMarker
            // below.
            switch ((int)kind - EW.A(20373))
            {
                case 2:
                    {
                        // Warriors take their radius from the static ItemManager.K and do not call
                        // BeginTargeting, unlike the other three cases.
                        EWarrior warrior = Marketplace.cku(selection.get_A());
                        this.radius = ItemManager.K(warrior);
                    }
                    break;

                case 0:
                    {
                        // Adds a configured margin to the item's own value.
                        this.radius = selection.get_B() + TS.SS.VP.RN.WM.E;
                        this.BeginTargeting();
                        // Cleared here so that the first slot the approach case snaps to counts as
                        // new and restarts the pulse.
                        this.lockedSlot = null;
                    }
                    break;

                case 1:
                    {
                        EEnchantment enchantment = Marketplace.ckt(selection.get_A());
                        this.radius = this.battle.ItemManager.B(enchantment);
                        this.BeginTargeting();
                    }
                    break;

                case 3:
                    {
                        ESpell spell = Marketplace.B(selection.get_A());
                        this.radius = this.battle.ItemManager.B(spell);
                        this.BeginTargeting();
                    }
                    break;
            }

            this.EnsureRangeMarker();
            // Runs one update straight away with a fixed delta, so the marker is placed in the
            // same call instead of waiting for the next frame.
            this.B(EW.cgr(20377));
        }

        protected void RemoveRangeMarker()
        {
            // Once this is null, UpdateMarker skips all of its work until E() creates a new
            // marker.
            if (this.rangeMarker != null)
            {
                this.battle.Game.World.get_A().A(this.rangeMarker);
                this.rangeMarker = null;
            }
        }

        /// <summary>
        /// リセット
        /// </summary>
        public void G()
        {
            // Ends targeting first, then resets the state of every slot on the player's side and
            // of every unit the world lists, and removes both markers last.
            this.EndTargeting();
            LinkedList<W> slots = this.battle.Game.World.get_A().A(this.battle.Game.SharedState.Side);
            foreach (W slot in slots)
            {
                slot.set_B((W.U)EW.A(20381));
            }

            LinkedList<YB> units = this.battle.Game.World.get_A().get_A();
            foreach (YB unit in units)
            {
                unit.set_B((YB.WB)EW.A(20385));
            }
            this.RemoveRangeMarker();
            this.HideBaseMarker();
        }

        public void B(float deltaTime)
        {
            this.UpdateMarker(deltaTime);
        }

        protected void UpdateMarker(float deltaTime)
        {
            // No marker means no targeting is in progress, so unit and slot flags are left as they
            // are.
            if (this.rangeMarker != null)
            {
                Vector3 position = Vector3.zero;
                bool hasPosition = EW.A(20389) != 0;
                PB world = this.battle.God.A();
                MarketplaceItem selection = this.marketplace.ckp();

                if (selection != null && world != null)
                {
                    // The cursor is projected through the world object. Without a projection,
                    // position stays at zero and hasPosition keeps its starting value.
                    Vector3? cursor = world.C(selection.Position);
                    if (cursor.HasValue)
                    {
                        position = cursor.Value;
                        if ((int)selection.get_A() == EW.A(20393))
                        {
                            // For one particular item id, the point goes through TS.WJ.E before
                            // use.
                            position = TS.WJ.E(position);
                        }
                        hasPosition = EW.A(20397) != 0;
                    }
                }

                if (hasPosition)
                {
                    // With a valid point the pulse advances by deltaTime. Without one it is reset,
                    // which restarts the animation once the cursor returns.
                    this.pulse.C(deltaTime, TS.SS.VP.UM.TM.C);
                }
                else
                {
                    this.pulse.set_A(EW.cgr(20401));
                }

                // The scale is a constant minus a power of the pulse value, then gets a sine
                // ripple proportional to itself. reach is that scale applied to radius and the
                // TM.A factor.
                float scale = EW.cgr(20405) - Mathf.Pow(this.pulse.get_B(), EW.cgr(20409));
                scale = scale + scale * Mathf.Sin(EW.cgr(20413) * scale) * EW.cgr(20417);
                float reach = this.radius * scale * TS.SS.VP.UM.TM.A;
                ESide side = this.battle.Game.SharedState.Side;
                bool targetFound = EW.A(20421) != 0;
                bool danger = EW.A(20425) != 0;

                // Same category shift as in E(): 3 is spells, 1 enchantments, 2 warriors and 0
                // placeable level objects.
                EMarketplaceItemType kind = selection.Category;
                switch ((int)kind - EW.A(20429))
                {
                    case 3:
                        {
                            ESpell spell = Marketplace.B(selection.get_A());
                            // For one spell value the candidates are every unit in the world; for
                            // the others, only the warriors of the player's side.
                            LinkedList<YB> units = (int)spell != EW.A(20433) ? this.battle.Game.World.get_A().Warriors.GetWarriors(side) : this.battle.Game.World.get_A().get_A();
                            if ((int)spell == EW.A(20437))
                            {
                                foreach (YB unit in units)
                                {
                                    // This is a circle overlap test on squared lengths, so no
                                    // square root is taken. For example, reach 3 and unit radius 1
                                    // give span 4 and spanSq 16, and a unit at offset (3, 2, 0)
                                    // has sqrMagnitude 13, so the comparison yields 0 (inside).
                                    float span = reach + ((Z)unit).Radius;
                                    float spanSq = span * span;
                                    // A unit whose get_C() is above the threshold is judged by its
                                    // get_F() flag; any other unit gets a fixed answer.
                                    bool eligible = ((Z)unit).get_C() > EW.cgr(20461) ? (unit.get_F() ? 1 : 0) == EW.A(20465) : EW.A(20469) != 0;
                                    if (eligible)
                                    {
                                        Vector3 offset = ((M)unit).get_B() - position;
                                        bool hit = (offset.sqrMagnitude <= spanSq ? 0 : 1) == EW.A(20473);
                                        unit.set_B((YB.WB)(hit ? EW.A(20477) : EW.A(20481)));
                                        // OR-ed, so a single hit anywhere in the loop is enough
                                        // for the marker to show a found target.
                                        targetFound = targetFound || hit;
                                    }
                                    else
                                    {
                                        unit.set_B((YB.WB)EW.A(20485));
                                    }
                                }
                            }
                            else if ((int)spell == EW.A(20441))
                            {
                                foreach (YB unit in units)
                                {
                                    float span = reach + ((Z)unit).Radius;
                                    float spanSq = span * span;
                                    // This spell's eligibility comes from the unit's own state
                                    // object, through cmk(), and not from get_C() and get_F().
                                    if (unit.get_B().cmk())
                                    {
                                        Vector3 offset = ((M)unit).get_B() - position;
                                        bool hit = (offset.sqrMagnitude <= spanSq ? 0 : 1) == EW.A(20445);
                                        unit.set_B((YB.WB)(hit ? EW.A(20449) : EW.A(20453)));
                                        targetFound = targetFound || hit;
                                    }
                                    else
                                    {
                                        unit.set_B((YB.WB)EW.A(20457));
                                    }
                                }
                            }
                            else
                            {
                                foreach (YB unit in units)
                                {
                                    float span = reach + ((Z)unit).Radius;
                                    float spanSq = span * span;
                                    bool eligible = ((Z)unit).get_C() > EW.cgr(20489) ? (unit.get_F() ? 1 : 0) == EW.A(20493) : EW.A(20497) != 0;
                                    if (eligible)
                                    {
                                        Vector3 offset = ((M)unit).get_B() - position;
                                        bool hit = (offset.sqrMagnitude <= spanSq ? 0 : 1) == EW.A(20501);
                                        unit.set_B((YB.WB)(hit ? EW.A(20505) : EW.A(20509)));
                                        targetFound = targetFound || hit;
                                    }
                                    else
                                    {
                                        unit.set_B((YB.WB)EW.A(20513));
                                    }
                                }
                            }
                        }
                        break;

                    case 1:
                        {
                            EEnchantment enchantment = Marketplace.ckt(selection.get_A());
                            LinkedList<W> slots = this.battle.Game.World.get_A().A(side);

                            foreach (W slot in slots)
                            {
                                Vector3 slotPosition = ((M)slot).get_B();
                                // The slot's x and y are kept, but its z is replaced with a
                                // constant before the distance to the cursor is measured.
                                Vector3 flat = new Vector3(slotPosition.x, ((M)slot).get_B().y, EW.cgr(20517));
                                // Only slots that the enchantment affects get a distance test; the
                                // others fall through to the last branch.
                                bool affected = slot.get_B().C(enchantment);
                                bool inRange = affected
                                    ? ((flat - position).sqrMagnitude <= (reach + ((Z)slot).Radius) * (reach + ((Z)slot).Radius) ? 0 : 1) == EW.A(20521)
                                    : EW.A(20525) != 0;
                                if (inRange)
                                {
                                    slot.set_B((W.U)EW.A(20529));
                                    // Assigned instead of OR-ed: any in-range slot sets the same
                                    // constant.
                                    targetFound = EW.A(20533) != 0;
                                }
                                else if (affected)
                                {
                                    slot.set_B((W.U)EW.A(20537));
                                }
                                else
                                {
                                    slot.set_B((W.U)EW.A(20541));
                                }
                            }
                        }
                        break;

                    case 2:
                        {
                            EWarrior warrior = Marketplace.cku(selection.get_A());
                            // Two warrior values are skipped. For the others, the home slot of the
                            // warrior's side is flagged, and targetFound is set whatever the
                            // outcome.
                            if ((int)warrior != EW.A(20545) && (int)warrior != EW.A(20549))
                            {
                                ESide warriorSide = ItemManager.ckc(warrior);
                                ELevelObj home = (ELevelObj)((int)warriorSide != EW.A(20553) ? EW.A(20561) : EW.A(20557));
                                W homeSlot = this.battle.Game.World.get_A().chj(home);
                                if (homeSlot != null)
                                {
                                    homeSlot.set_B((W.U)EW.A(20565));
                                }
                            }
                            targetFound = EW.A(20569) != 0;
                        }
                        break;

                    case 0:
                        {
                            ELevelObj approach = Marketplace.ckv(selection.get_A());
                            ESide approachSide = ItemManager.cjz(approach);
                            W nearest = null;

                            LinkedList<W> slots = this.battle.Game.World.get_A().A(approachSide);
                            // Two approach values use the fixed TS.SS.VP.RN.WM.A limit; any other
                            // takes the battle's per-side value from cop().
                            int limit = (int)approach != EW.A(20573) && (int)approach != EW.A(20577) ? this.battle.cop(approachSide) : TS.SS.VP.RN.WM.A;

                            foreach (W slot in slots)
                            {
                                // A slot of the same object type counts as open only while its
                                // count get_E() is below the limit and its get_C() is above the
                                // threshold.
                                bool open = (slot.ObjectType != approach || ((MJ)slot.get_B()).get_E() >= limit ? EW.A(20585) : (((Z)slot).get_C() > EW.cgr(20581) ? 1 : 0)) != 0;
                                // Only type-0 slots that are enabled, owned by approachSide and
                                // not used with one excluded approach value can be free; the
                                // result then depends on a second approach comparison.
                                bool free = ((int)slot.ObjectType != 0 || !slot.Enabled || ((Z)slot).get_B() != approachSide || (int)approach == EW.A(20589) ? EW.A(20601) : (((int)approach == EW.A(20593) ? 1 : 0) == EW.A(20597) ? 1 : 0)) != 0;
                                if (open || free)
                                {
                                    Vector3 slotPosition = ((M)slot).get_B();
                                    Vector3 flat = new Vector3(slotPosition.x, ((M)slot).get_B().y, EW.cgr(20605));

                                    // The first candidate is kept. A later candidate replaces it
                                    // whenever TS.WJ.A(candidate, current, cursor) returns true.
                                    if (nearest == null)
                                    {
                                        nearest = slot;
                                    }
                                    else if (TS.WJ.A(flat, ((M)nearest).get_B(), position))
                                    {
                                        nearest = slot;
                                    }

                                    slot.set_B((W.U)EW.A(20609));
                                }
                                else
                                {
                                    slot.set_B((W.U)EW.A(20613));
                                }
                            }

                            if (nearest != null)
                            {
                                Vector3 nearestPosition = ((M)nearest).get_B();
                                Vector3 snapped = new Vector3(nearestPosition.x, ((M)nearest).get_B().y, EW.cgr(20617));
                                // The snap test uses radius, not the pulsing reach. With radius 2,
                                // a slot at (5, 5) and the cursor at (6, 5), the distance is 1, so
                                // the marker jumps onto the slot.
                                if ((snapped - position).magnitude < this.radius)
                                {
                                    targetFound = EW.A(20621) != 0;
                                    position = snapped;
                                    nearest.set_B((W.U)EW.A(20625));
                                    // Only a change of slot restarts the pulse and overrides
                                    // reach. Staying over the same slot keeps the reach computed
                                    // above.
                                    if (this.lockedSlot != nearest)
                                    {
                                        this.lockedSlot = nearest;
                                        this.pulse.set_A(EW.cgr(20629));
                                        reach = EW.cgr(20633);
                                    }
                                }
                                else
                                {
                                    // Out of snap range, the pulse is reset and reach is forced to
                                    // a constant for this frame.
                                    this.pulse.set_A(EW.cgr(20637));
                                    reach = EW.cgr(20641);
                                }
                            }
                        }
                        break;
                }

                // Read after the switch, so a pulse reset made inside it already takes effect this
                // frame.
                float pulseLevel = this.pulse.get_A();
                this.SetBaseMarkerHighlight(danger);
                this.ApplyRangeMarker(position, selection, pulseLevel, reach, targetFound, danger);
            }
        }

        protected void ApplyRangeMarker(Vector3 position, MarketplaceItem selection, float level, float reach, bool targetFound, bool danger)
        {
            if (this.rangeMarker != null)
            {
                bool hidden;
                // Danger always hides the marker. Otherwise the decision depends on whether the
                // item id equals one looked-up value and on targetFound.
                if (!danger && ((int)selection.get_A() != EW.A(20645) || !targetFound))
                {
                    hidden = ((int)selection.get_A() != EW.A(20649) ? EW.A(20657) : ((targetFound ? 1 : 0) == EW.A(20653) ? 1 : 0)) != 0;
                }
                else
                {
                    hidden = EW.A(20661) != 0;
                }

                if (hidden)
                {
                    // Hiding turns the marker black and applies the float set_B overload with a
                    // constant, leaving its position as it was.
                    this.rangeMarker.Color = Color.black;
                    ((M)this.rangeMarker).set_B(EW.cgr(20665));
                }
                else
                {
                    // The colour blends from black toward the found or not-found colour by the
                    // pulse level; the Vector3 overload then takes the cursor x and y with the
                    // TM.B depth, and the float overload takes reach.
                    Color tint = targetFound ? TS.SS.VP.UM.TM.bpc : TS.SS.VP.UM.TM.bpd;
                    this.rangeMarker.Color = TS.WJ.A(Color.black, tint, level);
                    ((M)this.rangeMarker).set_B(new Vector3(position.x, position.y, TS.SS.VP.UM.TM.B));
                    ((M)this.rangeMarker).set_B(reach);
                }
            }
        }

        protected void SetBaseMarkerHighlight(bool highlighted)
        {
            // Does nothing when ShowBaseMarker never created a marker. Otherwise the remembered
            // scale is used when highlighted, and a constant when not.
            if (this.baseMarker != null)
            {
                ((M)this.baseMarker).set_B(highlighted ? this.baseMarkerScale : EW.cgr(20669));
            }
        }
    }
}
