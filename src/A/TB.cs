namespace A
{
	/// <summary>
	/// Screen-space sprite drawing one texture. B, C and D size it from the texture: as drawn, to
	/// the screen's two scale factors, or to the no-stretch factor so the aspect ratio stays.
	/// </summary>
	public sealed class TB : L
	{
		private FastTexture texture;

		public FastTexture Texture
		{
			get { return this.texture; }
			set { this.texture = value; }
		}

		public FastTexture get_B()
		{
			return this.texture;
		}

		public void set_B(FastTexture value)
		{
			this.texture = value;
		}

		public new void B()
		{
			base.Width = this.texture.Width;
			base.Height = this.texture.Height;
		}

		public new void C()
		{
			base.Width = this.texture.Width * Stage.FixX;
			base.Height = this.texture.Height * Stage.FixY;
		}

		public new void D()
		{
			base.Width = this.texture.Width * Stage.FixNoStretch;
			base.Height = this.texture.Height * Stage.FixNoStretch;
		}

		public float get_E()
		{
			return base.Rotation;
		}

		public void set_E(float value)
		{
			base.Rotation = value;
		}

		/// <summary>
		/// The sizing methods under the names PurchasePanel and Shop use.
		/// </summary>
		public void UpdateSize()
		{
			this.B();
		}

		public void FitToTexture()
		{
			this.B();
		}

		public void UpdateSizeCentered()
		{
			this.D();
		}

		public void Refresh()
		{
			this.D();
		}

		/// <summary>
		/// The draw order, under the name PurchasePanel uses.
		/// </summary>
		public int Depth
		{
			get { return base.Order; }
			set { base.Order = value; }
		}
	}
}
