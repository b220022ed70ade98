namespace A
{
	/// <summary>
	/// State of a level object's soul. A built object starts in Order and an empty place in Chaos
	/// (SG.A); an upgrade puts the soul back in 1. Battle also tests 2 (related buttons shown) and 7
	/// (only warriors of type 2 react to an attack on it).
	/// </summary>
	public enum XT
	{
		Chaos,
		Order,
		C,
		D,
		E,
		F,
		G,
		H,
	}
}
