/*
 * Steps through EDayTime values on a timer. When not paused, Update advances the timer. Each time
 * it elapses, Update moves to the next day time and increments the phase. When the phase reaches
 * TS.SS.VP.WO.bpu, it wraps and Day goes up by a step. Every change raises DayTimeChanged.
 * GetTime, GetSeconds, GetCycleTimer and GetWeight all read the position within the cycle from the
 * current day time, phase and timer reading.
 */
using UnityEngine;

namespace A
{
	public class DayCycle
	{
		protected int m_day;
		protected bool m_paused;
		protected int m_phase;
		protected US m_timer = new US();
		protected EDayTime m_dayTime = TS.SS.VP.WO.A;

		public event YV DayTimeChanged;

		public int Day
		{
			get { return m_day; }
			set { m_day = value; }
		}

		public bool Paused
		{
			get { return m_paused; }
			set { m_paused = value; }
		}

		public US Timer
		{
			get { return m_timer; }
			set { m_timer = value; }
		}

		public EDayTime DayTime
		{
			get { return m_dayTime; }
			set { m_dayTime = value; }
		}

		public int Phase
		{
			get { return m_phase; }
		}

		public float GetTime()
		{
			// Gives a fractional day count. For example, with bpu at 4, day 2, phase 1 and a timer
			// reading of 0.5, this returns 2 + 1.5 / 4 = 2.375.
			return m_day + (m_phase + m_timer.get_A()) / TS.SS.VP.WO.bpu;
		}

		public float GetSeconds()
		{
			return GetTime() * TS.SS.VP.WO.bpu * TS.SS.VP.WO.bpt;
		}

		public EDayTime GetPrevious(EDayTime dayTime)
		{
			if ((int)dayTime == 0)
				return (EDayTime)EW.A(19973);
			if ((int)dayTime == EW.A(19977))
				return (EDayTime)EW.A(19981);
			EDayTime previous = (EDayTime)((int)dayTime - EW.A(19985));
			return previous;
		}

		public EDayTime GetNext()
		{
			EDayTime next = (EDayTime)((int)m_dayTime + EW.A(19989));
			if ((int)next == EW.A(19993))
				next = (EDayTime)EW.A(19997);
			return next;
		}

		public US GetTimer(EDayTime dayTime)
		{
			EDayTime previous = GetPrevious(dayTime);
			// The result depends on where the cycle stands: m_timer.A() when dayTime is current,
			// m_timer itself when the cycle is at the time before dayTime, and a fresh value
			// otherwise.
			if (m_dayTime == dayTime)
				return m_timer.A();
			if (m_dayTime == previous)
				return m_timer;
			return new US(EW.cgr(20001));
		}

		public float GetWeight(EDayTime dayTime)
		{
			float center = ((int)dayTime - EW.cgr(20005)) / TS.SS.VP.WO.bpu;
			// Mathf.Repeat wraps the distance from center around the cycle, so the triangular peak
			// at center also falls off across the cycle boundary.
			float weight = EW.cgr(20009) - Mathf.Abs(Mathf.Repeat(GetCycleTimer().get_A() - center + EW.cgr(20013), EW.cgr(20017)) - EW.cgr(20021)) * EW.cgr(20025);
			return weight;
		}

		public US GetCycleTimer()
		{
			return new US(((int)m_dayTime - EW.A(20029) + m_timer.get_A()) / TS.SS.VP.WO.bpu);
		}

		public void Update(float deltaTime)
		{
			if (Paused)
				return;

			bool elapsed = m_timer.cnd(deltaTime, TS.SS.VP.WO.bpt);
			if (elapsed)
			{
				m_dayTime = GetNext();
				m_phase += EW.A(20033);
				if (m_phase == TS.SS.VP.WO.bpu)
				{
					m_phase = EW.A(20037);
					m_day += EW.A(20041);
				}
				// The null check lets the cycle run with no subscribers.
				if (DayTimeChanged != null)
					DayTimeChanged(m_dayTime);
			}
		}
	}
}
