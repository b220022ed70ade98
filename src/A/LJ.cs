using System.Collections.Generic;
using UnityEngine;

namespace A
{
	/// <summary>
	/// The soul of a level object (W.B): its state, the warriors waiting in it (get_C those that do
	/// not count for the end of the battle, get_D those that do), its enchantment, its build
	/// progress (get_F) and its HUD. While its side is spawning it hands the spawner (SG.E) one
	/// waiting warrior per spawn period (its type's SpeedRegen, ItemManager.B); a level object with a
	/// range (ItemManager.G, the range Battle shows for a selected tower) hits the nearest enemy
	/// warrior in range once a period with its type's Energy (ItemManager.A).
	/// </summary>
	public sealed class LJ : MJ
	{
		/// <summary>
		/// Warrior data waiting in a building: A(data) adds, A() takes the first (null when
		/// empty), get_A() is the list.
		/// </summary>
		public sealed class Queue
		{
			protected List<EJ> items = new List<EJ>();

			public List<EJ> get_A()
			{
				return this.items;
			}

			public void A(EJ a)
			{
				this.items.Add(a);
			}

			public EJ A()
			{
				if (this.items.Count == 0)
				{
					return null;
				}
				EJ first = this.items[0];
				this.items.RemoveAt(0);
				return first;
			}
		}

		protected W building;
		protected XT state;
		protected Queue waiting = new Queue();
		protected Queue counted = new Queue();
		protected EEnchantment enchantment = EEnchantment.Unknown;
		protected Z target;
		protected BattleHud hud;
		protected US phase = new US(0f);
		protected US progress = new US(1f);
		protected US spawnTimer = new US(0f);
		protected US fireTimer = new US(0f);
		protected US enchantTimer = new US(1f);
		protected float buildTime;
		protected float animation;

		public LJ(Game game, Battle battle, W building, SG god)
		{
			this.Game = game;
			this.Battle = battle;
			this.Owner = god;
			this.Source = building;
			this.building = building;
			this.hud = new BattleHud(battle, game.World, building);
		}

		public XT State
		{
			get { return this.state; }
			set { this.state = value; }
		}

		public EEnchantment Enchantment
		{
			get { return this.enchantment; }
			set { this.enchantment = value; }
		}

		/// <summary>
		/// What a tower fires at.
		/// </summary>
		public Z Target
		{
			get { return this.target; }
			set { this.target = value; }
		}

		public BattleHud Hud
		{
			get { return this.hud; }
		}

		public float BuildTime
		{
			get { return this.buildTime; }
			set { this.buildTime = value; }
		}

		public Queue get_C()
		{
			return this.waiting;
		}

		public Queue get_D()
		{
			return this.counted;
		}

		public void set_D(float a)
		{
			this.buildTime = a;
		}

		/// <summary>
		/// A random phase, so that level objects of one type do not animate in step.
		/// </summary>
		public US get_E()
		{
			return this.phase;
		}

		/// <summary>
		/// How much of the enchantment's time has passed, 1 when it is over.
		/// </summary>
		public US get_G()
		{
			return this.enchantTimer;
		}

		/// <summary>
		/// Build progress, 1 when done.
		/// </summary>
		public US get_F()
		{
			return this.progress;
		}

		/// <summary>
		/// Puts the level object at a place with the given health.
		/// </summary>
		public override void B(Vector3 position, float value)
		{
			((M)this.building).Position = position;
			((Z)this.building).C = value;
		}

		/// <summary>
		/// Clears the soul before the level object is used again.
		/// </summary>
		public void C()
		{
			this.state = XT.Chaos;
			this.waiting.get_A().Clear();
			this.counted.get_A().Clear();
			this.enchantment = EEnchantment.Unknown;
			this.enchantTimer.set_A(1f);
			this.target = null;
			this.spawnTimer.set_A(0f);
			this.fireTimer.set_A(0f);
		}

		/// <summary>
		/// Whether the enchantment can be put on it: a living, built level object.
		/// </summary>
		public bool C(EEnchantment a)
		{
			return ((Z)this.building).C > 0f && (int)this.building.ObjectType != 0;
		}

