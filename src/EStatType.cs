/// <summary>
/// Unknown is -1, so WarriorHealth is 0; MAX is 9, the count of stats.
/// </summary>
public enum EStatType {
	Unknown = -1,
	WarriorHealth,
	BuildingHealth,
	ProductionQuantity,
	WarriorSpeed,
	ProductionSpeed,
	FiringRange,
	TowersDamage,
	WarriorsDamage,
	Price,
	MAX
}
