/*
 * Animates one sprite that, for part of a repeating cycle, moves outward along a fixed angle from
 * a given point while its alpha follows a cosine curve. Each A(float, Vector2, float) call
 * advances the timer, turns it into a cycle phase stored in progress, and either places and shows
 * the sprite inside a phase window or sets it to a constant value outside it.
 */
using UnityEngine;

namespace A
{
	public sealed class FE
	{
		protected US timer = new US();

		protected US progress;

		protected float alpha;

		protected float duration;

		protected float cycleLength;

		protected float angle;

		protected float distance;

		protected TB sprite;

		[System.Runtime.CompilerServices.SpecialName]
		public US get_A()
		{
			return progress;
		}

		public FE(AC a, FastTexture b, int g)
		{
			progress = new US();
			duration = TS.SS.VL.GL.FL.A;
			cycleLength = TS.SS.VL.GL.FL.B;
			angle = TS.SS.VL.GL.FL.C;
			distance = TS.SS.VL.GL.FL.D;
			timer.set_A(TS.VJ.get_A());
			sprite = a.get_A().A();
			sprite.set_B(b);
			sprite.set_C(g);
			sprite.D();
			TB image = sprite;
			image.set_C(((L)image).get_C() * EW.cgr(10813));
		}

		public float A()
		{
			return alpha;
		}

		public void A(float a, Vector2 b, float g)
		{
			timer.cnd(a, duration);
			// The phase is the timer value times duration, divided by cycleLength.
			progress.set_A(timer.get_A() * duration / cycleLength);
			float phase = progress.get_A();
			if ((double)phase > EW.cgr(10781) && (double)phase < EW.cgr(10785))
			{
				// num eases with the phase and drives both alpha and the distance moved. The
				// direction (sin angle, minus cos angle) points straight along negative y at angle
				// 0, and g scales the whole offset.
				float num = Mathf.Cos((EW.cgr(10789) + phase) * EW.cgr(10793));
				alpha = Mathf.Cos(num * EW.cgr(10797) * EW.cgr(10801));
				((L)sprite).set_B(b + new Vector2(Mathf.Sin(angle), 0f - Mathf.Cos(angle)) * g * num * distance);
				sprite.Rotation = angle;
				sprite.set_D(alpha);
				sprite.set_F(EW.cgr(10805));
			}
			else
			{
				sprite.set_F(EW.cgr(10809));
			}
		}
	}
}
