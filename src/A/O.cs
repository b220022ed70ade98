/*
 * Keeps track of the N instances currently in use, taking them from and returning them to the pool
 * DB. cgz takes an instance and records it as active. Each A(deltaTime) first releases the
 * instances that finished on the previous update, then updates the rest with the world's alpha.
 */
using System.Collections;

namespace A
{
    public sealed class O
    {
        public O(Battle battle, int capacity, int layer)
        {
            this.battle = battle;
            this.active = new ArrayList(capacity);
            this.finished = new ArrayList(capacity);
            this.pool = new DB(battle, battle.Game.World, this.finished, capacity, layer);
        }

        public N cgz()
        {
            N n = this.pool.D();
            this.active.Add(n);
            return n;
        }

        public void A(N n)
        {
            this.active.Remove(n);
            this.pool.E(n);
        }

        public void B()
        {
            this.pool.chc();
        }

        public void A(float deltaTime)
        {
            // Removing first keeps the active list unchanged while it is being enumerated below.
            this.RemoveFinished();
            float alpha = this.battle.Game.World.A.D;
            foreach (object obj in this.active)
            {
                N n = (N)obj;
                n.C(deltaTime, alpha);
            }
        }

        private void RemoveFinished()
        {
            foreach (object obj in this.finished)
            {
                N n = (N)obj;
                this.A(n);
            }
            this.finished.Clear();
        }

        private DB pool;

        private Battle battle;

        private ArrayList active;

        private ArrayList finished;
    }
}
