/*
 * A 2D drawable that keeps its position, size, scale, colour, rotation and draw order, and
 * registers with its Manager (A adds, B removes) whenever it becomes visible or hidden. Setters
 * for position, size, scale, colour and alpha call D(), which works out visibility again from
 * alpha and the view bounds held in J and K. Changes to Layer and Order remove a visible item and
 * add it back, so the manager sees the new value. Manager has to be set before anything makes the
 * item visible.
 */
using System.Collections.Generic;
using static A.TS;
using UnityEngine;

namespace A
{
	public abstract class L : K
	{
		public static float ck;
		public static float cl;
		public static float cm;
		private int layer;
		private Vector2 position;
		private float width;
		/// <summary>
		/// extentX and extentY are size × factor × scale; both the Width or Height setter and the
		/// Scale setter recompute them.
		/// </summary>
		private float extentX;
		private float height;
		private float extentY;
		private int order;
		private float rotation;
		private bool cullingEnabled;
		protected bool cy;
		/// <summary>
		/// Set by B from the view size. D uses each as both the view's centre coordinate and its
		/// half span: with J = 400 and extentX = 50, x stays visible from −50 to 850.
		/// </summary>
		protected float J;
		protected float K;
		protected KB cz;
		private LinkedListNode<L> node;
		private float scale = EW.cgr(1168);
		protected UnityEngine.Color cw = new UnityEngine.Color(EW.cgr(1172), EW.cgr(1176), EW.cgr(1180), EW.cgr(1184));

		protected L()
		{
		}

		public int Layer
		{
			get
			{
				return this.layer;
			}
			protected set
			{
				// Removing before the change and adding after it means the manager's B runs with
				// the old layer and A with the new one.
				if (this.layer != value)
				{
					if (this.IsVisible)
					{
						base.Manager.B(this);
					}
					this.layer = value;
					if (this.IsVisible)
					{
						base.Manager.A(this);
					}
				}
			}
		}

		public Vector2 Position
		{
			get
			{
				return this.position;
			}
			set
			{
				// Only a real change in a component runs D.
				if (this.position.x != value.x || this.position.y != value.y)
				{
					this.position = value;
					this.D();
				}
			}
		}

		public float Width
		{
			get
			{
				return this.width;
			}
			set
			{
				if (this.width != value)
				{
					this.width = value;
					this.extentX = this.width * EW.cgr(972) * this.scale;
					this.D();
				}
			}
		}

		public float Height
		{
			get
			{
				return this.height;
			}
			set
			{
				if (this.height != value)
				{
					this.height = value;
					this.extentY = this.height * EW.cgr(976) * this.scale;
					this.D();
				}
			}
		}

		public int Order
		{
			get
			{
				return this.order;
			}
			set
			{
				if (this.order != value)
				{
					if (this.IsVisible)
					{
						base.Manager.B(this);
					}
					this.order = value;
					if (this.IsVisible)
					{
						base.Manager.A(this);
					}
				}
			}
		}

		public float Scale
		{
			get
			{
				return this.scale;
			}
			set
			{
				if (this.scale != value)
				{
					this.scale = value;
					this.extentX = this.width * EW.cgr(980) * this.scale;
					this.extentY = this.height * EW.cgr(984) * this.scale;
					this.D();
				}
			}
		}

		public float Rotation
		{
			get
			{
				return this.rotation;
			}
			set
			{
				this.rotation = value;
			}
		}

		public UnityEngine.Color Color
		{
			get
			{
				return this.cw;
			}
			set
			{
				// D runs only when XJ.A returns true for the old and new colours.
				if (XJ.A(this.cw, value))
				{
					this.cw = value;
					this.D();
				}
			}
		}

		public float Alpha
		{
			get
			{
				return this.cw.a;
			}
			set
			{
				if (this.cw.a != value)
				{
					this.cw.a = value;
					this.D();
				}
			}
		}

		public bool CullingEnabled
		{
			get
			{
				return this.cullingEnabled;
			}
		}

		public bool IsVisible
		{
			get
			{
				return this.cy;
			}
			protected set
			{
				// Only a real change calls the manager, so repeated assignments never add or
				// remove the item twice.
				if (this.cy != value)
				{
					this.cy = value;
					if (this.cy)
					{
						base.Manager.A(this);
					}
					else
					{
						base.Manager.B(this);
					}
				}
			}
		}

		public void B(float viewWidth, float viewHeight)
		{
			// Later calls do nothing until C turns culling off, which also sets IsVisible to a
			// fixed flag.
			if (this.cullingEnabled)
			{
				return;
			}
			this.J = viewWidth * EW.cgr(988);
			this.K = viewHeight * EW.cgr(992);
			this.cullingEnabled = EW.A(996) != 0;
			this.D();
		}

