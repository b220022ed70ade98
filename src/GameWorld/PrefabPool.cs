/*
 * Keeps one PrefabObjectPool per prefab, keyed by the hash of the prefab's name; a prefab must be
 * registered before Take, which otherwise throws KeyNotFoundException.
 */
namespace GameWorld
{
	using System.Collections.Generic;
	using UnityEngine;

	public sealed class PrefabPool
	{
		protected World world;

		protected Dictionary<int, PrefabObjectPool> pools = new Dictionary<int, PrefabObjectPool>();

		public PrefabPool(World world)
		{
			this.world = world;
		}

		public void Register(GameObject prefab, int size)
		{
			PrefabObjectPool pool = new PrefabObjectPool(this.world, prefab, size);
			int key = prefab.name.GetHashCode();
			// Dictionary.Add throws ArgumentException if a prefab with the same name hash is
			// already registered.
			this.pools.Add(key, pool);
		}

		public WorldObject Take(GameObject prefab)
		{
			int key = prefab.name.GetHashCode();
			return this.pools[key].Take();
		}

		public void Release(WorldObject item)
		{
			// The pool is found from the item's own GameObject name, so that name must hash to the
			// registered prefab's name.
			int key = item.GameObject.name.GetHashCode();
			this.pools[key].Release(item);
		}

		public void Clear()
		{
			foreach (PrefabObjectPool pool in this.pools.Values)
			{
				pool.Clear();
			}
		}
	}
}
