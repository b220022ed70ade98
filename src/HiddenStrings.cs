/// <summary>
/// The game's hidden strings, read from the string pool (NativeBridge.StringTable).
/// </summary>
public static class HiddenStrings
{
	public static string Get(int key) { return NativeBridge.StringTable.Get(key); }
}
