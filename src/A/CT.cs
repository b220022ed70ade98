namespace A
{
	/// <summary>
	/// Kind of battle a level is set up for (InitialSettings, Battle.BattleType).
	/// </summary>
	public enum CT
	{
	}
}
