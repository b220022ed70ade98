namespace A
{
	public sealed class DB
	{
	}
}
