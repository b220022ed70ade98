/// <summary>
/// Seven enchantments numbered zero to six; MAX is seven, their count, and Unknown is -1.
/// </summary>
public enum EEnchantment {
	Unknown = -1,
	Armour,
	Repair,
	Explosives,
	DoubleEffort,
	PatchUp,
	Fear,
	Spikes,
	Overwork,
	MAX
}
