/*
 * Tracks every spawned level object in five places at once: an all list, a per-side list, a
 * per-type list, the world's object list and a spatial grid. Spawn builds an object from a prefab
 * and hands it to Activate, which resets its state and registers it. Despawn reverses this through
 * Unregister. The list nodes are stored on the object, so removal needs no search. UpdateWeights
 * writes a Weight onto each object through ComputeWeights, and PickWeighted later reads those
 * weights to choose one.
 */
namespace GameWorld
{
	using System;
	using System.Collections.Generic;
	using NativeBridge;
	using UnityEngine;

	public sealed class LevelObjectManager
	{
		protected World world;

		protected Battle battle;

		protected SpatialGrid<LevelObject> grid;

		protected LinkedList<LevelObject> all = new LinkedList<LevelObject>();

		/// <summary>
		/// Filled in the constructor with one list per ESide value, so the indexer finds a list for
		/// every declared side.
		/// </summary>
		protected Dictionary<ESide, LinkedList<LevelObject>> bySide = new Dictionary<ESide, LinkedList<LevelObject>>();

		protected Dictionary<ELevelObj, LinkedList<LevelObject>> byType = new Dictionary<ELevelObj, LinkedList<LevelObject>>();

		public LevelObjectManager(Battle battle)
		{
			this.world = battle.Game.World;
			this.battle = battle;
			// The grid's five parameters come from the constant table.
			this.grid = new SpatialGrid<LevelObject>(ConstantTable.Float(3581), ConstantTable.Float(3585), ConstantTable.Float(3589), ConstantTable.Float(3593), ConstantTable.Float(3597));
			foreach (ESide side in Enum.GetValues(typeof(ESide)))
			{
				this.bySide[side] = new LinkedList<LevelObject>();
			}
			foreach (ELevelObj type in Enum.GetValues(typeof(ELevelObj)))
			{
				this.byType[type] = new LinkedList<LevelObject>();
			}
		}

		public LinkedList<LevelObject> All
		{
			get { return this.all; }
		}

		/// <summary>
		/// Returns the live list that Register and Unregister edit, not a copy; despawning while
		/// enumerating it makes the LinkedList enumerator throw.
		/// </summary>
		public LinkedList<LevelObject> GetBySide(ESide side)
		{
			return this.bySide[side];
		}

		public LinkedList<LevelObject> GetByType(ELevelObj type)
		{
			return this.byType[type];
		}

		public LinkedList<LevelObject> FindByType(ELevelObj type)
		{
			return this.byType[type];
		}

		public SpatialGrid<LevelObject> Grid
		{
			get { return this.grid; }
		}

		/// <summary>
		/// Side and LevelObj are read from the prefab's data before Activate registers the object.
		/// They must not change afterwards, because Unregister uses them to find the lists to
		/// remove from.
		/// </summary>
		public LevelObject Spawn(GameObject prefab)
		{
			LevelObject item = new LevelObject();
			item.GameObject = (GameObject)UnityEngine.Object.Instantiate(prefab);
			item.GameObject.transform.localScale = prefab.transform.localScale;
			LevelObjData source = prefab.GetComponent<LevelObjData>();
			item.LevelObj = source.m_levelObj;
			item.Side = source.m_side;
			item.Radius = source.m_radius;
			item.Destructable = source.m_destructable;
			// Must follow the LevelObj assignment, since the stats are looked up by that type.
			item.Stats = this.battle.ItemManager.GetStats(item.LevelObj);
			// ELevelObj value 0 gets a StaticBehaviour; every other type gets an ActiveBehaviour.
			if ((int)item.LevelObj == 0)
			{
				item.Behaviour = new StaticBehaviour(item);
			}
			else
			{
				item.Behaviour = new ActiveBehaviour(item);
			}
			item.Enabled = ConstantTable.Int(3341) != 0;
			// source is the prefab's component and target is the clone's; LevelObjData.A receives
			// both.
			LevelObjData target = item.GameObject.GetComponent<LevelObjData>();
			LevelObjData.A(source, target);
			item.Controller = new LevelObjectController(this.battle.Game, this.battle, item, this.battle.God);
			this.Activate(item);
			return item;
		}

