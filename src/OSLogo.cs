/*
 * Shows a centred logo texture over a black background, with a black overlay driven by an A.OG
 * fader. When m_type is E, the fade starts immediately during setup. Otherwise it waits until
 * m_fElapsed exceeds m_fMinDisplayTime. Releasing a touch skips ahead with a shorter fade
 * duration. When the fader raises its event, OnFadeFinished changes stage by one of two paths,
 * chosen by m_type.
 */
using UnityEngine;

public class OSLogo : Stage
{
	public enum QV
	{
			A,
			B,
			C,
			D,
			E
	}
	public A.OG.NG m_type = global::A.OG.NG.A;
	public string m_strStageName;
	public FastTexture m_texOSLogo;

	public override void A (A.AC context)
	{
			base.A (context);
			m_context = context;
			m_texOSLogo.A ();
			A.NB background = context.A.A ();
			background.H ();
			background.set_B(Color.black);
			background.set_C(500.0f);
			m_logoSprite = this.Game.World.A.A ();
			m_logoSprite.set_B(m_texOSLogo);
			m_logoSprite.C ();
			((A.L)m_logoSprite).set_B(new Vector2 ((float)(Screen.width / 2), (float)(Screen.height / 2)));
			m_logoSprite.set_C(500.0f);
			A.NB fadeOverlay = context.A.A ();
			fadeOverlay.H ();
			fadeOverlay.set_B(Color.black);
			fadeOverlay.set_C(500.0f);
			m_fader = new A.OG (fadeOverlay);
			m_fader.add_A(new System.EventHandler (this.OnFadeFinished));
			E += new System.EventHandler (m_fader.A);
			if (m_type == global::A.OG.NG.E) {
					fadeOverlay.set_F(500.0f);
					m_fFadeDuration = global::A.TS.SS.CQ.WP.B;
					m_fader.A (ESide.Order, global::A.OG.NG.A, m_fFadeDuration);
			} else {
					fadeOverlay.set_F(1100.0f);
					m_bWaitToFade = true;
					// Seeds the elapsed counter with the time since SecondsBeforeSplashScreen was
					// stamped, so time spent before this stage counts toward the minimum display.
					m_fElapsed = (Time.realtimeSinceStartup - this.Game.SharedState.SecondsBeforeSplashScreen);
					m_fFadeDuration = global::A.TS.SS.CQ.XP.B;
			}
	}

	protected void OnFadeFinished (object sender, System.EventArgs e)
	{
			if (m_type == global::A.OG.NG.A) {
					this.Game.SharedState.SecondsBeforeSplashScreen = Time.realtimeSinceStartup;
					this.Game.SharedState.NextStageName = m_strStageName;
					this.Game.F ();
					
					this.Game.A (m_strStageName);
			} else {
					this.Game.C (m_strStageName);
			}
	}

	public override void C (A.AC context, float deltaTime)
	{
			base.C (context, deltaTime);
			m_fElapsed += deltaTime;
			// A release (touching last frame, not now) adds m_fMinDisplayTime to m_fElapsed, so a
			// pending wait check below fires this same frame.
			if (m_bWasTouching && !this.Game.Stylus.B) {
					m_fElapsed += m_fMinDisplayTime;
					m_fFadeDuration = (m_type != global::A.OG.NG.E) ? global::A.TS.SS.CQ.XP.C : global::A.TS.SS.CQ.WP.C;
					m_fader.A (m_fFadeDuration);
			} else {
					m_bWasTouching = this.Game.Stylus.B;
			}
			if (m_bWaitToFade && m_fElapsed > m_fMinDisplayTime) {
					m_fader.cjm ();
					m_fader.A (ESide.Order, global::A.OG.NG.A, m_fFadeDuration);
					// Switching m_type to A makes OnFadeFinished take its first branch when this
					// fade ends.
					m_type = global::A.OG.NG.A;
					m_bWaitToFade = false;
			}
	}

	protected A.AC m_context;
	protected bool m_bWaitToFade;
	protected A.OG m_fader;
	protected A.TB m_logoSprite;
	protected float m_fElapsed;
	protected float m_fFadeDuration;
	protected bool m_bWasTouching;
	protected float m_fMinDisplayTime = global::A.TS.SS.bns;
}
