namespace A
{
	public static class MH
	{
	}
}
