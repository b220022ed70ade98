namespace A
{
	/// <summary>
	/// Which of a warrior's value sets ItemManager's per-warrior lookups (A, B, C, ckh) read.
	/// </summary>
	public enum DT
	{
		A,
		B,
		C
	}
}
