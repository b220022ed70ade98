/*
 * Wraps a ParticleObjectPool built for one world, and clears each particle's Attachment before
 * returning it to the pool.
 */
namespace GameWorld
{
	public sealed class ParticlePool
	{
		protected ParticleObjectPool pool;

		public ParticlePool(World world, int size)
		{
			this.pool = new ParticleObjectPool(world, size);
		}

		public Particle Take()
		{
			return this.pool.Take();
		}

		public void Release(Particle item)
		{
			item.Attachment = null;
			this.pool.Release(item);
		}

		public void Clear()
		{
			this.pool.Clear();
		}
	}
}
