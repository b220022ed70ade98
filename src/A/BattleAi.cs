/*
 * Runs one side's computer opponent in a battle. A looks at the field once per reaction delay. It
 * reads the behaviour set through set_A, then moves a four-state machine using queries over the
 * battle's world and God counters: enemy units over the line, base health, damaged buildings, and
 * own strength against the enemy's. Assigning State reports to the battle through E only on a real
 * change and only for the two values the setter tests. BeginAttack stores own strength in the
 * side's God entry and chooses the wait the cooldown timer runs against.
 */
using System;
using UnityEngine;
using A;

namespace A
{
	public sealed class BattleAi
	{
		public enum AiState {
			Idle,
			Preparing,
			Attacking,
			Defending
		}

		//=====================================
		protected AiState m_state = AiState.Idle;

		protected Battle m_battle = null;
		protected ESide m_side;
		protected AiOrder m_order = AiOrder.Idle;

		protected US m_actionTimer = new US();
		protected float m_reactionDelay = EW.cgr(6573);
		protected float m_waitTime = EW.cgr(6577);

		protected enum AiOrder {
			Idle,
			Attack,
			Defend,
			Gather,
			Retreat,
			Wait
		}

		//=====================================
		protected US m_cooldownTimer = new US();
		protected AIBehaviour m_behaviour;

		//=====================================
		public BattleAi(Battle battle, ESide side, float difficulty)
		{
			m_battle = battle;
			m_side = side;
			// Mathf.Lerp clamps difficulty to the range 0 to 1, so a value outside it gives one of
			// the two end delays.
			m_reactionDelay = Mathf.Lerp(EW.cgr(6581), EW.cgr(6585), difficulty);
		}

		/// <summary>
		/// Sets what the opponent does; the tutorial switches it through its steps.
		/// </summary>
		public void set_A(AIBehaviour behaviour)
		{
			// Peace, Defence and Welcome make A return before the state machine runs, while
			// FakeAttack bypasses the CanAct and strength checks and calls BeginAttack without the
			// estimate.
			m_behaviour = behaviour;
		}

		public AiState State {
			get
			{
				return m_state;
			}
			set
			{
				// Assigning the current value does nothing, so the battle is told once per
				// transition and not on every step.
				if (m_state != value)
				{
					m_state = value;
					if ((int)m_state == EW.A(6197))
					{
						m_battle.E(m_side, EW.A(6209) != 0);
					}
					else if ((int)m_state == EW.A(6201))
					{
						m_battle.E(m_side, EW.A(6205) != 0);
					}
				}
			}
		}


		//=====================================
		protected int GetWarriorCount(bool countAll)
		{
			int count = EW.A(6213);
			if ((int)m_side == EW.A(6217)) {
				count += m_battle.God.A((EWarrior)EW.A(6221));
				count += m_battle.God.A((EWarrior)EW.A(6225));
				count += m_battle.God.A((EWarrior)EW.A(6229));
			} else {
				count += m_battle.God.A((EWarrior)EW.A(6233));
				count += m_battle.God.A((EWarrior)EW.A(6237));
				count += m_battle.God.A((EWarrior)EW.A(6241));
			}

			return count;
		}

		protected bool HasUnitPastLine(ESide side)
		{
			var units = m_battle.Game.World.A.Warriors.GetWarriors(side);
			foreach (var unit in units) {
				// Only units whose C exceeds the threshold count. The x test is greater-than for
				// the side matched by EW.A and less-than for the other side. The first unit that
				// passes both tests returns at once.
				if (unit.C > EW.cgr(6245)) {
					bool condition = (int)side == EW.A(6249) ? ((M)unit).B.x > EW.cgr(6253) : ((M)unit).B.x < EW.cgr(6257);
					if (condition) {
						return EW.A(6261) != 0;
					}
				}
			}

			return EW.A(6265) != 0;
		}

		protected bool HasActiveUnits()
		{
			var units = m_battle.Game.World.A.Warriors.GetWarriors(m_side);
			foreach (var unit in units) {
				if (unit.C > EW.cgr(6269)) {
					return EW.A(6273) != 0;
				}
			}
			return EW.A(6277) != 0;
		}

		protected bool HasDamagedBuilding()
		{
			// Only buildings of the two object kinds tested below are checked. Within them, a
			// single item that is under the health ratio and has HealAtHome above its threshold
			// settles the answer.
			foreach (var building in m_battle.Game.World.A.A(m_side)) {
				ELevelObj kind = building.ObjectType;
				if ((int)kind != EW.A(6281) && (int)kind != EW.A(6285))
				{
					continue;
				}
				foreach (var item in building.B.get_C().get_A()) {
					float ratio = item.Health / item.MaxHealth;
					if (ratio < EW.cgr(6289) && item.HealAtHome > EW.cgr(6293))
					{
						return EW.A(6297) != 0;
					}
				}
			}
			return EW.A(6301) != 0;
		}

		protected bool IsBaseHealthy()
		{
			// The side picks which base kind is looked up through chj. When no such building
			// exists, the fallback flag is returned and no ratio is computed.
			ELevelObj kind = (ELevelObj)((int)m_side != EW.A(6305) ? EW.A(6313) : EW.A(6309));

			var building = m_battle.Game.World.A.chj(kind);
			if (building != null) {
				float ratio = building.C / building.D;
				return (ratio <= EW.cgr(6317) ? 0 : 1) == EW.A(6321);
			}

			return EW.A(6325) != 0;
		}

