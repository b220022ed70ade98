namespace A
{
	/// <summary>
	/// One mission of a map (MissionEntry under the names the mission lists use): A is whether it
	/// is completed. get_A gives the mission as a Value, which converts to the completed flag, the
	/// mission's kind, its target count and its text (the obfuscated build gave all four one name).
	/// </summary>
	public sealed class QH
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
				return a.mission.mission;
			}

			public static implicit operator int(QH.Value a)
			{
				return a.mission.count;
			}

			public static implicit operator string(QH.Value a)
			{
				return a.mission.text;
			}
		}

		public bool A;

		private EMission mission;

		private int count;

		private string text;

		public QH(EMission mission, int count, string text)
		{
			this.mission = mission;
			this.count = count;
			this.text = text;
		}

		public QH.Value get_A()
		{
			return new QH.Value(this);
		}
	}
}
