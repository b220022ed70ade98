/// <summary>
/// The game's hidden numbers, read from the value pool (NativeBridge.ConstantTable).
/// </summary>
public static class Constants
{
	public static int Int(int key) { return NativeBridge.ConstantTable.GetInt32(key); }
	public static float Float(int key) { return NativeBridge.ConstantTable.GetSingle(key); }
	/// <summary>
	/// What MarketItem's stat counters start from. Nothing in the code gives its value, so it is 0.
	/// </summary>
	public static int COUNT_UPON_CONSTRUCTION;
}
