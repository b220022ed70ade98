/*
 * Each A call tries the CD rules in order and stops at the first rule that passes its check and
 * leaves mp nonzero.
 */
using System.Collections.Generic;
using UnityEngine;
using static A.TS;

namespace A {
	public sealed class TC : YC {
		protected List<CD> rules = new List<CD>();
		public void B(Battle battle, float difficulty) {
			mu = battle;
			// Mathf.Lerp clamps t: difficulty 0 or 1 gives 37.9, and 0.5 gives 40.
			float period = Mathf.Lerp(30f, 40f, 1f-(0.3f-difficulty)*(0.7f-difficulty)) * VJ.B(0.8f, 1.2f);
			
			B(battle, difficulty, period);
		}
		public void B(CD rule) {
			rules.Add(rule);
		}
		protected override void A() {
			foreach (CD rule in rules) {
				if (!rule.A())
					continue;
				rule.A(ref mp, ref mv);
				if (mp != 0)
					break;
			}
		}
	}
}
