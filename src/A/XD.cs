namespace A
{
	/// <summary>
	/// Makes buttons over sprites.
	/// </summary>
	public static class XD
	{
	}
}
