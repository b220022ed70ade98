/// <summary>
/// BuildingPlace is 0 and Prop is 11; MAX is 12 and excludes Unknown.
/// </summary>
public enum ELevelObj {
	Unknown = -1,
	BuildingPlace,
	Castle,
	Cottage,
	Temple,
	GuardTower,
	CannonTower,
	MainCamp,
	Slaughterhouse,
	SlavesCage,
	ScoutTower,
	PoisonTower,
	Prop,
	MAX,
	/// <summary>
	/// Kinds that only callers name and no level holds, numbered after MAX so that no earlier
	/// value moves; MAX does not count them.
	/// </summary>
	Building = 13,
	Barracks = 14,
	ArcherBarracks = 15,
	KnightBarracks = 16,
	Barricade = 17,
	Watchtower = 18,
	Bastion = 19,
	FighterCamp = 20,
	ViperCamp = 21,
	Foundry = 22,
	Workshop = 23,
	CarpenterShop = 24,
	MiscRes = 25,
	Forge = 26,
	k5 = 27,
	kb = 28,
	r2 = 29,
	r3 = 30
}
