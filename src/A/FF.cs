using System;
using System.Collections.Generic;
using UnityEngine;

namespace A
{
	/// <summary>
	/// The button group under the names its callers use. Its event args are ButtonGroup.DF.
	/// </summary>
	public sealed class FF : ButtonGroup
	{
		public FF(Stylus input, AudioSource audioSource)
			: base(input, audioSource)
		{
		}

		public void add_A(EventHandler handler)
		{
			this.ButtonActivated += handler;
		}

		public List<WD> get_A()
		{
			return this.Buttons;
		}

		public void set_A(bool value)
		{
			this.Locked = value;
		}

		public bool get_B()
		{
			return this.Enabled;
		}

		public void set_B(bool value)
		{
			this.Enabled = value;
		}

		public void A(WD button)
		{
			this.Add(button);
		}

		public void B(WD button)
		{
			this.Remove(button);
		}

		public void C(WD button)
		{
			this.TryActivate(button);
		}

		public void D(WD button)
		{
			this.Activate(button);
		}

		public void A()
		{
			this.Reset();
		}

		/// <summary>
		/// Shows the buttons again: each goes back to its appearing state at the start of its
		/// animation, and the group plays the show animation from there.
		/// </summary>
		public void I()
		{
			foreach (WD button in this.Buttons)
			{
				button.set_A(WD.TD.A);
				button.Tween.set_A(new US().get_A());
			}
		}

		public WD B(int x, int y)
		{
			return this.FindButtonAt(x, y);
		}

		public bool A(Vector2 point)
		{
			return this.HitTest(point);
		}

		public void A(object sender, EventArgs e)
		{
			this.OnUpdate(sender, e);
		}
	}
}
