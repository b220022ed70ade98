namespace GameWorld
{
	/// <summary>
	/// The behaviour of type 0, the building place, which does nothing by itself.
	/// </summary>
	public sealed class StaticBehaviour : UpgradableBehaviour
	{
		public StaticBehaviour(LevelObject levelObject) : base(levelObject, UpgradableBehaviour.EKind.Static)
		{
		}
	}
}
