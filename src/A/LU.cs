namespace A
{
	/// <summary>
	/// Index of an enchantment sound in Battle.m_sndEnchantments.
	/// </summary>
	public enum LU
	{
	}
}
