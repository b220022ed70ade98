namespace GameWorld
{
	/// <summary>
	/// The behaviour of every level object type but the building place.
	/// </summary>
	public class ActiveBehaviour : UpgradableBehaviour
	{
		public ActiveBehaviour(LevelObject levelObject) : base(levelObject, UpgradableBehaviour.EKind.Active)
		{
		}

		protected ActiveBehaviour(LevelObject levelObject, UpgradableBehaviour.EKind kind) : base(levelObject, kind)
		{
		}
	}
}
