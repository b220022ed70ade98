/*
 * Collects spawn settings from tagged scene objects into a list, then on each tick counts down
 * per-entry timers and creates a unit whenever an entry fires. A(Battle) must run first: it stores
 * the battle that the tick method uses and fills the list that the other two methods read.
 * A(EWarrior) reports whether any entry uses a given warrior type. A(float) scales elapsed time by
 * two world settings, then applies it to every entry's delay, duration and repeat timer.
 */
using UnityEngine;
using System.Collections.Generic;


public class AutoSpawn
{
	/// <summary>
	/// One entry per settings component. Delay, Duration and Timer are used up in place by the
	/// tick, so each entry keeps its progress across calls.
	/// </summary>
	protected sealed class SpawnInfo
	{
		public ESide Side;
		public EWarrior Warrior = (EWarrior)global::A.EW.A (5045);
		public float Delay = global::A.EW.cgr (5049);
		public float Frequency = global::A.EW.cgr (5053);
		public float Duration;
		public Vector3 PointA;
		public Vector3 PointB;
		public int Level = global::A.EW.A (5057);
		public global::A.US Timer = new global::A.US ();
		public float ScaleMult = global::A.EW.cgr (5061);
		public float HealthMult = global::A.EW.cgr (5065);
		public float DamageMult = global::A.EW.cgr (5069);
		public float HealAtHome = global::A.TS.SS.VP.TO.OB;
		public Texture2D SkinTexture;
		public Material CustomMaterial;
		public bool ForceAttack = global::A.EW.A (5073) != 0;
	}

	protected Battle m_Battle;
	protected List<SpawnInfo> m_Spawns = new List<SpawnInfo>();

	public void A (Battle battle)
	{
		m_Battle = battle;
		GameObject[] spawners;
		spawners = GameObject.FindGameObjectsWithTag (global::A.DW.A (8818));
		// With no tagged objects the list stays empty, and the tick method never spawns anything.
		if (spawners.Length == 0) {
			return;
		}
		for (int i = global::A.EW.A (4929); i < spawners.Length; i += global::A.EW.A (4993)) {
			GameObject spawner = spawners[i];
			var settings = spawner.GetComponents<AutoSpawnWarriors>();
			for (int j = global::A.EW.A (4933); j < settings.Length; j += global::A.EW.A (4989)) {
				var setting = settings[j];
				// Components whose warrior equals one fixed value are skipped and produce no
				// entry.
				if ((int)setting.m_Warrior != global::A.EW.A (4937)) {
					var info = new SpawnInfo ();
					info.Side = global::A.ItemManager.ckc (setting.m_Warrior);
					info.Warrior = setting.m_Warrior;
					info.Delay = setting.m_DelayBeforeSpawning;
					info.Frequency = setting.m_SpawnFrequency;
					// A duration equal to one fixed value is stored as a substitute value instead.
					info.Duration = setting.m_SpawnDuration != global::A.EW.cgr (4941) ? setting.m_SpawnDuration : global::A.EW.cgr (4945);
					// PointA and PointB are the two ends of a line across the spawner: offsets of
					// plus and minus the width over a divisor along local z, converted to world
					// space, with y then overwritten.
					info.PointA = spawner.transform.TransformPoint (global::A.EW.cgr (4949), global::A.EW.cgr (4953), setting.m_SpawnWidth / global::A.EW.cgr (4957));
					info.PointA.y = global::A.EW.cgr (4961);
					info.PointB = spawner.transform.TransformPoint (global::A.EW.cgr (4965), global::A.EW.cgr (4969), -setting.m_SpawnWidth / global::A.EW.cgr (4973));
					info.PointB.y = global::A.EW.cgr (4977);
					// The level is clamped to a fixed range and rounded to an integer.
					info.Level = Mathf.RoundToInt (Mathf.Clamp (setting.m_Level, global::A.EW.A (4981), global::A.EW.A (4985)));
					info.ScaleMult = setting.m_ScaleMult;
					info.HealthMult = setting.m_HealthMult;
					info.DamageMult = setting.m_DamageMult;
					info.HealAtHome = setting.m_HealAtHome;
					info.CustomMaterial = setting.m_customMaterial;
					info.SkinTexture = setting.m_CustomSkinTexture;
					info.ForceAttack = setting.m_ForceAttack;
					m_Spawns.Add (info);
				}
			}
		}
	}

	public bool A (EWarrior warrior)
	{
		foreach (SpawnInfo info in m_Spawns) {
			if (info.Warrior == warrior) {
				return global::A.EW.A (4997) != 0;
			}
		}
		return global::A.EW.A (5001) != 0;
	}

	public void A (float deltaTime)
	{
		// For example, deltaTime 0.02 with a settings product of 2 gives a step of 0.01.
		var step = deltaTime / (global::A.TS.SS.VP.WO.bpu * global::A.TS.SS.VP.WO.bpt);
		foreach (SpawnInfo info in m_Spawns) {
			var spawnNow = global::A.EW.A (5005) != 0;
			// Only entries with duration left can fire. Min stops Delay from going below zero, so
			// the entry fires once when Delay reaches exactly zero, then repeats on the timer at
			// Frequency.
			if (info.Duration > global::A.EW.cgr (5009)) {
				info.Duration -= Mathf.Min (info.Duration, step);
				if (info.Delay > global::A.EW.cgr (5013)) {
					info.Delay -= Mathf.Min (info.Delay, step);
					if (info.Delay == global::A.EW.cgr (5017)) {
						spawnNow = global::A.EW.A (5021) != 0;
					}
				} else if (info.Timer.cnd (step, info.Frequency)) {
					spawnNow = global::A.EW.A (5025) != 0;
				}
			}
			if (spawnNow) {
				var side = info.Side != 0 ? info.Side : global::A.ItemManager.ckc (info.Warrior);
				var levelObj = (ELevelObj)((int)side != global::A.EW.A (5029) ? global::A.EW.A (5037) : global::A.EW.A (5033));
				global::A.W slots = m_Battle.Game.World.A.chj (levelObj);
				// A missing slot set or a low count returns from the whole tick, so later entries
				// are skipped for this call.
				if (slots == null || ((global::A.Z)slots).C <= global::A.EW.cgr (5041)) {
					return;
				}
				// The spawn point lies between the two ends, and then y and z are swapped.
				var position = Vector3.Lerp (info.PointA, info.PointB, global::A.TS.VJ.A);
				var swap = position.z;
				position.z = position.y;
				position.y = swap;
				global::A.YB spawned = m_Battle.God.A (info.Warrior, position);
				global::A.OJ unit = spawned.B;
				unit.Forced = info.ForceAttack;
				// A forced unit loses its home; otherwise the battle check decides whether R is
				// called.
				if (unit.Forced) {
					unit.Home = null;
				}  else {
					m_Battle.God.cjq (info.Warrior);
					if (!m_Battle.coq (((global::A.Z)spawned).B)) {
						unit.R ();
					}
				}
				((global::A.MJ)unit).E = info.Level;
				unit.ScaleMult = info.ScaleMult;
				unit.DamageMult = info.DamageMult;
				unit.HealthMult = info.HealthMult;
				unit.H = info.HealAtHome;
				unit.J ();
				((global::A.Z)spawned).C = ((global::A.Z)spawned).D;
				m_Battle.God.A (spawned);
				// The material and the texture replace the defaults only when they are set.
				if (info.CustomMaterial != null) {
					spawned.SetMaterial (info.CustomMaterial);
				}
				if (info.SkinTexture != null) {
					spawned.SetTexture (info.SkinTexture);
				}
			}
		}
	}
}
