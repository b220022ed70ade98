/*
 * Moves a point from a start position toward a target's owner, then keeps it circling there, and
 * produces a flickering intensity value along the way. `A(Vector3, EJ, OJ, ItemManager, float)`
 * sets up the path, speed and intensity range. `A(float, List<LJ>)` is then called each step to
 * advance the timers and resample the position and intensity. `Position` and `Intensity` blend the
 * previous and next samples by their timers' `get_A()`, so readers see values between the sparse
 * samples. `C` rescales speed at any time, and `A()` or `A(OJ)` let go of the attached effect.
 */
using UnityEngine;
using System.Collections.Generic;

namespace A
{
	public sealed class H
	{
		public EJ Target
		{
			get
			{
				return this.target;
			}
		}

		/// <summary>
		/// The target, as J reads it.
		/// </summary>
		public EJ get_A()
		{
			return this.target;
		}

		public Vector3 Position
		{
			get
			{
				return Vector3.Lerp(this.previousPosition, this.nextPosition, this.positionTimer.get_A());
			}
		}

		/// <summary>
		/// The body runs only when `positionTimer.cnd` returns true. Travel progress `t` feeds
		/// `num2`, a blend of `t` and `t*t` by a config weight; with weight 0.5 and t=0.4 that
		/// gives lerp(0.4, 0.16, 0.5)=0.28. On top of the point at that fraction along start-end,
		/// the z offset `num` comes from arc progress, the wobbles are scaled by arc progress, and
		/// the orbit term is added.
		/// </summary>
		protected void UpdatePosition(float a)
		{
			if (this.positionTimer.cnd(a, TS.SS.VP.TO.TN.M))
			{
				this.previousPosition = this.nextPosition;
				float num = Mathf.Lerp(Mathf.Cos(this.arcTimer.get_A() * EW.cgr(544) - EW.cgr(548)), this.arcHeight, this.arcTimer.get_A());
				float num2 = Mathf.Lerp(this.travelTimer.get_A(), this.travelTimer.get_A() * this.travelTimer.get_A(), TS.SS.VP.TO.TN.F);
				this.nextPosition = Vector3.Lerp(this.startPosition, this.endPosition, num2) + new Vector3(EW.cgr(552), EW.cgr(556), num);
				float num3 = this.arcTimer.get_A();
				for (int i = EW.A(560); i < this.wobbles.Length; i += EW.A(564))
				{
					this.nextPosition += this.wobbles[i].A() * num3;
				}
				// `orbitAngle` changes only after arrival, so before then this term stays fixed at
				// the starting angle's value.
				this.nextPosition += (EW.cgr(568) - Mathf.Cos(this.orbitAngle)) * this.orbitAxisA + Mathf.Sin(this.orbitAngle) * this.orbitAxisB;
			}
		}

		protected void UpdateIntensity(float a)
		{
			if (this.intensityTimer.cnd(a, TS.SS.VP.TO.TN.N))
			{
				this.previousIntensity = this.nextIntensity;
				// Both flicker timers get config values here rather than the frame delta `a`, and
				// only on steps where `intensityTimer` fires.
				this.flickerTimerA.cnd(TS.SS.VP.TO.TN.N, TS.SS.VP.TO.TN.O);
				this.flickerTimerB.cnd(TS.SS.VP.TO.TN.N, TS.SS.VP.TO.TN.P);
				// The weighted sine sum is clamped to 0..1 before it picks a value between
				// `minIntensity` and `maxIntensity`.
				float num = Mathf.Clamp01(EW.cgr(572) + EW.cgr(576) * Mathf.Sin(this.flickerTimerA.get_A() * EW.cgr(580)) + EW.cgr(584) * Mathf.Sin(this.flickerTimerB.get_A() * EW.cgr(588)));
				this.nextIntensity = Mathf.Lerp(this.minIntensity, this.maxIntensity, num);
			}
		}

		public float Intensity
		{
			get
			{
				return Mathf.Lerp(this.previousIntensity, this.nextIntensity, this.intensityTimer.get_A());
			}
		}

		public float Duration
		{
			get
			{
				return this.travelTime;
			}
		}

		public OJ Effect
		{
			get
			{
				return this.effect;
			}
		}

		/// <summary>
		/// `travelTime` is distance over speed: distance 10 at speed 5 gives 2. A factor of zero
		/// gives zero speed and, under float division, an infinite `travelTime`. It reads `Target`,
		/// so the target must already be set.
		/// </summary>
		public void C(float a)
		{
			this.speed = this.baseSpeed * a;
			this.travelTime = (this.endPosition - this.startPosition).magnitude / this.speed;
			this.orbitSpeed = this.speed / (EW.cgr(592) * ((Z)this.Target.Owner).Radius) * EW.cgr(596) * EW.cgr(600);
			this.orbitSpeed *= this.orbitDirection;
		}

