/*
 * Keeps the warriors spawned in a battle, with counts per side and per warrior type, a size scale
 * per side taken from level objects, and a particle for each warrior in a ParticleSystem found in
 * the scene. A(Vector3, EJ, OJ) creates a warrior, raises both counts and adds it to the list. cgy
 * moves one ready warrior per owner from that list into engagedWarriors, and B(W) takes it back
 * out, restores its health, reports it to battle.God and lowers the counts. A(float) updates every
 * listed warrior and rewrites all particles each frame. Spawning and updating stop once A() finds
 * no particle system.
 */
using System;
using System.Collections.Generic;

using static A.TS;
using static A.TS.SS;
using static A.TS.SS.VP.TO;
using UnityEngine;

namespace A
{
	public sealed class J
	{
		private Battle battle;
		private ParticleSystem particleEffect;
		private List<H> warriors = new List<H>();
		/// <summary>
		/// Holds the warriors that cgy took out of the list, keyed by owner; cgy checks ContainsKey
		/// first, so an owner never gets a second entry.
		/// </summary>
		private Dictionary<W, H> engagedWarriors = new Dictionary<W, H>(EW.A(888));
		private Dictionary<ESide, int> sideCounts = new Dictionary<ESide, int>(EW.A(892));
		private Dictionary<EWarrior, int> warriorCounts = new Dictionary<EWarrior, int>(EW.A(896));
		private Dictionary<ESide, float> sideScales = new Dictionary<ESide, float>();

		public J(Battle battle)
		{
			this.battle = battle;
			GameObject gameObject = GameObject.Find(DW.A(5413));
			this.particleEffect = gameObject.GetComponent<ParticleSystem>();
			gameObject.transform.position = Vector3.zero;
			// Side scales are set before any spawn, and A(Vector3, EJ, OJ) falls back to the base
			// scale for a side without one. A level with no such object leaves that side without an entry.
			this.A((ELevelObj)EW.A(900));
			this.A((ELevelObj)EW.A(904));
			this.sideCounts.Add((ESide)EW.A(908), EW.A(912));
			this.sideCounts.Add((ESide)EW.A(916), EW.A(920));
			this.warriorCounts.Add((EWarrior)EW.A(924), EW.A(928));
			this.warriorCounts.Add((EWarrior)EW.A(932), EW.A(936));
			this.warriorCounts.Add((EWarrior)EW.A(940), EW.A(944));
			this.warriorCounts.Add((EWarrior)EW.A(948), EW.A(952));
			this.warriorCounts.Add((EWarrior)EW.A(956), EW.A(960));
			this.warriorCounts.Add((EWarrior)EW.A(964), EW.A(968));
		}

		public int A(ESide side)
		{
			// Only sides added in the constructor have entries; any other side makes the indexer
			// throw KeyNotFoundException.
			return this.sideCounts[side];
		}

		public Vector3 A(EWarrior warrior)
		{
			// Scans the whole list and keeps the last match, so with several warriors of one type
			// the position comes from the latest one; with none it returns Vector3.zero.
			H found = null;
			foreach (H h in this.warriors)
			{
				if (h.get_A().Warrior == warrior)
				{
					found = h;
				}
			}
			if (found != null)
			{
				return found.Position;
			}
			return Vector3.zero;
		}

		/// <summary>
		/// Same scan as A(EWarrior): the last matching warrior, or null.
		/// </summary>
		public H cgv(EWarrior warrior)
		{
			H found = null;
			foreach (H h in this.warriors)
			{
				if (h.get_A().Warrior == warrior)
				{
					found = h;
				}
			}
			if (found != null)
			{
				return found;
			}
			return null;
		}

		public int cgw(EWarrior warrior)
		{
			// This one warrior value returns a fixed number without a lookup; any other value not
			// added in the constructor throws KeyNotFoundException.
			if ((int)warrior == EW.A(692))
			{
				return EW.A(696);
			}
			return this.warriorCounts[warrior];
		}

		public void A(OJ target)
		{
			foreach (H h in this.warriors)
			{
				h.A(target);
			}
		}

		/// <summary>
		/// Drops the owner's engaged warrior and every listed warrior of that owner without
		/// touching the counts; only B lowers them.
		/// </summary>
		public void A(W owner)
		{
			if (this.engagedWarriors.ContainsKey(owner))
			{
				this.engagedWarriors.Remove(owner);
			}
			this.warriors.RemoveAll(h => h.get_A().Owner == owner);
		}

		public EJ cgx(W owner)
		{
			if (this.engagedWarriors.ContainsKey(owner))
			{
				H h = this.engagedWarriors[owner];
				return h.get_A();
			}
			return null;
		}

		public bool cgy(W owner)
		{
			if (this.engagedWarriors.ContainsKey(owner))
			{
				return EW.A(700) != 0;
			}
			foreach (H h in this.warriors)
			{
				// Takes the first warrior that is ready (cgu) and owned by this owner. Removing it
				// inside the foreach is fine because the method returns before the enumerator
				// moves on.
				if (h.cgu() && h.get_A().Owner == owner)
				{
					h.A();
					this.engagedWarriors.Add(owner, h);
					this.warriors.Remove(h);
					return EW.A(704) != 0;
				}
			}
			return EW.A(708) != 0;
		}

