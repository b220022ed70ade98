/*
 * Reads battle totals for each side from the world and writes them to a numbered text log. The
 * constructor picks a file name not yet used under game/scripts/logs/. A() starts that file with a
 * header line, and A(string[]) appends lines by rewriting the whole file. The remaining methods
 * sum or count the warriors and structures of one side.
 */
using System.IO;
using UnityEngine;
using static A.TS.SS.VP.LP;

namespace A
{
	public sealed class WI
	{
		protected string logPath;
		protected Battle battle;

		public WI(Battle battle, string name)
		{
			this.battle = battle;
			logPath = "game/scripts/logs/";
			Directory.CreateDirectory(logPath);
			logPath += name;
			int index = EW.A(37985);
			logPath = logPath + index;
			// The name plus the index is tried, raising the index until no such .txt exists. Each
			// step strips as many characters as the old index had, so going from 9 to 10 swaps one
			// digit for two.
			while (File.Exists(logPath + ".txt"))
			{
				string previous = index.ToString();
				index += EW.A(37989);
				logPath = logPath.Remove(logPath.Length - previous.Length);
				logPath = logPath + index;
			}
			logPath += ".txt";
		}

		public float A(ESide side)
		{
			int total = EW.A(37913);
			foreach (YB unit in battle.Game.World.get_A().Warriors.GetWarriors(side))
			{
				// Each value is cut to int before it is added, so fractions are dropped per unit,
				// and 2.7 plus 3.6 gives 5, not 6.
				total += (int)((Z)unit).get_C();
			}
			// The structure kind depends on the side, and a missing structure adds nothing.
			W structure = battle.Game.World.get_A().chj((ELevelObj)((int)side != EW.A(37917) ? EW.A(37925) : EW.A(37921)));
			if (structure != null)
			{
				foreach (EJ entry in structure.get_B().get_C().get_A())
				{
					total += (int)entry.MaxHealth;
				}
			}
			return total;
		}

		public int cls(ESide side)
		{
			int count = EW.A(37929);
			foreach (YB unit in battle.Game.World.get_A().Warriors.GetWarriors(side))
			{
				if (((Z)unit).get_C() > EW.cgr(37933))
				{
					count += EW.A(37937);
				}
			}
			W structure = battle.Game.World.get_A().chj((ELevelObj)((int)side != EW.A(37941) ? EW.A(37949) : EW.A(37945)));
			if (structure != null)
			{
				foreach (EJ entry in structure.get_B().get_C().get_A())
				{
					if (entry.Health > EW.cgr(37953))
					{
						count += EW.A(37957);
					}
				}
			}
			return count;
		}

		public float B(ESide side)
		{
			int total = EW.A(37961);
			foreach (W structure in battle.Game.World.get_A().A(side))
			{
				if ((int)structure.ObjectType != 0)
				{
					total += (int)((Z)structure).get_C();
				}
			}
			return total;
		}

		public int clt(ESide side)
		{
			int count = EW.A(37965);
			foreach (W structure in battle.Game.World.get_A().A((ELevelObj)EW.A(37969)))
			{
				if (((Z)structure).get_B() == side)
				{
					count += EW.A(37973);
				}
			}
			// The result is the side's structure count minus the structures of kind EW.A(37969)
			// that belong to the side.
			return battle.Game.World.get_A().A(side).Count - count;
		}

		public void A()
		{
			// CreateText truncates, so this wipes any earlier log at the same path.
			StreamWriter writer = File.CreateText(logPath);
			((TextWriter)writer).WriteLine("_____BATTLE_LOG_START_____");
			writer.Close();
		}

		public void A(string[] lines)
		{
			// The old content must be read before CreateText truncates the file. Each call ends
			// with the final \n plus WriteLine's own line break, so batches are separated by an
			// empty line.
			string content = !File.Exists(logPath) ? string.Empty : ReadLog();
			StreamWriter writer = File.CreateText(logPath);
			foreach (string line in lines)
			{
				content = content + line + "\n";
			}
			((TextWriter)writer).WriteLine(content);
			writer.Close();
		}

		protected string ReadLog()
		{
			string content = string.Empty;
			StreamReader reader = File.OpenText(logPath);
			content += reader.ReadToEnd();
			reader.Close();
			return content;
		}
	}
}
