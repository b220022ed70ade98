namespace GameWorld
{
	using System.Collections.Generic;

	/// <summary>
	/// Per-type rules for level objects. No file gives a type its weight mode, so every type reads
	/// WeightMode.None until one is set in WeightModes.
	/// </summary>
	public static class LevelObjRules
	{
		public static readonly Dictionary<ELevelObj, WeightMode> WeightModes = new Dictionary<ELevelObj, WeightMode>();

		public static WeightMode GetWeightMode(ELevelObj type)
		{
			WeightMode mode;
			LevelObjRules.WeightModes.TryGetValue(type, out mode);
			return mode;
		}
	}
}
