/*
 * On a timer, picks one of the side's buildings by weight and passes it to battle.O, but only
 * while battle.E counts no Castle for the side.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static A.TS;

namespace A {
	public sealed class XC {
		protected Battle battle;
		protected float interval;
		protected ESide side;
		protected US timer = new US();
		protected ELevelObj headquarters = 0;
		protected ELevelObj stronghold = 0;
		
		public void A(Battle battle, ESide side, float difficulty) {
			this.battle = battle;
			this.side = side;
			headquarters = (side == ESide.Order ? ELevelObj.Castle : ELevelObj.MainCamp);
			stronghold = (side == ESide.Order ? ELevelObj.Bastion : ELevelObj.Workshop);
			
			// interval grows from 4 at difficulty 0 to 12 at difficulty 1 and is used as the timer
			// period in A(deltaTime).
			float period = Mathf.Lerp(4f, 12f, difficulty);
			interval = period;
		}
		protected void PickBuilding() {
			float count = 0f;
			battle.E(ELevelObj.Castle, side, ref count);
			if (count == 0f) {
				float totalWeight = 0f;
				List<Candidate> candidates = new List<Candidate>();
				AC.Parts world = battle.Game.World.get_A();
				
				foreach (W building in world.A(side)) {
					// Skips untyped buildings, the headquarters, buildings with no positive get_C,
					// buildings not in the Building state, and buildings whose two get_B lists
					// hold anything.
					if (building.ObjectType == 0
						|| building.ObjectType == headquarters
						|| building.get_C() <= 0f
						|| building.get_B().State != (XT)ELevelObj.Building
						|| building.get_B().State != (XT)ELevelObj.Building
						|| building.get_B().get_D().get_A().Count + building.get_B().get_C().get_A().Count != 0)
						continue;
					float threshold = 15f;
					float ratio = building.get_C() / building.get_D();
					// Buildings other than the stronghold qualify only up to a ratio of 15; their
					// weight falls from 30 at ratio 0 to 15 at ratio 15, e.g. 24 at ratio 6. The
					// stronghold always weighs 30.
					if (!(building.ObjectType != stronghold && ratio > threshold))
					{
						Candidate candidate = new Candidate();
						candidate.building = building;
						candidate.weight = (building.ObjectType != stronghold
							? 30f - ratio / threshold * 15f
							: 30f);
						candidates.Add(candidate);
						totalWeight += candidate.weight;
					}
				}
				if (totalWeight <= 0f)
					return;
				totalWeight *= VJ.get_A();
				foreach (Candidate candidate in candidates) {
					totalWeight -= candidate.weight;
					// The first candidate that brings the scaled total to 0 or below is chosen.
					if (totalWeight <= 0f) {
						battle.O(candidate.building);
						break;
					}
				}
			}
		}
		public void A(float deltaTime) {
			if (!timer.cnd(deltaTime, interval))
				return;
			PickBuilding();
		}
		protected sealed class Candidate {
			public W building;
			public float weight;
		}
	}
}
