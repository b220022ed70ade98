namespace A
{
	public sealed class HG
	{
	}
}
