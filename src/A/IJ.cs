namespace A
{
	/// <summary>
	/// Something a scene object can target.
	/// </summary>
	public interface IJ
	{
		/// <summary>
		/// Whether the ray from from to to, of the given length, hits it (the battle input's pick).
		/// </summary>
		bool A(UnityEngine.Vector3 from, UnityEngine.Vector3 to, float length);
	}
}
