/*
 * Reports the state of one mission for the current battle by reading the battle's statistics, time
 * and world. A(int) takes a mission from the player's list for the current map and side. clf
 * compares the value that belongs to that mission's kind with the mission's stored value or a
 * fixed EW value, and returns a TH member. clg is the time test that clf uses for DestroyFast. A()
 * turns the last difficulty into one of the FM counts.
 */
namespace A
{
	using System.Collections.Generic;
	using static TS.SS;
	using static TS.SS.QS;
	using static TS.SS.VP;
	
	public sealed class UH
	{
		public enum TH
		{
			A,
			
			B,
			
			C,
			
			D
		}
		
		/// <summary>
		/// All reads go through this battle: its Game for side, map, difficulty and world, its
		/// BattleStatistics counters and its BattleTime.
		/// </summary>
		protected Battle battle;
		
		public UH(Battle a)
		{
			this.battle = a;
		}
		
		public QH A(int a)
		{
			SharedState state = this.battle.Game.SharedState;
			int mapNumber = state.MapNumber;
			// Uses the same side test as SH.A(): a Side other than the EW value picks the Chaos
			// lists. a must be a valid index in that list, or the indexer throws.
			List<QH> missions = (int) state.Side != EW.A(34257) ? state.ChaosMissionLists[mapNumber].get_A() : state.OrderMissionLists[mapNumber].get_A();
			return missions[a];
		}
		
		public int A()
		{
			// Difficulties without a case keep this EW default; Unfair and Impossible share FM.E.
			int count = EW.A(34261);
			switch (this.battle.Game.SharedState.LastDifficulty)
			{
			case EDifficulty.Easy:
				count = FM.C;
				break;
			case EDifficulty.Hard:
				count = FM.D;
				break;
			case EDifficulty.Unfair:
			case EDifficulty.Impossible:
				count = FM.E;
				break;
			}
			return count;
		}
		
		public bool clg()
		{
			// The BattleTime value plus an EW offset is compared with FM.B. The 1-or-0 result is
			// then compared with an EW value, so the method returns true only when that
			// comparison's outcome matches the value.
			bool result = (this.battle.BattleTime.get_A() + EW.A(34265) > FM.B ? 1 : 0) == EW.A(34269);
			return result;
		}
		