		protected int GetWarriorReserve()
		{
			int count = EW.A(6329);

			if ((int)m_side == EW.A(6333)) {
				count += m_battle.God.B((EWarrior)EW.A(6337));
				count += m_battle.God.B((EWarrior)EW.A(6341));
				count += m_battle.God.B((EWarrior)EW.A(6345));
			} else {
				count += m_battle.God.B((EWarrior)EW.A(6349));
				count += m_battle.God.B((EWarrior)EW.A(6353));
				count += m_battle.God.B((EWarrior)EW.A(6357));
			}

			return count;
		}

		protected float GetOwnStrength()
		{
			float strength = EW.cgr(6361);

			foreach (var unit in m_battle.Game.World.A.Warriors.GetWarriors(m_side)) {
				strength += unit.C;
			}

			if ((int)m_side == EW.A(6365)) {
				foreach (var building in m_battle.Game.World.A.A((ELevelObj)EW.A(6369))) {
					foreach (var item in building.B.get_C().get_A()) {
						strength += item.Health;
					}
					foreach (var item in building.B.get_D().get_A()) {
						strength += item.Health;
					}
				}
			}

			return strength;
		}

		protected float GetEnemyStrength()
		{
			float strength = EW.cgr(6373);
			// Enemy strength sums C over whatever the world returns for the side ItemManager.A maps to.
			ESide enemy = ItemManager.A(m_side);
			foreach (var building in m_battle.Game.World.A.A(enemy)) {
				strength += building.C;
			}

			return strength;
		}

		protected bool IsOnCooldown()
		{
			return (m_cooldownTimer.B() ? 1 : 0) == EW.A(6377);
		}

		protected bool CanAct()
		{
			// The side picks the day time it acts in. While on cooldown the result is the EW.A
			// flag; otherwise it is whether the battle's current time equals that day time.
			EDayTime time = (EDayTime)((int)m_side != EW.A(6381) ? EW.A(6389) : EW.A(6385));
			bool result = (IsOnCooldown() ? EW.A(6393) : (m_battle.BattleTime.A == time ? 1 : 0)) != 0;

			return result;
		}

		protected bool IsStronger()
		{
			float own = GetOwnStrength();
			float enemy = GetEnemyStrength();
			return enemy < own;
		}

		protected void BeginAttack(bool estimate)
		{
			// The battle is told and the God entry is filled before the wait is chosen. The new
			// wait then takes effect through the cooldown timer that A steps on every call.
			m_battle.E(m_side, EW.A(6529) != 0);
			m_order = (AiOrder)EW.A(6533);
			m_battle.God.A(m_side).B = GetOwnStrength();
			m_battle.God.A(m_side).A = EW.cgr(6537);
			if (estimate)
			{
				// With estimate set, the wait is chosen in tiers by warrior count: fixed waits for
				// the two lower tiers and a random one above them. Random.Range with floats may
				// return either bound.
				int count = GetWarriorCount(EW.A(6541) != 0);
				if (count <= EW.A(6545))
				{
					m_waitTime = EW.cgr(6549);
				}
				else if (count <= EW.A(6553))
				{
					m_waitTime = EW.cgr(6557);
				}
				else
				{
					m_waitTime = UnityEngine.Random.Range(EW.cgr(6561), EW.cgr(6565));
				}
			}
			else
			{
				m_waitTime = EW.cgr(6569);
			}
		}

		/// <summary>
		/// Steps the opponent. The wait timer runs every frame; the field is looked at once per
		/// reaction delay. Peace keeps it idle and Defence defending, and Welcome leaves it as it
		/// is. Otherwise a threat to its side makes it defend, and when it may act and is stronger
		/// (or the attack is a fake one) it prepares an attack, which starts once the wait has run
		/// out and ends, restarting the wait, when none of its units is left.
		/// </summary>
		public void A(float deltaTime)
		{
			m_cooldownTimer.C(deltaTime, m_waitTime);
			if (!m_actionTimer.cnd(deltaTime, m_reactionDelay))
			{
				return;
			}
			switch (m_behaviour)
			{
			case AIBehaviour.Peace:
				State = AiState.Idle;
				return;
			case AIBehaviour.Defence:
				State = AiState.Defending;
				return;
			case AIBehaviour.Welcome:
				return;
			}
			switch (m_state)
			{
			case AiState.Preparing:
				if (m_cooldownTimer.B())
				{
					State = AiState.Attacking;
				}
				break;
			case AiState.Attacking:
				if (!HasActiveUnits())
				{
					m_cooldownTimer = new US();
					State = AiState.Idle;
				}
				break;
			default:
				// The threat checks come first, so an enemy unit over the line or an unhealthy
				// base forces Defending even when an attack could start.
				if (HasUnitPastLine(ItemManager.A(m_side)) || !IsBaseHealthy())
				{
					State = AiState.Defending;
				}
				else if (m_behaviour == AIBehaviour.FakeAttack || (CanAct() && IsStronger()))
				{
					// BeginAttack runs before the timer is replaced and State is set, so the new
					// wait and God entries are in place when Preparing begins. The state change
					// may then call the battle's E a second time.
					BeginAttack(m_behaviour != AIBehaviour.FakeAttack);
					m_cooldownTimer = new US();
					State = AiState.Preparing;
				}
				else
				{
					State = HasDamagedBuilding() ? AiState.Defending : AiState.Idle;
				}
				break;
			}
		}
	}
}
