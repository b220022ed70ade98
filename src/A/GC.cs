using System;
using System.Collections.Generic;
using UnityEngine;

namespace A
{
	/// <summary>
	/// The battle's level objects (W: buildings, building places and the projectiles and effects
	/// spawned as level objects), kept in one list and by side and by type; each object's State
	/// holds its nodes in the three lists. It is GameWorld.LevelObjectManager's work on the battle's
	/// own objects, under the short names the battle files call, with that class's constants.
	/// </summary>
	public sealed class GC
	{
		/// <summary>
		/// A level object's nodes in the all (A), side (B) and type (C) lists; null while the
		/// object is not registered.
		/// </summary>
		public sealed class DC
		{
			public LinkedListNode<W> A;
			public LinkedListNode<W> B;
			public LinkedListNode<W> C;
		}

		protected Battle battle;

		protected LinkedList<W> all = new LinkedList<W>();

		protected Dictionary<ESide, LinkedList<W>> bySide = new Dictionary<ESide, LinkedList<W>>();

		protected Dictionary<ELevelObj, LinkedList<W>> byType = new Dictionary<ELevelObj, LinkedList<W>>();

		/// <summary>
		/// Set by A(), read by B(type, side); 0..1 across one side.
		/// </summary>
		protected Dictionary<W, float> weights = new Dictionary<W, float>();

		public GC(Battle battle)
		{
			this.battle = battle;
			// A list exists for every value, so lookups never miss a key.
			foreach (ESide side in Enum.GetValues(typeof(ESide)))
			{
				this.bySide[side] = new LinkedList<W>();
			}
			foreach (ELevelObj type in Enum.GetValues(typeof(ELevelObj)))
			{
				this.byType[type] = new LinkedList<W>();
			}
		}

		public LinkedList<W> All
		{
			get { return this.all; }
		}

		public LinkedList<W> A(ESide side)
		{
			return this.bySide[side];
		}

		public LinkedList<W> A(ELevelObj type)
		{
			return this.byType[type];
		}

		/// <summary>
		/// The first object of the type, or null.
		/// </summary>
		public W chj(ELevelObj type)
		{
			LinkedList<W> list = this.A(type);
			return list.Count <= NativeBridge.ConstantTable.Int(3361) ? null : list.First.Value;
		}

		/// <summary>
		/// Spawns a level object from a prefab: its model, type, side and radius come from the
		/// prefab's LevelObjData, its controller is a new LJ, its hit test a circle around it, and
		/// it is registered (among the targets the battle input picks from too) before it is
		/// returned.
		/// </summary>
		public W A(GameObject prefab)
		{
			W item = new W();
			((Z)item).A = (GameObject)UnityEngine.Object.Instantiate(prefab);
			((Z)item).A.transform.localScale = prefab.transform.localScale;
			LevelObjData source = prefab.GetComponent<LevelObjData>();
			item.ObjectType = source.m_levelObj;
			((Z)item).B = source.m_side;
			item.Radius = source.m_radius;
			LevelObjData target = ((Z)item).A.GetComponent<LevelObjData>();
			if (target != null)
			{
				LevelObjData.A(source, target);
			}
			item.B = new LJ(this.battle.Game, this.battle, item, this.battle.God);
			item.Target = new JJ(item);
			this.Register(item);
			return item;
		}

		/// <summary>
		/// Unregisters a level object, drops its controller and deactivates its model.
		/// </summary>
		public void D(W item)
		{
			if (item.State.A == null)
			{
				return;
			}
			item.B = null;
			((Z)item).A.SetActiveRecursively(NativeBridge.ConstantTable.Int(3357) != 0);
			this.Unregister(item);
		}

		protected void Register(W item)
		{
			item.State.A = this.all.AddLast(item);
			item.State.B = this.bySide[((Z)item).B].AddLast(item);
			item.State.C = this.byType[item.ObjectType].AddLast(item);
			item.WorldNode = this.battle.Game.World.A.AddLast(item);
		}

		/// <summary>
		/// Side and type must be unchanged since Register, or Remove gets a node of another list.
		/// </summary>
		protected void Unregister(W item)
		{
			this.all.Remove(item.State.A);
			item.State.A = null;
			this.bySide[((Z)item).B].Remove(item.State.B);
			item.State.B = null;
			this.byType[item.ObjectType].Remove(item.State.C);
			item.State.C = null;
			this.battle.Game.World.A.Remove(item.WorldNode);
			item.WorldNode = null;
			this.weights.Remove(item);
		}

