namespace A
{
	/// <summary>
	/// One mission of a map: MissionEntry under the names the mission lists use. A is whether it
	/// is completed. get_A gives the mission as a Value, which converts to the completed flag, the
	/// mission's kind, its target count and its text (the obfuscated build gave all four one name).
	/// </summary>
	public sealed class QH : MissionEntry
	{
		public struct Value
		{
			private QH mission;

			public Value(QH mission)
			{
				this.mission = mission;
			}

			public static implicit operator bool(QH.Value a)
			{
				return a.mission.A;
			}

			public static implicit operator EMission(QH.Value a)
			{
				return a.mission.Mission;
			}

			public static implicit operator int(QH.Value a)
			{
				return a.mission.Count;
			}

			public static implicit operator string(QH.Value a)
			{
				return a.mission.Text;
			}
		}

		public bool A;

		public QH(EMission mission, int count, string text) : base(mission, count)
		{
			this.Text = text;
		}

		public QH.Value get_A()
		{
			return new QH.Value(this);
		}
	}
}