		/// <summary>
		/// Each AddLast returns the node that holds the item, and that node is kept on the item so
		/// Unregister can remove it in constant time. Call this once per Unregister, or the stored
		/// nodes are overwritten and older entries stay in the lists.
		/// </summary>
		protected void Register(LevelObject item)
		{
			item.Nodes.AllNode = this.all.AddLast(item);
			item.Nodes.SideNode = this.bySide[item.Side].AddLast(item);
			item.Nodes.TypeNode = this.byType[item.LevelObj].AddLast(item);
			item.WorldNode = this.world.Objects.AddLast(item);
			this.grid.Add(item);
		}

		/// <summary>
		/// The three list nodes are removed without null checks, so the item must currently be
		/// registered; only WorldNode is guarded.
		/// </summary>
		protected void Unregister(LevelObject item)
		{
			this.all.Remove(item.Nodes.AllNode);
			item.Nodes.AllNode = null;
			this.bySide[item.Side].Remove(item.Nodes.SideNode);
			item.Nodes.SideNode = null;
			this.byType[item.LevelObj].Remove(item.Nodes.TypeNode);
			item.Nodes.TypeNode = null;
			if (item.WorldNode != null)
			{
				this.world.Objects.Remove(item.WorldNode);
				item.WorldNode = null;
			}
			this.grid.Remove(item);
		}

		/// <summary>
		/// Energy, Color and Counter are reset before registration, so a registered object never
		/// carries stale values from earlier use.
		/// </summary>
		protected void Activate(LevelObject item)
		{
			item.GameObject.SetActiveRecursively(ConstantTable.Int(3345) != 0);
			item.Energy = ConstantTable.Float(3349);
			item.Color = Color.white;
			item.Counter = ConstantTable.Int(3353);
			this.Register(item);
		}

		/// <summary>
		/// The GameObject is not destroyed: only its active state is set from the table, and the
		/// controller reference is dropped before unregistering.
		/// </summary>
		public void Despawn(LevelObject item)
		{
			item.Controller = null;
			item.GameObject.SetActiveRecursively(ConstantTable.Int(3357) != 0);
			this.Unregister(item);
		}

		public LevelObject GetFirst(ELevelObj type)
		{
			// Because Register appends, First is the earliest registered object of the type still
			// present; null when the count is at or below the table threshold.
			LevelObject first = this.GetByType(type).Count <= ConstantTable.Int(3361) ? null : this.GetByType(type).First.Value;
			return first;
		}

		public LevelObject GetRandom(ELevelObj type)
		{
			LevelObject result = null;
			int count = this.GetByType(type).Count;
			if (count > ConstantTable.Int(3365))
			{
				// The index counts down by a table step per visited item, and the walk stops once
				// it drops below a table bound. If the step were 1 and the bound 0, an index of 2
				// would stop on the third item. If the bound is never crossed, the last item is
				// returned.
				int index = global::A.TS.VJ.B(ConstantTable.Int(3369), count);
				foreach (LevelObject item in this.GetByType(type))
				{
					result = item;
					index = index - ConstantTable.Int(3373);
					if (index < ConstantTable.Int(3377))
					{
						break;
					}
				}
			}
			return result;
		}

		public LevelObject GetRandomUpgradable(ELevelObj type, ESide side)
		{
			// Two types use global::A.TS.SS.VP.RN.WM.A instead of the side's upgrade limit.
			int limit = (int)type != ConstantTable.Int(3381) && (int)type != ConstantTable.Int(3385) ? this.battle.cop(side) : global::A.TS.SS.VP.RN.WM.A;
			List<LevelObject> candidates = new List<LevelObject>();
			// The && short-circuits, so the UpgradableBehaviour cast only runs for objects that
			// pass the health and side tests.
			foreach (LevelObject item in this.GetByType(type))
			{
				if (item.Health > ConstantTable.Float(3389) && item.Side == side && ((UpgradableBehaviour)item.Behaviour).Level < limit)
				{
					candidates.Add(item);
				}
			}
			// null when no object qualifies.
			if (candidates.Count > ConstantTable.Int(3393))
			{
				LevelObject chosen = candidates[global::A.TS.VJ.B(ConstantTable.Int(3397), candidates.Count)];
				return chosen;
			}
			return null;
		}