		public UH.TH clf(int a)
		{
			QH mission = this.A(a);
			// Each case compares one counter, the world state or the battle time with
			// mission.get_A() or an EW value, and returns one of two TH values (three for
			// DestroyFast). Most cases test counter < target, so reaching the target exactly takes
			// the second branch. For example, with a target of 5 a counter of 4 returns the first
			// value, and a counter of 5 or 6 returns the second.
			switch ((EMission)mission.get_A())
			{
			case EMission.DestroyAllBuildings:
			{
				// Asks the world about the opposing side from ItemManager.A, not the player's side.
				ESide enemySide = ItemManager.A(this.battle.Game.SharedState.Side);
				UH.TH result;
				if (this.battle.Game.World.get_A().B(enemySide))
				{
					result = (UH.TH) EW.A(34273);
					return result;
				}
				result = (UH.TH) EW.A(34277);
				return result;
			}
			case EMission.LevelUpWarriors:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.A < mission.get_A())
				{
					result = (UH.TH) EW.A(34285);
					return result;
				}
				result = (UH.TH) EW.A(34281);
				return result;
			}
			case EMission.BuyMercenaries:
			{
				UH.TH result;
				// The Buy cases read U, V and W for mercenaries, knights and paladins, and Z, AB
				// and BB for goblins, orcs and mutants. The WinWithout cases and BuyLessWarriors
				// read the same fields.
				if (this.battle.BattleStatistics.U < mission.get_A())
				{
					result = (UH.TH) EW.A(34293);
					return result;
				}
				result = (UH.TH) EW.A(34289);
				return result;
			}
			case EMission.BuyKnights:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.V < mission.get_A())
				{
					result = (UH.TH) EW.A(34301);
					return result;
				}
				result = (UH.TH) EW.A(34297);
				return result;
			}
			case EMission.BuyPaladins:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.W < mission.get_A())
				{
					result = (UH.TH) EW.A(34309);
					return result;
				}
				result = (UH.TH) EW.A(34305);
				return result;
			}
			case EMission.BuyGoblins:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.Z < mission.get_A())
				{
					result = (UH.TH) EW.A(34317);
					return result;
				}
				result = (UH.TH) EW.A(34313);
				return result;
			}
			case EMission.BuyOrcs:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.AB < mission.get_A())
				{
					result = (UH.TH) EW.A(34325);
					return result;
				}
				result = (UH.TH) EW.A(34321);
				return result;
			}
			case EMission.BuyMutants:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.BB < mission.get_A())
				{
					result = (UH.TH) EW.A(34333);
					return result;
				}
				result = (UH.TH) EW.A(34329);
				return result;
			}
			case EMission.BuildCottages:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.FB < mission.get_A())
				{
					result = (UH.TH) EW.A(34341);
					return result;
				}
				result = (UH.TH) EW.A(34337);
				return result;
			}
			case EMission.BuildTemples:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.GB < mission.get_A())
				{
					result = (UH.TH) EW.A(34349);
					return result;
				}
				result = (UH.TH) EW.A(34345);
				return result;
			}
			case EMission.BuildGuardTowers:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.HB < mission.get_A())
				{
					result = (UH.TH) EW.A(34357);
					return result;
				}
				result = (UH.TH) EW.A(34353);
				return result;
			}
			case EMission.BuildSlaughterhouses:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.JB < mission.get_A())
				{
					result = (UH.TH) EW.A(34365);
					return result;
				}
				result = (UH.TH) EW.A(34361);
				return result;
			}
			case EMission.BuildSlaveCages:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.KB < mission.get_A())
				{
					result = (UH.TH) EW.A(34373);
					return result;
				}
				result = (UH.TH) EW.A(34369);
				return result;
			}
			case EMission.BuildScoutTowers:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.LB < mission.get_A())
				{
					result = (UH.TH) EW.A(34381);
					return result;
				}
				result = (UH.TH) EW.A(34377);
				return result;
			}
			case EMission.DestroyLessBuildings:
			{
				UH.TH result;
				// Limit cases invert the test: a counter above the stored value returns the first
				// value, while a counter equal to it, such as 5 against a limit of 5, still takes
				// the second. BuildLessBuildings and BuyLessWarriors follow the same shape.
				if (this.battle.BattleStatistics.B > mission.get_A())
				{
					result = (UH.TH) EW.A(34389);
					return result;
				}
				result = (UH.TH) EW.A(34385);
				return result;
			}
			case EMission.LevelUpCottages:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.E < mission.get_A())
				{
					result = (UH.TH) EW.A(34397);
					return result;
				}
				result = (UH.TH) EW.A(34393);
				return result;
			}
			case EMission.LevelUpTemples:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.F < mission.get_A())
				{
					result = (UH.TH) EW.A(34405);
					return result;
				}
				result = (UH.TH) EW.A(34401);
				return result;
			}
			case EMission.LevelUpTowers:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.G < mission.get_A())
				{
					result = (UH.TH) EW.A(34413);
					return result;
				}
				result = (UH.TH) EW.A(34409);
				return result;
			}
			case EMission.LevelUpSlaughterhouses:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.H < mission.get_A())
				{
					result = (UH.TH) EW.A(34421);
					return result;
				}
				result = (UH.TH) EW.A(34417);
				return result;
			}
			case EMission.LevelUpSlaveCages:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.I < mission.get_A())
				{
					result = (UH.TH) EW.A(34429);
					return result;
				}
				result = (UH.TH) EW.A(34425);
				return result;
			}
			case EMission.UseSpells:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.NB < mission.get_A())
				{
					result = (UH.TH) EW.A(34437);
					return result;
				}
				result = (UH.TH) EW.A(34433);
				return result;
			}
			case EMission.UseEnchants:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.OB < mission.get_A())
				{
					result = (UH.TH) EW.A(34445);
					return result;
				}
				result = (UH.TH) EW.A(34441);
				return result;
			}
			case EMission.LevelUpVillage:
			{
				UH.TH result;
				// Unlike DestroyAllBuildings, this case asks C about the player's own side.
				if (this.battle.Game.World.get_A().C(this.battle.Game.SharedState.Side))
				{
					result = (UH.TH) EW.A(34449);
					return result;
				}
				result = (UH.TH) EW.A(34453);
				return result;
			}
			case EMission.DontLoseBuildings:
			{
				UH.TH result;
				// This case and the WinWithout cases need the counter to be exactly 0; any nonzero
				// count, even 1, takes the other branch.
				if (this.battle.BattleStatistics.D == 0)
				{
					result = (UH.TH) EW.A(34457);
					return result;
				}
				result = (UH.TH) EW.A(34461);
				return result;
			}
			case EMission.WinWithoutMercenaries:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.U == 0)
				{
					result = (UH.TH) EW.A(34465);
					return result;
				}
				result = (UH.TH) EW.A(34469);
				return result;
			}
			case EMission.WinWithoutKnights:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.V == 0)
				{
					result = (UH.TH) EW.A(34473);
					return result;
				}
				result = (UH.TH) EW.A(34477);
				return result;
			}
			case EMission.WinWithoutPaladins:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.W == 0)
				{
					result = (UH.TH) EW.A(34481);
					return result;
				}
				result = (UH.TH) EW.A(34485);
				return result;
			}
			case EMission.WinWithoutGoblins:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.Z == 0)
				{
					result = (UH.TH) EW.A(34489);
					return result;
				}
				result = (UH.TH) EW.A(34493);
				return result;
			}
			case EMission.WinWithoutOrcs:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.AB == 0)
				{
					result = (UH.TH) EW.A(34497);
					return result;
				}
				result = (UH.TH) EW.A(34501);
				return result;
			}
			case EMission.WinWithoutMutants:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.BB == 0)
				{
					result = (UH.TH) EW.A(34505);
					return result;
				}
				result = (UH.TH) EW.A(34509);
				return result;
			}
			case EMission.BuyLessWarriors:
			{
				int bought = EW.A(34513);
				// The side compared with the EW value decides which three purchase counters are
				// summed. For example, counts of 2, 3 and 1 give 6, which is above a stored value
				// of 5 and takes the first branch.
				if ((int) this.battle.Game.SharedState.Side == EW.A(34517))
				{
					bought = this.battle.BattleStatistics.U + this.battle.BattleStatistics.V + this.battle.BattleStatistics.W;
				}
				else
				{
					bought = this.battle.BattleStatistics.Z + this.battle.BattleStatistics.AB + this.battle.BattleStatistics.BB;
				}
				UH.TH result;
				if (bought > mission.get_A())
				{
					result = (UH.TH) EW.A(34525);
					return result;
				}
				result = (UH.TH) EW.A(34521);
				return result;
			}
			case EMission.BuildLessBuildings:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.K > mission.get_A())
				{
					result = (UH.TH) EW.A(34533);
					return result;
				}
				result = (UH.TH) EW.A(34529);
				return result;
			}
			case EMission.WinInOneDay:
			{
				UH.TH result;
				// Uses a fixed EW threshold on the battle time instead of the mission's stored
				// value.
				if (this.battle.BattleTime.get_A() > EW.A(34537))
				{
					result = (UH.TH) EW.A(34545);
					return result;
				}
				result = (UH.TH) EW.A(34541);
				return result;
			}
			case EMission.WinFast:
			{
				UH.TH result;
				// The EW offset is added to the time before comparing with the mission's value,
				// the same shape of test that clg makes against FM.B.
				if (this.battle.BattleTime.get_A() + EW.A(34549) > mission.get_A())
				{
					result = (UH.TH) EW.A(34557);
					return result;
				}
				result = (UH.TH) EW.A(34553);
				return result;
			}
			case EMission.KillWithSlaveCages:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.N < mission.get_A())
				{
					result = (UH.TH) EW.A(34565);
					return result;
				}
				result = (UH.TH) EW.A(34561);
				return result;
			}
			case EMission.DestroyFast:
			{
				UH.TH result;
				// Reaching the stored value wins first, even when clg would also return true; only
				// below the target does clg's time test choose between the other two results.
				if (this.battle.BattleStatistics.C >= mission.get_A())
				{
					result = (UH.TH) EW.A(34569);
					return result;
				}
				if (this.clg())
				{
					result = (UH.TH) EW.A(34573);
					return result;
				}
				result = (UH.TH) EW.A(34577);
				return result;
			}
			case EMission.LevelUpCastle:
			{
				UH.TH result;
				// The castle and main camp cases compare with fixed EW values, not with the
				// mission's value.
				if (this.battle.BattleStatistics.DB > EW.A(34581))
				{
					result = (UH.TH) EW.A(34585);
					return result;
				}
				result = (UH.TH) EW.A(34589);
				return result;
			}
			case EMission.LevelUpMainCamp:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.EB > EW.A(34593))
				{
					result = (UH.TH) EW.A(34597);
					return result;
				}
				result = (UH.TH) EW.A(34601);
				return result;
			}
			case EMission.LevelUpBuildings:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.J < mission.get_A())
				{
					result = (UH.TH) EW.A(34609);
					return result;
				}
				result = (UH.TH) EW.A(34605);
				return result;
			}
			case EMission.KillEnemies:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.M < mission.get_A())
				{
					result = (UH.TH) EW.A(34617);
					return result;
				}
				result = (UH.TH) EW.A(34613);
				return result;
			}
			case EMission.RepairBuildings:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.PB < mission.get_A())
				{
					result = (UH.TH) EW.A(34625);
					return result;
				}
				result = (UH.TH) EW.A(34621);
				return result;
			}
			case EMission.DontBuyWarriors:
			{
				UH.TH result;
				// Reads CB, a different field from the six purchase counters that BuyLessWarriors
				// sums.
				if (this.battle.BattleStatistics.CB == 0)
				{
					result = (UH.TH) EW.A(34629);
					return result;
				}
				result = (UH.TH) EW.A(34633);
				return result;
			}
			case EMission.DestroyWithTowers:
			{
				UH.TH result;
				if (this.battle.BattleStatistics.QB < mission.get_A())
				{
					result = (UH.TH) EW.A(34641);
					return result;
				}
				result = (UH.TH) EW.A(34637);
				return result;
			}
			default:
				// Mission kinds without a case get this value without any statistics being read.
				return (UH.TH) EW.A(34645);
			}
		}
	}
}
