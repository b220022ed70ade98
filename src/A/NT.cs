namespace A
{
	/// <summary>
	/// The area of the battle marketplace under a screen point; its values come from the pools.
	/// </summary>
	public enum NT
	{
	}
}
