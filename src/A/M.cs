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
			// dc caches the transform of the default GameObject until Root is replaced.
			this.db = new GameObject();
			this.dc = this.db.transform;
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

		/// <summary>
		/// Root under the names SceneObject overrides.
		/// </summary>
		public virtual GameObject get_A()
		{
			return this.Root;
		}

		public virtual void set_A(GameObject a)
		{
			this.Root = a;
		}

		/// <summary>
		/// Position, Rotation and Scale under the names their callers use (get_B, set_B and set_E
		/// are in MCalls).
		/// </summary>
		public new Vector3 B
		{
			get { return this.Position; }
			set { this.Position = value; }
		}

		public float E
		{
			get { return this.Rotation; }
			set { this.Rotation = value; }
		}

		public void set_B(float a)
		{
			this.Scale = a;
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

	/// <summary>
	/// The accessor calls on M beside its properties B and E.
	/// </summary>
	public static class MCalls
	{
		public static Vector3 get_B(this M a)
		{
			return a.Position;
		}

		public static void set_B(this M a, Vector3 b)
		{
			a.Position = b;
		}

		public static void set_E(this M a, float b)
		{
			a.Rotation = b;
		}
	}
}
