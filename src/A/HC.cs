namespace A
{
	/// <summary>
	/// The battle's scene part of the stage context (AC.Parts.Scene), which Battle installs when it
	/// enters; it keeps the context it was made for.
	/// </summary>
	public sealed class HC
	{
		protected AC context;

		/// <summary>
		/// Set while the scene is shown without the screen sprites: the AtlasRenderer then draws
		/// none. Nothing in the code sets it yet, so the sprites are always drawn.
		/// </summary>
		public bool C;

		public HC(AC context)
		{
			this.context = context;
		}
	}
}
