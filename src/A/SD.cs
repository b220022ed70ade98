namespace A
{
	public sealed class SD
	{
	}
}
