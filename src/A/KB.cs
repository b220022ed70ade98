namespace A
{
	/// <summary>
	/// A hit shape: A tells whether a screen point lies inside it.
	/// </summary>
	public abstract class KB
	{
		public abstract bool A(int x, int y);
	}
}
