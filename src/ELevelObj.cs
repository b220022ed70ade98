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
	MAX
}