		public void C()
		{
			if (!this.cullingEnabled)
			{
				return;
			}
			this.cullingEnabled = EW.A(1000) != 0;
			this.IsVisible = EW.A(1004) != 0;
		}

		protected void D()
		{
			// Alpha at or below the threshold hides the item whatever its position.
			if (this.Alpha <= EW.cgr(1008))
			{
				this.IsVisible = EW.A(1012) != 0;
				return;
			}
			if (this.Rotation == EW.cgr(1016))
			{
				if (Mathf.Abs(this.J - this.position.x) > this.J + this.extentX)
				{
					this.IsVisible = EW.A(1020) != 0;
					return;
				}
				if (Mathf.Abs(this.K - this.position.y) > this.K + this.extentY)
				{
					this.IsVisible = EW.A(1024) != 0;
					return;
				}
			}
			else
			{
				// A rotated item uses the larger extent times a factor for both axes instead of
				// separate extents.
				float num = Mathf.Max(this.extentX, this.extentY);
				float num2 = num * EW.cgr(1028);
				if (Mathf.Abs(this.J - this.position.x) > this.J + num2)
				{
					this.IsVisible = EW.A(1032) != 0;
					return;
				}
				if (Mathf.Abs(this.K - this.position.y) > this.K + num2)
				{
					this.IsVisible = EW.A(1036) != 0;
					return;
				}
			}
			this.IsVisible = EW.A(1040) != 0;
		}

		public bool D(int x, int y)
		{
			// The hit box is Width·Scale·factor either side of Position.x and Height·Scale·factor
			// either side of Position.y, built from the raw sizes rather than the cached extents.
			float num = this.Width * this.Scale * EW.cgr(1044);
			float num2 = this.Position.x - num;
			float num3 = this.Position.x + num;
			float num4 = this.Height * this.Scale * EW.cgr(1048);
			float num5 = this.Position.y - num4;
			float num6 = this.Position.y + num4;
			if (!((float)x >= num2) || !((float)x <= num3) || !((float)y >= num5))
			{
				return EW.A(1056) != 0;
			}
			return (!((float)y <= num6) ? 1 : 0) == EW.A(1052);
		}

		public void E()
		{
			this.Scale = EW.cgr(1060);
		}

		public void F()
		{
			this.Rotation = EW.cgr(1064);
		}

		public void G(float left, float top, float right, float bottom)
		{
			// Width and Height are set first because the position on the next line reads the new
			// width and height.
			this.Width = right - left + EW.cgr(1068);
			this.Height = bottom - top + EW.cgr(1072);
			this.Position = new Vector2(left + this.width / EW.cgr(1076), top + this.height / EW.cgr(1080));
			// Scale and rotation go back to their defaults after the box is fitted.
			this.E();
			this.F();
		}

		public void H()
		{
			// Fits the item to the whole screen, with the right and bottom edges pulled in by
			// fixed amounts.
			this.G(EW.cgr(1084), EW.cgr(1088), Stage.ScreenWidth - EW.A(1092), Stage.ScreenHeight - EW.A(1096));
		}

		public Matrix4x4 B()
		{
			Quaternion quaternion = default(Quaternion);
			quaternion.eulerAngles = new Vector3(EW.cgr(1148), EW.cgr(1152), -this.rotation * EW.cgr(1156));
			// Screen y is flipped against ScreenHeight, the rotation is negated around z, and x
			// and y share the same scale.
			Matrix4x4 result = Matrix4x4.TRS(new Vector3(this.position.x, Stage.ScreenHeight - this.position.y, EW.cgr(1160)), quaternion, new Vector3(this.scale, this.scale, EW.cgr(1164)));
			return result;
		}

		/// <summary>
		/// The properties under the accessor names their callers use: B the position (also the
		/// colour and the width when set), C the height (the int form sets the draw order), D the
		/// scale, F the alpha.
		/// </summary>
		public Vector2 get_B()
		{
			return this.Position;
		}

		public void set_B(Vector2 value)
		{
			this.Position = value;
		}

		public void set_B(UnityEngine.Color value)
		{
			this.Color = value;
		}

		public void set_B(float value)
		{
			this.Width = value;
		}

		public float get_C()
		{
			return this.Height;
		}

		public void set_C(int value)
		{
			this.Order = value;
		}

		public void set_C(float value)
		{
			this.Height = value;
		}

		public float get_D()
		{
			return this.Scale;
		}

		public void set_D(float value)
		{
			this.Scale = value;
		}

		public float get_F()
		{
			return this.Alpha;
		}

		public void set_F(float value)
		{
			this.Alpha = value;
		}

		public KB Batch
		{
			get
			{
				return this.cz;
			}
			set
			{
				this.cz = value;
			}
		}

		public LinkedListNode<L> Node
		{
			get
			{
				return this.node;
			}
			set
			{
				this.node = value;
			}
		}
	}
}
