namespace GameWorld
{
	/// <summary>
	/// An active behaviour owned by a player's game, whose item manager scales the object's target
	/// score by an enchantment's multiplier.
	/// </summary>
	public sealed class OwnedBehaviour : ActiveBehaviour
	{
		protected Game owner;

		public OwnedBehaviour(LevelObject levelObject, Game owner) : base(levelObject, UpgradableBehaviour.EKind.Owned)
		{
			this.owner = owner;
		}

		public Game Owner
		{
			get { return this.owner; }
		}
	}
}
