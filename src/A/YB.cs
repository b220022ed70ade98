namespace A
{
	/// <summary>
	/// A warrior of the battle under the names the battle files call: B is its controller,
	/// set_B(WB) its highlight, F a flag that keeps it out of spell and range checks.
	/// </summary>
	public sealed class YB : WarriorModel
	{
		public bool F;

		/// <summary>
		/// The highlight of a warrior, numbered as WarriorModel.HighlightMode.
		/// </summary>
		public enum WB
		{
			Unlearned,
			PreviousHp,
			CurrentHp,
			Normal,
		}

		public new OJ B
		{
			get { return jm; }
			set { jm = value; }
		}

		public void set_B(WB highlight)
		{
			Highlight = (WarriorModel.HighlightMode)highlight;
		}

		public bool get_F()
		{
			return F;
		}
	}
}
