/*
 * Pools particles: Create makes each one unattached, and World.Objects holds it while taken.
 */
namespace GameWorld
{
	public sealed class ParticleObjectPool : WorldObjectPool<Particle>
	{
		public ParticleObjectPool(World world, int size) : base(world, size)
		{
		}

		public override Particle Create()
		{
			return new Particle();
		}
	}
}
