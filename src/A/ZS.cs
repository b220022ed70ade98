namespace A
{
	/// <summary>
	/// A language of the texts (TS.XJ.A gives the current one).
	/// </summary>
	public enum ZS
	{
	}
}
