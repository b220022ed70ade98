namespace A
{
	public sealed class XV
	{
	}
}
