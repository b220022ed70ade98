/*
 * Keeps every warrior of a battle in three linked lists at once (all, by side, by type) and
 * answers position queries over them. CreateWarrior builds a warrior from its type's prefab,
 * configures it and registers it, and DestroyWarrior unregisters it. Registration stores each list
 * node on the warrior so removal needs no search. It also appends warriors not on the shared
 * state's side to the world list and passes each warrior to targetHandler. FindClosest,
 * FindRandomInRange and HasCrossedCenter read the side or type lists and skip warriors whose C is
 * not above zero.
 */
using System.Collections.Generic;
using UnityEngine;

namespace A
{
    public sealed class KC
    {
        protected AC world;
        protected Battle battle;
        protected SG god;
        /// <summary>
        /// Every registered warrior in registration order; each warrior also sits in one side list
        /// and one type list.
        /// </summary>
        private LinkedList<YB> warriors = new LinkedList<YB>();
        protected Dictionary<ESide, LinkedList<YB>> sideWarriors = new Dictionary<ESide, LinkedList<YB>>();
        protected Dictionary<EWarrior, LinkedList<YB>> typeWarriors = new Dictionary<EWarrior, LinkedList<YB>>();
        protected QI<YB> targetHandler;
        public KC(Battle battle)
        {
            this.world = battle.Game.World;
            this.battle = battle;
            this.god = battle.God;
            this.targetHandler = new QI<YB>(EW.cgr(3689), EW.cgr(3693), EW.cgr(3697), EW.cgr(3701), EW.cgr(3705));
            // Pre-filling a list for every declared enum value means GetWarriors and Register
            // never hit a missing key.
            foreach (ESide side in System.Enum.GetValues(typeof(ESide)))
            {
                this.sideWarriors[side] = new LinkedList<YB>();
            }
            foreach (EWarrior type in System.Enum.GetValues(typeof(EWarrior)))
            {
                this.typeWarriors[type] = new LinkedList<YB>();
            }
        }
        public LinkedList<YB> Warriors
        {
            get
            {
                return this.warriors;
            }
        }
        public LinkedList<YB> GetWarriors(ESide side)
        {
            return this.sideWarriors[side];
        }
        public LinkedList<YB> GetWarriors(EWarrior type)
        {
            return this.typeWarriors[type];
        }
        public QI<YB> TargetHandler
        {
            get
            {
                return this.targetHandler;
            }
        }
        /// <summary>
        /// One node per list a warrior belongs to; Register and Unregister use nodes under these
        /// same names.
        /// </summary>
        public sealed class JC
        {
            public LinkedListNode<YB> AllNode;
            public LinkedListNode<YB> SideNode;
            public LinkedListNode<YB> TypeNode;
        }
        /// <summary>
        /// ChiefPaladin shares the paladin prefab and SuperMutant the mutant prefab; any other
        /// value yields null.
        /// </summary>
        protected GameObject GetPrefab(EWarrior type)
        {
            switch (type)
            {
                case EWarrior.Mercenary:
                    return this.battle.m_prfbMercenary;
                case EWarrior.Knight:
                    return this.battle.m_prfbKnight;
                case EWarrior.Paladin:
                    return this.battle.m_prfbPaladin;
                case EWarrior.ChiefPaladin:
                    return this.battle.m_prfbPaladin;
                case EWarrior.Goblin:
                    return this.battle.m_prfbGoblin;
                case EWarrior.Orc:
                    return this.battle.m_prfbOrc;
                case EWarrior.Mutant:
                    return this.battle.m_prfbMutant;
                case EWarrior.SuperMutant:
                    return this.battle.m_prfbMutant;
            }
            return null;
        }
        /// <summary>
        /// Passes each warrior to targetHandler.A in registration order.
        /// </summary>
        public void RefreshTargets()
        {
            foreach (var warrior in this.warriors)
            {
                this.targetHandler.A(warrior);
            }
        }
        protected void Register(YB warrior)
        {
            // Keeping the node returned by AddLast lets Unregister remove the warrior in constant
            // time.
            warrior.Config.AllNode = this.warriors.AddLast(warrior);
            warrior.Config.SideNode = this.sideWarriors[((Z)warrior).B].AddLast(warrior);
            warrior.Config.TypeNode = this.typeWarriors[warrior.Warrior].AddLast(warrior);
            // Only warriors whose side differs from the shared state's Side join the world list;
            // for the rest WorldNode stays null, which Unregister checks.
            if (((Z)warrior).B != this.battle.Game.SharedState.Side)
            {
                warrior.WorldNode = this.world.A.AddLast((Z)warrior);
            }
            this.targetHandler.B(warrior);
        }
        protected void Unregister(YB warrior)
        {
            // LinkedList.Remove(node) throws on a null node or a node not in the list, so a
            // warrior must be unregistered exactly once after registering.
            this.warriors.Remove(warrior.Config.AllNode);
            warrior.Config.AllNode = null;
            this.sideWarriors[((Z)warrior).B].Remove(warrior.Config.SideNode);
            warrior.Config.SideNode = null;
            this.typeWarriors[warrior.Warrior].Remove(warrior.Config.TypeNode);
            warrior.Config.TypeNode = null;
            if (warrior.WorldNode != null)
            {
                this.world.A.Remove(warrior.WorldNode);
                warrior.WorldNode = null;
            }
            // A marked warrior is released through two TargetingManager calls before
            // targetHandler.C is told.
            if (warrior.Marked)
            {
                this.battle.TargetingManager.A((Z)warrior, EW.A(3633) != 0);
                this.battle.TargetingManager.A((Z)warrior, ((Z)warrior).B, EW.A(3637) != 0);
            }
            this.targetHandler.C(warrior);
        }
        public YB CreateWarrior(EWarrior type)
        {
            YB warrior = new YB();
            ((K)warrior).B = this.world;
            GameObject prefab = this.GetPrefab(type);
            ((Z)warrior).A = (GameObject)Object.Instantiate(prefab);
            // Type and side must be set before Register, which picks the type and side lists from
            // them.
            warrior.Warrior = type;
            ((Z)warrior).B = ItemManager.ckc(type);
            warrior.Target = (IJ)new JJ(warrior);
            ((M)warrior).Scale = ItemManager.L(type);
            warrior.Color = Color.white;
            warrior.B = new OJ(this.battle.Game, this.battle, warrior, this.god);
            warrior.Enabled = EW.A(3641) != 0;
            warrior.Counter = EW.A(3645);
            this.Register(warrior);
            return warrior;
        }
        public void DestroyWarrior(YB warrior)
        {
            // B is cleared first; Unregister still needs side and type, and the GameObject
            // reference is dropped last.
            warrior.B = (OJ)null;
            this.Unregister(warrior);
            ((Z)warrior).A = null;
        }
        /// <summary>
        /// The warrior of the list nearest to position in x and y among those with C above zero,
        /// or null when there is none. On equal distances the first one is kept.
        /// </summary>
        protected YB FindNearest(Vector2 position, LinkedList<YB> candidates)
        {
            YB nearest = null;
            float bestDistance = 0f;
            foreach (var warrior in candidates)
            {
                if (((Z)warrior).C <= 0)
                    continue;
                // Squared distance over x and y only keeps the same order as true distance without
                // a square root.
                float distance = (new UnityEngine.Vector2(((M)warrior).B.x, ((M)warrior).B.y) - position).sqrMagnitude;
                // Strict less-than keeps the earlier warrior on ties: from the origin, (3,4) and
                // (0,5) both give 25, so the first in the list wins.
                if (nearest == null || distance < bestDistance)
                {
                    nearest = warrior;
                    bestDistance = distance;
                }
            }
            return nearest;
        }
        public Z FindClosest(Vector2 position, ESide side)
        {
            return this.FindNearest(position, this.GetWarriors(side));
        }
        public Z FindClosest(Vector2 position, EWarrior type)
        {
            return this.FindNearest(position, this.GetWarriors(type));
        }
        /// <summary>
        /// Returns null when no enabled warrior with C above zero lies within range; otherwise the
        /// last in-range warrior for which TS.VJ.B returned zero.
        /// </summary>
        public YB FindRandomInRange(Vector2 anchor, float range, ESide side)
        {
            // Squared range compares with sqrMagnitude: range 3 gives 9, and a warrior offset
            // (2,2) gives 8, so it counts.
            float rng = range * range;
            YB best = null;
            int sum = 0;
            foreach (var warrior in this.GetWarriors(side))
            {
                float warriorLevel = ((Z)warrior).C;
                if (warriorLevel > 0 && warrior.Enabled)
                {
                    float dist = (new UnityEngine.Vector2(((M)warrior).B.x, ((M)warrior).B.y) - anchor).sqrMagnitude;
                    if (dist <= rng)
                    {
                        sum += 1;
                        // sum is the count of in-range warriors seen so far, including this one.
                        int rndRS = TS.VJ.B(101, sum);
                        if (rndRS == 0)
                            best = warrior;
                    }
                }
            }
            return best;
        }
        /// <summary>
        /// Order counts as crossed when any live, enabled warrior has x above zero; every other
        /// side when x is below zero; x exactly zero never counts.
        /// </summary>
        public bool HasCrossedCenter(ESide side)
        {
            foreach (var warrior in this.GetWarriors(side))
            {
                if (((Z)warrior).C > 0 && warrior.Enabled)
                {
                    if (side == ESide.Order)
                    {
                        if (((M)warrior).B.x > 0f)
                            return true;
                    }
                    else
                    {
                        if (((M)warrior).B.x < 0f)
                            return true;
                    }
                }
            }
            return false;
        }
    }
}
