namespace A
{
	/// <summary>
	/// Screen-space line of text drawn with a font sheet and its texture.
	/// </summary>
	public sealed class VB : L
	{
	}
}
