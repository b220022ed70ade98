namespace A
{
	/// <summary>
	/// Kind of game being played (SharedState.GameType).
	/// </summary>
	public enum ET
	{
		Multiplayer
	}
}
