/// <summary>
/// The world's collision interface (the Box2D world in Game.SetupWorld's comment). instFixDef sets up the world's units, the bodies it moves.
/// Game.SetupWorld creates it with the world and Settings.FPS.
/// </summary>
public sealed class Physics
{
	protected World world;

	protected float fps;

	public Physics(World world, float fps)
	{
		this.world = world;
		this.fps = fps;
	}

	public void instFixDef()
	{
		this.world.Units = new GameWorld.UnitSystem();
	}
}