		/// <summary>
		/// For each ally it gathers three squared distances: to the origin, summed to all allies,
		/// and summed to all enemies. Each is normalized across the allies and combined into
		/// Weight. Squared lengths avoid square roots and still keep the order.
		/// </summary>
		protected void ComputeWeights(LevelObject origin, LinkedList<LevelObject> allies, LinkedList<LevelObject> enemies)
		{
			// The dictionary keys are list entries; Register adds an object to a side list once,
			// so Add meets no duplicate.
			Dictionary<LevelObject, DistanceStats> stats = new Dictionary<LevelObject, DistanceStats>(allies.Count);
			// min and max are seeded from table values, so an extreme can be bounded by the seed
			// rather than by any ally.
			DistanceStats min = new DistanceStats(ConstantTable.Float(3401));
			DistanceStats max = new DistanceStats(ConstantTable.Float(3405));
			foreach (LevelObject item in allies)
			{
				DistanceStats entry = new DistanceStats();
				stats.Add(item, entry);
				entry.OriginDistance = (origin.Position - item.Position).sqrMagnitude;
				min.OriginDistance = Mathf.Min(entry.OriginDistance, min.OriginDistance);
				max.OriginDistance = Mathf.Max(entry.OriginDistance, max.OriginDistance);
				// The loop includes the item itself, which adds zero, and makes the pass quadratic
				// in the ally count.
				foreach (LevelObject ally in allies)
				{
					Vector3 offset = item.Position - ally.Position;
					float distance = offset.sqrMagnitude;
					entry.AllySpread = entry.AllySpread + distance;
				}
				min.AllySpread = Mathf.Min(entry.AllySpread, min.AllySpread);
				max.AllySpread = Mathf.Max(entry.AllySpread, max.AllySpread);
				foreach (LevelObject enemy in enemies)
				{
					float distance = (item.Position - enemy.Position).sqrMagnitude;
					entry.EnemySpread = entry.EnemySpread + distance;
				}
				min.EnemySpread = Mathf.Min(entry.EnemySpread, min.EnemySpread);
				max.EnemySpread = Mathf.Max(entry.EnemySpread, max.EnemySpread);
			}
			float minWeight = ConstantTable.Float(3409);
			float maxWeight = ConstantTable.Float(3413);
			foreach (LevelObject item in allies)
			{
				DistanceStats entry = stats[item];
				// InverseLerp maps into 0..1 and returns 0 when min equals max. With squared
				// origin distances of 4 and 16 as the extremes, an entry at 10 gives 0.5.
				float originFactor = Mathf.InverseLerp(min.OriginDistance, max.OriginDistance, entry.OriginDistance);
				float allyFactor = Mathf.InverseLerp(min.AllySpread, max.AllySpread, entry.AllySpread);
				float enemyFactor = Mathf.InverseLerp(min.EnemySpread, max.EnemySpread, entry.EnemySpread);
				item.Weight = Mathf.Clamp01(ConstantTable.Float(3417) * (ConstantTable.Float(3421) - originFactor) + ConstantTable.Float(3425) * (ConstantTable.Float(3429) - allyFactor) + ConstantTable.Float(3433) * (ConstantTable.Float(3437) - enemyFactor));
				// The clamped sum is raised to a table power before the final rescale.
				item.Weight = Mathf.Pow(item.Weight, ConstantTable.Float(3441));
				minWeight = Mathf.Min(item.Weight, minWeight);
				maxWeight = Mathf.Max(item.Weight, maxWeight);
			}
			// Rescales so the smallest weight becomes 0 and the largest 1; PickWeighted reads
			// these values.
			foreach (LevelObject item in allies)
			{
				item.Weight = Mathf.InverseLerp(minWeight, maxWeight, item.Weight);
			}
		}

