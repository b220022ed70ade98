namespace GameWorld
{
	/// <summary>
	/// Ties a spawned level object to its game, battle and the battle's spawner (Battle.God).
	/// Despawn drops it by setting the object's Controller to null.
	/// </summary>
	public sealed class LevelObjectController
	{
		protected Game game;

		protected Battle battle;

		protected LevelObject levelObject;

		protected global::A.SG god;

		public LevelObjectController(Game game, Battle battle, LevelObject levelObject, global::A.SG god)
		{
			this.game = game;
			this.battle = battle;
			this.levelObject = levelObject;
			this.god = god;
		}
	}
}