		/// <summary>
		/// The nearest object of the side to the point (z is dropped), or null.
		/// </summary>
		public W A(Vector2 position, ESide side)
		{
			W closest = null;
			foreach (W item in this.A(side))
			{
				if (closest == null || TS.WJ.A((Vector2)((M)item).Position, (Vector2)((M)closest).Position, position))
				{
					closest = item;
				}
			}
			return closest;
		}

		/// <summary>
		/// The nearest object of the type on the side to the point, or null.
		/// </summary>
		public W A(Vector2 position, ELevelObj type, ESide side)
		{
			W closest = null;
			foreach (W item in this.A(type))
			{
				if (((Z)item).B != side)
				{
					continue;
				}
				if (closest == null || TS.WJ.A((Vector2)((M)item).Position, (Vector2)((M)closest).Position, position))
				{
					closest = item;
				}
			}
			return closest;
		}

		/// <summary>
		/// The living object of the side nearest to the point (built level objects from here,
		/// warriors from KC), or null; exclude is skipped. Battle passes the side it searches for
		/// targets.
		/// </summary>
		public Z A(Vector3 position, ESide side, W exclude, bool targetable)
		{
			Z closest = null;
			foreach (W item in this.A(side))
			{
				if (item == exclude || ((Z)item).C <= 0f || (int)item.ObjectType == 0)
				{
					continue;
				}
				if (closest == null || TS.WJ.A((Vector2)((M)item).Position, (Vector2)((M)closest).Position, (Vector2)position))
				{
					closest = item;
				}
			}
			KC warriors = this.battle.Game.World.A.Warriors;
			if (warriors != null)
			{
				Z warrior = warriors.FindClosest((Vector2)position, side);
				if (warrior != null && (closest == null || TS.WJ.A((Vector2)((M)warrior).Position, (Vector2)((M)closest).Position, (Vector2)position)))
				{
					closest = warrior;
				}
			}
			return closest;
		}

		/// <summary>
		/// A random living object of the type on the side whose level is below the limit (the
		/// side's castle level, or WM.A for two types), or null.
		/// </summary>
		public W A(ELevelObj type, ESide side)
		{
			int limit = (int)type != NativeBridge.ConstantTable.Int(3381) && (int)type != NativeBridge.ConstantTable.Int(3385) ? this.battle.cop(side) : TS.SS.VP.RN.WM.A;
			List<W> candidates = new List<W>();
			foreach (W item in this.A(type))
			{
				if (((Z)item).C > NativeBridge.ConstantTable.Float(3389) && ((Z)item).B == side && item.B != null && ((MJ)item.B).E < limit)
				{
					candidates.Add(item);
				}
			}
			if (candidates.Count > NativeBridge.ConstantTable.Int(3393))
			{
				return candidates[TS.VJ.B(NativeBridge.ConstantTable.Int(3397), candidates.Count)];
			}
			return null;
		}

		/// <summary>
		/// Roulette pick of a place on the side to build the type on, by the weights A() set: in
		/// direct mode the weight, otherwise a constant minus it. Mode 0 gives null.
		/// </summary>
		public W B(ELevelObj type, ESide side)
		{
			GameWorld.WeightMode mode = GameWorld.LevelObjRules.GetWeightMode(type);
			if ((int)mode == 0)
			{
				return null;
			}
			bool direct = (int)mode == NativeBridge.ConstantTable.Int(3469);
			float total = NativeBridge.ConstantTable.Float(3473);
			List<W> candidates = new List<W>();
			foreach (W item in this.A((ELevelObj)NativeBridge.ConstantTable.Int(3477)))
			{
				if (((Z)item).B == side)
				{
					candidates.Add(item);
					total += !direct ? NativeBridge.ConstantTable.Float(3481) - this.Weight(item) : this.Weight(item);
				}
			}
			total *= TS.VJ.Value;
			foreach (W item in candidates)
			{
				total -= !direct ? NativeBridge.ConstantTable.Float(3485) - this.Weight(item) : this.Weight(item);
				if (total <= NativeBridge.ConstantTable.Float(3489))
				{
					return item;
				}
			}
			return null;
		}

		protected float Weight(W item)
		{
			float weight;
			this.weights.TryGetValue(item, out weight);
			return weight;
		}

