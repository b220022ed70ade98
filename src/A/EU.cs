namespace A
{
	/// <summary>
	/// How a ShopHint area's reference rectangle is scaled to the screen.
	/// </summary>
	public enum EU
	{
		A,
		B,
		C
	}
}
