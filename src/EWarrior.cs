/// <summary>
/// Eight warrior kinds numbered zero to seven; MAX is eight, their count, and Unknown is -1.
/// </summary>
public enum EWarrior
{
	Unknown = -1,
	Mercenary,
	Knight,
	Paladin,
	Goblin,
	Orc,
	Mutant,
	ChiefPaladin,
	SuperMutant,
	MAX
}
