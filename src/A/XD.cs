namespace A
{
	/// <summary>
	/// Makes buttons over sprites. The button takes the sprite's scale and alpha as its own, so
	/// the sprite must be set up first. Nothing tells the callers' forms apart, so B, C and
	/// CreateButton make the same button as A.
	/// </summary>
	public static class XD
	{
		public static WD A(L sprite)
		{
			return new WD(sprite);
		}

		public static WD B(L sprite)
		{
			return A(sprite);
		}

		public static WD C(L sprite)
		{
			return A(sprite);
		}

		public static WD CreateButton(L sprite)
		{
			return A(sprite);
		}
	}
}
