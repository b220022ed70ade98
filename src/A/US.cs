/*
 * Holds one float value and moves it by amounts, each optionally divided by a scale first. Clamped
 * moves (A(float), C(float)) stop at limits read from EW.cgr. Wrapping moves (cnc, cnf) keep only
 * the fractional part and return how many whole units were crossed. The bool wrappers report
 * whether any wrap happened, and cng and A(Vector2) use the stored value as a lerp weight.
 */
using System;
using UnityEngine;

namespace A
{
	public sealed class US
	{
		public static float bqr;
		public static float bqs;
		/// <summary>
		/// The stored value. Every instance method reads or writes this field, and the named
		/// wrappers at the bottom only forward to the short-named methods.
		/// </summary>
		private float fraction;
		
		public US()
		{
			fraction = EW.cgr(51241);
		}
		
		public US(float value)
		{
			fraction = value;
		}
		
		public float get_A()
		{ return fraction; }
		
		public void set_A(float value)
		{ fraction = value; }
		
		public float get_B()
		{ return EW.cgr(51197) - fraction; }
		
		public void set_B(float value)
		{ fraction = EW.cgr(51201) - value; }
		
		public US A()
		{
			return new US(get_B());
		}
		
		public bool cna()
		{
			return fraction == EW.cgr(51205);
		}
		
		public bool B()
		{
			return fraction == EW.cgr(51209);
		}
		
		public float A(float amount)
		{
			float sum = fraction + amount;
			// Stores the sum capped at the EW.cgr(51213) limit. It returns how far the sum went
			// past the EW.cgr(51221) limit, floored at EW.cgr(51217), which is the part the cap
			// discarded.
			fraction = Math.Min(EW.cgr(51213), sum);
			float overflow = Mathf.Max(EW.cgr(51217), sum - EW.cgr(51221));
			return overflow;
		}
		
		public float C(float amount, float scale)
		{
			// The amount is divided by scale before the move and the leftover is multiplied back,
			// so the result is in the caller's units. A zero scale gives infinity or NaN.
			return A(amount / scale) * scale;
		}
		
		public bool cnb(float amount)
		{
			return cnc(amount) > EW.A(51225);
		}
		
		public bool cnd(float amount, float scale)
		{
			return cnb(amount / scale);
		}
		
		public int cnc(float amount)
		{
			fraction += amount;
			// Example: a value of 0.75 plus 0.5 is 1.25, so the floor is 1, the value becomes 0.25
			// and 1 is returned. A negative sum floors downward, so -0.25 returns -1 and leaves
			// 0.75.
			int wraps = Mathf.FloorToInt(fraction);
			fraction -= wraps;
			return wraps;
		}
		
		public int A(float amount, float scale)
		{
			return cnc(amount / scale);
		}
		
		public void C(float amount)
		{
			fraction = Math.Max(EW.cgr(51229), fraction - amount);
		}
		
		public void cne(float amount, float scale)
		{
			C(amount / scale);
		}
		
		public bool B(float amount)
		{
			return cnf(amount) > EW.A(51233);
		}
		
		public bool D(float amount, float scale)
		{
			return B(amount / scale);
		}
		
		public int cnf(float amount)
		{
			fraction -= amount;
			// After moving down, the value is lifted by the whole units between the EW.A(51237)
			// offset and its floor, and that count is returned as the wrap total.
			int wraps = EW.A(51237) - Mathf.FloorToInt(fraction);
			fraction += wraps;
			return wraps;
		}
		
		public int B(float amount, float scale)
		{
			return cnf(amount / scale);
		}
		
		public float cng(float from, float to)
		{
			// Example: with from 2, to 6 and a value of 0.25, the result is 3. Values outside the
			// unit range extrapolate past the endpoints.
			return from + (to - from) * fraction;
		}
		
		public Vector2 A(Vector2 from, Vector2 to)
		{
			return new Vector2(cng(from.x, to.x), cng(from.y, to.y));
		}
		
		/// <summary>
		/// cnd and the fraction under the names PurchasePanel uses.
		/// </summary>
		public void Update(float amount, float scale)
		{
			cnd(amount, scale);
		}
		
		public float Value
		{
			get { return fraction; }
			set { fraction = value; }
		}
		
		/// <summary>
		/// The names BattleIntro uses: Forward and Backward move toward the end or the start and
		/// stop there (C, cne), Loop wraps (cnd), IsAtStart and IsAtEnd are cna and B.
		/// </summary>
		public void Forward(float amount, float scale)
		{
			C(amount, scale);
		}
		
		public void Backward(float amount, float scale)
		{
			cne(amount, scale);
		}
		
		public void Loop(float amount, float scale)
		{
			cnd(amount, scale);
		}
		
		public bool IsAtStart()
		{
			return cna();
		}
		
		public bool IsAtEnd()
		{
			return B();
		}
	}
}
