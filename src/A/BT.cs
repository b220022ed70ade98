namespace A
{
	/// <summary>
	/// The shader a FastTexture is drawn with: B is the dual texture one, whose texture holds two
	/// images one above the other (FastFont halves its height).
	/// </summary>
	public enum BT
	{
		A,
		B
	}
}
