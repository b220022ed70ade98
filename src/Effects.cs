/// <summary>
/// The world's effects interface. instBubbles sets up the world's effect system.
/// Game.SetupWorld creates it with the world and Settings.FPS.
/// </summary>
public sealed class Effects
{
	protected World world;

	protected float fps;

	public Effects(World world, float fps)
	{
		this.world = world;
		this.fps = fps;
	}

	public void instBubbles()
	{
		this.world.Effects = new GameWorld.EffectSystem();
	}
}
