using System;
using System.Collections.Generic;
using UnityEngine;

namespace A
{
	/// <summary>
	/// Touch button over a sprite. The group (FF) moves it through the TD states and its animation
	/// value; C() then applies that value, the looks and the alpha to the sprite.
	/// </summary>
	public sealed class WD
	{
		public enum TD
		{
			A,
			B,
			C,
			D,
			E,
			F,
			G,
			H,
			I,
			J
		}

		/// <summary>
		/// The looks: A at rest, B at the full animation value.
		/// </summary>
		public enum UD
		{
			A,
			B
		}

		/// <summary>
		/// Settings of one look. C multiplies the button's scale; A is kept for its callers.
		/// </summary>
		public sealed class Look
		{
			private float a;
			private float c = 1f;

			public float get_A()
			{
				return this.a;
			}

			public void set_A(float value)
			{
				this.a = value;
			}

			public float get_C()
			{
				return this.c;
			}

			public void set_C(float value)
			{
				this.c = value;
			}
		}

		private L sprite;
		private TD state;
		private US tween = new US();
		private AudioClip sound;
		private float appearSpeed;
		private float baseScale;
		private float alpha;
		private float hitPadding;
		private bool enabled = true;
		private float id;
		private Dictionary<UD, Look> looks = new Dictionary<UD, Look>();
		private EventHandler clicked;

		/// <summary>
		/// The sprite's scale and alpha at this moment become the button's own.
		/// </summary>
		public WD(L sprite)
		{
			this.sprite = sprite;
			this.baseScale = sprite.Scale;
			this.alpha = sprite.Alpha;
		}

		public L get_A()
		{
			return this.sprite;
		}

		public L Sprite
		{
			get { return this.sprite; }
		}

		public TD State
		{
			get { return this.state; }
		}

		public void set_A(TD value)
		{
			this.state = value;
		}

		public US Tween
		{
			get { return this.tween; }
		}

		/// <summary>
		/// Played by the group on activation instead of its default sound.
		/// </summary>
		public AudioClip Sound
		{
			get { return this.sound; }
			set { this.sound = value; }
		}

		public void set_A(AudioClip value)
		{
			this.sound = value;
		}

		/// <summary>
		/// A disabled button fails every hit test.
		/// </summary>
		public void set_A(bool value)
		{
			this.enabled = value;
		}

		public void set_A(float value)
		{
			this.id = value;
		}

		/// <summary>
		/// Whether the button takes hits (set_A(bool) sets it too).
		/// </summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		public int Id
		{
			get { return (int)this.id; }
			set { this.id = value; }
		}

		/// <summary>
		/// Speed of the appear animation; at or below the group's limit the button appears at once.
		/// </summary>
		public float get_B()
		{
			return this.appearSpeed;
		}

		public void set_B(float value)
		{
			this.appearSpeed = value;
		}

		public void set_C(float value)
		{
			this.baseScale = value;
		}

		public Look A(UD look)
		{
			Look result;
			if (!this.looks.TryGetValue(look, out result))
			{
				result = new Look();
				this.looks.Add(look, result);
			}
			return result;
		}

		public void add_A(EventHandler handler)
		{
			this.clicked += handler;
		}

		public event EventHandler Clicked
		{
			add { this.clicked += value; }
			remove { this.clicked -= value; }
		}

		/// <summary>
		/// Activates the button: its handlers get an FF.DF naming it.
		/// </summary>
		public void A()
		{
			if (this.clicked != null)
			{
				this.clicked(this, new ButtonGroup.DF(this));
			}
		}

		/// <summary>
		/// Releases the button, which then runs its reset animation.
		/// </summary>
		public void B()
		{
			this.state = TD.D;
		}

		/// <summary>
		/// Hit test against the sprite's box grown by the padding set with E: the point is moved
		/// towards the sprite's centre by at most the padding before the sprite's own test.
		/// </summary>
		public bool B(int x, int y)
		{
			if (!this.enabled)
			{
				return false;
			}
			Vector2 centre = this.sprite.Position;
			float px = x - Mathf.Clamp(x - centre.x, -this.hitPadding, this.hitPadding);
			float py = y - Mathf.Clamp(y - centre.y, -this.hitPadding, this.hitPadding);
			// A hit shape set on the sprite replaces its box.
			if (this.sprite.Batch != null)
			{
				return this.sprite.Batch.A((int)px, (int)py);
			}
			return this.sprite.D((int)px, (int)py);
		}

		public bool A(Vector2 point)
		{
			return this.B((int)point.x, (int)point.y);
		}

		/// <summary>
		/// Applies the animation value to the sprite: its scale goes from the rest look to the full
		/// look, and its alpha is the button's.
		/// </summary>
		public void C()
		{
			float t = this.tween.get_A();
			this.sprite.Scale = this.baseScale * Mathf.Lerp(this.A(UD.A).get_C(), this.A(UD.B).get_C(), t);
			this.sprite.Alpha = this.alpha;
		}

		public void D(float value)
		{
			this.alpha = value;
		}

		public void E(float padding)
		{
			this.hitPadding = padding;
		}

		public void cih(Vector2 position)
		{
			this.sprite.Position = position;
		}
	}
}
