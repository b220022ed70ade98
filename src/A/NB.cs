namespace A
{
	/// <summary>
	/// Screen-space quad of one flat colour.
	/// </summary>
	public class NB : L
	{
	}
}
