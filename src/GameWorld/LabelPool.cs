/*
 * Wraps a LabelObjectPool built for one world, and clears each label's Attachment before returning
 * it to the pool.
 */
namespace GameWorld
{
	public sealed class LabelPool
	{
		protected LabelObjectPool pool;

		public LabelPool(World world, int size)
		{
			this.pool = new LabelObjectPool(world, size);
		}

		public Label Take()
		{
			return this.pool.Take();
		}

		public void Release(Label item)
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
