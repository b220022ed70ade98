namespace A
{
	/// <summary>
	/// Screen-space sprite drawing one texture.
	/// </summary>
	public sealed class TB : L
	{
	}
}