		public void UpdateWeights()
		{
			// Both objects must exist, or no weights are updated.
			LevelObject first = this.GetFirst((ELevelObj)ConstantTable.Int(3445));
			LevelObject second = this.GetFirst((ELevelObj)ConstantTable.Int(3449));
			if (first == null || second == null)
			{
				return;
			}
			this.ComputeWeights(first, this.GetBySide((ESide)ConstantTable.Int(3453)), this.GetBySide((ESide)ConstantTable.Int(3457)));
			this.ComputeWeights(second, this.GetBySide((ESide)ConstantTable.Int(3461)), this.GetBySide((ESide)ConstantTable.Int(3465)));
		}

		/// <summary>
		/// type only selects the WeightMode; candidates are taken from a fixed type in the table
		/// and filtered by side.
		/// </summary>
		public LevelObject PickWeighted(ELevelObj type, ESide side)
		{
			WeightMode mode = LevelObjRules.GetWeightMode(type);
			if ((int)mode == 0)
			{
				return null;
			}
			// In direct mode the weight itself is summed; otherwise the table value minus the
			// weight is used, which favours low weights.
			bool direct = (int)mode == ConstantTable.Int(3469);
			float total = ConstantTable.Float(3473);
			List<LevelObject> candidates = new List<LevelObject>();
			foreach (LevelObject item in this.GetByType((ELevelObj)ConstantTable.Int(3477)))
			{
				if (item.Side == side)
				{
					candidates.Add(item);
					total += !direct ? ConstantTable.Float(3481) - item.Weight : item.Weight;
				}
			}
			// The total is scaled by VJ.Value, then weights are subtracted in list order until it
			// reaches the table threshold. With direct weights 0.2, 0.5 and 0.3, a scaled total of
			// 0.6 and a threshold of 0, this gives 0.4 and then −0.1, so the second item is
			// picked.
			total *= global::A.TS.VJ.Value;
			foreach (LevelObject item in candidates)
			{
				total -= !direct ? ConstantTable.Float(3485) - item.Weight : item.Weight;
				if (total <= ConstantTable.Float(3489))
				{
					return item;
				}
			}
			// Reached when the scaled total never falls to the threshold.
			return null;
		}

		/// <summary>
		/// Keeps the first object of the side and replaces it whenever global::A.TS.WJ.A holds for
		/// the new item, the current pick and the point. Positions are cast to Vector2, dropping z.
		/// Returns null when none match.
		/// </summary>
		public LevelObject FindNearest(Vector2 point, ELevelObj type, ESide side)
		{
			LevelObject closest = null;
			foreach (LevelObject item in this.GetByType(type))
			{
				if (item.Side != side)
				{
					continue;
				}
				if (closest == null)
				{
					closest = item;
				}
				else if (global::A.TS.WJ.A((Vector2)item.Position, (Vector2)closest.Position, point))
				{
					closest = item;
				}
			}
			return closest;
		}

		/// <summary>
		/// Same selection as FindNearest, but across all types on the side.
		/// </summary>
		public LevelObject GetClosest(Vector2 point, ESide side)
		{
			LevelObject closest = null;
			foreach (LevelObject item in this.GetBySide(side))
			{
				if (closest == null)
				{
					closest = item;
				}
				else if (global::A.TS.WJ.A((Vector2)item.Position, (Vector2)closest.Position, point))
				{
					closest = item;
				}
			}
			return closest;
		}

		/// <summary>
		/// Keeps two picks using global::A.TS.WJ.A, skipping objects exactly at the point. Returns
		/// the sum of the point and both positions divided by a table value.
		/// </summary>
		public Vector3 GetCenter(Vector3 point, ESide side)
		{
			LevelObject closest = null;
			LevelObject second = null;
			if (this.GetBySide(side).Count > ConstantTable.Int(3493))
			{
				foreach (LevelObject item in this.GetBySide(side))
				{
					if (item.Position == point)
					{
						continue;
					}
					if (closest == null)
					{
						closest = item;
					}
					else if (second == null)
					{
						// Argument order here differs from the later tests: when the test holds,
						// the new item becomes second rather than first.
						if (global::A.TS.WJ.A(closest.Position, item.Position, point))
						{
							second = item;
						}
						else
						{
							second = closest;
							closest = item;
						}
					}
					else if (global::A.TS.WJ.A(item.Position, closest.Position, point))
					{
						second = closest;
						closest = item;
					}
					else if (global::A.TS.WJ.A(item.Position, second.Position, point))
					{
						second = item;
					}
				}
				// Objects skipped at the point can leave fewer than two, and then the point is
				// returned unchanged.
				if (second != null)
				{
					return (point + closest.Position + second.Position) / ConstantTable.Float(3497);
				}
			}
			return point;
		}

