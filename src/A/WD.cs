namespace A
{
	/// <summary>
	/// Touch button over a sprite.
	/// </summary>
	public sealed class WD
	{
		public enum TD
		{
			A,
			B,
			C,
			D,
			E,
			F,
			G,
			H,
			I,
			J
		}

		public enum UD
		{
		}
	}
}
