namespace A
{
	public enum QU
	{
	}
}