		private void DecreaseCounts(H warrior)
		{
			switch (warrior.get_A().Warrior)
			{
			case EWarrior.Mercenary:
				this.sideCounts[(ESide)EW.A(712)] -= EW.A(716);
				break;
			case EWarrior.Knight:
				this.sideCounts[(ESide)EW.A(720)] -= EW.A(724);
				break;
			case EWarrior.Paladin:
				this.sideCounts[(ESide)EW.A(728)] -= EW.A(732);
				break;
			case EWarrior.Goblin:
				this.sideCounts[(ESide)EW.A(736)] -= EW.A(740);
				break;
			case EWarrior.Orc:
				this.sideCounts[(ESide)EW.A(744)] -= EW.A(748);
				break;
			case EWarrior.Mutant:
				this.sideCounts[(ESide)EW.A(752)] -= EW.A(756);
				break;
			}
			this.warriorCounts[warrior.get_A().Warrior] -= EW.A(760);
		}

		public void B(W owner)
		{
			// The owner must already be engaged, or the indexer throws.
			H h = this.engagedWarriors[owner];
			this.engagedWarriors.Remove(owner);
			ESide side = ItemManager.ckc(h.get_A().Warrior);
			// Health is restored before the unit goes to God.A.
			h.get_A().Health = h.get_A().MaxHealth;
			bool flag = this.battle.coq(side);
			this.battle.God.A(h.get_A().Owner, h.get_A(), flag);
			// cjq runs only for owned units.
			if (h.get_A().Owner != null)
			{
				this.battle.God.cjq(h.get_A().Warrior);
			}
			this.DecreaseCounts(h);
		}

		public bool A()
		{
			return this.particleEffect == null;
		}

		public void A(ELevelObj levelObj)
		{
			// With no object of this kind the side gets no scale entry, and spawns for it use 1.
			if (this.battle.Game.World.get_A().A(levelObj).Count == 0)
			{
				return;
			}
			ESide side = ItemManager.cjz(levelObj);
			int level = ((MJ)this.battle.Game.World.get_A().A(levelObj).First.Value.get_B()).get_E();
			// The scale is TN.B raised to (level − offset). At level offset + 2 it is TN.B
			// squared, and at offset − 1 it is 1/TN.B.
			float value = Mathf.Pow(TN.B, (float)(level - EW.A(764)));
			this.sideScales[side] = value;
			// Warriors that already exist on this side are rescaled as well, not only later
			// spawns.
			foreach (H h in this.warriors)
			{
				EWarrior warrior = h.get_A().Warrior;
				ESide side2 = ItemManager.ckc(warrior);
				if (side2 == side)
				{
					h.C(value);
				}
			}
		}

		private bool CanSpawn(EJ unit)
		{
			// Unowned units pass or fail by a fixed flag; owned units need their Z value from
			// get_C() above a threshold.
			return unit.Owner == null ? EW.A(772) != 0 : ((Z)unit.Owner).get_C() > EW.cgr(768);
		}

		public H A(Vector3 position, EJ unit, OJ target)
		{
			if (this.A() || !this.CanSpawn(unit))
			{
				return null;
			}
			H h = new H();
			Vector3 value = new Vector3(position.x, position.y, position.z);
			ESide side = ItemManager.ckc(unit.Warrior);
			float scale;
			if (!this.sideScales.TryGetValue(side, out scale))
			{
				scale = 1f;
			}
			h.A(value, unit, target, this.battle.ItemManager, scale);
			switch (unit.Warrior)
			{
			case EWarrior.Mercenary:
				this.sideCounts[(ESide)EW.A(776)] += EW.A(780);
				break;
			case EWarrior.Knight:
				this.sideCounts[(ESide)EW.A(784)] += EW.A(788);
				break;
			case EWarrior.Paladin:
				this.sideCounts[(ESide)EW.A(792)] += EW.A(796);
				break;
			case EWarrior.Goblin:
				this.sideCounts[(ESide)EW.A(800)] += EW.A(804);
				break;
			case EWarrior.Orc:
				this.sideCounts[(ESide)EW.A(808)] += EW.A(812);
				break;
			case EWarrior.Mutant:
				this.sideCounts[(ESide)EW.A(816)] += EW.A(820);
				break;
			}
			this.warriorCounts[unit.Warrior] += EW.A(824);
			this.warriors.Add(h);
			return h;
		}

		public void A(float deltaTime)
		{
			if (this.A())
			{
				return;
			}
			List<LJ> list = new List<LJ>();
			foreach (H h in this.warriors)
			{
				h.A(deltaTime, list);
			}
			// LJ objects gathered by the warriors are handled only after the update loop over the
			// list has finished.
			foreach (LJ j in list)
			{
				j.D(EW.A(828) != 0);
			}
			// The world's get_B flag picks how much WJ.A shifts both side colours.
			float amount = (!this.battle.Game.World.get_A().get_B()) ? EW.cgr(836) : EW.cgr(832);
			Color32 start = WJ.A(new Color32((byte)EW.A(840), (byte)EW.A(844), (byte)EW.A(848), (byte)EW.A(852)), amount);
			Color32 color = WJ.A(new Color32((byte)EW.A(856), (byte)EW.A(860), (byte)EW.A(864), (byte)EW.A(868)), amount);
			// Sized to the current count, so each frame gives exactly one particle per listed
			// warrior.
			ParticleSystem.Particle[] array = new ParticleSystem.Particle[this.warriors.Count];
			int num = EW.A(872);
			foreach (H h2 in this.warriors)
			{
				// y and z are swapped, the same mapping M.Position uses for its transform.
				array[num].position = new Vector3(h2.Position.x, h2.Position.z, h2.Position.y);
				array[num].lifetime = EW.cgr(876);
				ESide side2 = ItemManager.ckc(h2.get_A().Warrior);
				// One side gets the start colour; every other side gets color.
				array[num].color = ((int)side2 != EW.A(880)) ? color : start;
				array[num].size = h2.Intensity;
				num += EW.A(884);
			}
			// SetParticles replaces whatever particles the system held before.
			this.particleEffect.SetParticles(array, this.warriors.Count);
		}
	}
}
