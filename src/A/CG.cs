namespace A
{
	/// <summary>
	/// The battle's marketplace strip as the battle drawer (MenuDrawer) builds it for a battle:
	/// a Marketplace that buys with the battle's resources.
	/// </summary>
	public sealed class CG : Marketplace
	{
		protected Game game;

		protected Battle battle;

		protected DG resources;

		public CG(Game game, Battle battle, DG resources)
		{
			this.game = game;
			this.battle = battle;
			this.resources = resources;
		}
	}
}
