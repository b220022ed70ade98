/*
 * Drives letterbox bars for a battle tutorial sequence, together with a skip button, a progress
 * bar and tap-based fast forward. The constructor creates a black top and bottom bar, the skip
 * button registered with the battle's buttons, and a DE progress bar. Each A(float) call first
 * checks the stylus for two quick nearby taps, which apply fast forward. It then moves the slide
 * in or out depending on Active, lerps both bars between their off-screen and on-screen positions
 * by the slide value, and places the skip button and progress bar against the top bar.
 */
using System;
using UnityEngine;

namespace A
{
	public sealed class EE
	{
		/// <summary>
		/// Progress bar made of a caption label, a white frame and a black fill inside it, whose
		/// width follows the stored progress.
		/// </summary>
		public sealed class DE
		{
			protected TextLabel label;

			protected NB frame;

			protected NB fill;

			protected float border;

			protected float fillWidth;

			protected float progress;

			[System.Runtime.CompilerServices.SpecialName]
			public float get_A()
			{
				return progress;
			}

			[System.Runtime.CompilerServices.SpecialName]
			public void set_A(float a)
			{
				// The incoming value is compared before clamping, while the clamped value is
				// stored. A value above 1 therefore never equals the stored 1, and the fill is
				// recomputed on every such call.
				if ((double)progress != (double)a)
				{
					progress = Mathf.Clamp01(a);
					// This works out to fillWidth times (1 minus progress over a constant). At
					// progress 0 the float division gives infinity, so the fill takes the full
					// fillWidth.
					fill.set_B(fillWidth - fillWidth / (EW.cgr(10717) / (float)progress));
				}
			}

			public DE(AC world, XS texts, FastFont font, FastTexture fontTexture, int depth)
			{
				border = TS.SS.NK.DK.A;
				label = world.get_A().A();
				label.set_B(fontTexture);
				label.set_B(font);
				((L)label).set_B(UnityEngine.Color.white);
				label.set_C(depth + EW.A(10749));
				label.set_D(EW.cgr(10753));
				label.set_B(texts.A(DW.A(9404)));
				label.F();
				frame = world.get_A().A();
				frame.set_B(EW.cgr(10757) * Stage.FixNoStretch);
				frame.set_C(EW.cgr(10761) * Stage.FixNoStretch);
				frame.set_B(UnityEngine.Color.white);
				frame.set_C(depth + EW.A(10765));
				fill = world.get_A().A();
				// The fill's size is derived from the frame's size minus scaled borders, so the
				// frame has to be sized first.
				fillWidth = ((L)frame).Width - border * EW.cgr(10769) * Stage.FixNoStretch;
				fill.set_B(fillWidth);
				fill.set_C(((L)frame).get_C() - border * EW.cgr(10773) * Stage.FixNoStretch);
				fill.set_B(UnityEngine.Color.black);
				fill.set_C(depth + EW.A(10777));
			}

			public void B(float a)
			{
				label.set_F(a);
				frame.set_F(a);
				fill.set_F(a);
			}

			public void A(Vector2 a)
			{
				((L)label).set_B(a + new Vector2(EW.cgr(10721), (0f - ((L)frame).get_C()) / EW.cgr(10725)));
				frame.set_B(a + new Vector2(EW.cgr(10729), ((L)frame).get_C() / EW.cgr(10733)));
				// Scaled widths (Width times get_D()) are used so the fill stays aligned inside
				// the frame when the bar is scaled.
				float frameWidth = ((L)frame).Width * frame.get_D();
				float fillScaledWidth = ((L)fill).Width * fill.get_D();
				fill.set_B(((L)frame).get_B() + new Vector2(frameWidth / EW.cgr(10737) - border - fillScaledWidth / EW.cgr(10741), EW.cgr(10745)));
			}
		}

		protected Battle battle;

		protected FF clickSound;

		protected NB topBar;

		protected NB bottomBar;

		protected float previousTapTime;

		protected Vector2 previousTapPosition = Vector2.zero;

		protected float lastTapTime;

		protected Vector2 lastTapPosition = Vector2.zero;

		protected WD skipButton;

		protected US slide = new US();

		protected bool isPressed;

		/// <summary>
		/// Gates tap recording: a new press only shifts the taps when this is set, and it is set
		/// again when a release fails the double-tap test.
		/// </summary>
		protected bool canRecordTap = EW.A(10709) != 0;

		protected bool active;

		protected bool fastForward;

		protected bool autoFastForward;

		protected DE progressBar;

		/// <summary>
		/// Public value passed to every bar, button and progress-bar set_F call each frame, so a
		/// change shows on the next update.
		/// </summary>
		public float uz = TS.SS.NK.DK.C;

