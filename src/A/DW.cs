namespace A
{
	/// <summary>
	/// The game's hidden strings, read from the string pool (NativeBridge.StringTable).
	/// </summary>
	public static class DW
	{
		public static string A(int key) { return NativeBridge.StringTable.Get(key); }
	}
}
