namespace A
{
	public class DJ : ZG
	{
	}
}
