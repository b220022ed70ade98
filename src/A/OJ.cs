using UnityEngine;

namespace A
{
	/// <summary>
	/// The soul of a warrior (YB.B): what it is doing (State), whom it goes for (Target), the
	/// building it belongs to (Home), its spells (get_C) and the multipliers its data carries.
	/// D(target), S() and N() send it at a target, R() leaves it idle, T() picks the nearest enemy
	/// again; A(step) moves it, fights and, once its health is gone, reports its death to the
	/// battle and hands it to the spawner (SG.C) for removal. H, I and K are its heal at home, the
	/// amount it carries and its move speed.
	/// </summary>
	public sealed class OJ : MJ
	{
		/// <summary>
		/// A idle, B on its way home, C seeking a level object, D fighting a building (3), E
		/// fighting a warrior (4). Busy and Parry are named only by the spawner, which leaves
		/// warriors in them out of the yield count; they are numbered after.
		/// </summary>
		public enum V
		{
			A,
			B,
			C,
			D,
			E,
			Busy,
			Parry,
		}

		protected YB warrior;
		protected VI spells;
		protected V state;
		protected Z target;
		protected W home;
		protected bool forced;
		protected bool healthy;
		protected bool dead;
		protected Vector3 laneBase;
		protected float laneOffset;
		protected US attackTimer = new US(0f);
		protected float animation;

		/// <summary>
		/// Heal at home, carried amount and move speed.
		/// </summary>
		public float H;
		public float I;
		public float K;

		public float ScaleMult = 100f;
		public float HealthMult;
		public float DamageMult = 1f;

		public OJ(Game game, Battle battle, YB warrior, SG god)
		{
			this.Game = game;
			this.Battle = battle;
			this.Owner = god;
			this.Source = warrior;
			this.warrior = warrior;
			this.spells = new VI(this);
		}

		public V State
		{
			get { return this.state; }
			set { this.state = value; }
		}

		public Z Target
		{
			get { return this.target; }
			set { this.target = value; }
		}

		/// <summary>
		/// The building the warrior belongs to and goes back to; null for one that only fights.
		/// </summary>
		public W Home
		{
			get { return this.home; }
			set { this.home = value; }
		}

		/// <summary>
		/// Set for a warrior that fights to the end instead of going home.
		/// </summary>
		public bool Forced
		{
			get { return this.forced; }
			set { this.forced = value; }
		}

		/// <summary>
		/// Set once the warrior's health is full.
		/// </summary>
		public bool Healthy
		{
			get { return this.healthy; }
			set { this.healthy = value; }
		}

		/// <summary>
		/// The spells on the warrior.
		/// </summary>
		public new VI get_C()
		{
			return this.spells;
		}

		/// <summary>
		/// The warrior this soul drives.
		/// </summary>
		public YB get_D()
		{
			return this.warrior;
		}

		public void set_I(float a)
		{
			this.I = a;
		}

		/// <summary>
		/// Puts the warrior back at a place with the given health, idle.
		/// </summary>
		public override void B(Vector3 position, float value)
		{
			((M)this.warrior).Position = position;
			((Z)this.warrior).C = value;
			this.target = null;
			this.state = V.A;
		}

		/// <summary>
		/// The base of the lane the warrior was sent along and its offset from it.
		/// </summary>
		public void C(Vector3 a, float b)
		{
			this.laneBase = a;
			this.laneOffset = b;
		}

		/// <summary>
		/// Moves the warrior by an offset.
		/// </summary>
		public void C(Vector3 a)
		{
			((M)this.warrior).Position = ((M)this.warrior).Position + a;
		}

		/// <summary>
		/// Casts a spell on the warrior; the spells manage its time.
		/// </summary>
		public void C(ESpell a)
		{
			this.spells.A(new Spell(this.Battle.Game.World.A.Spells, this, a));
		}

		public void D(Z a)
		{
			this.target = a;
		}

		/// <summary>
		/// The corpse is taken off the field: the warrior no longer acts.
		/// </summary>
		public void E()
		{
			this.target = null;
			this.home = null;
			this.state = V.A;
		}

		/// <summary>
		/// Forgets an object that left the field.
		/// </summary>
		public void F(Z a)
		{
			if (this.target == a)
			{
				this.target = null;
			}
			if (this.home == a)
			{
				this.home = null;
			}
		}

