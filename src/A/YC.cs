/*
 * Runs a timed buyer: when the timer in mt fires, a subclass's A() chooses an item into mp and a
 * target into mv, the cost mq and resource mr are looked up once, and B() tries the purchase.
 * B(Battle, weight, interval) must run before any update, since every path reads mu. A pending
 * item stays in mp across ticks until resources cover its cost; the attempt then clears it whether
 * or not it succeeded. Enchantments are placed by sampling points around the target to cover the
 * most eligible units.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace A
{
    public abstract class YC
    {
        protected EMarketplaceItem mp = EMarketplaceItem.Unknown;
        protected int mq;
        protected EBattleResource mr;
        protected float ms;
        protected US mt = new US();
        protected Battle mu;
        protected W mv;
        protected float mw;
        /// <summary>
        /// Drops the pending purchase only when it aims at this exact instance, so a later tick
        /// does not try to buy for it.
        /// </summary>
        public void B(W target)
        {
            if (object.ReferenceEquals(mv, target))
            {
                mv = null;
                mp = EMarketplaceItem.Unknown;
            }
        }
        /// <summary>
        /// Returns whether the enchantment was placed. Candidates are units on the enchantment's
        /// side that pass unit.B.C and lie within squared distance 0.3·r² of the target; samples
        /// sit at distance r - 0.2. Example: r = 2 gives radiusSquared 4, searchRange 1.2 and
        /// offset 1.8.
        /// </summary>
        protected bool B(W target, EEnchantment enchantment)
        {
            ESide side;
            side = ItemManager.ckf(enchantment);
            float radius;
            radius = mu.ItemManager.B(enchantment);
            float radiusSquared;
            radiusSquared = radius * radius;
            float searchRange;
            searchRange = 0.3f * radiusSquared;
            float offset;
            offset = radius - 0.2f;
            Vector3 bestPosition;
            bestPosition = ((M)target).B;
            int bestCount;
            bestCount = 0;
            List<W> candidates;
            candidates = new List<W>();
            foreach (W unit in mu.Game.World.A.A(side))
            {
                if (unit.B.C(enchantment))
                {
                    if ((((M)target).B - ((M)unit).B).sqrMagnitude <= searchRange)
                    {
                        candidates.Add(unit);
                    }
                }
            }
            float angle;
            // Samples a random number of directions: the start is below 1.3, so at least one
            // sample runs. Halving the angle keeps every point on the side where x is at or above
            // the target's.
            for (angle = UnityEngine.Random.value * 1.3f; angle < 2 * Mathf.PI; angle += (UnityEngine.Random.value * 2 * Mathf.PI))
            {
                float halfAngle;
                halfAngle = angle * 0.5f;
                Vector3 position;
                position = ((M)target).B + new Vector3(Mathf.Sin(halfAngle) * offset, Mathf.Cos(halfAngle) * offset, 0);
                int count;
                count = this.B(candidates, radiusSquared, position, enchantment);
                // Strict comparison keeps the earliest of equal counts; if no sample covers a
                // unit, the target's own position is used.
                if (count > bestCount)
                {
                    bestCount = count;
                    bestPosition = position;
                }
            }

            bool placed;
            placed = mu.E(bestPosition, enchantment);
            if (placed)
            {
                Marketplace.A(enchantment);
            }

            return placed;
        }
        /// <summary>
        /// Counts units strictly inside the circle whose squared radius is rangeSquared around
        /// center.
        /// </summary>
        protected int B(List<W> units, float rangeSquared, Vector3 center, EEnchantment enchantment)
        {
            int count;
            count = 0;
            foreach (W unit in units)
            {
                if ((((M)unit).B - center).sqrMagnitude < rangeSquared)
                {
                    count += 1;
                }
            }

            return count;
        }
        /// <summary>
        /// Waits while resource mr is below cost mq, keeping the pending item for a later tick.
        /// Once affordable it tries the purchase, deducts mq only on success, and clears mp and mv
        /// either way.
        /// </summary>
        protected void B()
        {
            if (mu.GameResourcesCurrent.A(mr) >= mq)
            {
                if (mv != null)
                {
                    bool bought;
                    bought = false;
                    EMarketplaceItemType itemType = Marketplace.ckq(mp);
                    switch (itemType)
                    {
                        case EMarketplaceItemType.A:
                            ELevelObj levelObj;
                            levelObj = Marketplace.ckv(mp);
                            bought = mu.E(mu.E(levelObj), mv);
                            break;
                        case EMarketplaceItemType.C:
                            bought = mu.E(mv, Marketplace.cku(mp));
                            break;
                        case EMarketplaceItemType.B:
                            // Enchantments are tried only when the target's Z.C is above 0.3;
                            // otherwise nothing is bought, yet the pending item is still cleared.
                            if (((Z)mv).C > 0.3f)
                            {
                                bought = this.B(mv, (EEnchantment)mp);
                            }

                            break;
                    }

                    if (bought)
                    {
                        mu.GameResourcesCurrent.C(mr, mq);
                    }
                }

                mp = EMarketplaceItem.Unknown;
                mv = null;
            }
        }
        /// <summary>
        /// Must be called before B(float): it sets the battle every other method reads and the
        /// interval ms passed to the timer.
        /// </summary>
        public void B(Battle battle, float weight, float interval)
        {
            mu = battle;
            mw = weight;
            ms = interval;
        }
        /// <summary>
        /// A new item is chosen only when none is pending; its cost is fetched once, and the ref
        /// argument fills mr with the resource to pay in.
        /// </summary>
        public void B(float deltaTime)
        {
            if (mt.cnd(deltaTime, ms))
            {
                if (mp == EMarketplaceItem.Unknown)
                {
                    this.A();
                    if (mp != EMarketplaceItem.Unknown)
                    {
                        mq = mu.ItemManager.A(mp, ref mr);
                    }
                }

                if (mp != EMarketplaceItem.Unknown)
                {
                    this.B();
                }
            }
        }

        protected abstract void A();
    }
}
