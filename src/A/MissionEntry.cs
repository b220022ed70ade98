/*
 * Holds a mission with a count, a flag and a text, each exposed through an unchecked read-write
 * property.
 */
using UnityEngine;

namespace A
{
	public class MissionEntry
	{
		protected int count;
		protected bool flag;
		protected string text;
		/// <summary>
		/// Flag starts false and Text null, since only mission and count are set here.
		/// </summary>
		public MissionEntry(EMission mission, int count)
		{
			this.mission = mission;
			this.count = count;
		}
		/// <summary>
		/// This initializer runs before the constructor body, which then overwrites it with the
		/// passed mission.
		/// </summary>
		private EMission mission = (EMission)EW.A(34053);
		public EMission Mission
		{
			get
			{
				return this.mission;
			}
			set
			{
				this.mission = value;
			}
		}
		public int Count
		{
			get
			{
				return this.count;
			}
			set
			{
				this.count = value;
			}
		}
		public bool Flag
		{
			get
			{
				return this.flag;
			}
			set
			{
				this.flag = value;
			}
		}
		public string Text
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
	}
}
