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
	MAX,
	/// <summary>
	/// Stats that only callers name, numbered after MAX so that no earlier value moves. The
	/// upper-case ones are MarketItem's counters, which it reads back by name with Enum.Parse.
	/// </summary>
	Energy = 10,
	SpeedRegen = 11,
	DepositCapacity = 12,
	StaticChargeProtCapacity = 13,
	MagneticChargeProtCapacity = 14,
	MoveSpeedRegen = 15,
	BUILDING_BUILT = 16,
	BUILDING_PURCHASED = 17,
	BUILDING_FOR_SALE = 18,
	BUILDING_SOLD = 19,
	TOWER_BUILT = 20,
	TOWER_PURCHASED = 21,
	TOWER_FOR_SALE = 22,
	TOWER_SOLD = 23,
	WARRIOR_CREATED = 24,
	WARRIOR_PURCHASED = 25,
	WARRIOR_FOR_SALE = 26,
	WARRIOR_SOLD = 27
}
