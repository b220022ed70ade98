namespace A
{
	public enum ET
	{
		Multiplayer
	}
}
