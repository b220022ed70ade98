using System;
using UnityEngine;

namespace A
{
	/// <summary>
	/// Scene object that owns a GameObject. Game (x, y, z) maps to transform (x, z, y).
	/// </summary>
	public abstract class M : K
	{
		protected GameObject db;
		protected Transform dc;
		protected float de;
		protected Vector3 dd = Vector3.zero;

		public M()
		{
			// dc stays null here, so the transform members need Root assigned first.
			this.db = new GameObject();
			this.db.name = DW.A(5558);
		}

		public virtual GameObject Root
		{
			get
			{
				return this.db;
			}
			set
			{
				// The previous GameObject is destroyed, so it must not be shared.
				if (this.db)
				{
					UnityEngine.Object.Destroy(this.db);
				}
				this.db = value;
				this.dc = ((!this.db) ? null : this.db.transform);
			}
		}

		public Vector3 Position
		{
			get
			{
				return this.dd;
			}
			set
			{
				this.dd = value;
				this.dc.localPosition = new Vector3(value.x, value.z, value.y);
			}
		}

		public float Scale
		{
			get
			{
				Vector3 localScale = this.dc.localScale;
				return (localScale.x + this.dc.localScale.y + this.dc.localScale.z) / EW.cgr(1188);
			}
			set
			{
				this.dc.localScale = new Vector3(value, value, value);
			}
		}

		public float ScaleZ
		{
			get
			{
				return this.dc.localScale.z;
			}
			set
			{
				this.dc.localScale = new Vector3(this.dc.localScale.x, this.dc.localScale.y, value);
			}
		}

		public float ScaleXY
		{
			get
			{
				Vector3 localScale = this.dc.localScale;
				return (localScale.x + this.dc.localScale.y) / EW.cgr(1192);
			}
			set
			{
				this.dc.localScale = new Vector3(value, value, this.dc.localScale.z);
			}
		}

		public float Rotation
		{
			get
			{
				return this.de;
			}
			set
			{
				// Only the Y euler angle changes, and de caches it to skip repeated writes.
				if (this.de != value)
				{
					Quaternion localRotation = this.dc.localRotation;
					Vector3 eulerAngles = localRotation.eulerAngles;
					localRotation.eulerAngles = new Vector3(eulerAngles.x, value, eulerAngles.z);
					this.dc.localRotation = localRotation;
					this.de = value;
				}
			}
		}
	}
}
