using UnityEngine;

namespace A
{
	/// <summary>
	/// Wrapped text under the names its callers use: A sets the text, layer, colour or counts
	/// lines, B lays the text out in an area, D sets the depth or gives the widest line, E the
	/// opacity; the accessors are the lines (A), the scale (B, or the position when set from a
	/// Vector2) and the line spacing (C).
	/// </summary>
	public sealed class T : WrappedText
	{
		/// <summary>
		/// The alignments, in WrappedText.TextAlign's order.
		/// </summary>
		public enum S
		{
			A,
			B,
			C
		}

		public T(AC context, FastFont font, FastTexture texture, ESide side, float fontScale)
			: base(context, font, texture, side, fontScale)
		{
		}

		public void A(string text)
		{
			this.SetText(text);
		}

		public void B(Vector2 position, Vector2 size, string text)
		{
			this.SetText(position, size, text);
		}

		public int A(string text, FastFont font, float maxWidth)
		{
			return this.CountLines(text, font, maxWidth);
		}

		public void A(int layer)
		{
			this.SetLayer(layer);
		}

		public void A(Color color)
		{
			this.SetColor(color);
		}

		public void D(float depth)
		{
			this.SetDepth(depth);
		}

		public float D()
		{
			return this.GetMaxWidth();
		}

		public void E(float opacity)
		{
			this.SetOpacity(opacity);
		}

		public TextLabel[] get_A()
		{
			return this.Lines;
		}

		public void set_A(T.S value)
		{
			this.Alignment = (WrappedText.TextAlign)value;
		}

		public float get_B()
		{
			return this.Scale;
		}

		public void set_B(float value)
		{
			this.Scale = value;
		}

		public void set_B(Vector2 value)
		{
			this.Position = value;
		}

		public void set_C(float value)
		{
			this.LineSpacing = value;
		}
	}
}
