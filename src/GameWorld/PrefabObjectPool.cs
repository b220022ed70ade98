namespace GameWorld
{
	using UnityEngine;

	/// <summary>
	/// Instances of one prefab. Each keeps the prefab's name, which PrefabPool.Release hashes to
	/// find this pool, and is active only while taken.
	/// </summary>
	public sealed class PrefabObjectPool : WorldObjectPool<WorldObject>
	{
		protected GameObject prefab;

		public PrefabObjectPool(World world, GameObject prefab, int size) : base(world, size)
		{
			this.prefab = prefab;
		}

		/// <summary>
		/// Instantiate appends "(Clone)" to the name, so the prefab's name is copied back.
		/// </summary>
		public override WorldObject Create()
		{
			WorldObject item = new WorldObject();
			item.GameObject = (GameObject)Object.Instantiate(this.prefab);
			item.GameObject.name = this.prefab.name;
			item.GameObject.active = false;
			return item;
		}

		public override void OnTake(WorldObject item)
		{
			item.GameObject.active = true;
			base.OnTake(item);
		}

		public override void OnRelease(WorldObject item)
		{
			item.GameObject.active = false;
			base.OnRelease(item);
		}

		/// <summary>
		/// The free instances are destroyed with the list; taken ones stay with their holders.
		/// </summary>
		public override void Clear()
		{
			foreach (WorldObject item in this.freeItems)
			{
				Object.Destroy(item.GameObject);
			}
			base.Clear();
		}
	}
}
