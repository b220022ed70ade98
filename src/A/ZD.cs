using UnityEngine;

namespace A
{
	/// <summary>
	/// A pay button: the button sprite, a currency icon and the price, the icon and price centred
	/// as one group on the button. Its button joins the dialog's controls. Disabled, it shows the
	/// alternate look when one is set; hidden, every part is transparent and the button is off.
	/// </summary>
	public sealed class ZD
	{
		protected TB background;
		protected TB currencyIcon;
		protected TextLabel priceLabel;
		protected WD button;
		protected FastTexture buttonTexture;
		protected FastTexture currencyTexture;
		protected Color color;
		protected FastTexture altButtonTexture;
		protected FastTexture altCurrencyTexture;
		protected Color altColor;
		protected bool hasAlternateLook;
		protected bool enabled = true;
		protected bool visible = true;
		protected int price;

		public ZD(AC world, FF controls, FastTexture buttonTexture, FastTexture currencyTexture, FastFont font, FastTexture fontTexture, Color color, float scale, int depth)
		{
			this.buttonTexture = buttonTexture;
			this.currencyTexture = currencyTexture;
			this.color = color;
			this.background = world.Renderer.CreateSprite();
			this.background.Texture = buttonTexture;
			this.background.UpdateSizeCentered();
			this.background.Depth = depth;
			this.currencyIcon = world.Renderer.CreateSprite();
			this.currencyIcon.Texture = currencyTexture;
			this.currencyIcon.UpdateSizeCentered();
			this.currencyIcon.Depth = depth + 1;
			this.priceLabel = world.Renderer.CreateLabel();
			this.priceLabel.Font = font;
			this.priceLabel.FontTexture = fontTexture;
			this.priceLabel.Depth = depth + 1;
			this.priceLabel.Scale = scale;
			this.priceLabel.Color = color;
			this.priceLabel.Text = string.Empty;
			this.priceLabel.Refresh();
			this.button = XD.A(this.background);
			controls.A(this.button);
		}

		public WD Button
		{
			get { return this.button; }
		}

		public WD get_A()
		{
			return this.button;
		}

		public Vector2 Position
		{
			get { return this.background.Position; }
			set
			{
				this.button.cih(value);
				this.Layout();
			}
		}

		public void set_A(Vector2 position)
		{
			this.Position = position;
		}

		public int Price
		{
			get { return this.price; }
			set
			{
				this.price = value;
				this.priceLabel.Text = value.ToString();
				this.priceLabel.Refresh();
				this.Layout();
			}
		}

		public void set_A(int value)
		{
			this.Price = value;
		}

		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				this.enabled = value;
				this.Refresh();
			}
		}

		public void set_A(bool value)
		{
			this.Enabled = value;
		}

		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// The look shown while the button is disabled.
		/// </summary>
		public void SetAlternateLook(FastTexture buttonTexture, FastTexture currencyTexture, Color color)
		{
			this.altButtonTexture = buttonTexture;
			this.altCurrencyTexture = currencyTexture;
			this.altColor = color;
			this.hasAlternateLook = true;
			this.Refresh();
		}

		protected void Refresh()
		{
			bool alternate = this.hasAlternateLook && !this.enabled;
			this.background.Texture = alternate ? this.altButtonTexture : this.buttonTexture;
			this.currencyIcon.Texture = alternate ? this.altCurrencyTexture : this.currencyTexture;
			this.priceLabel.Color = alternate ? this.altColor : this.color;
			float alpha = this.visible ? 1f : 0f;
			this.button.D(alpha);
			this.button.C();
			this.currencyIcon.Alpha = alpha;
			this.priceLabel.Alpha = alpha;
			this.button.set_A(this.visible && this.enabled);
		}

		/// <summary>
		/// Icon and price sit edge to edge, the pair centred on the button.
		/// </summary>
		protected void Layout()
		{
			Vector2 centre = this.background.Position;
			float iconWidth = this.currencyIcon.Width * this.currencyIcon.Scale;
			float priceWidth = this.priceLabel.Width * this.priceLabel.Scale;
			float total = iconWidth + priceWidth;
			this.currencyIcon.Position = centre + new Vector2((iconWidth - total) / 2f, 0f);
			this.priceLabel.Position = centre + new Vector2((total - priceWidth) / 2f, 0f);
		}
	}
}
