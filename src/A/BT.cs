namespace A
{
	public enum BT
	{
	}
}
