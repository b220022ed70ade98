using static A.TS;
using static A.TS.SS.BL.AL;
using UnityEngine;

namespace A
{
	public sealed class BouncingLetter
	{
		protected Vector2 startPosition;

		protected VB label;

		protected US fadeInTween;

		protected US bounceTween;

		protected float height;

		protected float baseY;

		protected bool disappearing;

		protected US fadeOutTween;

		protected AC context;

		protected float alphaAtDisappear;

		protected float alpha;

		public VB Label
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
			this.label.C = this.height;
			((L)this.label).B = new Vector2(((L)this.label).B.x, this.baseY - this.height / 2f);
			this.label.C = ((L)this.label).C - 0.002f;
			this.alphaAtDisappear = this.label.F;
		}

		public void Tick(float deltaTime)
		{
			if (this.disappearing)
			{
				this.fadeOutTween.C(deltaTime, TS.SS.BL.AL.VK.A);
				this.label.F = this.alphaAtDisappear * (1f - this.fadeOutTween.A) * this.alpha;
				return;
			}
			this.fadeInTween.C(deltaTime, TS.SS.BL.AL.UK.A);
			this.bounceTween.C(deltaTime, TS.SS.BL.AL.WK.A);
			this.label.F = this.fadeInTween.A * this.alpha;
			float num = this.bounceTween.A * this.bounceTween.A;
			float bounceHeight = TS.SS.BL.AL.XK.A;
			float squashFactor = TS.SS.BL.AL.YK.A;
			float num2 = this.baseY - this.height * bounceHeight * Mathf.Abs(Mathf.Sin(num * 6f * 3.14159274f)) * (1f - num);
			float num3 = this.baseY - this.height + squashFactor * this.height * Mathf.Cos(num * 3f * 3.14159274f) * (1f - num);
			this.label.C = num2 - num3;
			((L)this.label).B = new Vector2(((L)this.label).B.x, (num2 + num3) / 2f);
		}

		public BouncingLetter(AC context, Vector2 position, string text, FV font, FastTexture fontTexture, Color color, float scale, int layer)
		{
			this.fadeInTween = new US();
			this.bounceTween = new US();
			this.fadeOutTween = new US();
			this.context = context;
			this.startPosition = position;
			this.label = context.A.A();
			this.label.B = font;
			this.label.B = fontTexture;
			this.label.B = text;
			this.label.F();
			this.height = ((L)this.label).C;
			((L)this.label).B = color;
			this.label.C = layer;
			((L)this.label).B = position;
			this.label.D = scale;
			this.baseY = position.y + this.height / 2f;
			this.alpha = color.a;
		}
	}
}
