namespace A
{
	/// <summary>
	/// A warrior's data while it is not on the field: what ItemManager builds for a spawn or takes
	/// back from a warrior (ItemManager.A(YB)), and what BattleManager copies onto the warrior it
	/// spawns. The lists of a building's controller hold these for the warriors that belong to it.
	/// </summary>
	public sealed class EJ
	{
		public EWarrior Warrior;
		/// <summary>
		/// The level, copied to and from the warrior action's Order (MJ).
		/// </summary>
		public int Level;
		/// <summary>
		/// Copied to and from the warrior action's Index and Count (MJ).
		/// </summary>
		public int Index;
		public int Count;
		public float Health;
		public float MaxHealth;
		/// <summary>
		/// The building the warrior belongs to; null once it has none.
		/// </summary>
		public W Owner;
		/// <summary>
		/// Copied to and from the warrior action's I, which the yield update counts when above 0.
		/// </summary>
		public float Carried;
		/// <summary>
		/// Copied to and from the warrior's Active flag.
		/// </summary>
		public bool Flag;
		/// <summary>
		/// Copied to and from the warrior action's ScaleMult, DamageMult, HealthMult and H, which
		/// AutoSpawn sets from its own settings of those names.
		/// </summary>
		public float ScaleMult;
		public float DamageMult;
		public float HealthMult;
		public float HealAtHome;
	}
}
