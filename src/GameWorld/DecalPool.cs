/*
 * Wraps a DecalObjectPool built for one world, and clears each decal's Attachment before returning
 * it to the pool.
 */
namespace GameWorld
{
	public sealed class DecalPool
	{
		protected DecalObjectPool pool;

		public DecalPool(World world, int size)
		{
			this.pool = new DecalObjectPool(world, size);
		}

		public Decal Take()
		{
			return this.pool.Take();
		}

		public void Release(Decal item)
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
