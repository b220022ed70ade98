/*
 * Tracks one unit's on-screen anchor for a displayed number. Value is floored once at
 * construction, and each Update projects a point above the unit through world.get_A().B. It stores
 * whether that point was visible and, if so, the rounded screen position. The get_B, set_B, B, C
 * and A members forward to the named members.
 */
using UnityEngine;

namespace A
{
	public class YE
	{
		protected bool visible;
		protected Battle battle;
		protected AC world;
		protected Z unit;
		protected Vector3 screenPosition;
		protected float value;
		
		public YE(Battle battle, AC world, Z unit, float value)
		{
			this.battle = battle;
			this.world = world;
			this.unit = unit;
			// Floor rounds down, so 3.7 becomes 3 and -1.2 becomes -2.
			this.value = Mathf.Floor(value);
		}
		
		public Battle Battle
		{
			get
			{
				return this.battle;
			}
		}
		
		public AC World
		{
			get
			{
				return this.world;
			}
		}
		
		public Z Unit
		{
			get
			{
				return this.unit;
			}
		}
		
		public Vector3 ScreenPosition
		{
			get
			{
				return this.screenPosition;
			}
			set
			{
				this.screenPosition = value;
			}
		}
		
		public float Value
		{
			get
			{
				return this.value;
			}
		}
		
		/// <summary>
		/// The battle, the screen position and the per-frame update under the names their callers
		/// use; B() is IsVisible and C() GetScaledOffset.
		/// </summary>
		public Battle get_B()
		{
			return this.battle;
		}

		public void set_B(Vector3 value)
		{
			this.screenPosition = value;
		}

		public bool B()
		{
			return this.IsVisible();
		}

		public float C()
		{
			return this.GetScaledOffset();
		}

		public virtual void A(float deltaTime)
		{
			this.Update(deltaTime);
		}

		public bool IsVisible()
		{
			return this.visible;
		}
		
		public float GetScaledOffset()
		{
			return Mathf.Round(TS.SS.QS.MR.B * Stage.FixNoStretch);
		}
		
		public virtual void Update(float deltaTime)
		{
			// The height is unit.get_E() times unit.get_C() plus a fixed term; for example, 2 × 3
			// + 0.5 gives 6.5, which becomes the z component of the projected point.
			float height = this.unit.get_E() * (float)this.unit.get_C() + TS.SS.QS.MR.A;
			Vector3 worldEyePos = ((M)this.unit).get_B() + new Vector3(EW.cgr(13417), EW.cgr(13421), height);
			Vector3? projected = this.world.get_A().B(worldEyePos);
			// A null projection marks the anchor hidden and keeps the last screen position;
			// visible stays false until the first Update.
			this.visible = projected.HasValue;
			if (this.visible)
			{
				this.screenPosition = projected.Value;
				// x and y are rounded to whole pixels, for example 12.4 to 12; z is kept as
				// projected.
				this.screenPosition.x = Mathf.Round(this.screenPosition.x);
				this.screenPosition.y = Mathf.Round(this.screenPosition.y);
			}
		}
	}
}
