/*
 * Shows an icon beside a number, both labels taken from the context, laid out as a group around
 * Position. Setting Count rewrites the label text, calls G and reapplies Position so the layout
 * uses the new label width. Active writes 1.1 when true and 1.5 when false to both parts through
 * set_F.
 */
using static A.TS;
using static A.TS.SS.BL.AL;
using UnityEngine;

namespace A
{
	public sealed class IconCounter
	{
		protected TB icon;

		protected TextLabel label;

		private bool active;

		protected Vector2 position;

		protected int count;

		public bool Active
		{
			get
			{
				return this.active;
			}
			set
			{
				this.active = value;
				float f = (!this.active ? 1.5f : 1.1f);
				this.icon.set_F(f);
				this.label.set_F(f);
			}
		}

		public Vector2 Position
		{
			get
			{
				return this.position;
			}
			set
			{
				this.position = value;
				// The icon width, the 65-unit gap and the label width sum to num4, and the offsets
				// spread the group around position. For example, icon 100, gap 65 and label 35
				// give num4 200, an icon offset of -50 and a label offset of +82.5, with
				// FixNoStretch at 1.
				float num = this.icon.Width * this.icon.get_D();
				float num2 = 65f * Stage.FixNoStretch;
				float num3 = this.label.Width * this.label.get_D();
				float num4 = num + num2 + num3;
				((L) this.icon).set_B(this.position + new Vector2((num - num4) / 2f, 75f * Stage.FixNoStretch));
				((L) this.label).set_B(this.position + new Vector2((num4 - num3) / 2f, -55f * Stage.FixNoStretch));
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
				this.label.set_B(this.count.ToString());
				this.label.G();
				this.Position = this.position;
			}
		}

		public IconCounter(AC context, FastTexture iconTexture, FastFont font, FastTexture fontTexture, int count, Color color, float scale, int layer)
		{
			// The field is set directly, so set_F is not applied until Active is first assigned.
			this.active = true;
			this.icon = context.A.A();
			this.icon.set_B(iconTexture);
			this.icon.D();
			this.icon.set_C(layer);
			this.icon.set_D(scale * 0.7f);
			this.label = context.A.A();
			this.label.set_B(font);
			this.label.set_B(fontTexture);
			this.label.set_C(layer);
			this.label.set_D(scale);
			((L) this.label).set_B(color);
			this.position = new Vector2(Stage.ScreenWidth / 3, Stage.ScreenHeight / 3);
			// Assigned last, after both icon and label exist, because the setter touches both.
			this.Count = count;
		}
	}
}
