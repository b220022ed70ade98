namespace A
{
	/// <summary>
	/// Kinds of achievement the battle reports (Battle.E).
	/// </summary>
	public enum UU
	{
		A,
		B,
		C,
		D,
		E,
		OrderDailyTask
	}
}
