/*
 * Pools decals: Create makes each one unattached, and World.Objects holds it while taken.
 */
namespace GameWorld
{
	public sealed class DecalObjectPool : WorldObjectPool<Decal>
	{
		public DecalObjectPool(World world, int size) : base(world, size)
		{
		}

		public override Decal Create()
		{
			return new Decal();
		}
	}
}
