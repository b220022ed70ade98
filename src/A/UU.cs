namespace A
{
	public enum UU
	{
	}
}
