/*
 * Base for objects stepped once per frame through A(deltaTime). Each carries the Game, the SG that
 * owns it, and the node of the LinkedList<NJ> entry holding it, so its holder can reach that entry
 * directly.
 */
namespace A
{
    using System.Collections.Generic;
    using UnityEngine;

    public abstract class NJ
    {
        protected Game game;
        protected SG owner;
        protected LinkedListNode<NJ> node;

        protected NJ()
        {
        }

        /// <summary>
        /// Subclasses do all per-frame work here; deltaTime is the elapsed time the caller passes.
        /// </summary>
        public abstract void A(float deltaTime);

        public Game Game
        {
            get
            {
                return this.game;
            }
            set
            {
                this.game = value;
            }
        }

        public SG Owner
        {
            get
            {
                return this.owner;
            }
            set
            {
                this.owner = value;
            }
        }

        public LinkedListNode<NJ> Node
        {
            get
            {
                return this.node;
            }
            set
            {
                this.node = value;
            }
        }
    }
}
