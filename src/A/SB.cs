using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// The spell effects on the battle's warriors (AC.Parts.Sound): a Spell registers its warrior
	/// with A(warrior, duration) when it takes effect and unregisters it with A(warrior) when it
	/// ends; get_A is the battle, whose textures the spells use.
	/// </summary>
	public sealed class SB
	{
		protected Battle battle;
		protected Dictionary<YB, int> active = new Dictionary<YB, int>();

		public SB(Battle battle)
		{
			this.battle = battle;
		}

		public Battle get_A()
		{
			return this.battle;
		}

		public void A(YB warrior, float duration)
		{
			int count;
			this.active.TryGetValue(warrior, out count);
			this.active[warrior] = count + 1;
		}

		public void A(YB warrior)
		{
			int count;
			if (this.active.TryGetValue(warrior, out count))
			{
				if (count <= 1)
				{
					this.active.Remove(warrior);
				}
				else
				{
					this.active[warrior] = count - 1;
				}
			}
		}
	}
}
