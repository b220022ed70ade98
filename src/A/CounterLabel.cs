/*
 * Shows an integer on a text label and animates that label. Setting Value rewrites the text and
 * refreshes the layout, and it starts a pulse when PulseOnIncrease is set and the number grows.
 * Update must be called with the elapsed time for the animation to run. It runs the highlight step
 * and then the pulse step. The highlight step waves a label setting while Value equals
 * HighlightValue. The pulse step scales the label from m_scale toward m_pulseScale.
 */
using UnityEngine;

namespace A
{
	public sealed class CounterLabel
	{
		protected int m_value;
		protected TextLabel m_label;
		protected US m_highlightTimer;
		protected US m_pulseTimer;
		protected float m_pulseScale;
		protected float m_scale;
		protected bool m_pulseOnIncrease;
		protected int m_highlightValue;

		public CounterLabel(Battle battle, int depth)
		{
			m_value = EW.A(20089);
			m_highlightTimer = new US(EW.cgr(20093));
			m_pulseTimer = new US(EW.cgr(20097));
			m_pulseScale = TS.SS.QS.NS.MS.A;
			m_scale = EW.cgr(20101);
			m_highlightValue = EW.A(20105);
			m_label = battle.Game.World.A.A();
			m_label.set_B(battle.FontResources);
			m_label.set_B(battle.m_texFontResources);
			((L)m_label).set_B((int)battle.Game.SharedState.Side != EW.A(20109) ? TS.SS.QS.ER.F : TS.SS.QS.ER.B);
			m_label.set_C(depth);
			// Runs one update here so the label starts with the highlight and scale that the
			// initial value and m_scale call for.
			Update(EW.cgr(20113));
		}

		public TextLabel Label
		{
			get { return m_label; }
		}

		public float PulseScale
		{
			get { return m_pulseScale; }
			set { m_pulseScale = value; }
		}

		public float Scale
		{
			get { return m_scale; }
			set
			{
				m_scale = value;
				// Reapplies the pulse formula at once, so a new base scale reaches the label
				// without waiting for the next Update.
				UpdatePulse(EW.cgr(20045));
			}
		}

		public bool PulseOnIncrease
		{
			get { return m_pulseOnIncrease; }
			set { m_pulseOnIncrease = value; }
		}

		public int HighlightValue
		{
			get { return m_highlightValue; }
			set { m_highlightValue = value; }
		}

		public int Value
		{
			get { return m_value; }
			set
			{
				if (m_value == value)
					return;
				// This check comes before m_value changes because it needs the old value. Setting
				// the current value again returns early, with no pulse and no relayout.
				if (value > m_value && m_pulseOnIncrease)
					Pulse();
				m_value = value;
				m_label.set_B(value.ToString());
				Refresh();
			}
		}

		public Vector2 Position
		{
			set { ((L)m_label).set_B(value); }
		}

		public void ShowPlaceholder()
		{
			// Swaps the text only when one fixed character of the current text differs from a
			// fixed code. ShowValue makes the opposite test before it restores the number.
			if (m_label.get_B()[EW.A(20049)] != EW.A(20053))
			{
				m_label.set_B(DW.A(5613));
				Refresh();
			}
		}

		public void ShowValue()
		{
			if (m_label.get_B()[EW.A(20057)] == EW.A(20061))
			{
				m_label.set_B(Value.ToString());
				Refresh();
			}
		}

		public void Refresh()
		{
			m_label.G();
		}

		/// <summary>
		/// Pulse under the name the battle uses when a warrior of the counted kind spawns.
		/// </summary>
		public void D()
		{
			Pulse();
		}

		public void Pulse()
		{
			m_pulseTimer.set_A(EW.cgr(20065));
		}

		protected void UpdateHighlight(float deltaTime)
		{
			// The wave runs only while the shown value equals HighlightValue; otherwise set_F gets
			// a fixed value. Mathf.Lerp clamps its factor, so the negative half of the sine holds
			// the value at the lerp's start point.
			bool highlighted = m_highlightValue == m_value;
			if (highlighted)
			{
				m_highlightTimer.cnd(deltaTime, TS.SS.VP.VO.UO.bpr);
				float wave = Mathf.Sin(m_highlightTimer.get_A() * EW.cgr(20069));
				m_label.set_F(Mathf.Lerp(TS.SS.VP.VO.UO.bps, EW.cgr(20073), wave));
			}
			else
			{
				m_label.set_F(EW.cgr(20077));
			}
		}

		protected void UpdatePulse(float deltaTime)
		{
			m_pulseTimer.C(deltaTime, TS.SS.QS.NS.A);
			// Scale is m_scale times a lerp toward m_pulseScale, driven by the sine of the pulse
			// timer's reading. Negative sine values clamp to the lerp start, so the result stays
			// at m_scale times that start.
			m_label.set_D(m_scale * Mathf.Lerp(EW.cgr(20081), m_pulseScale, Mathf.Sin(m_pulseTimer.get_A() * EW.cgr(20085))));
		}

		public void Update(float deltaTime)
		{
			UpdateHighlight(deltaTime);
			UpdatePulse(deltaTime);
		}
	}
}
