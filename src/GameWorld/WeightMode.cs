namespace GameWorld
{
	/// <summary>
	/// How LevelObjectManager.PickWeighted spans its candidates: not at all (0, it returns null),
	/// by the weight, or by a constant minus the weight.
	/// </summary>
	public enum WeightMode
	{
		None,
		Direct,
		Inverse
	}
}
