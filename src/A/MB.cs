namespace A
{
	public sealed class MB
	{
	}
}
