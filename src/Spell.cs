/*
 * Applies and removes the effects of one spell on one owner. The constructor reads the duration
 * for the spell type from the battle's item manager. A applies the start effect picked by the
 * type's offset from an EW.A base, and B undoes it. A(float) and clq drive the timer that decides
 * despawn. VI calls A on registration, A(float) and then clq on each update, and B when a spell
 * expires or is cleared.
 */
using UnityEngine;
using A;
using static A.TS.SS.VP.LP;

public partial class Spell
{
	protected SB effects;
	protected US timer;
	protected float duration;
	protected ESpell kind;
	/// <summary>
	/// The warrior's soul the spell is on.
	/// </summary>
	protected OJ bed;

	public Spell(SB host, OJ owner, ESpell spell)
	{
		timer = new US();
		effects = host;
		bed = owner;
		duration = ((MJ)owner).Battle.ItemManager.A(spell);
		kind = spell;
	}

	/// <summary>
	/// 	Gets the spell.
	/// </summary>
	/// <value>
	/// 	The spell.
	/// </value>
	[global::System.Runtime.CompilerServices.SpecialName]
	public ESpell get_A()
	{
		return kind;
	}

	public void A()
	{
		ESpell type = kind;
		switch ((int)type - global::A.EW.A(37505))
		{
			case 1:
				bed.get_D().set_H(global::A.EW.A(37509) != 0);
				bed.cmj();
				((MJ)bed).Battle.God.A(bed.get_D());
				break;
			case 0:
				bed.set_I(global::A.EW.cgr(37513));
				bed.cmj();
				((MJ)bed).Battle.God.A(bed.get_D());
				break;
			case 2:
				bed.J();
				break;
			case 5:
				bed.J();
				bed.get_D().set_B(effects.get_A().m_texStoneSkin);
				bed.get_D().set_D(global::A.EW.A(37517) != 0);
				break;
			case 4:
				bed.J();
				bed.Forced = global::A.EW.A(37521) != 0;
				bed.T();
				bed.get_D().set_G(global::A.EW.A(37525) != 0);
				break;
			case 6:
				bed.get_D().set_C(global::A.EW.A(37529) != 0);
				((MJ)bed).Battle.J(bed.get_D());
				break;
		}
		// This runs for every type, including types with no case above, and passes the duration.
		effects.A(bed.get_D(), duration);
	}

	public void B()
	{
		ESpell type = kind;
		switch ((int)type - global::A.EW.A(37533))
		{
			case 0:
				bed.cmj();
				((MJ)bed).Battle.God.A(bed.get_D());
				// The flag is reset only when the owner's query for that spell type returns the
				// given value, not unconditionally, and the same check guards the cases below.
				if (bed.get_C().A((ESpell)global::A.EW.A(37537)) == global::A.EW.cgr(37541))
				{
					bed.get_D().set_H(global::A.EW.A(37545) != 0);
				}
				break;
			case 1:
				bed.J();
				break;
			case 4:
				bed.J();
				if (bed.get_C().A((ESpell)global::A.EW.A(37549)) == global::A.EW.cgr(37553))
				{
					bed.get_D().set_D(global::A.EW.A(37557) != 0);
				}
				break;
			case 3:
				bed.J();
				if (bed.get_C().A((ESpell)global::A.EW.A(37561)) == global::A.EW.cgr(37565))
				{
					// Forced is set only when there is no Home, and T() is called only when the
					// owner is not forced.
					bed.Forced = bed.Home == null;
					if (!bed.Forced)
					{
						bed.T();
					}
					bed.get_D().set_G(global::A.EW.A(37569) != 0);
				}
				break;
			case 5:
				if (bed.get_C().A((ESpell)global::A.EW.A(37573)) == global::A.EW.cgr(37577))
				{
					bed.get_D().set_C(global::A.EW.A(37581) != 0);
				}
				break;
		}
		effects.A(bed.get_D());
	}

	/// <summary>
	/// 	Determines whether this instance is despawned.
	/// </summary>
	/// <returns>
	/// 	true if this instance is despawned; otherwise, false.
	/// </returns>
	public bool clq()
	{
		return timer.B();
	}

	/// <summary>
	/// 	Processes this instance.
	/// </summary>
	/// <param name="delta">
	/// 	Time delta.
	/// </param>
	public void A(float delta)
	{
		// Advances the timer by delta against the duration, and clq reads the result.
		timer.C(delta, duration);
	}
}
