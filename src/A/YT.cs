namespace A
{
	/// <summary>
	/// The tag a level object gets by its kind (ItemManager.cka).
	/// </summary>
	public enum YT
	{
		TAG_NONE,
		TAG_BUILDING_PLACE,
		TAG_BATTLE_BUILDING,
		TAG_DEFENSE_BUILDING,
		TAG_LIVING_BUILDING,
		TAG_ARMY_BUILDING
	}
}
