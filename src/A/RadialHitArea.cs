namespace A
{
	public sealed partial class RadialHitArea
	{
		/// <summary>
		/// Points strictly inside the circle hit, as RectHitArea leaves its edges outside; a zero
		/// radius contains nothing.
		/// </summary>
		public override bool Contains(int x, int y)
		{
			float dx = x - centerX;
			float dy = y - centerY;
			return dx * dx + dy * dy < radius * radius;
		}
	}
}
