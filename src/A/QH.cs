namespace A
{
	public sealed class QH
	{
	}
}
