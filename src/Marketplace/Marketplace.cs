using A;

/// <summary>
/// What each marketplace item is, from its name: its side (the first sixteen items and the chief
/// paladin are Order's, the next sixteen and the super mutant Chaos'), its kind
/// (EMarketplaceItemType: building A, enchantment B, warrior C, spell D; buildings and warriors are the upgradable kinds), and the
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

	public static EMarketplaceItemType ckq(EMarketplaceItem item)
	{
		string name = item.ToString();
		if (name.StartsWith("Building_"))
		{
			return EMarketplaceItemType.A;
		}
		if (name.StartsWith("Enchantment_"))
		{
			return EMarketplaceItemType.B;
		}
		if (name.StartsWith("Warrior_"))
		{
			return EMarketplaceItemType.C;
		}
		if (name.StartsWith("Spell_"))
		{
			return EMarketplaceItemType.D;
		}
		return (EMarketplaceItemType)(-1);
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

/// <summary>
/// The battle's marketplace strip (CG builds it for the battle). get_A holds the items the strip
/// offers, in slot order; Items holds one button (MarketplaceItem) per item on the strip; the
/// button the player holds or drags is DraggedItem (ckp). The buttons sit C() apart along the
/// track, in fractions of its width; the strip is get_B() long, and a button that slides past
/// its end by more than D() wraps round to its start (MarketplaceItem.Slide). Update moves the
/// buttons each frame and takes out those that left the strip (Released).
/// </summary>
public partial class Marketplace
{
	protected System.Collections.Generic.List<EMarketplaceItem> stock = new System.Collections.Generic.List<EMarketplaceItem>();

	protected System.Collections.Generic.List<MarketplaceItem> items = new System.Collections.Generic.List<MarketplaceItem>();

	protected System.Collections.Generic.List<MarketplaceItem> released = new System.Collections.Generic.List<MarketplaceItem>();

	protected MarketplaceItem draggedItem;

	protected float spacing;

	protected float length;

	protected bool visible = true;

	/// <summary>
	/// A bought item left the strip for good (raised through A(sender, item)).
	/// </summary>
	public event System.Action<Marketplace, EMarketplaceItem> ItemPlaced;

	public System.Collections.Generic.List<EMarketplaceItem> get_A()
	{
		return this.stock;
	}

	public System.Collections.Generic.List<MarketplaceItem> Items
	{
		get { return this.items; }
	}

	/// <summary>
	/// The buttons that left the strip this frame; Update takes them out of Items.
	/// </summary>
	public System.Collections.Generic.List<MarketplaceItem> Released
	{
		get { return this.released; }
	}

	public MarketplaceItem DraggedItem
	{
		get { return this.draggedItem; }
		set { this.draggedItem = value; }
	}

	public MarketplaceItem ckp()
	{
		return this.draggedItem;
	}

	/// <summary>
	/// Whether the strip is out: its opening has left the start.
	/// </summary>
	public bool IsOpen
	{
		get { return !this.transition.IsAtStart(); }
	}

	/// <summary>
	/// A hidden strip is drawn a whole screen lower, below the screen's bottom edge.
	/// </summary>
	public bool Visible
	{
		get { return this.visible; }
		set { this.visible = value; }
	}

	public float get_B()
	{
		return this.length;
	}

	public void set_B(float length)
	{
		this.length = length;
	}

	public float C()
	{
		return this.spacing;
	}

	/// <summary>
	/// The room past the last button before a button wraps: one free slot.
	/// </summary>
	public float D()
	{
		return this.spacing;
	}

	/// <summary>
	/// The item of a slot.
	/// </summary>
	public EMarketplaceItem A(int slot)
	{
		return this.stock[slot];
	}

	/// <summary>
	/// Scrolls the strip: every button slides by delta track units.
	/// </summary>
	public void A(float delta)
	{
		foreach (MarketplaceItem item in this.items)
		{
			item.Slide(delta);
		}
	}

	public void A(Marketplace sender, EMarketplaceItem item)
	{
		if (this.ItemPlaced != null)
		{
			this.ItemPlaced(sender, item);
		}
	}

	/// <summary>
	/// The last button on the strip (the one furthest along it); null on an empty strip.
	/// </summary>
	public MarketplaceItem B()
	{
		MarketplaceItem last = null;
		foreach (MarketplaceItem item in this.items)
		{
			if (last == null || item.SlidePosition > last.SlidePosition)
			{
				last = item;
			}
		}
		return last;
	}

	/// <summary>
	/// Moves the dragged button to a screen point.
	/// </summary>
	public void B(int x, int y)
	{
		if (this.draggedItem != null)
		{
			this.draggedItem.Position = new UnityEngine.Vector2(x, y);
		}
	}

	/// <summary>
	/// Per frame: every button moves on (the dragged one keeps the place the drag gives it), then
	/// the buttons that left the strip are taken out.
	/// </summary>
	public void Update(float deltaTime)
	{
		float offsetY = this.visible ? 0f : Stage.ScreenHeight;
		foreach (MarketplaceItem item in this.items)
		{
			item.Update(deltaTime, offsetY, item != this.draggedItem);
		}
		foreach (MarketplaceItem item in this.released)
		{
			this.items.Remove(item);
			if (this.draggedItem == item)
			{
				this.draggedItem = null;
			}
		}
		this.released.Clear();
	}
}
