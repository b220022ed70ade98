using System.Collections.Generic;
using UnityEngine;

namespace A
{
	/// <summary>
	/// The stage context (GameWorld.World derives from it): keeps the visible screen sprites
	/// sorted by layer, then order, then insertion (L registers itself while visible), and holds
	/// in A the parts the stages reach through it: the sprite and scene-object pools, and the
	/// battle's systems that Battle installs with set_A.
	/// </summary>
	public class AC : GameHook
	{
		protected SortedList<int, SortedList<int, LinkedList<L>>> sprites = new SortedList<int, SortedList<int, LinkedList<L>>>();

		public readonly AC.Parts A;

		public AC()
		{
			this.A = new AC.Parts(this);
		}

		public AC.Parts get_A()
		{
			return this.A;
		}

		/// <summary>
		/// The sprite factory under the names PurchasePanel calls it by.
		/// </summary>
		public AC.Parts Renderer
		{
			get { return this.A; }
		}

		public void set_A(GC a)
		{
			this.A.Buildings = a;
		}

		public void set_A(KC a)
		{
			this.A.Warriors = a;
		}

		public void set_A(HC a)
		{
			this.A.Scene = a;
		}

		public void set_A(O a)
		{
			this.A.Popups = a;
		}

		public void set_A(SB a)
		{
			this.A.Spells = a;
		}

		/// <summary>
		/// Registers a sprite that became visible. Its Node keeps its place for B.
		/// </summary>
		public void Add(L sprite)
		{
			SortedList<int, LinkedList<L>> byOrder;
			if (!this.sprites.TryGetValue(sprite.Layer, out byOrder))
			{
				byOrder = new SortedList<int, LinkedList<L>>();
				this.sprites.Add(sprite.Layer, byOrder);
			}
			LinkedList<L> list;
			if (!byOrder.TryGetValue(sprite.Order, out list))
			{
				list = new LinkedList<L>();
				byOrder.Add(sprite.Order, list);
			}
			sprite.Node = list.AddLast(sprite);
		}

		/// <summary>
		/// Unregisters a sprite that became hidden. L changes Layer and Order only while it is
		/// unregistered, so its bucket is found by them.
		/// </summary>
		public void B(L sprite)
		{
			SortedList<int, LinkedList<L>> byOrder = this.sprites[sprite.Layer];
			LinkedList<L> list = byOrder[sprite.Order];
			list.Remove(sprite.Node);
			sprite.Node = null;
			if (list.Count == 0)
			{
				byOrder.Remove(sprite.Order);
				if (byOrder.Count == 0)
				{
					this.sprites.Remove(sprite.Layer);
				}
			}
		}

		/// <summary>
		/// The visible sprites in drawing order.
		/// </summary>
		public IEnumerable<L> Sprites()
		{
			foreach (SortedList<int, LinkedList<L>> byOrder in this.sprites.Values)
			{
				foreach (LinkedList<L> list in byOrder.Values)
				{
					foreach (L sprite in list)
					{
						yield return sprite;
					}
				}
			}
		}

		/// <summary>
		/// A taken sprite, before it is known which kind: converting it to TB, TextLabel or NB takes one
		/// from that kind's pool (the obfuscated build had one A() per kind).
		/// </summary>
		public struct Take
		{
			private AC.Parts parts;

			public Take(AC.Parts parts)
			{
				this.parts = parts;
			}

			public static implicit operator TB(AC.Take a)
			{
				return a.parts.Icons.Take();
			}

			public static implicit operator TextLabel(AC.Take a)
			{
				return a.parts.Lines.Take();
			}

			public static implicit operator NB(AC.Take a)
			{
				return a.parts.Effects.Take();
			}
		}

		/// <summary>
		/// What the stages reach through AC.A: the pools, and the battle's systems, to which the
		/// battle queries go (buildings to GC, warriors to KC, popups to O).
		/// </summary>
		public sealed class Parts
		{
			private AC context;

			public IconPool Icons;

			public TextLinePool Lines;

			public EffectPool Effects;

			/// <summary>
			/// Scene-object pools by prefab name (an instance keeps its prefab's name).
			/// </summary>
			private Dictionary<string, SceneObjectPool> scenePools = new Dictionary<string, SceneObjectPool>();

			/// <summary>
			/// The objects the warriors' targeting sees, with their nodes kept on them.
			/// </summary>
			private LinkedList<Z> targets = new LinkedList<Z>();

			public GC Buildings;

			public KC Warriors;

			public HC Scene;

			public O Popups;

			public SB Spells;

			/// <summary>
			/// The global alpha that HUDs, floating texts and item fields are drawn with (1 is
			/// opaque), and a flag the spell preview sets while it shows.
			/// </summary>
			public float D = 1f;

			private bool flag;

