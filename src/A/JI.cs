using System;
using System.Collections.Generic;
using UnityEngine;

namespace A
{
	/// <summary>
	/// The battle's flying projectiles by kind (A), which ShipTrailRenderer draws as trails. Update
	/// flies them on and drops those that have finished; Remove drops those aimed at an object
	/// that left the field.
	/// </summary>
	public sealed class JI
	{
		public Dictionary<EProjectile, List<GI>> A = new Dictionary<EProjectile, List<GI>>();

		public JI()
		{
			// A list exists for every kind, so the renderer's lookups never miss.
			foreach (EProjectile kind in Enum.GetValues(typeof(EProjectile)))
			{
				this.A[kind] = new List<GI>();
			}
		}

		public void Update(float deltaTime)
		{
			foreach (List<GI> list in this.A.Values)
			{
				list.RemoveAll(projectile =>
				{
					projectile.A.Advance(deltaTime);
					return projectile.A.IsFinished();
				});
			}
		}

		public void Remove(Z target)
		{
			Vector3 position = ((M)target).Position;
			foreach (List<GI> list in this.A.Values)
			{
				list.RemoveAll(projectile => projectile.A.Target == position);
			}
		}
	}
}
