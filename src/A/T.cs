namespace A
{
	/// <summary>
	/// Block of wrapped text.
	/// </summary>
	public sealed class T : WrappedText
	{
		public T(AC context, FV font, FastTexture texture, ESide side, float fontScale)
			: base(context, font, texture, side, fontScale)
		{
		}
	}
}
