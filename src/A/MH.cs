namespace A
{
	/// <summary>
	/// Builds the mission lists the save restores the completed flags onto.
	/// </summary>
	public static class MH
	{
		/// <summary>
		/// The missions of map index for side, none completed: TS.SS.VP.FM.A of them. Nothing in
		/// the code gives their kinds, targets or texts, so each keeps its defaults.
		/// </summary>
		public static LH A(XS texts, ESide side, int index)
		{
			LH missions = new LH();
			for (int i = 0; i < TS.SS.VP.FM.A; i++)
			{
				missions.A.Add(new QH(default(EMission), 0, string.Empty));
			}
			return missions;
		}
	}
}
