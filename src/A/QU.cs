namespace A
{
	/// <summary>
	/// Which picture of the missions panel an icon shows; its values come from the pools and
	/// index the panel's textures.
	/// </summary>
	public enum QU
	{
	}
}
