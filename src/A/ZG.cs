namespace A
{
	public abstract class ZG
	{
	}
}
