using UnityEngine;

namespace A
{
	/// <summary>
	/// The context help of a stage: ShopHint under the name the stages call it. Q is the help text
	/// (ShopHint.HintText) for a ware, a level object or a marketplace item.
	/// </summary>
	public sealed class R
	{
		protected ShopHint hint;

		public R(AC owner, Stage stage, FastTexture background, AudioClip sound, FastFont font, FastTexture fontTexture, int layer)
		{
			this.hint = new ShopHint(owner, stage, background, sound, font, fontTexture, layer);
		}

		public bool Visible
		{
			get { return this.hint.Visible; }
		}

		public void A()
		{
			this.hint.Hide();
		}

		public void A(R.Q text, Vector2 position, bool fullHeight)
		{
			this.hint.Show(text.Text, position, fullHeight);
		}

		public void A(float delta)
		{
			this.hint.Tick(delta);
		}

		/// <summary>
		/// The help area under the point, or null.
		/// </summary>
		public R.P A(Vector2 point)
		{
			ShopHint.HintArea area = this.hint.FindArea(point);
			return area != null ? new R.P(area) : null;
		}

		/// <summary>
		/// A screen area with help (ShopHint.HintArea): where it lies and which help it shows.
		/// </summary>
		public sealed class P
		{
			protected ShopHint.HintArea area;

			public P(ShopHint.HintArea area)
			{
				this.area = area;
			}

			public Rect Area
			{
				get { return this.area.Area; }
			}

			public DU Ware
			{
				get { return this.area.Ware; }
			}

			/// <summary>
			/// The area's help (as DU or int) and its rectangle, under the one name the battle
			/// input reads both by.
			/// </summary>
			public R.P.Reading A
			{
				get { return new R.P.Reading(this.area); }
			}

			public struct Reading
			{
				private ShopHint.HintArea area;

				public Reading(ShopHint.HintArea area)
				{
					this.area = area;
				}

				public Vector2 center
				{
					get { return this.area.Area.center; }
				}

				public static implicit operator DU(R.P.Reading a)
				{
					return a.area.Ware;
				}

				public static implicit operator Rect(R.P.Reading a)
				{
					return a.area.Area;
				}

				public static explicit operator int(R.P.Reading a)
				{
					return (int)a.area.Ware;
				}
			}
		}

		public sealed class Q
		{
			protected ShopHint.HintText text;

			public Q(XS strings, ESide side, DU ware)
			{
				this.text = new ShopHint.HintText(strings, side, ware);
			}

			public Q(XS strings, ESide side, W levelObject)
			{
				this.text = new ShopHint.HintText(strings, side, levelObject);
			}

			public Q(XS strings, ESide side, EMarketplaceItem item)
			{
				this.text = new ShopHint.HintText(strings, side, item);
			}

			public ShopHint.HintText Text
			{
				get { return this.text; }
			}

			public string get_A()
			{
				return this.text.Text;
			}

			public void set_A(string value)
			{
				this.text.Text = value;
			}
		}
	}

	/// <summary>
	/// The help text as a property, under the name the battle input reads and writes it by
	/// (BuyPanel calls get_A).
	/// </summary>
	public static class RCalls
	{
		extension(R.Q q)
		{
			public string A
			{
				get { return q.get_A(); }
				set { q.set_A(value); }
			}
		}
	}
}
