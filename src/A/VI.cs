using System.Collections.Generic;
using static A.TS.SS.QS.ER;
using static A.TS.SS.VP.LP;
using UnityEngine;

namespace A
{
	/// ## Spell management controller
	/// <summary>
	/// 	Spell management controller. Used by <see cref="OJ"/> and <see cref="Spell"/> instances in order to manage cooldowns.
	/// </summary>
	public sealed partial class VI
	{
		protected List<Spell> spells;
		protected float regenerationTimer;
		protected Dictionary<ESpell, int> activeCounts;
		protected OJ bel;

		/// <summary>
		/// 	Initializes a new instance of the <see cref="A.VI"/> class.
		/// </summary>
		/// <param name="owner">
		/// 	The owner of the spells.
		/// </param>
		public VI(OJ owner)
		{
			spells = new List<Spell>();
			activeCounts = new Dictionary<ESpell, int>();
			bel = owner;
			InitializeCounts();
		}

		/// <summary>
		/// 	Initializes active spells count.
		/// </summary>
		protected void InitializeCounts()
		{
			// Every ESpell in this range gets an entry, so the indexer lookups below work for
			// them. A spell outside the range throws KeyNotFoundException.
			for (int index = EW.A(37861); index < EW.A(37873); index += EW.A(37869))
			{
				activeCounts.Add((ESpell)index, EW.A(37865));
			}
		}

		/// <summary>
		/// 	Registers a spell for management.
		/// </summary>
		/// <param name="spell">
		/// 	The spell to register.
		/// </param>
		public void A(Spell spell)
		{
			spells.Add(spell);
			// The count is raised before spell.A() applies the effect, so queries made during A
			// already see this spell.
			activeCounts[spell.get_A()] += EW.A(37877);
			spell.A();
		}

		/// <summary>
		/// 	Value of the spell cooldown by type.
		/// </summary>
		/// <param name="spell">
		/// 	The spell type.
		/// </param>
		/// <returns>
		/// 	Float value of the spell cooldown.
		/// </returns>
		public float A(ESpell spell)
		{
			// At or below the threshold this returns a fixed value. When the item manager gives
			// the compared value, the active count is used as the cooldown instead.
			int count = activeCounts[spell];
			if (count <= EW.A(37881))
			{
				return EW.cgr(37885);
			}
			float cooldown = ((MJ)bel).Battle.ItemManager.C(spell);
			if (cooldown == EW.cgr(37889))
			{
				cooldown = count;
			}
			return cooldown;
		}

		/// <summary>
		/// 	Update cycle, called from the player state logic instance. Progresses active spells and applies accumulated regeneration per time delta.
		/// </summary>
		/// <param name="delta">
		/// 	Time delta.
		/// </param>
		public void A(float delta)
		{
			float regeneration;
			int ticks;
			// With no spells this returns early, so regeneration also happens only while some
			// spell is active.
			if (spells.Count == 0)
			{
				return;
			}
			// The predicate has side effects: each spell is ticked, and expired ones are uncounted
			// and reverted before they are removed.
			spells.RemoveAll(spell =>
			{
				spell.A(delta);
				bool expired = spell.clq();
				if (expired)
				{
					activeCounts[spell.get_A()] -= EW.A(61234);
					spell.B();
				}
				return expired;
			});
			regeneration = A((ESpell)EW.A(37893)) * TS.SS.VP.LP.A * ((Z)bel.get_D()).get_D();
			// Regeneration runs only when it is positive and the unit's get_C is above the
			// threshold.
			if (regeneration > EW.cgr(37897) && ((Z)bel.get_D()).get_C() > EW.cgr(37901))
			{
				regenerationTimer += delta;
				// Only whole periods are applied, and the remainder carries over. With a period of
				// 0.5, a timer of 1.2 gives 2 ticks and leaves 0.2. Healing is capped at get_D.
				ticks = Mathf.FloorToInt(regenerationTimer / TS.SS.VP.LP.A);
				regenerationTimer -= ticks * TS.SS.VP.LP.A;
				((Z)bel.get_D()).set_C(Mathf.Min(((Z)bel.get_D()).get_D(), ((Z)bel.get_D()).get_C() + regeneration * ticks));
			}
		}

		/// <summary>
		/// 	Processes spell despawn.
		/// </summary>
		public void B()
		{
			List<Spell> active = spells;
			// The list is swapped before spells are reverted, so code reached from spell.B() never
			// changes the list being enumerated.
			spells = new List<Spell>();
			foreach (Spell spell in active)
			{
				activeCounts[spell.get_A()] -= EW.A(37905);
				spell.B();
			}
		}

		/// <summary>
		/// 	Despawns a spell by type.
		/// </summary>
		/// <param name="type">
		/// 	The spell type.
		/// </param>
		public void clr(ESpell type)
		{
			List<Spell> active = spells;
			// Spells of other types are copied into the new list. Every matching spell is
			// uncounted and reverted.
			spells = new List<Spell>();
			foreach (Spell spell in active)
			{
				if (spell.get_A() == type)
				{
					activeCounts[spell.get_A()] -= EW.A(37909);
					spell.B();
				}
				else
				{
					spells.Add(spell);
				}
			}
		}
	}
}
