namespace A
{
	public sealed class JE
	{
	}
}
