namespace A
{
	/// <summary>
	/// Screen-space line of text: the text node under the accessor names its callers use (B the
	/// font, font texture and text). G sizes it to its text at the no-stretch scale, I at the
	/// screen's two scale factors.
	/// </summary>
	public sealed class TextLabel : TextNode
	{
		private TextAlign alignment;

		public void set_B(FastFont value)
		{
			this.Font = value;
		}

		public void set_B(FastTexture value)
		{
			this.FontTexture = value;
		}

		public string get_B()
		{
			return this.Text;
		}

		public void set_B(string value)
		{
			this.Text = value;
		}

		/// <summary>
		/// The rotation, as TB.set_E sets a sprite's.
		/// </summary>
		public void set_E(float value)
		{
			base.Rotation = value;
		}

		public void G()
		{
			this.UpdateSizeWithTextNoStretch();
		}

		public void I()
		{
			this.UpdateSizeWithTextScaled();
		}

		/// <summary>
		/// Sizing, font texture and colour under the names PurchasePanel and Shop use.
		/// </summary>
		public void Refresh()
		{
			this.G();
		}

		public void ResizeToText()
		{
			this.G();
		}

		public void Rebuild()
		{
			this.G();
		}

		public void UpdateMesh()
		{
			this.G();
		}

		public FastTexture Texture
		{
			get { return this.FontTexture; }
			set { this.FontTexture = value; }
		}

		public UnityEngine.Color Style
		{
			get { return base.Color; }
			set { base.Color = value; }
		}

		/// <summary>
		/// The draw order, under the name PurchasePanel uses.
		/// </summary>
		public int Depth
		{
			get { return base.Order; }
			set { base.Order = value; }
		}

		public TextAlign Alignment
		{
			get { return this.alignment; }
			set { this.alignment = value; }
		}
	}
}
