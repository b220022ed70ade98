namespace A
{
	/// <summary>
	/// State of the battle stage. Battle tests and sets it by number: the AI does not run in 0, 2
	/// is play, N pauses 2 to 10 and Q turns 10 into 3 (con), 4 is coo, R turns 2 into 5, the end of
	/// the battle sets 6, and 9, 11, 12 and 13 lead out of the stage. The tutorial names 3 PAUSED;
	/// NEXT_STAGE is named only by the tutorial, so it is numbered after the others and no handler
	/// of Battle's acts on it.
	/// </summary>
	public enum GT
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
		PAUSED = D,
		NEXT_STAGE = 14,
	}
}
