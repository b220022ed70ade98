namespace A
{
	/// <summary>
	/// Which context help a touched element shows (ShopHint's HintArea and HintText).
	/// </summary>
	public enum DU
	{
		A,
		B,
		C,
		D,
		E,
		F,
		G,
		H,
		I,
		J,
		K,
		L,
		M,
		N,
		O,
		P,
		Q,
		R,
		S,
		T,
		U,
		V
	}
}