		[System.Runtime.CompilerServices.SpecialName]
		public WD get_A()
		{
			return skipButton;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_A(WD a)
		{
			skipButton = a;
		}

		public bool get_Active()
		{
			return active;
		}

		public void set_Active(bool a)
		{
			active = a;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public bool get_B()
		{
			return fastForward;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_B(bool a)
		{
			fastForward = a;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public bool get_C()
		{
			return autoFastForward;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_C(bool a)
		{
			autoFastForward = a;
		}

		public EE(AC a, Battle b, TutorialElements g, int r)
		{
			battle = b;
			clickSound = new FF(b.Game.Stylus, b.Game.SoundPlayer);
			// The click sound handler is subscribed to the battle's E event.
			b.add_E(clickSound.A);
			topBar = a.get_A().A();
			topBar.set_B(Stage.ScreenWidth);
			topBar.set_C((float)Stage.ScreenHeight * TS.SS.NK.DK.B);
			topBar.set_B(Color.black);
			topBar.set_F(uz);
			topBar.set_C(r);
			bottomBar = a.get_A().A();
			bottomBar.set_B(Stage.ScreenWidth);
			bottomBar.set_C((float)Stage.ScreenHeight * TS.SS.NK.DK.B);
			bottomBar.set_B(Color.black);
			bottomBar.set_F(uz);
			bottomBar.set_C(r);
			TB skipImage = a.get_A().A();
			skipImage.set_B(g.m_texSkip);
			skipImage.C();
			skipImage.set_C(r + EW.A(10713));
			skipImage.set_F(uz);
			skipButton = XD.A((L)skipImage);
			skipButton.add_A(OnSkipClicked);
			battle.RelatedButtons.A(skipButton);
			progressBar = new DE(a, battle.Game.SharedState.Texts, battle.FontSmall, battle.m_texFontSmall, r);
		}

		/// <summary>
		/// The BattleGUI is only told when the sequence is active, but RelatedButtons.A() runs on
		/// every click.
		/// </summary>
		protected void OnSkipClicked(object a, EventArgs b)
		{
			if (get_Active())
			{
				battle.BattleGUI.J();
			}
			battle.RelatedButtons.A();
		}

		protected void OnFastForwardClicked(object a, EventArgs b)
		{
			// The new value comes from comparing the current flag, as 0 or 1, with a constant.
			autoFastForward = (autoFastForward ? 1 : 0) == EW.A(10629);
			battle.RelatedButtons.A();
		}

		protected void ApplyFastForward()
		{
			// ApplyFastForward only changes the time multiplier when it is not already in the
			// target state for the current fastForward flag. This avoids calling battle.H again
			// every frame while autoFastForward is on.
			if (fastForward)
			{
				if ((double)battle.DebugTimeMult == (double)EW.cgr(10633))
				{
					battle.H(TS.SS.NK.bnz);
				}
			}
			else if ((double)battle.DebugTimeMult != (double)EW.cgr(10637))
			{
				battle.H(EW.cgr(10641));
			}
		}

		public void A(float a)
		{
			// Tap detection runs only while DebugTimeMult equals this constant.
			if ((double)battle.DebugTimeMult == (double)EW.cgr(10645))
			{
				if (battle.Game.Stylus.get_B() && !battle.Tutorial.Story.get_J())
				{
					isPressed = EW.A(10649) != 0;
					if (canRecordTap)
					{
						float realtimeSinceStartup = Time.realtimeSinceStartup;
						// On a new press the previous tap moves into the previous* fields, so the
						// release test below compares against the earlier tap.
						previousTapTime = lastTapTime;
						previousTapPosition = lastTapPosition;
						lastTapTime = realtimeSinceStartup;
						lastTapPosition = new Vector2(battle.Game.Stylus.get_A(), battle.Game.Stylus.get_B());
						canRecordTap = EW.A(10653) != 0;
					}
				}
				else if (isPressed)
				{
					float realtimeSinceStartup2 = Time.realtimeSinceStartup;
					float num = realtimeSinceStartup2 - previousTapTime;
					// A release counts as a double tap when it is within a scaled distance of the
					// previous tap position and within a time limit of the previous tap time; both
					// tests must pass.
					float magnitude = (new Vector2(battle.Game.Stylus.get_A(), battle.Game.Stylus.get_B()) - previousTapPosition).magnitude;
					if ((double)magnitude < TS.SS.QS.OQ.A * Stage.FixNoStretch && (double)num < (double)TS.SS.VP.XO.I)
					{
						ApplyFastForward();
					}
					else
					{
						canRecordTap = EW.A(10657) != 0;
					}
					isPressed = EW.A(10661) != 0;
				}
			}
			if (active)
			{
				if (autoFastForward)
				{
					ApplyFastForward();
				}
				// The slide is advanced in one direction while active and in the other while
				// inactive, and each direction stops once the slide reports that it is finished.
				if (!slide.B())
				{
					slide.C(a, TS.SS.NK.DK.D);
				}
			}
			else if (!slide.cna())
			{
				slide.cne(a, TS.SS.NK.DK.E);
			}
			float num2 = (0f - ((L)topBar).get_C()) / EW.cgr(10665);
			float topHeight = ((L)topBar).get_C();
			float num3 = EW.cgr(10669);
			// The top bar's y goes from minus its height over a constant, which is above the
			// screen, to its height over a constant as the slide value runs from 0 to 1.
			topBar.set_B(new Vector2(Stage.ScreenWidth / EW.A(10673), Mathf.Lerp(num2, topHeight / num3, slide.get_A())));
			float num4 = (float)Stage.ScreenHeight + ((L)bottomBar).get_C() / EW.cgr(10677);
			float bottomHeight = ((L)bottomBar).get_C();
			float num5 = EW.cgr(10681);
			// The bottom bar mirrors the top one: it starts below ScreenHeight and ends its height
			// over a constant above the bottom edge.
			bottomBar.set_B(new Vector2(Stage.ScreenWidth / EW.A(10685), Mathf.Lerp(num4, (float)Stage.ScreenHeight - bottomHeight / num5, slide.get_A())));
			skipButton.cih(((L)topBar).get_B() + new Vector2(EW.cgr(10689) * Stage.FixX - skipButton.get_A().Width / EW.cgr(10693), EW.cgr(10697)));
			skipButton.D(uz);
			bottomBar.set_F(uz);
			topBar.set_F(uz);
			// ElapsedTime over the constant O, clamped by set_A to the range 0 to 1.
			progressBar.set_A(battle.Tutorial.ElapsedTime / TS.SS.NK.O);
			progressBar.A(((L)topBar).get_B() + new Vector2(EW.cgr(10701) * Stage.FixX, EW.cgr(10705)));
			progressBar.B(uz);
		}
	}
}
