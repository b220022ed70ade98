/*
 * A plain settings record for one warrior entry: every field has a get/set property with no
 * checks, so callers can store any value, including negative counts or intervals.
 */
using System;
using UnityEngine;

namespace A {
	public sealed class WarriorEntry {
		protected float delay;
		protected float interval;
		protected int count;
		protected int level;
		protected W route;
		protected float speed;

		/// <summary>
		/// Fields without an initializer start at default: enabled is false, the numbers are zero
		/// and route is null.
		/// </summary>
		protected bool enabled;
		/// <summary>
		/// The defaults for warrior, group, scale, offset and range come from EW constants, and
		/// weight is read from TS.SS.VP.TO.OB each time an entry is created.
		/// </summary>
		protected EWarrior warrior = (EWarrior)EW.A(41153);
		protected int group = EW.A(41157);
		protected float scale = EW.cgr(41161);
		protected float offset = EW.cgr(41165);
		float range = EW.cgr(41169);
		float weight = TS.SS.VP.TO.OB;
		
		/// <summary>
		/// A WarriorPool reads Warrior when an entry is added and when it is removed, so changing
		/// it in between leaves that pool's per-type counts out of step.
		/// </summary>
		public EWarrior Warrior {
			get { return this.warrior; }
			set { this.warrior = value; }
		}
		
		public float Delay {
			get { return delay; }
			set { delay = value; }
		}
		
		public float Interval {
			get { return this.interval; }
			set { this.interval = value; }
		}
		
		public int Count {
			get { return count; }
			set { count = value; }
		}
		
		public int Level {
			get { return level; }
			set { level = value; }
		}
		
		public int Group {
			get { return this.group; }
			set { this.group = value; }
		}
		
		public W Route {
			get { return route; }
			set { route = value; }
		}
		
		public float Speed {
			get { return speed; }
			set { speed = value; }
		}
		
		public bool Enabled {
			get { return enabled; }
			set { enabled = value; }
		}
		
		public float Scale {
			get { return this.scale; }
			set { this.scale = value; }
		}
		
		public float Offset {
			get { return offset; }
			set { offset = value; }
		}
		
		public float Range {
			get { return this.range; }
			set { this.range = value; }
		}
		
		public float Weight {
			get { return weight; }
			set { weight = value; }
		}
	}
}
