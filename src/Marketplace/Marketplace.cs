using A;

/// <summary>
/// What each marketplace item is, from its name: its side (the first sixteen items and the chief
/// paladin are Order's, the next sixteen and the super mutant Chaos'), its kind (OT: building A,
/// enchantment B, warrior C, spell D; buildings and warriors are the upgradable kinds), and the
/// building, warrior, enchantment or spell it stands for. Items outside these have no side and no
/// kind. The battle's marketplace strip is a Marketplace too: it derives from MarketplaceBase
/// (BattleIntro casts its MarketplaceBase to it).
/// </summary>
public partial class Marketplace : MarketplaceBase
{
	private static readonly EMarketplaceItem[] buildings = new EMarketplaceItem[]
	{
		EMarketplaceItem.Building_Castle, EMarketplaceItem.Building_Cottage, EMarketplaceItem.Building_Temple,
		EMarketplaceItem.Building_GuardTower, EMarketplaceItem.Building_CannonTower, EMarketplaceItem.Building_MainCamp,
		EMarketplaceItem.Building_Butchery, EMarketplaceItem.Building_Trap, EMarketplaceItem.Building_ScoutTower,
		EMarketplaceItem.Building_PoisonTower
	};

	/// <summary>
	/// The level objects of the buildings above, in the same order.
	/// </summary>
	private static readonly ELevelObj[] levelObjs = new ELevelObj[]
	{
		ELevelObj.Castle, ELevelObj.Cottage, ELevelObj.Temple, ELevelObj.GuardTower, ELevelObj.CannonTower,
		ELevelObj.MainCamp, ELevelObj.Slaughterhouse, ELevelObj.SlavesCage, ELevelObj.ScoutTower,
		ELevelObj.PoisonTower
	};

	public static ESide A(EMarketplaceItem item)
	{
		if (item >= EMarketplaceItem.Building_Castle && item <= EMarketplaceItem.Spell_Duplicate || item == EMarketplaceItem.Warrior_ChiefPaladin)
		{
			return ESide.Order;
		}
		if (item >= EMarketplaceItem.Building_MainCamp && item <= EMarketplaceItem.Spell_Invisibility || item == EMarketplaceItem.Warrior_SuperMutant)
		{
			return ESide.Chaos;
		}
		return ESide.Unknown;
	}

	public static OT ckq(EMarketplaceItem item)
	{
		string name = item.ToString();
		if (name.StartsWith("Building_"))
		{
			return OT.A;
		}
		if (name.StartsWith("Enchantment_"))
		{
			return OT.B;
		}
		if (name.StartsWith("Warrior_"))
		{
			return OT.C;
		}
		if (name.StartsWith("Spell_"))
		{
			return OT.D;
		}
		return (OT)(-1);
	}

	public static ELevelObj ckv(EMarketplaceItem item)
	{
		int index = System.Array.IndexOf(Marketplace.buildings, item);
		return index < 0 ? ELevelObj.Unknown : Marketplace.levelObjs[index];
	}

	public static EMarketplaceItem A(ELevelObj levelObj)
	{
		int index = System.Array.IndexOf(Marketplace.levelObjs, levelObj);
		return index < 0 ? EMarketplaceItem.Unknown : Marketplace.buildings[index];
	}

	public static EWarrior cku(EMarketplaceItem item)
	{
		return Marketplace.Named<EWarrior>(item, "Warrior_", EWarrior.Unknown);
	}

	public static EMarketplaceItem A(EWarrior warrior)
	{
		return Marketplace.Named<EMarketplaceItem>(warrior, "Warrior_", EMarketplaceItem.Unknown);
	}

	public static EEnchantment ckt(EMarketplaceItem item)
	{
		return Marketplace.Named<EEnchantment>(item, "Enchantment_", EEnchantment.Unknown);
	}

	public static EMarketplaceItem A(EEnchantment enchantment)
	{
		return Marketplace.Named<EMarketplaceItem>(enchantment, "Enchantment_", EMarketplaceItem.Unknown);
	}

	public static ESpell B(EMarketplaceItem item)
	{
		return Marketplace.Named<ESpell>(item, "Spell_", ESpell.Unknown);
	}

	/// <summary>
	/// The enchantment's sound, for either side: m_sndEnchantments holds one per enchantment.
	/// </summary>
	public static LU ckr(EMarketplaceItem item)
	{
		return (LU)Marketplace.ckt(item);
	}

	public static LU cks(EMarketplaceItem item)
	{
		return (LU)Marketplace.ckt(item);
	}

	/// <summary>
	/// The value of T named as the item without its prefix (or the item named as the value with
	/// the prefix), or none when there is no such name.
	/// </summary>
	private static T Named<T>(System.Enum value, string prefix, T none) where T : struct
	{
		string name = value.ToString();
		name = name.StartsWith(prefix) ? name.Substring(prefix.Length) : prefix + name;
		T result;
		return System.Enum.TryParse<T>(name, out result) ? result : none;
	}
}
