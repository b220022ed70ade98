namespace GameWorld
{
	/// <summary>
	/// A.ObjectPool over world objects: a taken item is in World.Objects until it is released.
	/// Clear drops the free items.
	/// </summary>
	public abstract class WorldObjectPool<T> : global::A.ObjectPool<T> where T : WorldObject
	{
		protected World world;

		public WorldObjectPool(World world, int size) : base(size)
		{
			this.world = world;
		}

		public override void OnTake(T item)
		{
			item.WorldNode = this.world.Objects.AddLast(item);
		}

		public override void OnRelease(T item)
		{
			this.world.Objects.Remove(item.WorldNode);
			item.WorldNode = null;
		}

		public virtual void Clear()
		{
			this.freeItems.Clear();
		}
	}
}
