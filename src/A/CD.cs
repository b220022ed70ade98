/*
 * Picks, by weighted random choice, which marketplace item to buy for one side and which world
 * object it should target. Items are registered with a list of weights and conditions with a
 * threshold, and adding items also sets the side used by every later lookup. A() returns true when
 * any condition passes or any item is registered. A(ref item, ref target) recomputes each choice's
 * weight from live battle counts, rolls against the total and resolves a target for the winner.
 * Choice.Weight is scratch state shared between ComputeTotalWeight and that roll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace A
{

    public sealed class CD
    {
        protected Battle battle;
        protected ESide side;
        /// <summary>
        /// Checked in order by A(); the first one that passes ends the check.
        /// </summary>
        protected List<Condition> conditions = new List<Condition>();
        /// <summary>
        /// Order matters: the selection loop walks this list in order, so earlier entries win on
        /// boundary rolls.
        /// </summary>
        protected List<Choice> choices = new List<Choice>();
        public CD(Battle battle)
        {
            this.battle = battle;
        }

        /// <summary>
        /// Conditions are never removed; adding the same type twice with different thresholds makes
        /// A() pass when either passes.
        /// </summary>
        public void A(ZC conditionType, int threshold)
        {
            conditions.Add(new Condition(conditionType, threshold));
        }
        /// <summary>
        /// Side comes from the first added item whose side is not ESide.Order. Later items never change
        /// it.
        /// </summary>
        public void A(WT type, EMarketplaceItem item, List<float> weights)
        {
            choices.Add(new Choice(type, item, weights));
            ESide itemSide;
            // Starts at Unknown, so a WT value with no case below leaves side as it is.
            itemSide = ESide.Unknown;
            switch (type)
            {
                case WT.A:
                {
                    EWarrior warrior;
                    warrior = Marketplace.cku(item);
                    itemSide = ItemManager.ckc(warrior);
                    break;
                }

                // WT.B and WT.C both name a level object, so they share the same side lookup.
                case WT.B:
                case WT.C:
                {
                    ELevelObj levelObj;
                    levelObj = Marketplace.ckv(item);
                    itemSide = ItemManager.cjz(levelObj);
                    break;
                }
            }

            // Compared against Unknown, so an item whose side is unknown lets a later item decide.
            if (side == ESide.Unknown)
            {
                side = itemSide;
            }
        }

        /// <summary>
        /// With no passing condition the result depends only on whether any choice exists, so with
        /// no conditions and at least one choice it is always true.
        /// </summary>
        public bool A()
        {
            foreach (Condition condition in conditions)
            {
                if (condition.A(battle, side))
                {
                    return true;
                }
            }

            if (choices.Count == 0)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Refreshes each Choice.Weight and returns their sum: a count from the battle selects an
        /// entry of Weights, clamped to the last entry, and an empty list leaves the weight at 0.
        /// </summary>
        protected float ComputeTotalWeight()
        {
            float total;
            total = 0;
            foreach (Choice choice in choices)
            {
                EMarketplaceItem item = choice.Item;
                // Reset first so a case that assigns nothing, such as WT.B with progress above 0,
                // contributes 0 instead of a stale weight from an earlier call.
                choice.Weight = 0;
                int count;
                count = 0;
                switch (choice.Type)
                {
                    case WT.A:
                    {
                        EWarrior warrior;
                        warrior = Marketplace.cku(item);
                        // The count adds battle.God.B and the world's cgw for this warrior and
                        // indexes from 0. Example: Weights [5, 3, 1] gives 5 at count 0, 3 at
                        // count 1, and 1 at any count of 2 or more.
                        count = battle.God.B(warrior) + battle.Game.World.A.cgw(warrior);
                        if (count < choice.Weights.Count)
                        {
                            choice.Weight = choice.Weights[count];
                        }
                        else if (choice.Weights.Count > 0)
                        {
                            choice.Weight = choice.Weights[choice.Weights.Count - 1];
                        }

                        break;
                    }

                    case WT.B:
                    {
                        ELevelObj levelObj;
                        levelObj = Marketplace.ckv(item);
                        float progress;
                        progress = 0;
                        // battle.E also fills progress; a weight is assigned only when progress is
                        // 0 or less, otherwise this choice stays at 0.
                        count = battle.E(levelObj, side, ref progress);
                        if (progress <= 0)
                        {
                            if (count < choice.Weights.Count)
                            {
                                choice.Weight = choice.Weights[count];
                            }
                            else if (choice.Weights.Count > 0)
                            {
                                choice.Weight = choice.Weights[choice.Weights.Count - 1];
                            }
                        }

                        break;
                    }

                    case WT.C:
                    {
                        ELevelObj levelObj;
                        levelObj = Marketplace.ckv(item);
                        count = battle.E(levelObj, side);
                        // Unlike WT.A and WT.B this indexes from 1, so a count of 0 gives weight
                        // 0. Example: Weights [2, 4] gives 2 at count 1 and 4 at count 2 or more.
                        if (count > 0)
                        {
                            if (count <= choice.Weights.Count)
                            {
                                choice.Weight = choice.Weights[count - 1];
                            }
                            else if (choice.Weights.Count > 0)
                            {
                                choice.Weight = choice.Weights[choice.Weights.Count - 1];
                            }
                        }

                        break;
                    }
                }

                total += choice.Weight;
            }

            return total;
        }
        /// <summary>
        /// Leaves item and target untouched while side is Unknown; otherwise both are overwritten.
        /// </summary>
        public void A(ref EMarketplaceItem item, ref W target)
        {
            if (side == ESide.Unknown)
            {
                return;
            }

            item = EMarketplaceItem.Unknown;
            target = null;
            float totalWeight;
            // Must run before the loop, since the loop reads the Weight values it stores.
            totalWeight = this.ComputeTotalWeight();
            Choice chosen = null;
            float roll;
            roll = TS.VJ.B(0, totalWeight);
            // Subtracts weights until the roll reaches 0 or below. Example: weights 2, 0, 3 and a
            // roll of 3.5 leave 1.5, 1.5, then -1.5, so the third choice wins; a roll of exactly 2
            // stops on the first. If the roll stays above 0, the last choice is kept.
            foreach (Choice choice in choices)
            {
                chosen = choice;
                item = choice.Item;
                roll -= choice.Weight;
                if (roll <= 0)
                {
                    break;
                }
            }

            switch (chosen.Type)
            {
                // WT.B and WT.C ask the world for a target of that level object on this side
                // through two different lookups, B and A.
                case WT.B:
                {
                    ELevelObj levelObj;
                    levelObj = Marketplace.ckv(item);
                    target = battle.Game.World.A.B(levelObj, side);
                    break;
                }

                case WT.C:
                {
                    ELevelObj levelObj;
                    levelObj = Marketplace.ckv(item);
                    target = battle.Game.World.A.A(levelObj, side);
                    break;
                }

                // Warriors get a building type picked by side rather than one tied to the item.
                case WT.A:
                {
                    ELevelObj targetType;
                    // Warriors aim at ELevelObj.MainCamp for side B, otherwise at E.
                    targetType = (side == ESide.Chaos ? ELevelObj.MainCamp : ELevelObj.Castle);
                    target = battle.Game.World.A.chj(targetType);
                    break;
                }
            }

            // Item is cleared so the caller sees no item whenever no target was found.
            if (target == null)
            {
                item = EMarketplaceItem.Unknown;
            }
        }

        /// <summary>
        /// Pairs a ZC scoring rule with a threshold; the score is rebuilt from live world and
        /// battle counts on each call.
        /// </summary>
        protected sealed class Condition
        {
            public ZC ConditionType;
            public int Threshold;
            public Condition(ZC conditionType, int threshold)
            {
                ConditionType = conditionType;
                Threshold = threshold;
            }

            /// <summary>
            /// Passes only when score is strictly above Threshold. Example: side A with two
            /// ELevelObj.Castle and one E scores 4, which fails threshold 4.
            /// </summary>
            public bool A(Battle battle, ESide side)
            {
                int score;
                score = 0;
                switch (ConditionType)
                {
                    case ZC.A:
                        // Counts the same building list once and then twice more, so the score is
                        // three times the count: one Castle for Order scores 3.
                        if (side == ESide.Order)
                        {
                            score += battle.Game.World.A.A(ELevelObj.Castle).Count;
                            score += battle.Game.World.A.A(ELevelObj.Castle).Count * 2;
                        }
                        else
                        {
                            score += battle.Game.World.A.A(ELevelObj.MainCamp).Count;
                            score += battle.Game.World.A.A(ELevelObj.MainCamp).Count * 2;
                        }

                        break;
                    // Counts the other building type once: MainCamp for Order, Castle for any
                    // other side.
                    case ZC.C:
                        if (side == ESide.Order)
                        {
                            score += battle.Game.World.A.A(ELevelObj.MainCamp).Count;
                        }
                        else
                        {
                            score += battle.Game.World.A.A(ELevelObj.Castle).Count;
                        }

                        break;
                    // Weights three warrior types 1, 2 and 3 and adds the units World.A lists for
                    // the side. Example: for Order, 2 Mercenary, 1 Knight, 1 Paladin and 4 listed
                    // units give 2 + 2 + 3 + 4 = 11.
                    case ZC.B:
                        if (side == ESide.Order)
                        {
                            score += battle.God.B(EWarrior.Mercenary);
                            score += battle.God.B(EWarrior.Knight) * 2;
                            score += battle.God.B(EWarrior.Paladin) * 3;
                        }
                        else
                        {
                            score += battle.God.B(EWarrior.Goblin);
                            score += battle.God.B(EWarrior.Orc) * 2;
                            score += battle.God.B(EWarrior.Mutant) * 3;
                        }

                        score += battle.Game.World.A.A(side).Count;
                        break;
                }

                // A ZC value with no case scores 0 and so passes only for a negative threshold.
                return score > Threshold;
            }
        }
        /// <summary>
        /// Weights is kept as the caller's list instance, so later changes to that list change
        /// future weights.
        /// </summary>
        protected sealed class Choice
        {
            public WT Type;
            public EMarketplaceItem Item;
            public List<float> Weights;
            public float Weight;
            public Choice(WT type, EMarketplaceItem item, List<float> weights)
            {
        this.Type = type;
                Item = item;
                Weights = weights;
            }
        }
        public enum ZC
        {
            A = 0,
            B = 1,
            C = 2,
        }
    }
}
