namespace A
{
	/// <summary>
	/// A flying projectile: A is its trajectory.
	/// </summary>
	public sealed class GI
	{
		public Trajectory A;
	}
}
