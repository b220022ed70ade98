namespace A
{
	/// <summary>
	/// The game's hidden numbers, read from the value pool (NativeBridge.ConstantTable): A an int,
	/// cgr a float, cgs a double, A(array, key) a whole numeric array.
	/// </summary>
	public static class EW
	{
		public static int A(int key) { return NativeBridge.ConstantTable.GetInt32(key); }
		public static float cgr(int key) { return NativeBridge.ConstantTable.GetSingle(key); }
		public static double cgs(int key) { return NativeBridge.ConstantTable.GetDouble(key); }
		public static void A(System.Array array, int key) { NativeBridge.ConstantTable.CopyBlock(array, key); }
	}
}
