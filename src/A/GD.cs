/*
 * PointStack keeps PathPoint objects in a fixed array with a count and a lock flag. PathPoint
 * carries a position, a value and a state that outside code can only read.
 */
using UnityEngine;

namespace A
{
	internal sealed class PointStack
	{
		PathPoint[] m_points;
		uint m_count;
		bool m_locked;

		public PointStack()
		{
			m_points = new PathPoint[(uint)EW.A(6609)];
		}

		public PointStack(uint capacity)
		{
			m_points = new PathPoint[capacity];
		}

		public void Push(PathPoint point)
		{
			// While the stack is locked, pushes are dropped without notice; Reset clears the count
			// and sets the lock flag again.
			if (m_locked) return;

			// The array never grows, so a push past its length throws IndexOutOfRangeException.
			m_points[m_count] = point;
			m_count += (uint)EW.A(6593);
		}

		public void Lock()
		{
			m_locked = EW.A(6597) != 0;
		}

		public void Reset()
		{
			m_count = (uint)EW.A(6601);
			m_locked = EW.A(6605) != 0;
		}

		public PathPoint Peek()
		{
			return m_count == 0 ? null : m_points[m_count - 1];
		}
	}

	public class PathPoint
	{
		public enum PointState {
			Pending,
			Active,
			Done
		}

		protected PointState m_state;
		protected Vector2 m_position;
		protected float m_value;

		//=====================================
		public PathPoint(Vector2 position, float value)
		{
			m_position = position;
			m_value = value;
			m_state = (PointState)EW.A(6613);
		}

		public Vector2 Position {
			get { return m_position; }
			set { m_position = value; }
		}

		public float Value {
			get { return m_value; }
			set { m_value = value; }
		}

		public PointState State {
			get { return m_state; }
		}
	}
}