		public void A(Vector3 a, EJ b, OJ g, ItemManager r, float w)
		{
			this.startPosition = a;
			this.previousPosition = a;
			this.nextPosition = a;
			this.target = b;
			// The end point is the owner's point pulled back toward the start by its `Radius`.
			// Start (0,0,0), owner at (10,0,0) and radius 2 give (8,0,0).
			this.endPosition = ((M)b.Owner).get_B();
			this.direction = (this.endPosition - this.startPosition).normalized;
			this.endPosition -= this.direction * ((Z)b.Owner).Radius;
			// Level plus health fraction, divided by a config value and then squared, sets where
			// `arcHeight` falls between two config heights.
			float num = (b.Level - EW.A(604) + b.Health / b.MaxHealth) / TS.SS.VP.TO.bpp;
			this.arcHeight = Mathf.Lerp(TS.SS.VP.TO.TN.C, TS.SS.VP.TO.TN.D, num * num);
			this.orbitAngle = EW.cgr(608);
			if (TS.VJ.get_A() < EW.cgr(612))
			{
				this.orbitDirection = EW.A(616);
			}
			else
			{
				this.orbitDirection = EW.A(620);
			}
			this.baseSpeed = TS.SS.VP.TO.TN.A * r.D(b.Warrior) / TS.SS.VP.TO.YN.I;
			// This call must come after `baseSpeed` and `target` are set, since `C` reads both.
			this.C(w);
			this.orbitAxisA = ((M)b.Owner).get_B() - this.endPosition;
			// A cross product is perpendicular to both its inputs, so `orbitAxisB` is at right
			// angles to `orbitAxisA`.
			this.orbitAxisB = Vector3.Cross(this.orbitAxisA, new Vector3(EW.cgr(624), EW.cgr(628), EW.cgr(632)));
			for (int i = EW.A(636); i < this.wobbles.Length; i += EW.A(640))
			{
				this.wobbles[i] = new H.Wobble();
			}
			float num2 = r.E(b.Warrior) * Mathf.Pow(TS.SS.VP.TO.WN.F, (float)(b.Level - EW.A(644))) / TS.SS.VP.TO.AO.I;
			// The scale multiplies the field values in place, so they carry the result of every
			// call.
			this.minIntensity *= num2;
			this.maxIntensity *= num2;
			this.previousIntensity = this.minIntensity;
			this.nextIntensity = this.minIntensity;
			this.effect = g;
		}

		/// <summary>
		/// Ends the effect and clears the reference, so a second call does nothing.
		/// </summary>
		public void A()
		{
			if (this.effect != null)
			{
				this.effect.E();
				this.effect = null;
			}
		}

		public void A(OJ a)
		{
			// Clears the reference only for that same instance and does not call `E` on it.
			if (object.ReferenceEquals(this.effect, a))
			{
				this.effect = null;
			}
		}

		public bool cgu()
		{
			return this.travelTimer.B();
		}

		/// <summary>
		/// The arc timer always advances. The travel timer advances only until `B()` is true, and
		/// the step where it turns true adds the owner's `get_B()` to `b` just once. After that the
		/// orbit angle advances, wrapped by `Mathf.Repeat`.
		/// </summary>
		public void A(float a, List<LJ> b)
		{
			this.arcTimer.C(a, this.arcDuration);
			if (!this.travelTimer.B())
			{
				this.travelTimer.C(a, this.travelTime);
				if (this.travelTimer.B())
				{
					b.Add(this.target.Owner.get_B());
				}
			}
			if (this.travelTimer.B())
			{
				this.orbitAngle = Mathf.Repeat(this.orbitAngle + this.orbitSpeed * a, EW.cgr(648));
			}
			for (int i = EW.A(652); i < this.wobbles.Length; i += EW.A(656))
			{
				this.wobbles[i].A(a);
			}
			this.UpdatePosition(a);
			this.UpdateIntensity(a);
		}

		protected EJ target;

		protected Vector3 startPosition = Vector3.zero;

		protected Vector3 endPosition = Vector3.zero;

		protected Vector3 direction = Vector3.zero;

		protected float arcHeight = EW.cgr(660);

		protected float orbitAngle;

		protected float orbitDirection;

		protected float orbitSpeed;

		protected Vector3 previousPosition = Vector3.zero;

		protected Vector3 nextPosition = Vector3.zero;

		protected US positionTimer = new US();

		protected US flickerTimerA = new US();

		protected US flickerTimerB = new US();

		protected float minIntensity = TS.SS.VP.TO.TN.G;

		protected float maxIntensity = TS.SS.VP.TO.TN.H;

		protected float previousIntensity = EW.cgr(664);

		protected float nextIntensity = EW.cgr(668);

		protected US intensityTimer = new US();

		protected US arcTimer = new US();

		protected float baseSpeed;

		protected float speed = TS.SS.VP.TO.TN.A;

		protected float travelTime;

		protected US travelTimer = new US();

		protected float arcDuration = TS.SS.VP.TO.TN.E;

		protected Vector3 orbitAxisA = Vector3.zero;

		protected Vector3 orbitAxisB = Vector3.zero;

		/// <summary>
		/// Entries start null and are created in `A`, so `A` must run before the first update.
		/// </summary>
		protected H.Wobble[] wobbles = new H.Wobble[EW.A(672)];

		protected OJ effect;

		protected sealed class Wobble
		{
			public Wobble()
			{
				// Each wobble gets a random unit axis, a random starting phase, and a frequency
				// and amplitude drawn from config ranges. Its offset is the axis scaled by the
				// sine of its phase.
				this.axis = Random.onUnitSphere;
				this.phase.set_A(Random.value);
				this.frequency = Random.Range(TS.SS.VP.TO.TN.K, TS.SS.VP.TO.TN.L);
				this.amplitude = Random.Range(TS.SS.VP.TO.TN.I, TS.SS.VP.TO.TN.J);
			}

			public Vector3 A()
			{
				return this.axis * Mathf.Sin(this.phase.get_A() * EW.cgr(676) * EW.cgr(680)) * this.amplitude;
			}

			public void A(float a)
			{
				this.phase.cnd(a, this.frequency);
			}

			private Vector3 axis = Vector3.zero;

			public US phase = new US();

			public float frequency = EW.cgr(684);

			public float amplitude = EW.cgr(688);
		}
	}
}
