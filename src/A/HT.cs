namespace A
{
	/// <summary>
	/// Index of an Order level object model in Battle.m_prfbOrderLevelObjs; None selects no model.
	/// </summary>
	public enum HT
	{
		None = -1,
		Idle0,
		CompanionIdle,
		LionHouseIdle01,
		LionHouseIdle02,
		LionHouseIdle03,
		OrderBuildingIdle01,
		OrderBuildingIdle02,
		OrderBuildingIdle03,
	}
}
