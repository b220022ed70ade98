namespace GameWorld
{
	/// <summary>
	/// The world's projectiles, held by World.Projectiles; Weapons.instWep creates it. No file calls a member of it.
	/// </summary>
	public sealed class ProjectileSystem
	{
	}
}
