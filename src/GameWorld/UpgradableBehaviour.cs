namespace GameWorld
{
	/// <summary>
	/// The base of every level object's behaviour. All are upgradable: CheckUpgradable casts the
	/// behaviour of every object on a side, building places included. Kind tells which behaviour
	/// it is; Level is the upgrade level.
	/// </summary>
	public abstract class UpgradableBehaviour
	{
		protected LevelObject levelObject;

		protected UpgradableBehaviour.EKind kind;

		public UpgradableBehaviour(LevelObject levelObject, UpgradableBehaviour.EKind kind)
		{
			this.levelObject = levelObject;
			this.kind = kind;
		}

		public UpgradableBehaviour.EKind Kind
		{
			get { return this.kind; }
		}

		public int Level { get; set; }

		public enum EKind
		{
			Static,
			Active,
			Owned
		}
	}
}
