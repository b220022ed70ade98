using UnityEngine;

namespace A
{
	/// <summary>
	/// 冒险区域坐标值.
	/// </summary>
	public sealed class AdventurePoint
	{
		/// <summary>
		/// The position.
		/// </summary>
		protected Vector2 position = Vector2.zero;

		/// <summary>
		/// The angle.
		/// </summary>
		protected float angle = 0;

		/// <summary>
		/// 点的宽度.
		/// </summary>
		protected float width = 0;

		/// <summary>
		/// 初始化 <see cref="A.AdventurePoint"/> 类的新实例.
		/// </summary>
		public AdventurePoint ()
		{
		}

		/// <summary>
		/// 初始化 <see cref="A.AdventurePoint"/> 类的新实例.
		/// </summary>
		/// <param name="pos">坐标值.</param>
		/// <param name="angle">角度.</param>
		/// <param name="width">宽度.</param>
		public AdventurePoint(Vector2 pos, float angle, float width) {
			this.position = Vector2.zero;
			this.angle = 0;
			this.width = 0;
			this.position = pos;
			this.angle = angle;
			this.width = width;
		}

		/// <summary>
		/// 获取或设置坐标值.
		/// </summary>
		/// <value>The position.</value>
		public Vector2 Position {
			get {
				return position;
			}
			set {
				position = value;
			}
		}

		/// <summary>
		/// 获取或设置x坐标.
		/// </summary>
		/// <value>The x.</value>
		public float X {
			get {
				return position.x;
			}
			set {
				// This writes straight into the field, which works because position is a field,
				// not a property.
				position.x = value;
			}
		}

		/// <summary>
		/// 获取或设置y坐标.
		/// </summary>
		/// <value>The y.</value>
		public float Y {
			get {
				return position.y;
			}
			set {
				position.y = value;
			}
		}

		/// <summary>
		/// 获取或设置角度.
		/// </summary>
		/// <value>The angle.</value>
		public float Angle {
			get {
				return angle;
			}
			set {
				angle = value;
			}
		}

		/// <summary>
		/// Gets or sets the width.
		/// </summary>
		/// <value>The width.</value>
		public float Width {
			get {
				return width;
			}
			set {
				width = value;
			}
		}

		/// <summary>
		/// 插值计算两个坐标值的中间坐标.
		/// </summary>
		/// <returns>插值坐标.</returns>
		/// <param name="from">From.</param>
		/// <param name="to">To.</param>
		/// <param name="t">插值.</param>
		public static AdventurePoint Lerp(AdventurePoint from, AdventurePoint to, float t) {
			// At exactly 0 or 1 the stored point itself is returned, not a copy, so changing the
			// result changes that endpoint.
			if (t == 0f) {
				return from;
			} else if (t == 1f) {
				return to;
			} else {
				AdventurePoint temp = new AdventurePoint();
				// Mathf.Lerp clamps t to 0 to 1. Angles 180 and -630 at t 0.5 give -225.
				temp.Angle = Mathf.Lerp(from.Angle, to.Angle, t);
				temp.Width = Mathf.Lerp(from.Width, to.Width, t);
				temp.X = Mathf.Lerp(from.X, to.X, t);
				temp.Y = Mathf.Lerp(from.Y, to.Y, t);
				return temp;
			}
		}

		/// <summary>
		/// Apply the specified sprite.
		/// </summary>
		/// <param name="sprite">Sprite.</param>
		public void Apply(L sprite) {
			// Angle, width and position are written to the sprite in that order; the point itself
			// is left unchanged.
			sprite.set_D(this.angle);
			sprite.set_F(this.width);
			sprite.set_B(this.position);
		}
	}
}
