/*
 * Keeps the world's object list and its renderables, bucketed by layer and then by order, along
 * with references to the systems and pools that other code assigns through the setters.
 * AddRenderable creates buckets on demand and stores the list node on the item. RemoveRenderable
 * uses that node and prunes empty buckets, and GetRenderables walks the buckets in order.
 * FindNearest is a shared helper over any list of world objects, and the global alias lets World
 * be used as a plain name.
 */
global using World = GameWorld.World;

namespace GameWorld
{
	using System.Collections.Generic;
	using NativeBridge;
	using UnityEngine;

	/// <summary>
	/// Holds every world object and keeps renderables bucketed by layer, then by order, so they can
	/// be drawn in layer order. Game.World is this; it is the stages' context (A.AC) too.
	/// </summary>
	public sealed class World : global::A.AC
	{
		protected SceneRoot scene;

		public SceneRoot Scene
		{
			get { return this.scene; }
			set { this.scene = value; }
		}

		private LinkedList<WorldObject> objects = new LinkedList<WorldObject>();

		public LinkedList<WorldObject> Objects
		{
			get { return this.objects; }
		}

		/// <summary>
		/// The outer key is the layer and the inner key is the order; both SortedLists iterate
		/// their keys in ascending order.
		/// </summary>
		protected SortedList<int, SortedList<int, LinkedList<Renderable>>> renderables = new SortedList<int, SortedList<int, LinkedList<Renderable>>>();

		public void AddRenderable(Renderable item)
		{
			SortedList<int, LinkedList<Renderable>> byOrder;
			if (this.renderables.ContainsKey(item.Layer))
			{
				byOrder = this.renderables[item.Layer];
			}
			else
			{
				byOrder = new SortedList<int, LinkedList<Renderable>>();
				this.renderables.Add(item.Layer, byOrder);
			}
			LinkedList<Renderable> list;
			if (byOrder.ContainsKey(item.Order))
			{
				list = byOrder[item.Order];
			}
			else
			{
				list = new LinkedList<Renderable>();
				byOrder.Add(item.Order, list);
			}
			// The node is kept on the item so RemoveRenderable can unlink it without a search;
			// Layer and Order must not change until then.
			item.RenderNode = list.AddLast(item);
		}

		/// <summary>
		/// Each add pairs with one remove: a second call passes a null node or finds the bucket
		/// pruned, and throws.
		/// </summary>
		public void RemoveRenderable(Renderable item)
		{
			SortedList<int, LinkedList<Renderable>> byOrder = this.renderables[item.Layer];
			LinkedList<Renderable> list = byOrder[item.Order];
			list.Remove(item.RenderNode);
			// Empty buckets are dropped, so enumeration only visits populated layers and orders.
			if (list.Count == 0)
			{
				byOrder.Remove(item.Order);
				if (byOrder.Count == 0)
				{
					this.renderables.Remove(item.Layer);
				}
			}
			item.RenderNode = null;
		}

		/// <summary>
		/// Yields the lowest layer first, then the lowest order, then insertion order; adding or
		/// removing renderables during the walk makes the enumerator throw
		/// InvalidOperationException.
		/// </summary>
		public IEnumerable<Renderable> GetRenderables()
		{
			foreach (SortedList<int, LinkedList<Renderable>> byOrder in this.renderables.Values)
			{
				foreach (LinkedList<Renderable> list in byOrder.Values)
				{
					foreach (Renderable item in list)
					{
						yield return item;
					}
				}
			}
		}

		protected ProjectileSystem projectiles;

		public ProjectileSystem Projectiles
		{
			get { return this.projectiles; }
			set { this.projectiles = value; }
		}

		protected EffectSystem effects;

		public EffectSystem Effects
		{
			get { return this.effects; }
			set { this.effects = value; }
		}

		protected SoundSystem sounds;

		public SoundSystem Sounds
		{
			get { return this.sounds; }
			set { this.sounds = value; }
		}

		protected DecalPool decals;

		public DecalPool Decals
		{
			get { return this.decals; }
			set { this.decals = value; }
		}

		protected ParticlePool particles;

		public ParticlePool Particles
		{
			get { return this.particles; }
			set { this.particles = value; }
		}

		protected LabelPool labels;

		public LabelPool Labels
		{
			get { return this.labels; }
			set { this.labels = value; }
		}

		protected UnitSystem units;

		public UnitSystem Units
		{
			get { return this.units; }
			set { this.units = value; }
		}

		protected PrefabPool prefabs;

		public PrefabPool Prefabs
		{
			get { return this.prefabs; }
			set { this.prefabs = value; }
		}

		protected SpawnSystem spawns;

		public SpawnSystem Spawns
		{
			get { return this.spawns; }
			set { this.spawns = value; }
		}

		/// <summary>
		/// The collision, effect and weapon interfaces that Game.SetupWorld creates.
		/// </summary>
		public Physics PhysicsInterface { get; set; }

		public Effects EffectsInterface { get; set; }

		public Weapons WeaponInterface { get; set; }

		protected LevelObjectManager levelObjects;

		public LevelObjectManager LevelObjects
		{
			get { return this.levelObjects; }
			set { this.levelObjects = value; }
		}

		/// <summary>
		/// The battle's level objects of one type, or of one side: the lists A holds, which the
		/// battle fills (Battle.cs reads them as World.get_A().A(type) and A(side)).
		/// </summary>
		public LinkedList<global::A.W> GetBuildings(ELevelObj type)
		{
			return this.A.A(type);
		}

		public LinkedList<global::A.W> GetBuildings(ESide side)
		{
			return this.A.A(side);
		}

		public T CreateWidget<T>() where T : new()
		{
			return new T();
		}

		/// <summary>
		/// Returns the candidate with the smallest squared XY distance to point and skips those at
		/// or below a health threshold. bestDistance starts at a table constant, so only candidates
		/// under it count, and null is returned if none qualify. Each candidate must be a
		/// MovableObject, or the cast throws InvalidCastException.
		/// </summary>
		public T FindNearest<T>(Vector2 point, LinkedList<T> candidates) where T : WorldObject
		{
			float bestDistance = ConstantTable.Float(3333);
			T nearest = null;
			foreach (T candidate in candidates)
			{
				if (candidate.Health <= ConstantTable.Float(3337))
				{
					continue;
				}
				Vector3 position = ((MovableObject)(object)candidate).Position;
				// The z coordinate is dropped: a candidate at (3, 4, z) and a point at (0, 0) give
				// 25.
				float distance = (new Vector2(position.x, ((MovableObject)(object)candidate).Position.y) - point).sqrMagnitude;
				if (distance < bestDistance)
				{
					bestDistance = distance;
					nearest = candidate;
				}
			}
			return nearest;
		}
	}
}
