using System.Collections.Generic;
using UnityEngine;

namespace A
{
	/// <summary>
	/// A battle object: a scene object with a model, a side, a radius and health. Level objects
	/// (W) and warriors (YB) derive from it. B is the side, C the health, D the full health and E
	/// the height; each is read and written both as a field and through get_/set_ methods.
	/// </summary>
	public abstract class Z : SceneObject
	{
		public new ESide B;
		public float C;
		public float D;
		public new float E;
		protected float radius;
		protected int counter;
		protected bool enabled;
		protected LinkedListNode<Z> worldNode;

		/// <summary>
		/// The model. Setting it destroys the previous one and finds the new one's material.
		/// </summary>
		public GameObject A
		{
			get { return get_A(); }
			set { set_A(value); }
		}

		public ESide get_B()
		{
			return B;
		}

		public void set_B(ESide side)
		{
			B = side;
		}

		public float get_C()
		{
			return C;
		}

		public void set_C(float health)
		{
			C = health;
		}

		/// <summary>
		/// Sets the node of this object in the world's list; null once it has left that list.
		/// </summary>
		public void set_C(LinkedListNode<Z> node)
		{
			worldNode = node;
		}

		public float get_D()
		{
			return D;
		}

		public void set_D(float health)
		{
			D = health;
		}

		public float get_E()
		{
			return E;
		}

		public float Radius
		{
			get { return radius; }
			set { radius = value; }
		}

		/// <summary>
		/// The occupants of a building; a warrior starts it from the pools.
		/// </summary>
		public int Counter
		{
			get { return counter; }
			set { counter = value; }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public LinkedListNode<Z> WorldNode
		{
			get { return worldNode; }
			set { worldNode = value; }
		}

		/// <summary>
		/// Orc for the Chaos side, Human for the Order side, None for objects of neither side; the
		/// selection skips None.
		/// </summary>
		public ERace Race
		{
			get { return B == ESide.Chaos ? ERace.Orc : B == ESide.Order ? ERace.Human : ERace.None; }
		}
	}
}
