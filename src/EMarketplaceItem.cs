/// <summary>
/// Values are implicit, from Building_Castle 0 to Warrior_SuperMutant 33 with MAX 34, so inserting
/// any entry renumbers all that follow.
/// </summary>
public enum EMarketplaceItem {
	Unknown = -1,
	Building_Castle,
	Building_Cottage,
	Building_Temple,
	Building_GuardTower,
	Building_CannonTower,
	Warrior_Mercenary,
	Warrior_Knight,
	Warrior_Paladin,
	Enchantment_Armour,
	Enchantment_Repair,
	Enchantment_Explosives,
	Enchantment_DoubleEffort,
	Spell_Heal,
	Spell_Sprint,
	Spell_Might,
	Spell_Duplicate,
	/// <summary>
	/// Kinds repeat from here on, so no kind fills one value range.
	/// </summary>
	Building_MainCamp,
	Building_Butchery,
	Building_Trap,
	Building_ScoutTower,
	Building_PoisonTower,
	Warrior_Goblin,
	Warrior_Orc,
	Warrior_Mutant,
	Enchantment_PatchUp,
	Enchantment_Fear,
	Enchantment_Overwork,
	Enchantment_Spikes,
	Spell_Berserker,
	Spell_StoneSkin,
	Spell_Reanimate,
	Spell_Invisibility,
	Warrior_ChiefPaladin,
	Warrior_SuperMutant,
	MAX
}
