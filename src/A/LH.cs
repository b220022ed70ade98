namespace A
{
	public sealed class LH
	{
	}
}
