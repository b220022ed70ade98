/*
 * Picks a marketplace item by weight and targets the headquarters of the item's side.
 */
using System.Collections.Generic;
using UnityEngine;
using static A.TS;

namespace A {
	public sealed class VC : YC {
		protected Marketplace marketplace;
		protected float totalWeight;
		
		protected List<WeightedItem> items = new List<WeightedItem>();
		public void B(Battle battle, float difficulty) {
			mu = battle;
			marketplace = battle.BattleGUI.get_A();
			
			float period = Mathf.Lerp(40f, 120f, difficulty) * VJ.B(0.8f, 1.2f);
			
			B(battle, difficulty, period);
		}
		public void B(EMarketplaceItem item, float weight) {
			WeightedItem entry = new WeightedItem();
			entry.item = item;
			entry.weight = weight;
			items.Add(entry);
			// totalWeight keeps the running sum that A draws against.
			totalWeight += weight;
		}
		protected override void A() {
			float pick = VJ.B(0f, totalWeight);
			// The weighted walk subtracts each weight until pick reaches 0 or below; weights 1 and
			// 3 with pick 2 select the second item.
			foreach (WeightedItem entry in items) {
				mp = entry.item;
				pick -= entry.weight;
				if (pick <= 0f)
					break;
			}
			EWarrior warrior = Marketplace.cku(mp);
			ESide side = ItemManager.ckc(warrior);
			// Order items target the Castle and other sides the MainCamp.
			ELevelObj source = (side == ESide.Order
				? ELevelObj.Castle
				: ELevelObj.MainCamp);
			mv = mu.Game.World.get_A().chj(source);
		}
		protected sealed class WeightedItem {
			public EMarketplaceItem item;
			public float weight;
		}
	}
}