			public Parts(AC context)
			{
				this.context = context;
				this.Icons = new IconPool(context, 0);
				this.Lines = new TextLinePool(context, 0);
				this.Effects = new EffectPool(context, 0);
			}

			public AC.Take A()
			{
				return new AC.Take(this);
			}

			public TB CreateSprite()
			{
				return this.Icons.Take();
			}

			public TextLabel CreateLabel()
			{
				return this.Lines.Take();
			}

			public void A(TB a)
			{
				this.Icons.Release(a);
			}

			public void A(TextLabel a)
			{
				this.Lines.Release(a);
			}

			public void A(NB a)
			{
				this.Effects.Release(a);
			}

			/// <summary>
			/// Creates the pool of a prefab's scene objects.
			/// </summary>
			public void A(GameObject prefab, int capacity)
			{
				this.scenePools[prefab.name] = new SceneObjectPool(this.context, prefab, capacity);
			}

			public SceneObject A(GameObject prefab)
			{
				return this.scenePools[prefab.name].Take();
			}

			public void A(SceneObject a)
			{
				this.scenePools[a.get_A().name].Release(a);
			}

			/// <summary>
			/// Takes a fallen warrior's soul off the field: no other warrior keeps it as a target.
			/// </summary>
			public void A(OJ a)
			{
				foreach (YB warrior in this.Warriors.Warriors)
				{
					if (warrior.B != null && warrior.B != a)
					{
						warrior.B.F(a.Source);
					}
				}
			}

			/// <summary>
			/// Fills every scene-object pool, and the popups' pool.
			/// </summary>
			public void B()
			{
				foreach (SceneObjectPool pool in this.scenePools.Values)
				{
					pool.Prewarm();
				}
				if (this.Popups != null)
				{
					this.Popups.B();
				}
			}

			/// <summary>
			/// Advances the popups by a step.
			/// </summary>
			public void A(float a)
			{
				if (this.Popups != null)
				{
					this.Popups.A(a);
				}
			}

			public N cgz()
			{
				return this.Popups.cgz();
			}

			public void A(N a)
			{
				this.Popups.A(a);
			}

			/// <summary>
			/// The objects the targeting sees (the battle input picks among them).
			/// </summary>
			public IEnumerator<Z> GetEnumerator()
			{
				return this.targets.GetEnumerator();
			}

			public LinkedListNode<Z> AddLast(Z a)
			{
				return this.targets.AddLast(a);
			}

			public void Remove(LinkedListNode<Z> a)
			{
				this.targets.Remove(a);
			}

			public LinkedList<YB> get_A()
			{
				return this.Warriors.Warriors;
			}

			public int cgw(EWarrior a)
			{
				return this.Warriors.GetWarriors(a).Count;
			}

			public W chj(ELevelObj a)
			{
				return this.Buildings.chj(a);
			}

			public LinkedList<W> A(ELevelObj a)
			{
				return this.Buildings.A(a);
			}

			public LinkedList<W> A(ESide a)
			{
				return this.Buildings.A(a);
			}

			public W A(Vector2 position, ESide side)
			{
				return this.Buildings.A(position, side);
			}

			public W A(ELevelObj a, ESide b)
			{
				return this.Buildings.A(a, b);
			}

			public W B(ELevelObj a, ESide b)
			{
				return this.Buildings.B(a, b);
			}

			public bool B(ESide a)
			{
				return this.Buildings.B(a);
			}

			public bool C(ESide a)
			{
				return this.Buildings.C(a);
			}

			public bool chl(ESide a)
			{
				return this.Buildings.chl(a);
			}

			public bool get_B()
			{
				return this.flag;
			}

			public void set_B(bool a)
			{
				this.flag = a;
			}

			public float get_D()
			{
				return this.D;
			}

			/// <summary>
			/// Screen position of a world point (world y is the engine's z), y counted down from
			/// the top like the sprites'; none when the point is behind the camera or there is no
			/// camera.
			/// </summary>
			public Vector3? B(Vector3 position)
			{
				Camera camera = Camera.main;
				if (camera == null)
				{
					return null;
				}
				Vector3 screen = camera.WorldToScreenPoint(new Vector3(position.x, position.z, position.y));
				if (screen.z <= 0f)
				{
					return null;
				}
				return new Vector3(screen.x, Stage.ScreenHeight - screen.y, screen.z);
			}
		}
	}

	/// <summary>
	/// The calls named A on AC, beside its field A: registering a sprite that became visible
	/// (L calls Manager.A), and the visible sprites in drawing order (the atlas renderer).
	/// </summary>
	public static class ACCalls
	{
		public static void A(this AC context, L sprite)
		{
			context.Add(sprite);
		}

		public static IEnumerable<L> A(this AC context)
		{
			return context.Sprites();
		}
	}
}
