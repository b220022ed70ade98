/*
 * Shows a short message box near a given point with a sound. The message text and its background
 * grow or shrink with the text's width and line count. Show and Hide only set isShown. Update then
 * moves showTimer up or down within TS.SS.QS.JQ.B, and UpdateAppearance turns the timer value into
 * the background's F and D values and the text's opacity and scale. Update must be called each
 * frame for Show or Hide to have any visible effect.
 */
namespace A
{
	public sealed class InfoPopup
	{
		protected Stage stage;

		protected TB background;

		protected UnityEngine.AudioClip sound;

		protected UnityEngine.Vector2 offset;

		protected T text;

		protected US showTimer;

		protected bool isShown;

		public InfoPopup(Stage stage, FastTexture backgroundTexture, UnityEngine.AudioClip sound, FastFont font, FastTexture fontTexture, int layer)
		{
			this.showTimer = new US();
			this.stage = stage;
			this.sound = sound;
			this.background = stage.Game.World.get_A().A();
			this.background.set_B(backgroundTexture);
			this.background.set_C(layer + EW.A(11621));
			this.background.set_F(EW.cgr(11625));
			this.offset = new UnityEngine.Vector2(TS.SS.QS.JQ.bqe.x * Stage.FixX, TS.SS.QS.JQ.bqe.y * Stage.FixY);
			UnityEngine.Vector2 size = new UnityEngine.Vector2(EW.cgr(11629) * Stage.FixX, EW.cgr(11633) * Stage.FixY);
			// The text colour depends on Side: one value for a Side matching a constant, another
			// for the rest.
			this.text = new T(stage.Game.World, font, fontTexture, stage.Game.SharedState.Side, EW.cgr(11637));
			this.text.B(UnityEngine.Vector2.zero, size, string.Empty);
			this.text.A(layer + EW.A(11641));
			this.text.A(((int)stage.Game.SharedState.Side != EW.A(11645)) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.IB);
			this.text.set_C(EW.cgr(11649));
			this.text.E(EW.cgr(11653));
		}

		public TB Background
		{
			get
			{
				return this.background;
			}
		}

		public T Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		public bool IsShown
		{
			get
			{
				return this.isShown;
			}
			set
			{
				this.isShown = value;
			}
		}

		public void SetPosition(UnityEngine.Vector2 position)
		{
			this.background.set_B(position);
			this.text.set_B(position);
		}

		public void Show(UnityEngine.Vector2 position, string message)
		{
			// The sound plays before the text is set and sized. Text must be set before
			// ResizeBackground, because both width and height are measured from it.
			this.stage.Game.SoundPlayer.PlayOneShot(this.sound);
			this.text.A(message);
			this.SetPosition(position);
			this.ResizeBackground();
			this.isShown = (EW.A(11545) != 0);
		}

		/// <summary>
		/// Scale is set to a constant while widths are read and then restored. This way the
		/// measurement does not depend on the scale the show animation left on the text. The widest
		/// line plus a padding scaled by FixX becomes the result.
		/// </summary>
		protected float MeasureWidth()
		{
			float maxWidth = EW.cgr(11549);
			float savedScale = this.text.get_B();
			this.text.set_B(EW.cgr(11553));
			TextLabel[] labels = this.text.get_A();
			for (int i = EW.A(11557); i < labels.Length; i += EW.A(11561))
			{
				TextLabel label = labels[i];
				maxWidth = UnityEngine.Mathf.Max(maxWidth, label.Width * label.get_D());
			}
			this.text.set_B(savedScale);
			maxWidth += EW.cgr(11565) * Stage.FixX;
			return maxWidth;
		}

		protected void ResizeBackground()
		{
			this.background.set_B(this.MeasureWidth());
			// The height grows linearly with LineCount: a base constant plus a per-line constant,
			// times FixY.
			this.background.set_C((EW.A(11569) + EW.A(11573) * this.text.LineCount) * Stage.FixY);
		}

		public void Hide()
		{
			this.isShown = (EW.A(11577) != 0);
		}

		protected void UpdateAppearance()
		{
			// At or below the threshold, both elements get fixed values and the scale is left as
			// it was.
			float progress = this.showTimer.get_A();
			if (progress > EW.cgr(11581))
			{
				float alpha = this.GetAlpha(progress);
				this.background.set_F(alpha);
				this.text.E(alpha);
				float scale = this.GetScale(progress) * EW.cgr(11585);
				this.background.set_D(scale);
				this.text.set_B(scale);
				return;
			}
			this.background.set_F(EW.cgr(11589));
			this.text.E(EW.cgr(11593));
		}

		protected float GetScale(float progress)
		{
			float baseScale = UnityEngine.Mathf.Lerp(EW.cgr(11597), EW.cgr(11601), progress);
			// The wobble uses progress squared, so it oscillates more quickly as progress nears
			// its end.
			float wobble = UnityEngine.Mathf.Sin(progress * progress * EW.cgr(11605)) * EW.cgr(11609);
			return baseScale + wobble;
		}

		protected float GetAlpha(float progress)
		{
			float num = UnityEngine.Mathf.Lerp(EW.cgr(11613), EW.cgr(11617), progress);
			// The interpolated value is squared, which keeps it smaller for longer at the low end
			// of progress.
			return num * num;
		}

		public void Update(float deltaTime)
		{
			// Both branches bound the timer by the same TS.SS.QS.JQ.B value. Appearance is
			// refreshed on every call, whether or not the popup is shown.
			if (this.isShown)
			{
				this.showTimer.C(deltaTime, TS.SS.QS.JQ.B);
			}
			else
			{
				this.showTimer.cne(deltaTime, TS.SS.QS.JQ.B);
			}
			this.UpdateAppearance();
		}
	}
}
