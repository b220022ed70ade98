namespace A
{
	public enum ZS
	{
	}
}
