namespace A
{
	/// <summary>
	/// The kind of a PlayerHitTest; its values come from the pools.
	/// </summary>
	public enum BU
	{
	}
}
