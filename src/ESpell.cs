/// <summary>
/// Eight spells numbered one to eight after Unknown at zero. MAX is nine, and the explicit values
/// from ten lie beyond it.
/// </summary>
public enum ESpell {
	Unknown,
	Heal,
	Sprint,
	Might,
	Duplicate,
	Berserker,
	StoneSkin,
	Invisibility,
	Reanimate,
	MAX,
	TeleportTo = 10,
	Armagedon = 11,
	S = 12,
	T = 13
}
