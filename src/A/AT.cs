namespace A
{
	/// <summary>
	/// The open graph actions WH posts, each with its graph path in WH.actionPaths. Every value
	/// is cast from the number pool, so no value is named here.
	/// </summary>
	public enum AT
	{
	}
}
