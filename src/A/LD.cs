/*
 * Builds three layered TB images whose textures come from the battle's GUI picture table, chosen
 * by the player's side and the battle's current day time. The constructor takes all three from the
 * factory and sets their first textures. A can then be called to refresh the two day-time
 * textures, move all three to one position and set values driven by battle-time progress.
 */
using UnityEngine;

namespace A
{
    public sealed class LD
	{
		protected Battle	battle;
		protected TB	primary,	secondary,	overlay;

		public LD(AC	factory,	Battle	battleState)
		{
			// This must be assigned first, because the texture lookups below read battle.
			battle =	battleState;

			primary =	factory.A.A();
			primary.set_B(this.GetPrimaryTexture(battle.BattleTime));
			primary.D();
			primary.set_C(EW.A(6737));

			secondary =	factory.A.A();
			secondary.set_B(this.GetSecondaryTexture(battle.BattleTime));
			secondary.D();
			secondary.set_C(EW.A(6741));

			this.overlay =	factory.A.A();
			this.overlay.set_B(((int)battle.Game.SharedState.Side != EW.A(6745)) ? battle.m_texAllGUIPics[EW.A(6753)] : battle.m_texAllGUIPics[EW.A(6749)]);
			this.overlay.D();
			this.overlay.set_C(EW.A(6757));
		}
		
		protected FastTexture GetPrimaryTexture(HG	time)
		{
			EDayTime		dayTime =	time.A;
			// At or below the progress threshold, dayTime is shifted by a constant, except one
			// value that maps to a fixed constant instead.
			dayTime =	(EDayTime)((time.A.A > EW.cgr(6641)) ? ((int)dayTime) : 
				(((int)dayTime != EW.A(6645)) ? 
				((int)dayTime - EW.A(6653)) : (EW.A(6649))));
			return	this.GetTexture(dayTime);
		}
		protected FastTexture GetSecondaryTexture(HG	time)
		{
			EDayTime		dayTime =	time.A;
			dayTime = (EDayTime)(
				(time.A.A > EW.cgr(6657)) ?
				(((int)dayTime != EW.A(6661)) ? 
				((int)dayTime + EW.A(6669)) : (EW.A(6665))) :
				(int)dayTime);
			return	this.GetTexture(dayTime);
		}

		protected FastTexture GetTexture(EDayTime	dayTime)
		{
			ESide		side =	battle.Game.SharedState.Side;
			// The side selects one of two base indices, and dayTime then offsets within that
			// block.
			int		index = (((int)side != EW.A(6673)) ?
                EW.A(6681) :
                EW.A(6677)) + (int)dayTime;
			FastTexture		texture =	battle.m_texAllGUIPics[index];
			return	texture;
		}

		public void A(Vector2	position)
		{
			primary.set_B(this.GetPrimaryTexture(battle.BattleTime));
			primary.C();
			secondary.set_B(this.GetSecondaryTexture(battle.BattleTime));
			secondary.C();
			((L)primary).set_B(position);
			((L)secondary).set_B(position);
			((L)this.overlay).set_B(position);

			float		progress = battle.BattleTime.A.A;
			bool		isLate =	progress >	EW.cgr(6705);
			if(isLate) {
				primary.set_F(EW.cgr(6709));
				secondary.set_F(EW.cgr(6713));
			}else{
				primary.set_F(EW.cgr(6717));
				secondary.set_F(EW.cgr(6721));
			}
			// Both layers get this same scale, so they stay matched in size.
			float		scale =	(battle.BattleTime.cji().get_A() +	EW.cgr(6725)) * EW.cgr(6729) * EW.cgr(6733);
			primary.set_E(scale);
			secondary.set_E(scale);
		}
	}
}
