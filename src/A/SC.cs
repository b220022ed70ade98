/*
 * Chooses an enchantment and a target building by weighted chance, scoring the buildings of one
 * side. B(battle, difficulty) stores the battle and marketplace and passes a difficulty-scaled
 * period to the base B overload, and B(enchantment) registers the enchantments to consider. On
 * each A call, EvaluateEnchantments asks FindEnchantmentTargets for candidates. That method picks
 * a building filter, allowed state categories and weighted scorers for each enchantment and hands
 * them to FindTargets. The entry weights and totalWeight built there drive the weighted walk in A,
 * which writes mp and mv.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static A.TS;

namespace A {
	public sealed class SC : YC {
		protected Marketplace marketplace;
		/// <summary>
		/// Sum of every entry weight from the last EvaluateEnchantments; A draws against it.
		/// </summary>
		protected float totalWeight;
		/// <summary>
		/// Side whose buildings are searched; each B(EEnchantment) call overwrites it, so the last
		/// enchantment added decides it.
		/// </summary>
		protected ESide side;
		protected List<EnchantmentEntry> enchantments = new List<EnchantmentEntry>();
		
		public void B(Battle battle, float difficulty) {
			mu = battle;
			marketplace = battle.BattleGUI.get_A();
			
			// Mathf.Lerp clamps difficulty to 0..1, giving 40 at difficulty 0, 80 at 0.5 and 120
			// at 1, before scaling by VJ.B(0.8f, 1.2f).
			float period = Mathf.Lerp(40f, 120f, difficulty)
				* VJ.B(0.8f, 1.2f);
			
			B(battle, difficulty, period);
		}
		public void B(EEnchantment enchantment) {
			EnchantmentEntry entry = new EnchantmentEntry();
			entry.enchantment = enchantment;
			// Weight stays 0 until EvaluateEnchantments fills it with the entry's summed target
			// scores.
			entry.weight = 0f;
			side = ItemManager.ckf(enchantment);
			enchantments.Add(entry);
		}
		/// <summary>
		/// factors must have at least as many entries as scorers, since both are indexed by the
		/// same i. total is added to, not reset, so the caller decides its starting value.
		/// </summary>
		protected List<QC> FindTargets(TargetFilter filter, List<XT> categories, TargetScorer[] scorers, float[] factors, ref float total) {
			List<QC> targets = new List<QC>();
			AC.Parts world = mu.Game.World.get_A();
			
			foreach (var building in world.A(side)) {
				if (building.get_B().State != (XT)ELevelObj.Building)
					continue;
				// Each filter keeps only its listed ObjectType values; any other building is
				// skipped before scoring.
				switch (filter) {
				case TargetFilter.Barracks:
					if (building.ObjectType != ELevelObj.Barracks
						&& building.ObjectType != ELevelObj.ArcherBarracks
						&& building.ObjectType != ELevelObj.KnightBarracks)
						continue;
					break;
				case TargetFilter.Defences:
					if (building.ObjectType != ELevelObj.Barricade
						&& building.ObjectType != ELevelObj.Watchtower)
						continue;
					break;
				case TargetFilter.Resource:
					if (building.ObjectType != ELevelObj.MiscRes)
						continue;
					break;
				case TargetFilter.Bastion:
					if (building.ObjectType != ELevelObj.Bastion)
						continue;
					break;
				case TargetFilter.Camps:
					if (building.ObjectType != ELevelObj.FighterCamp
						&& building.ObjectType != ELevelObj.ViperCamp)
						continue;
					break;
				case TargetFilter.Workshops:
					if (building.ObjectType != ELevelObj.Foundry
						&& building.ObjectType != ELevelObj.Workshop)
						continue;
					break;
				case TargetFilter.Forges:
					if (building.ObjectType != ELevelObj.Forge)
						continue;
					break;
				}
				if (!categories.Contains(building.get_B().State))
					continue;
				
				// The score is the best scaled scorer result, floored at 0 by the starting value;
				// e.g. results 0.5 and 0.8 with factors 1 and 0.75 give candidates 0.5 and 0.6, so
				// 0.6.
				float score = 0f;
				for (int i = 0; i < scorers.Length; i += 1) {
					float candidate = scorers[i](building) * factors[i];
					score = Mathf.Max(score, candidate);
				}
				
				// Only positive scores become targets, so zero-scoring buildings can never be
				// picked in EvaluateEnchantments.
				if (score > 0f) {
					QC target = new QC();
					target.A = building;
					target.md = score;
					targets.Add(target);
					total = total + score;
				}
			}
			return targets;
		}
		protected float ScoreOccupied(W building) {
			float ratio = building.get_C() / building.get_D();
			// InverseLerp clamps to 0..1: a ratio of 0.25 gives 0.5. With Counter 8, occupancy is
			// 0.5, the product is 0.25 and the squared score is 0.0625.
			float condition = Mathf.InverseLerp(0f, 0.5f, ratio);
			int occupants = building.Counter;
			// Dividing by 16f keeps this a float division; 16 or more occupants count as full.
			float occupancy = Mathf.Clamp01(occupants / 16f);
			float score = condition * occupancy;
			score *= score;
			return score;
		}
		protected float ScoreOccupiedSturdy(W building) {
			float ratio = building.get_C() / building.get_D();
			// The wider 0.1 to 1.2 band needs a higher ratio; 0.65 maps to 0.5.
			float condition = Mathf.InverseLerp(0.1f, 1.2f, ratio);
			int occupants = building.Counter;
			float occupancy = Mathf.Clamp01(occupants / 16f);
			float score = condition * occupancy;
			score *= score;
			return score;
		}
		protected float ScoreIntact(W building) {
			float ratio = building.get_C() / building.get_D();
			// A ratio of 0.625 gives condition 0.5 and score 0.25; ratios at or below 0.25 score
			// 0.
			float condition = Mathf.InverseLerp(0.25f, 1f, ratio);
			float score = condition * condition;
			return score;
		}
		protected float ScoreOccupiedSound(W building) {
			float ratio = building.get_C() / building.get_D();
			// A ratio of 0.45 maps to 0.5; the score is then squared like in ScoreOccupied.
			float condition = Mathf.InverseLerp(0.1f, 0.8f, ratio);
			int occupants = building.Counter;
			float occupancy = Mathf.Clamp01(occupants / 16f);
			float score = condition * occupancy;
			score *= score;
			return score;
		}
		protected float ScoreDefence(W building) {
			float score = 0f;
			// Only occupied barricades and watchtowers score; a ratio of 0.05 gives 0.5, cubed to
			// 0.125, and any ratio of 0.1 or more gives 1.
			if (building.ObjectType == ELevelObj.Barricade || building.ObjectType == ELevelObj.Watchtower) {
				if (building.Counter > 0) {
					float ratio = building.get_C() / building.get_D();
					float condition = Mathf.InverseLerp(0f, 0.1f, ratio);
					score = condition * condition * condition;
				}
			}
			return score;
		}
		protected float ScoreGarrison(W building) {
			float score = 0f;
			// Only Barracks and Bastion score; a ratio of 0.3 gives 0.5, cubed to 0.125, and 0.075
			// after a 0.6 factor.
			if (building.ObjectType == ELevelObj.Barracks || building.ObjectType == ELevelObj.Bastion) {
				float ratio = building.get_C() / building.get_D();
				float condition = Mathf.InverseLerp(0.1f, 0.5f, ratio);
				score = condition * condition * condition;
			}
			return score;
		}
		protected float ScoreIntegrity(W building) {
			float ratio = building.get_C() / building.get_D();
			// Same band as ScoreOccupiedSound but ignores occupants; a ratio of 0.45 gives 0.25.
			float condition = Mathf.InverseLerp(0.1f, 0.8f, ratio);
			float score = condition * condition;
			return score;
		}
		protected List<QC> FindEnchantmentTargets(EEnchantment enchantment, ref float total) {
			// opponentFlag is read once from the opponent side. Most cases search only when it is
			// true (PatchUp also searches when false); otherwise targets stays empty and total is
			// unchanged.
			ESide opponent = ItemManager.A(side);
			bool opponentFlag = mu.Game.World.get_A().chl(opponent);
			List<QC> targets = new List<QC>();
			EEnchantment kind = enchantment;
			switch (kind) {
			case EEnchantment.Armour:
				if (opponentFlag) {
					TargetFilter filter = TargetFilter.Resource;
					List<XT> categories = new List<XT>() {
						(XT)ELevelObj.Castle
					};
					TargetScorer[] scorers = new TargetScorer[] {
						ScoreOccupiedSound,
						this.ScoreDefence,
					};
					float[] factors = new float[] {
						1f,
						0.75f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				}
				break;
			case EEnchantment.Repair:
				// Repair branches on mu.coq(ESide.Order) instead of opponentFlag; both branches
				// share scorers and factors and differ only in the filter.
				if (!mu.coq(ESide.Order)) {
					TargetFilter filter = TargetFilter.Resource;
					List<XT> categories = new List<XT> {
						(XT)ELevelObj.Castle
					};
					TargetScorer[] scorers = new TargetScorer[] {
						this.ScoreIntegrity,
						ScoreGarrison,
					};
					float[] factors = new float[] {
						1f,
						0.6f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				} else {
					TargetFilter filter = TargetFilter.Workshops;
					List<XT> categories = new List<XT> {
						(XT)ELevelObj.Castle
					};
					TargetScorer[] scorers = new TargetScorer[] {
						this.ScoreIntegrity,
						ScoreGarrison,
					};
					float[] factors = new float[] {
						1f,
						0.6f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				}
				break;
			case EEnchantment.Explosives:
				if (opponentFlag) {
					TargetFilter filter = TargetFilter.Camps;
					List<XT> categories = new List<XT> {
						(XT)ELevelObj.Castle
					};
					TargetScorer[] scorers = new TargetScorer[] {
						this.ScoreOccupied,
					};
					float[] factors = new float[] {
						1f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				}
				break;
			case EEnchantment.DoubleEffort:
				if (opponentFlag) {
					TargetFilter filter = TargetFilter.Barracks;
					List<XT> categories = new List<XT> {
						(XT)ELevelObj.CarpenterShop
					};
					TargetScorer[] scorers = new TargetScorer[] {
						this.ScoreOccupied,
					};
					float[] factors = new float[] {
						1f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				} else {
					TargetFilter filter = TargetFilter.Defences;
					List<XT> categories = new List<XT> {
						(XT)ELevelObj.Bastion,
						(XT)ELevelObj.Workshop,
					};
					TargetScorer[] scorers = new TargetScorer[] {
						this.ScoreIntact,
					};
					float[] factors = new float[] {
						1f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				}
				break;
			case EEnchantment.Fear:
				if (opponentFlag) {
					TargetFilter filter = TargetFilter.Resource;
					List<XT> categories = new List<XT> {
						(XT)ELevelObj.Castle
					};
					TargetScorer[] scorers = new TargetScorer[] {
						this.ScoreOccupiedSturdy,
						this.ScoreDefence,
					};
					float[] factors = new float[] {
						1f,
						0.75f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				}
				break;
			case EEnchantment.Overwork:
				if (opponentFlag) {
					TargetFilter filter = TargetFilter.Barracks;
					List<XT> categories = new List<XT> {
						(XT)ELevelObj.CarpenterShop
					};
					TargetScorer[] scorers = new TargetScorer[] {
						this.ScoreOccupied,
					};
					float[] factors = new float[] {
						1f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				} else {
					TargetFilter filter = TargetFilter.Defences;
					List<XT> categories = new List<XT> {
						(XT)ELevelObj.Bastion,
						(XT)ELevelObj.Workshop,
					};
					TargetScorer[] scorers = new TargetScorer[] {
						this.ScoreIntact,
					};
					float[] factors = new float[] {
						1f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				}
				break;
			case EEnchantment.PatchUp:
				if (!opponentFlag) {
					TargetFilter filter = TargetFilter.Resource;
					List<XT> categories = new List<XT> {
						(XT)ELevelObj.Castle
					};
					TargetScorer[] scorers = new TargetScorer[] {
						this.ScoreIntegrity,
						ScoreGarrison,
					};
					float[] factors = new float[] {
						1f,
						0.6f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				} else {
					TargetFilter filter = TargetFilter.Forges;
					List<XT> categories = new List<XT> {
						(XT)ELevelObj.Castle
					};
					TargetScorer[] scorers = new TargetScorer[] {
						ScoreGarrison,
					};
					float[] factors = new float[] {
						0.5f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				}
				break;
			case EEnchantment.Spikes:
				if (opponentFlag) {
					TargetFilter filter = TargetFilter.Camps;
					List<XT> categories = new List<XT> {
						(XT)ELevelObj.Castle
					};
					TargetScorer[] scorers = new TargetScorer[] {
						this.ScoreOccupied,
					};
					float[] factors = new float[] {
						1f,
					};
					targets = FindTargets(filter, categories, scorers, factors, ref total);
				}
				break;
			}
			return targets;
		}
		protected void EvaluateEnchantments() {
			totalWeight = 0f;
			// Weights and targets are reset first, so entries that find nothing keep weight 0 and
			// a null target.
			foreach (EnchantmentEntry entry in enchantments) {
				entry.weight = 0f;
				entry.target = null;
				EMarketplaceItem item = Marketplace.A(entry.enchantment);
				// Passing entry.weight by ref makes it the sum of all target scores from this
				// search.
				List<QC> targets = FindEnchantmentTargets(entry.enchantment, ref entry.weight);
				// Roulette pick over targets: scores 0.2 and 0.6 give weight 0.8; with
				// Random.value 0.5 pick is 0.4, which stays positive after 0.2 and falls to -0.2
				// at the second target, so that one is kept.
				float pick = entry.weight * UnityEngine.Random.value;
				
				foreach (var target in targets) {
					entry.target = target.A;
					pick -= target.md;
					if (pick <= 0f)
						break;
				}
				totalWeight += entry.weight;
			}
		}
		protected override void A() {
			mp = EMarketplaceItem.Unknown;
			mv = null;
			EvaluateEnchantments();
			
			// Returning here leaves mp Unknown and mv null; a larger totalWeight widens the range
			// above 8.
			if (VJ.B(0f, totalWeight + 8f) <= 8f)
				return;
			// Same walk as in EvaluateEnchantments but over entries. If the loop ends without a
			// break, the last entry's item and target remain.
			float pick = VJ.B(0f, totalWeight);
			foreach (EnchantmentEntry entry in enchantments) {
				mp = Marketplace.A(entry.enchantment);
				mv = entry.target;
				pick -= entry.weight;
				if (pick <= 0f)
					break;
			}
		}
		
		/// <summary>
		/// One registered enchantment with its picked target and summed score from the last
		/// evaluation.
		/// </summary>
		protected sealed class EnchantmentEntry {
			public W target;
			public EEnchantment enchantment;
			public float weight;
		}
		/// <summary>
		/// A holds a building that passed FindTargets and md its positive score.
		/// </summary>
		public sealed class QC {
			public W A;
			public float md;
		}
		protected enum TargetFilter {
			Barracks,
			Defences,
			Resource,
			Bastion,
			Camps,
			Workshops,
			Forges,
		}
		/// <summary>
		/// Returns a score for a building; FindTargets multiplies it by a factor and keeps the
		/// largest.
		/// </summary>
		protected delegate float TargetScorer(W building);
	}
}
