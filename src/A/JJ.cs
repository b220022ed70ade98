namespace A
{
	/// <summary>
	/// The target of a warrior: what others aim at when they aim at it.
	/// </summary>
	public sealed class JJ
	{
	}
}
