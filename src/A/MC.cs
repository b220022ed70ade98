/*
 * Ties a base ID made from a position and radius to one MJ warrior, which get_A and Warrior both
 * expose.
 */
using UnityEngine;

namespace A
{
    public sealed class MC : ID
    {
        protected MJ warrior;
        public MC(MJ warrior, Vector2 position, float radius) : base(position, radius)
        {
            // Set after the base constructor has run, so nr holds this value whatever the base
            // left in it.
            this.nr = (ID.HD)EW.A(4925);
            this.warrior = warrior;
        }
        /// <summary>
        /// The warrior, as the battle reads it.
        /// </summary>
        public MJ get_A()
        {
            return this.warrior;
        }
        public MJ Warrior
        {
            get
            {
                return this.warrior;
            }
            set
            {
                this.warrior = value;
            }
        }
    }
}
