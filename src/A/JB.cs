namespace A
{
	public sealed class JB
	{
	}
}
