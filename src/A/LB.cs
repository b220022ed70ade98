namespace A
{
	/// <summary>
	/// A round hit shape: the points within the radius of the centre (B, C).
	/// </summary>
	public sealed class LB : KB
	{
		protected float radius;

		public LB(float x, float y, float radius)
		{
			this.B = x;
			this.C = y;
			this.radius = radius;
		}

		public float B { get; set; }

		public float C { get; set; }

		public override bool A(int x, int y)
		{
			float dx = x - this.B;
			float dy = y - this.C;
			return dx * dx + dy * dy <= this.radius * this.radius;
		}
	}
}
