/*
 * Animates one text label that fades in while bouncing into place, then fades out after Disappear.
 * The constructor takes a label from the context, reads its height and puts baseY half a height
 * above the given position. Tick then advances the fade-in and bounce tweens, or only the fade-out
 * tween once Disappear has run, and writes the label's alpha, height value and vertical center.
 */
using static A.TS;
using static A.TS.SS.BL.AL;
using UnityEngine;

namespace A
{
	public sealed class BouncingLetter
	{
		protected Vector2 startPosition;

		protected TextLabel label;

		protected US fadeInTween;

		protected US bounceTween;

		protected float height;

		protected float baseY;

		protected bool disappearing;

		protected US fadeOutTween;

		protected AC context;

		/// <summary>
		/// Label alpha captured by Disappear, so the fade-out starts from whatever opacity the
		/// fade-in had reached.
		/// </summary>
		protected float alphaAtDisappear;

		protected float alpha;

		public TextLabel Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}

		public void Disappear()
		{
			this.disappearing = true;
			// Snaps the label back to its resting height and to center baseY - height/2 (the
			// constructor's position.y), so a letter cut off mid-bounce fades in place.
			this.label.set_C(this.height);
			((L)this.label).set_B(new Vector2(this.label.Position.x, this.baseY - this.height / 2f));
			this.label.set_C(this.label.get_C() - 0.002f);
			this.alphaAtDisappear = this.label.get_F();
		}

		public void Tick(float deltaTime)
		{
			if (this.disappearing)
			{
				this.fadeOutTween.C(deltaTime, TS.SS.BL.AL.VK.A);
				this.label.set_F(this.alphaAtDisappear * (1f - this.fadeOutTween.get_A()) * this.alpha);
				return;
			}
			this.fadeInTween.C(deltaTime, TS.SS.BL.AL.UK.A);
			this.bounceTween.C(deltaTime, TS.SS.BL.AL.WK.A);
			this.label.set_F(this.fadeInTween.get_A() * this.alpha);
			// The label spans from num3 to num2, using the squared tween value as progress. At
			// value 1 the damping terms vanish: num2 = baseY and num3 = baseY - height, which
			// gives the measured height centered on position.y. At 0 the height is height*(1 -
			// squashFactor).
			float num = this.bounceTween.get_A() * this.bounceTween.get_A();
			float bounceHeight = TS.SS.BL.AL.XK.A;
			float squashFactor = TS.SS.BL.AL.YK.A;
			float num2 = this.baseY - this.height * bounceHeight * Mathf.Abs(Mathf.Sin(num * 6f * 3.14159274f)) * (1f - num);
			float num3 = this.baseY - this.height + squashFactor * this.height * Mathf.Cos(num * 3f * 3.14159274f) * (1f - num);
			this.label.set_C(num2 - num3);
			((L)this.label).set_B(new Vector2(this.label.Position.x, (num2 + num3) / 2f));
		}

		public BouncingLetter(AC context, Vector2 position, string text, FastFont font, FastTexture fontTexture, Color color, float scale, int layer)
		{
			this.fadeInTween = new US();
			this.bounceTween = new US();
			this.fadeOutTween = new US();
			this.context = context;
			this.startPosition = position;
			this.label = context.A.A();
			this.label.set_B(font);
			this.label.set_B(fontTexture);
			this.label.set_B(text);
			this.label.F();
			this.height = this.label.get_C();
			((L)this.label).set_B(color);
			this.label.set_C(layer);
			((L)this.label).set_B(position);
			this.label.set_D(scale);
			this.baseY = position.y + this.height / 2f;
			this.alpha = color.a;
		}
	}
}
