/// <summary>
/// The game's hidden numbers, read from the value pool (NativeBridge.ConstantTable).
/// </summary>
public static class HiddenValues
{
	public static int Int(int key) { return NativeBridge.ConstantTable.GetInt32(key); }
	public static float Float(int key) { return NativeBridge.ConstantTable.GetSingle(key); }
	public static double Double(int key) { return NativeBridge.ConstantTable.GetDouble(key); }
}
