namespace A
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Abstract updatable tied to a battle and a source. It carries an index, a count and an order
    /// value that starts from a fixed default. Subclasses implement B with a position and a value.
    /// </summary>
    public abstract class MJ : NJ
    {
        protected Battle battle;
        protected Z source;
        protected int index;
        protected int count;
        private int order = EW.A(0xa655);

        protected MJ()
        {
        }

        public abstract void B(UnityEngine.Vector3 position, float value);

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

        public Z Source
        {
            get
            {
                return this.source;
            }
            set
            {
                this.source = value;
            }
        }

        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                this.index = value;
            }
        }

        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }

        public int Order
        {
            get
            {
                return this.order;
            }
            set
            {
                this.order = value;
            }
        }

        /// <summary>
        /// The level (EJ.Level is copied to and from it): the Order above under the names the
        /// battle files use. The property form E is in MJCalls.
        /// </summary>
        public int get_E()
        {
            return this.order;
        }

        public void set_E(int level)
        {
            this.order = level;
        }
    }
}

/// <summary>
/// MJ's level as the property E (global, so the battle files outside namespace A see it too).
/// </summary>
public static class MJCalls
{
    extension(A.MJ a)
    {
        public int E
        {
            get { return a.get_E(); }
            set { a.set_E(value); }
        }
    }
}
