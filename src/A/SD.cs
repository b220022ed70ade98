using UnityEngine;

namespace A
{
	/// <summary>
	/// An amount shown as a currency icon followed by its number. A is the number's label; the
	/// pair is centred on the position set with set_A, and set_B shows both at their first alpha or hides them.
	/// </summary>
	public sealed class SD
	{
		private TB icon;
		private TextLabel label;
		private float iconAlpha;
		private float labelAlpha;

		public SD(AC world, FastTexture iconTexture, FastFont font, FastTexture fontTexture, Color color, int amount, int depth)
		{
			this.icon = world.get_A().A();
			this.icon.set_B(iconTexture);
			this.icon.D();
			this.icon.set_C(depth);
			this.label = world.get_A().A();
			this.label.set_B(font);
			this.label.set_B(fontTexture);
			this.label.set_B(color);
			this.label.set_B(amount.ToString());
			this.label.G();
			this.label.set_C(depth);
			this.iconAlpha = this.icon.get_F();
			this.labelAlpha = this.label.get_F();
		}

		public TextLabel get_A()
		{
			return this.label;
		}

		/// <summary>
		/// Icon and number side by side, their scaled widths together centred on position.
		/// </summary>
		public void set_A(Vector2 position)
		{
			float iconWidth = this.icon.Width * this.icon.get_D();
			float labelWidth = this.label.Width * this.label.get_D();
			float left = position.x - (iconWidth + labelWidth) / 2f;
			this.icon.set_B(new Vector2(left + iconWidth / 2f, position.y));
			this.label.set_B(new Vector2(left + iconWidth + labelWidth / 2f, position.y));
		}

		public void set_B(bool visible)
		{
			this.icon.set_F(visible ? this.iconAlpha : 0f);
			this.label.set_F(visible ? this.labelAlpha : 0f);
		}
	}
}
