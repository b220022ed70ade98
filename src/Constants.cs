/// <summary>
/// The game's hidden numbers, read from the value pool (NativeBridge.ConstantTable).
/// </summary>
public static class Constants
{
	public static int Int(int key) { return NativeBridge.ConstantTable.GetInt32(key); }
	public static float Float(int key) { return NativeBridge.ConstantTable.GetSingle(key); }
}