		/// <summary>
		/// Weighs every place of each side by its distance to the side's base and to the allies and
		/// enemies (GameWorld.LevelObjectManager.UpdateWeights). Does nothing unless an object of
		/// both base types exists.
		/// </summary>
		public void A()
		{
			W first = this.chj((ELevelObj)NativeBridge.ConstantTable.Int(3445));
			W second = this.chj((ELevelObj)NativeBridge.ConstantTable.Int(3449));
			if (first == null || second == null)
			{
				return;
			}
			this.ComputeWeights(first, this.A((ESide)NativeBridge.ConstantTable.Int(3453)), this.A((ESide)NativeBridge.ConstantTable.Int(3457)));
			this.ComputeWeights(second, this.A((ESide)NativeBridge.ConstantTable.Int(3461)), this.A((ESide)NativeBridge.ConstantTable.Int(3465)));
		}

		protected void ComputeWeights(W origin, LinkedList<W> allies, LinkedList<W> enemies)
		{
			Dictionary<W, Vector3> stats = new Dictionary<W, Vector3>(allies.Count);
			// x: squared distance to the origin, y: to the allies, z: to the enemies.
			Vector3 min = Vector3.one * NativeBridge.ConstantTable.Float(3401);
			Vector3 max = Vector3.one * NativeBridge.ConstantTable.Float(3405);
			foreach (W item in allies)
			{
				Vector3 position = ((M)item).Position;
				Vector3 entry = Vector3.zero;
				entry.x = (((M)origin).Position - position).sqrMagnitude;
				foreach (W ally in allies)
				{
					entry.y += (position - ((M)ally).Position).sqrMagnitude;
				}
				foreach (W enemy in enemies)
				{
					entry.z += (position - ((M)enemy).Position).sqrMagnitude;
				}
				stats[item] = entry;
				min = new Vector3(Mathf.Min(min.x, entry.x), Mathf.Min(min.y, entry.y), Mathf.Min(min.z, entry.z));
				max = new Vector3(Mathf.Max(max.x, entry.x), Mathf.Max(max.y, entry.y), Mathf.Max(max.z, entry.z));
			}
			float minWeight = NativeBridge.ConstantTable.Float(3409);
			float maxWeight = NativeBridge.ConstantTable.Float(3413);
			foreach (W item in allies)
			{
				Vector3 entry = stats[item];
				float originFactor = Mathf.InverseLerp(min.x, max.x, entry.x);
				float allyFactor = Mathf.InverseLerp(min.y, max.y, entry.y);
				float enemyFactor = Mathf.InverseLerp(min.z, max.z, entry.z);
				float weight = Mathf.Clamp01(NativeBridge.ConstantTable.Float(3417) * (NativeBridge.ConstantTable.Float(3421) - originFactor) + NativeBridge.ConstantTable.Float(3425) * (NativeBridge.ConstantTable.Float(3429) - allyFactor) + NativeBridge.ConstantTable.Float(3433) * (NativeBridge.ConstantTable.Float(3437) - enemyFactor));
				weight = Mathf.Pow(weight, NativeBridge.ConstantTable.Float(3441));
				this.weights[item] = weight;
				minWeight = Mathf.Min(weight, minWeight);
				maxWeight = Mathf.Max(weight, maxWeight);
			}
			foreach (W item in allies)
			{
				this.weights[item] = Mathf.InverseLerp(minWeight, maxWeight, this.weights[item]);
			}
		}

		/// <summary>
		/// Whether the side holds a built object of a type other than an empty place and the type
		/// compared with.
		/// </summary>
		public bool chl(ESide side)
		{
			foreach (W item in this.A(side))
			{
				ELevelObj type = item.ObjectType;
				if ((int)type != 0 && (int)type != NativeBridge.ConstantTable.Int(3513))
				{
					return NativeBridge.ConstantTable.Int(3517) != 0;
				}
			}
			return NativeBridge.ConstantTable.Int(3509) != 0;
		}

		/// <summary>
		/// Whether the side has a living object whose controller is in a state other than the one
		/// compared with.
		/// </summary>
		public bool B(ESide side)
		{
			foreach (W item in this.A(side))
			{
				if (((Z)item).C != NativeBridge.ConstantTable.Float(3557) && item.B != null && (int)item.B.State != NativeBridge.ConstantTable.Int(3561))
				{
					return NativeBridge.ConstantTable.Int(3565) != 0;
				}
			}
			return NativeBridge.ConstantTable.Int(3569) != 0;
		}

		/// <summary>
		/// Whether the side has a built object below the highest level.
		/// </summary>
		public bool C(ESide side)
		{
			foreach (W item in this.A(side))
			{
				if (item.B != null && ((MJ)item.B).E < TS.SS.VP.RN.WM.A && (int)item.ObjectType != 0)
				{
					return NativeBridge.ConstantTable.Int(3573) != 0;
				}
			}
			return NativeBridge.ConstantTable.Int(3577) != 0;
		}
	}
}
