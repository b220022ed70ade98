namespace A
{
	/// <summary>
	/// A special offer as AndroidWrappers.cgm hands it over: what RI shows (title H, price A,
	/// subtitle F, description G, button text B), the image address E that the map downloads, the
	/// offer's address aq and how many times at most it is shown (at; 0 or less: no limit).
	/// </summary>
	public sealed class D
	{
		public string H;
		public int A;
		public string F;
		public string G;
		public string B;
		public string E;
		public string aq;
		public int at;
	}
}
