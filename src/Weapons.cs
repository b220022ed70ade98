/// <summary>
/// The world's weapons interface. instWep sets up the world's projectile system.
/// Game.SetupWorld creates it with the world and Settings.FPS.
/// </summary>
public sealed class Weapons
{
	protected World world;

	protected float fps;

	public Weapons(World world, float fps)
	{
		this.world = world;
		this.fps = fps;
	}

	public void instWep()
	{
		this.world.Projectiles = new GameWorld.ProjectileSystem();
	}
}