		public LevelObject GetNearestAlive(Vector2 point, ESide side)
		{
			return this.world.FindNearest<LevelObject>(point, this.GetBySide(side));
		}

		/// <summary>
		/// Starts from one table flag and switches to another on the first object whose type is
		/// neither 0 nor the table type.
		/// </summary>
		public bool CheckSpecialObjects(ESide side)
		{
			bool result = ConstantTable.Int(3509) != 0;
			foreach (LevelObject item in this.GetBySide(side))
			{
				ELevelObj type = item.LevelObj;
				if ((int)type != 0 && (int)type != ConstantTable.Int(3513))
				{
					result = ConstantTable.Int(3517) != 0;
					break;
				}
			}
			return result;
		}

		public bool CheckAlive(ESide side)
		{
			LinkedList<LevelObject> items = this.GetBySide(side);
			foreach (LevelObject item in items)
			{
				// An empty side falls through to the final flag.
				if (item.Health != ConstantTable.Float(3557) && (int)item.Behaviour.Kind != ConstantTable.Int(3561))
				{
					return ConstantTable.Int(3565) != 0;
				}
			}
			return ConstantTable.Int(3569) != 0;
		}

		public bool CheckUpgradable(ESide side)
		{
			LinkedList<LevelObject> items = this.GetBySide(side);
			foreach (LevelObject item in items)
			{
				// The cast runs before the type test, so it is applied to every object on the
				// side.
				if (((UpgradableBehaviour)item.Behaviour).Level < global::A.TS.SS.VP.RN.WM.A && (int)item.LevelObj != 0)
				{
					return ConstantTable.Int(3573) != 0;
				}
			}
			return ConstantTable.Int(3577) != 0;
		}

		/// <summary>
		/// Set by Register and nulled by Unregister; null marks an object that is not in the lists.
		/// </summary>
		public sealed class ObjectNodes
		{
			public LinkedListNode<LevelObject> AllNode;

			public LinkedListNode<LevelObject> SideNode;

			public LinkedListNode<LevelObject> TypeNode;
		}

		protected sealed class DistanceStats
		{
			public float AllySpread;

			public float EnemySpread;

			public float OriginDistance;

			public DistanceStats()
			{
			}

			/// <summary>
			/// Used to seed the min and max accumulators in ComputeWeights.
			/// </summary>
			public DistanceStats(float value)
			{
				this.AllySpread = value;
				this.EnemySpread = value;
				this.OriginDistance = value;
			}
		}

		protected sealed class Candidate
		{
			public LevelObject Target;

			public float Distance;

			public float Normalized;

			public float Score;

			public bool Preferred;

			/// <summary>
			/// Overwrites Normalized in place, so call it once per candidate; equal bounds use a
			/// table value instead of dividing by zero. The score falls with Distance and
			/// Normalized, is scaled by the owner's item-manager result or the Preferred factor,
			/// and is then divided by the square root of Counter plus a table offset.
			/// </summary>
			public float Evaluate(float min, float max)
			{
				this.Normalized = min != max ? (this.Normalized - min) / (max - min) : ConstantTable.Float(3601);
				this.Score = ConstantTable.Float(3605) - this.Distance * ConstantTable.Float(3609) - this.Normalized * ConstantTable.Float(3613);
				if ((int)this.Target.Behaviour.Kind == ConstantTable.Int(3617))
				{
					this.Score *= ((OwnedBehaviour)this.Target.Behaviour).Owner.SharedState.ItemManager.A((EEnchantment)ConstantTable.Int(3621));
				}
				else if (this.Preferred)
				{
					this.Score *= ConstantTable.Float(3625);
				}
				this.Score /= Mathf.Sqrt((float)(this.Target.Counter + ConstantTable.Int(3629)));
				return this.Score;
			}
		}
	}
}