		/// <summary>
		/// Sends the warrior to a level object.
		/// </summary>
		public void G(Z a)
		{
			this.target = a;
			this.state = V.C;
		}

		/// <summary>
		/// Takes the warrior's move speed from its type and notes whether its health is full.
		/// </summary>
		public void J()
		{
			this.K = this.Battle.ItemManager.B(this.warrior.Warrior);
			this.healthy = ((Z)this.warrior).C >= ((Z)this.warrior).D;
		}

		/// <summary>
		/// Refreshes the move speed after a spell changed it.
		/// </summary>
		public void cmj()
		{
			this.K = this.Battle.ItemManager.B(this.warrior.Warrior);
		}

		/// <summary>
		/// Turns the warrior to its target.
		/// </summary>
		public void N()
		{
			if (this.target != null)
			{
				((M)this.warrior).E = TS.WJ.B(((M)this.warrior).Position, ((M)this.target).Position);
			}
		}

		/// <summary>
		/// Starts the warrior's animation over.
		/// </summary>
		public void P()
		{
			this.animation = 0f;
		}

		/// <summary>
		/// Runs the warrior's animation.
		/// </summary>
		public void P(float a)
		{
			this.animation += a;
		}

		/// <summary>
		/// Clears what the warrior is doing before it goes back to the pool.
		/// </summary>
		public void Q()
		{
			this.target = null;
			this.home = null;
			this.state = V.A;
			this.dead = false;
			this.attackTimer.set_A(0f);
		}

		/// <summary>
		/// Leaves the warrior idle.
		/// </summary>
		public void R()
		{
			this.target = null;
			this.state = V.A;
		}

		/// <summary>
		/// Starts on the target: a building or a warrior to fight, or idle without one.
		/// </summary>
		public void S()
		{
			if (this.target == null)
			{
				this.state = V.A;
			}
			else if (this.state != V.C)
			{
				this.state = this.target is W ? V.D : V.E;
			}
		}

		/// <summary>
		/// Picks the nearest enemy again; without one a warrior with a home goes back to it and
		/// any other stays idle.
		/// </summary>
		public void T()
		{
			Z next = this.Battle.E(((M)this.warrior).Position, ((Z)this.warrior).B, this.home, true);
			if (next != null)
			{
				this.D(next);
				this.S();
				this.N();
			}
			else if (this.home != null && !this.forced)
			{
				this.target = this.home;
				this.state = V.B;
			}
			else
			{
				this.R();
			}
		}

		/// <summary>
		/// True once the warrior's health is gone.
		/// </summary>
		public bool cmk()
		{
			return ((Z)this.warrior).C <= 0f;
		}

		public override void A(float deltaTime)
		{
			if (this.dead)
			{
				return;
			}
			if (this.cmk())
			{
				// Reported once: the battle counts the kill and clears the targets, and the
				// spawner removes the warrior; as Busy it is neither counted as a yield nor given
				// back to its home.
				this.dead = true;
				this.home = null;
				this.state = V.Busy;
				this.Battle.L(this.warrior);
				this.Owner.C(this.warrior);
				return;
			}
			this.spells.A(deltaTime);
			if (this.target != null && ((Z)this.target).C <= 0f && this.state != V.B)
			{
				this.target = null;
				this.T();
			}
			if (this.target == null || this.state == V.A)
			{
				return;
			}
			Vector3 position = ((M)this.warrior).Position;
			Vector3 goal = ((M)this.target).Position;
			Vector3 offset = goal - position;
			offset.z = 0f;
			float reach = this.warrior.Radius + this.target.Radius;
			if (offset.magnitude > reach)
			{
				float step = Mathf.Min(this.K * deltaTime, offset.magnitude - reach);
				((M)this.warrior).Position = position + offset.normalized * step;
				return;
			}
			if (this.state == V.B || this.state == V.C)
			{
				// At home (or at the level object sought): the spawner takes the warrior back
				// into its home's list.
				this.Owner.C(this.warrior);
				return;
			}
			// One blow of DamageMult per second.
			if (this.attackTimer.cnd(deltaTime, 1f))
			{
				((Z)this.target).C = Mathf.Max(0f, ((Z)this.target).C - this.DamageMult);
				if (((Z)this.target).C <= 0f && this.target is W)
				{
					this.Owner.C((W)this.target);
				}
			}
		}
	}
}
