namespace A
{
	/// <summary>
	/// The currency type of a marketplace offer.
	/// </summary>
	public enum OU
	{
	}
}
