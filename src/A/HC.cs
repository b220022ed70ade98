namespace A
{
	/// <summary>
	/// The battle's scene part of the stage context (AC.Parts.Scene), which Battle installs when it
	/// enters; it keeps the context it was made for.
	/// </summary>
	public sealed class HC
	{
		protected AC context;

		public HC(AC context)
		{
			this.context = context;
		}
	}
}
