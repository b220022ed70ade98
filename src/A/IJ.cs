namespace A
{
	/// <summary>
	/// Something a scene object can target.
	/// </summary>
	public interface IJ
	{
	}
}
