namespace A
{
	/// <summary>
	/// A level object of the battle (building, slot, projectile or effect) under the names the
	/// battle files call: B is its controller, set_B(U) its highlight.
	/// </summary>
	public sealed class W : LevelObject
	{
		protected EWeapon weapon;

		/// <summary>
		/// The highlight of a level object, numbered as LevelObject.HighlightMode.
		/// </summary>
		public enum U
		{
			None = 0,
			First = 1,
			Second = 2,
			Third = 3,
		}

		public new LJ B
		{
			get { return ev; }
			set { ev = value; }
		}

		public void set_B(U highlight)
		{
			Highlight = (LevelObject.HighlightMode)highlight;
		}

		/// <summary>
		/// Interactive under the name the tutorial sets it by.
		/// </summary>
		public void set_B(bool interactive)
		{
			Interactive = interactive;
		}

		public EWeapon Weapon
		{
			get { return weapon; }
			set { weapon = value; }
		}

		/// <summary>
		/// The names the selection (et.cs) reads a building by: alive while its health is above
		/// zero, its controller as Data, and its radius as Size.
		/// </summary>
		public bool Alive
		{
			get { return C > 0f; }
		}

		public LJ Data
		{
			get { return ev; }
		}

		public float Size
		{
			get { return Radius; }
		}
	}
}
