namespace A
{
	public class KB
	{
	}
}
