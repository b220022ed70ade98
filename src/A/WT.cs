namespace A
{
	/// <summary>
	/// The kind of a choice of an AI upgrade manual (CD): A buys a warrior, B a level object still
	/// to be built, C one more of a level object that stands. LC names its warrior choices; each
	/// comes with a warrior item, which only A handles, so they are A under other names.
	/// </summary>
	public enum WT
	{
		A = 0,
		B = 1,
		C = 2,
		KNIGHT = A,
		HARBINGER_OF_DOOM = A,
		PALADIN = A,
		MERCENARY = A,
		CAVALRY = A,
		ALL_UNITS = A,
	}
}
