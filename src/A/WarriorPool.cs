/*
 * Keeps a list of WarriorEntry objects together with a count per EWarrior type, which Add and
 * TakeAt keep in step, and hands entries out in random order.
 */
using System;
using System.Collections.Generic;

namespace A {
	public sealed class WarriorPool {
		protected List<WarriorEntry> entries = new List<WarriorEntry>();
		
		protected Dictionary<EWarrior, int> counts = new Dictionary<EWarrior, int>(EW.A(41185));
		
		public WarriorPool() {
			// Filling counts in advance lets CountOf and Add find each key; a type outside this
			// range throws KeyNotFoundException.
			for (int a = EW.A(41189); a < EW.A(41201); a += EW.A(41197)) {
				this.counts[(EWarrior)a] = EW.A(41193);
			}
		}
		
		public List<WarriorEntry> Entries {
			get { return entries; }
		}
		
		public int CountOf(EWarrior a) {
			return counts[a];
		}
		
		public void Add(WarriorEntry a) {
			entries.Add(a);
			this.counts[a.Warrior] = this.counts[a.Warrior] + EW.A(41173);
		}
		
		protected WarriorEntry TakeAt(int a) {
			WarriorEntry entry = entries[a];
			this.counts[entry.Warrior] = this.counts[entry.Warrior] - EW.A(41177);
			entries.RemoveAt(a);
			return entry;
		}
		
		public WarriorEntry TakeRandom() {
			// An empty pool returns null without drawing.
			if (entries.Count == 0) {
				return null;
			}
			// TS.VJ.B must return an index below entries.Count, or TakeAt throws.
			int a = TS.VJ.B(EW.A(41181), entries.Count);
			WarriorEntry result = this.TakeAt(a);
			return result;
		}
	}
}
