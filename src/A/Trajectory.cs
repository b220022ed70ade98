/*
 * Moves a point from an origin to a target: x and y move in a straight line at a fixed speed,
 * while z follows a quadratic in time built from verticalSpeed and TS.SS.VP.OM.A. SetTarget
 * derives flightTime, verticalSpeed and duration from the target. Advance adds time, then updates
 * progress, position and, while progress.B() is false, rotation.
 */
using System;
using UnityEngine;

namespace A {
	public sealed class Trajectory {
		protected float elapsed;
		protected float flightTime;
		protected float duration;
		protected float speed;
		protected float verticalSpeed;
		protected Vector3 displacement;
		protected Vector3 origin;
		protected Vector3 target;
		protected US progress = new US();
		protected Vector3 position = Vector3.zero;
		protected Vector3 rotation = default(Vector3);
		public Trajectory(Vector3 a, Vector3 b, float g) {
			origin = a;
			this.speed = g;
			// SetTarget reads origin and speed, so both must be set before it runs.
			this.SetTarget(b);
		}
		
		public US Progress {
			get { return progress; }
		}
		
		public float Elapsed {
			get { return elapsed; }
		}
		
		public float FlightTime {
			get { return this.flightTime; }
		}
		
		public float Duration {
			get { return this.duration; }
		}
		
		public float Speed {
			get { return this.speed; }
		}
		
		public float VerticalSpeed {
			get { return verticalSpeed; }
			set { verticalSpeed = value; }
		}
		
		public Vector3 Displacement {
			get { return displacement; }
		}
		
		public Vector3 Origin {
			get { return origin; }
		}
		
		public Vector3 Target {
			get { return target; }
		}
		
		public Vector3 Position {
			get { return position; }
			set { position = value; }
		}
		
		public Vector3 Rotation {
			get { return rotation; }
			set { rotation = value; }
		}
		
		public Vector3 PositionAt(float a) {
			// a is the 0-1 fraction of flight; b turns it into seconds for the z term, while x and
			// y move linearly with a.
			float b = a * this.flightTime;
			Vector3 g = origin + displacement * a + new Vector3(EW.cgr(41213), EW.cgr(41217), verticalSpeed * b - TS.SS.VP.OM.A * b * b * EW.cgr(41221));
			return g;
		}
		
		public bool IsFinished() {
			return (!(elapsed >= this.duration) ? 1 : 0) == EW.A(41225);
		}
		
		public void SetTarget(Vector3 a) {
			target = a;
			displacement = new Vector3(a.x, a.y, EW.cgr(41229)) - new Vector3(origin.x, origin.y, EW.cgr(41233));
			float b = displacement.magnitude;
			// For a distance of 10 and a speed of 5, flightTime is 2; a zero distance gives 0, and
			// the division on the next line then yields infinity or NaN.
			this.flightTime = b / this.speed;
			verticalSpeed = TS.SS.VP.OM.A * this.flightTime * EW.cgr(41237) - (origin.z - a.z) / this.flightTime;
			// duration adds an extra distance built from TS.SS.VP.UP.TP fields, covered at the
			// same speed, so elapsed keeps running past flightTime while progress stays clamped at
			// 1.
			this.duration = this.flightTime + (TS.SS.VP.UP.TP.bqa + TS.SS.VP.UP.TP.bqb * TS.SS.VP.UP.TP.A) / this.speed;
		}
		
		public void Advance(float a) {
			elapsed += a;
			// With flightTime 2 and elapsed 3, the ratio 1.5 is clamped to 1, so the position
			// holds at the end of the path.
			progress.set_A(Mathf.Clamp01(elapsed / this.flightTime));
			position = this.PositionAt(progress.get_A());
			if (!progress.B())
			{
				// A copy is stepped ahead so the stored progress is untouched; the point reached
				// there, together with position, feeds TS.WJ.B and TS.WJ.C for the rotation.
				US a2 = new US(progress.get_A());
				a2.C(EW.cgr(41241), this.flightTime);
				Vector3 b = this.PositionAt(a2.get_A());
				rotation = new Vector3(EW.cgr(41245), TS.WJ.B(position, b) + EW.cgr(41249), TS.WJ.C(position, b));
			}
		}
	}
}
