namespace A
{
	public sealed class MI
	{
	}
}