		/// <summary>
		/// An upgrade of one of the player's buildings is done.
		/// </summary>
		public void D()
		{
			AudioClip sound = ((Z)this.building).B == ESide.Chaos ? this.Battle.m_sndChaosBuildingComplete : this.Battle.m_sndOrderBuildingComplete;
			this.Battle.Game.SoundPlayer.PlayOneShot(sound);
		}

		/// <summary>
		/// A unit carried to the level object has arrived (J): its captive marker shows (true) or
		/// goes (false).
		/// </summary>
		public void D(bool shown)
		{
			if (shown)
			{
				this.hud.MarkerPanel.ckl();
			}
			else
			{
				this.hud.MarkerPanel.B();
			}
		}

		/// <summary>
		/// Forgets a level object that left the field.
		/// </summary>
		public void D(W a)
		{
			if (this.target == a)
			{
				this.target = null;
			}
		}

		/// <summary>
		/// Takes the full health of the level object's type.
		/// </summary>
		public void E(W a)
		{
			((Z)a).D = this.Battle.ItemManager.C(a.ObjectType);
		}

		/// <summary>
		/// The level object is destroyed: it stops and its HUD goes.
		/// </summary>
		public void E()
		{
			this.state = XT.Chaos;
			this.target = null;
			this.I();
		}

		/// <summary>
		/// Puts an enchantment on it for the enchantment's time (ItemManager.A) and shows its icon; a
		/// repair brings its health back to full.
		/// </summary>
		public void E(EEnchantment a)
		{
			this.enchantment = a;
			this.enchantTimer.set_A(0f);
			this.hud.StatusPanel.ckj();
			if (a == EEnchantment.Repair || a == EEnchantment.PatchUp)
			{
				((Z)this.building).C = ((Z)this.building).D;
			}
		}

		/// <summary>
		/// The level object is built: it starts working.
		/// </summary>
		public void F()
		{
			this.state = XT.Order;
			this.spawnTimer.set_A(0f);
		}

		/// <summary>
		/// Runs its animation and its HUD.
		/// </summary>
		public void F(float a)
		{
			this.animation += a;
			this.hud.Update(a);
		}

		/// <summary>
		/// The level object is sold: it stops spawning and firing.
		/// </summary>
		public void G()
		{
			this.state = XT.Chaos;
			this.target = null;
		}

		/// <summary>
		/// Its HUD's sell button goes.
		/// </summary>
		public void I()
		{
			this.hud.SellButton.Hide();
		}

		/// <summary>
		/// Its side starts spawning: the spawn period starts over.
		/// </summary>
		public void P()
		{
			this.spawnTimer.set_A(0f);
		}

		public override void A(float deltaTime)
		{
			if (((Z)this.building).C <= 0f || this.state != XT.Order)
			{
				return;
			}
			ESide side = ((Z)this.building).B;
			ELevelObj type = this.building.ObjectType;
			if (!this.enchantTimer.B())
			{
				float duration = this.Battle.ItemManager.A(this.enchantment);
				if (duration > 0f)
				{
					this.enchantTimer.C(deltaTime, duration);
				}
				else
				{
					this.enchantTimer.set_A(1f);
				}
				if (this.enchantTimer.B())
				{
					this.enchantment = EEnchantment.Unknown;
					this.hud.StatusPanel.B();
				}
			}
			// One waiting warrior per spawn period while the side spawns.
			float period = this.Battle.ItemManager.B(type);
			if (this.Battle.coq(side) && this.counted.get_A().Count > 0 && period > 0f && this.spawnTimer.cnd(deltaTime, period))
			{
				this.Owner.E(this.building);
			}
			// A tower (a type with a range) fires at the nearest enemy warrior in range.
			float range = this.Battle.ItemManager.G(type);
			if (range <= 0f)
			{
				return;
			}
			KC warriors = this.Battle.Game.World.A.Warriors;
			Z nearest = warriors == null ? null : warriors.FindClosest((Vector2)((M)this.building).Position, ItemManager.A(side));
			if (nearest == null || (((M)nearest).Position - ((M)this.building).Position).magnitude > range + nearest.Radius)
			{
				this.target = null;
				return;
			}
			this.target = nearest;
			if (period > 0f && this.fireTimer.cnd(deltaTime, period))
			{
				((Z)nearest).C = Mathf.Max(0f, ((Z)nearest).C - this.Battle.ItemManager.A(type));
			}
		}
	}
}
