namespace A
{
	/// <summary>
	/// The coloured progress bar under the name its callers use.
	/// </summary>
	public sealed class JE : ColoredProgressBar
	{
		public JE(YE owner)
			: base(owner)
		{
		}
	}
}
