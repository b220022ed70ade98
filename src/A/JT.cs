namespace A
{
	/// <summary>
	/// Index of a Chaos level object model in Battle.m_prfbChaosLevelObjs; None selects no model.
	/// </summary>
	public enum JT
	{
		None = -1,
		SiphonIdle0,
		SiphonIdle1,
		OrcHouseIdle01,
		OrcHouseIdle02,
		OrcHouseIdle03,
		ChaosBuildingIdle01,
		ChaosBuildingIdle02,
		ChaosBuildingIdle03,
	}
}
