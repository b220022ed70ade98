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

		public R(AC owner, Stage stage, FastTexture background, AudioClip sound, FV font, FastTexture fontTexture, int layer)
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
		}
	}
}
