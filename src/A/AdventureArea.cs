using UnityEngine;
using System;

namespace A
{
	/// <summary>
	/// 冒险地图区域.
	/// </summary>
	public sealed class AdventureArea
	{
		/// <summary>
		/// 已知的冒险区域样式.
		/// </summary>
		public enum AnimationStyle
		{
			/// <summary>
			/// 样式A.
			/// </summary>
			StyleA,
			/// <summary>
			/// 样式B.
			/// </summary>
			StyleB,
			/// <summary>
			/// 样式C.
			/// </summary>
			StyleC,
			/// <summary>
			/// 样式D.
			/// </summary>
			StyleD,
			/// <summary>
			/// 样式E.
			/// </summary>
			StyleE,
			/// <summary>
			/// 样式F.
			/// </summary>
			StyleF,
			/// <summary>
			/// 样式G.
			/// </summary>
			StyleG,
			/// <summary>
			/// 样式 H.
			/// </summary>
			StyleH,
			/// <summary>
			/// 样式I.
			/// </summary>
			StyleI,
			/// <summary>
			/// 样式J.
			/// </summary>
			StyleJ,
			/// <summary>
			/// 样式K.
			/// </summary>
			StyleK,
			/// <summary>
			/// 样式L.
			/// </summary>
			StyleL
		}

		/// <summary>
		/// 冒险区域使用的坐标样式.
		/// </summary>
		public enum PointStyle
		{
			/// <summary>
			/// These values index the seven-slot points array (0 to 6). The constructor and the Set
			/// loops all assume exactly seven, so adding a member means changing those counts too.
			/// </summary>
			TopLeft,
			TopRight,
			MiddleRight,
			BottomRight,
			BottomLeft,
			MiddleLeft,
			Center
		}

		/// <summary>
		/// 动画插值样式.
		/// </summary>
		public enum InterpolationStyle
		{
			/// <summary>
			/// 线性插值.
			/// </summary>
			Linear,
			/// <summary>
			/// 抛物线插值.
			/// </summary>
			Quadratic,
			/// <summary>
			/// 反抛物线插值.
			/// </summary>
			EaseOut,
			/// <summary>
			/// sin波插值.
			/// </summary>
			Sine,
			/// <summary>
			/// 贝塞尔插值.
			/// </summary>
			Bezier
		}

		/// <summary>
		/// Refer to Sprite.
		/// </summary>
		protected L sprite;

		/// <summary>
		/// Detection pixel array.
		/// </summary>
		protected Color32[] pixels;

		protected float speed;

		protected AudioClip openSound;

		/// <summary>
		/// 各坐标点.
		/// </summary>
		protected AdventurePoint[] points;

		/// <summary>
		/// 各插值方式.
		/// </summary>
		protected AdventureArea.InterpolationStyle[] interpolations;

		/// <summary>
		/// 动画样式.
		/// </summary>
		private AdventureArea.AnimationStyle style;

		/// <summary>
		/// 动画插值值.
		/// </summary>
		private US animationValue;

		protected float customForce;

		private EventHandler windowLocked;

		private EventHandler windowUnlocked;

		protected bool clickable;

		protected float clickRate;

		private bool checkAlpha;

		/// <summary>
		/// The button over the sprite: the group the area is added to handles it, and the
		/// lock events name it.
		/// </summary>
		protected WD button;

		/// <summary>
		/// 初始化 <see cref="A.AdventureArea"/> 类的新实例.
		/// </summary>
		/// <param name="sprite">Sprite.</param>
		public AdventureArea(L sprite)
		{
			this.points = new AdventurePoint[7];
			this.interpolations = new AdventureArea.InterpolationStyle[EW.A(9417)];
			this.animationValue = new US();
			this.clickable = false;
			this.clickRate = TS.SS.QS.YQ.A;
			this.sprite = sprite;
			this.button = XD.A(sprite);
			for (int i = 0; i < 7; i++) {
				this.points[i] = new AdventurePoint();
			}
			// UpdateAnimation reads only indexes 0 to 4, one per moving style: 0 BottomLeft to
			// TopLeft, 1 TopLeft to TopRight, 2 TopRight to MiddleRight, 3 MiddleRight to
			// BottomRight, 4 BottomRight to BottomLeft.
			this.interpolations[0] = AdventureArea.InterpolationStyle.Linear;
			this.interpolations[1] = AdventureArea.InterpolationStyle.Quadratic ;
			this.interpolations[2] = AdventureArea.InterpolationStyle.EaseOut ;
			this.interpolations[3] = AdventureArea.InterpolationStyle.Bezier ;
			this.interpolations[4] = AdventureArea.InterpolationStyle.Bezier;
			this.interpolations[5] = AdventureArea.InterpolationStyle.Quadratic;
			this.interpolations[6] = AdventureArea.InterpolationStyle.Quadratic ;
			// The remaining slots are filled from EW.A; UpdateAnimation does not read them.
			this.interpolations[EW.A(9493)] = (AdventureArea.InterpolationStyle)EW.A(9497);
			this.interpolations[EW.A(9501)] = (AdventureArea.InterpolationStyle)EW.A(9505);
			this.interpolations[EW.A(9509)] = (AdventureArea.InterpolationStyle)EW.A(9513);
			this.interpolations[EW.A(9517)] = (AdventureArea.InterpolationStyle)EW.A(9521);
		}

		public event EventHandler WindowUnlocked {
			// Synchronized locks the instance for add and remove only. The Raise methods read the
			// delegate without that lock.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				windowUnlocked += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				windowUnlocked -= value;
			}
		}

		public event EventHandler WindowLocked {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				windowLocked += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				windowLocked -= value;
			}
		}

		/// <summary>
		/// 获取或设置Refer to Sprite.
		/// </summary>
		/// <value>Refer to Sprite.</value>
		public WD Button {
			get {
				return this.button;
			}
		}

		public L Sprite {
			get {
				return sprite;
			}
			set {
				sprite = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="A.AdventureArea"/> check alpha.
		/// </summary>
		/// <value><c>true</c> if check alpha; otherwise, <c>false</c>.</value>
		public bool CheckAlpha {
			get {
				return checkAlpha;
			}
			set {
				checkAlpha = value;
			}
		}

		/// <summary>
		/// 获取或设置动画速度.
		/// </summary>
		/// <value>The 动画速度.</value>
		public float Speed {
			get {
				return this.speed;
			}
			set {
				this.speed = value;
			}
		}

		/// <summary>
		/// 获取或设置动画打开时的音乐.
		/// </summary>
		/// <value>动画打开时的音乐.</value>
		public AudioClip OpenSound {
			get {
				return this.openSound;
			}
			set {
				this.openSound = value;
			}
		}

		/// <summary>
		/// 根据坐标样式返回坐标值.
		/// </summary>
		/// <returns>坐标值.</returns>
		/// <param name="style">坐标样式.</param>
		public AdventurePoint GetPoint(AdventureArea.PointStyle style) {
			// This returns the stored instance, not a copy, so the layout helpers change the
			// area's points through it. A value outside 0 to 6 throws IndexOutOfRangeException.
			return this.points[(int)style];
		}

		/// <summary>
		/// 获取或设置动画插值方式.
		/// </summary>
		/// <value>动画插值方式.</value>
		public AdventureArea.InterpolationStyle[] Interpolations {
			get {
				return this.interpolations;
			}
			set {
				this.interpolations = value;
			}
		}

		/// <summary>
		/// 获取或设置动画的样式.
		/// </summary>
		/// <value>动画的样式.</value>
		public AdventureArea.AnimationStyle Style {
			get {
				return this.style;
			}
			set {
				this.style = value;
			}
		}

		/// <summary>
		/// 获取或设置动画样式控制值.
		/// </summary>
		/// <value>动画样式控制值.</value>
		public US AnimationValue {
			get {
				return this.animationValue;
			}
			set {
				// The value is copied into the existing US rather than replacing it, so a
				// reference taken from the getter stays current.
				this.animationValue.set_A(value.get_A());
			}
		}

		/// <summary>
		/// Gets or sets the custom force.
		/// </summary>
		/// <value>The custom force.</value>
		public float CustomForce {
			get {
				return customForce;
			}
			set {
				customForce = value;
			}
		}

		public void RaiseWindowLocked() {
			if (windowLocked != null) {
				EventArgs e = new FF.DF(this.button);
				windowLocked(this, e);
			}
		}

		public void RaiseWindowUnlocked() {
			if (windowUnlocked != null) {
				EventArgs e = new FF.DF(this.button);
				windowUnlocked(this, e);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="A.AdventureArea"/> is clickable.
		/// </summary>
		/// <value><c>true</c> if is clickable; otherwise, <c>false</c>.</value>
		public bool IsClickable {
			get {
				return this.clickable;
			}
			set {
				this.clickable = value;
			}
		}

		/// <summary>
		/// Gets or sets the click rate.
		/// </summary>
		/// <value>The click rate.</value>
		public float ClickRate {
			get {
				return clickRate;
			}
			set {
				clickRate = value;
			}
		}

		/// <summary>
		/// 检查点击是否在区域内.
		/// </summary>
		/// <returns><c>true</c> if contains the specified point; otherwise, <c>false</c>.</returns>
		/// <param name="point">Point.</param>
		public bool Contains(Vector2 point) {
			// Mathf.RoundToInt rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
			return this.Contains(Mathf.RoundToInt(point.x), Mathf.RoundToInt(point.y));
		}

		/// <summary>
		/// 检查点击是否在区域内.
		/// </summary>
		/// <returns><c>true</c> if contains the specified point; otherwise, <c>false</c>.</returns>
		/// <param name="x">坐标x.</param>
		/// <param name="y">坐标y.</param>
		public bool Contains(int x, int y) {
			if (!this.IsClickable) {
				return false;
			}

			// A hit shape on the sprite takes precedence over both the alpha test and the box
			// test.
			KB bg = sprite.Batch;
			if (bg != null) {
				return bg.A(x, y);
			}

			if (CheckAlpha)
			{	// for BG sprite use.
				float rect_hw = sprite.Width * sprite.get_D()/2;
				float rect_hh = sprite.get_C() * sprite.get_D()/2;
				if(Mathf.Abs(x - sprite.get_B().x) <= rect_hw)
				{
					if(Mathf.Abs(y - sprite.get_B().y) <= rect_hh)
					{
						// in bound
						var xx = Mathf.FloorToInt((x - (sprite.get_B().x - rect_hw)) / sprite.get_D() / Stage.FixX);
						var yy = Mathf.FloorToInt((y - (sprite.get_B().y - rect_hh)) / sprite.get_D() / Stage.FixY);
						if ( this.IsOpaquePixel (xx, yy) ){
							return true;
						}else{
							return false;
						}
					}
				}
				return false;
			} // END OF BG SPRITE USE
			
			// This is a box test around the sprite centre: |dx| must not exceed width × scale ×
			// 100 × clickRate. A clickRate of 0.005 gives width × scale / 2 at any scale, which is
			// the sprite's own edge.
			float clickRange = sprite.get_D() * 100 * clickRate;
			return (Mathf.Abs(x - sprite.get_B().x) <= sprite.Width * clickRange) && (Mathf.Abs(y - sprite.get_B().y) <= sprite.get_C() * clickRange);
		}

		/// <summary>
		/// 设置所有坐标点.
		/// </summary>
		/// <param name="point">Point.</param>
		public void SetPosition(Vector2 point) {
	
			// Every point's position is overwritten with the same value; angles and widths are
			// left as they are.
			for (int i = 0; i < 7; i++) {
				AdventureArea.PointStyle j = (AdventureArea.PointStyle)i;
				this.GetPoint(j).Position = point;
			}
		}

		/// <summary>
		/// 设置所有宽度.
		/// </summary>
		/// <param name="width">Width.</param>
		public void SetWidth(float width) {
			for (int i = 0; i < 7; i++) {
				AdventureArea.PointStyle j = (AdventureArea.PointStyle)i;
				this.GetPoint(j).Width = width;
			}
		}

		/// <summary>
		/// 设置所有角度.
		/// </summary>
		/// <param name="angle">Angle.</param>
		public void SetAngle(float angle) {
			for (int i = 0; i < 7; i++) {
				AdventureArea.PointStyle j = (AdventureArea.PointStyle)i;
				this.GetPoint(j).Angle = angle;
			}
		}

		/// <summary>
		/// 检查碰撞点是否有效(需要贴图允许读)
		/// </summary>
		/// <param name="x">坐标x.</param>
		/// <param name="y">坐标y</param>
		public bool IsOpaquePixel(int x, int y) {
			TB bg = sprite as TB;
			// The sprite must be a TB whose texture is readable. The pixels are read once and
			// cached, so a later change of Sprite or its texture still tests the old pixels.
			if (this.pixels == null) {
				this.pixels = bg.get_B().Texture.GetPixels32(0);
			}

			// GetPixels32 starts at the bottom row, so y is flipped. With Height 100 and Width 50,
			// the point (10, 30) reads index 70 * 50 + 10 = 3510.
			int j = (bg.get_B().Height - y) * bg.get_B().Width + x;
			if (j >= this.pixels.Length || j < 0) {
				return false;
			}
			Color32 color = this.pixels[j];
			// Alpha below 100 of 255 counts as transparent, so faint edges do not take clicks.
			if (color.a < 100) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// 插值计算动画进度.
		/// </summary>
		/// <returns>动画进度.</returns>
		/// <param name="animValue">动画插值值.</param>
		/// <param name="style">插值方式.</param>
		protected float Interpolate(US animValue, AdventureArea.InterpolationStyle style) {
			// At t = 0.5 this gives 0.5 for Linear, 0.25 for Quadratic and 0.75 for EaseOut.
			switch (style) {
			case AdventureArea.InterpolationStyle.Linear:
				return animValue.get_A();
			case AdventureArea.InterpolationStyle.Quadratic:
				return animValue.get_A() * animValue.get_A();
			case AdventureArea.InterpolationStyle.EaseOut:
				return 1f - (1f - animValue.get_A()) * (1f - animValue.get_A());
			case AdventureArea.InterpolationStyle.Sine:
				return 0.5f - 0.5f * Mathf.Cos(animValue.get_A() * Mathf.PI);
			case AdventureArea.InterpolationStyle.Bezier:
				return animValue.get_A() * animValue.get_A() * (3f - 2f * animValue.get_A());
			// Any style without a case here yields 0, which makes Lerp return the start point
			// itself.
			default:
				return 0f;
			}
		}
		protected AdventurePoint InterpolatePoint(AdventureArea.PointStyle start, AdventureArea.PointStyle end, US animValue, AdventureArea.InterpolationStyle style) {
			float force = this.Interpolate(animValue, style);
			return AdventurePoint.Lerp(points[(int)start], points[(int)end], force);
		}

		/// <summary>
		/// 通知冒险区域处理动画.
		/// </summary>
		public void UpdateAnimation() {
			AdventurePoint data;
			switch (style) {
			case AdventureArea.AnimationStyle.StyleA:
				data = this.GetPoint(AdventureArea.PointStyle.MiddleLeft);
				break;
			case AdventureArea.AnimationStyle.StyleB:
				data = this.InterpolatePoint(AdventureArea.PointStyle.BottomLeft, AdventureArea.PointStyle.TopLeft, animationValue, interpolations[0]);
				break;
			case AdventureArea.AnimationStyle.StyleC:
				data = this.GetPoint(AdventureArea.PointStyle.TopLeft);
				break;
			case AdventureArea.AnimationStyle.StyleD:
				data = this.InterpolatePoint(AdventureArea.PointStyle.TopLeft, AdventureArea.PointStyle.TopRight , animationValue, interpolations[1]);
				break;
			case AdventureArea.AnimationStyle.StyleE:
				data = this.GetPoint(AdventureArea.PointStyle.TopRight);
				break;
			case AdventureArea.AnimationStyle.StyleF:
				data = this.InterpolatePoint(AdventureArea.PointStyle.TopRight, AdventureArea.PointStyle.MiddleRight , animationValue.A(), interpolations[2]);
				break;
			case AdventureArea.AnimationStyle.StyleG:
				data = this.GetPoint(AdventureArea.PointStyle.MiddleRight);
				break;
			case AdventureArea.AnimationStyle.StyleH:
				data = this.InterpolatePoint(AdventureArea.PointStyle.MiddleRight, AdventureArea.PointStyle.BottomRight , animationValue, interpolations[3]);
				break;
			case AdventureArea.AnimationStyle.StyleI:
				data = this.GetPoint(AdventureArea.PointStyle.BottomRight);
				break;
			case AdventureArea.AnimationStyle.StyleJ:
				data = this.InterpolatePoint(AdventureArea.PointStyle.BottomRight, AdventureArea.PointStyle.BottomLeft , animationValue.A(), interpolations[4]);
				break;
			case AdventureArea.AnimationStyle.StyleK:
				data = this.GetPoint(AdventureArea.PointStyle.BottomLeft);
				break;
			default:
				data = new AdventurePoint();
				break;
			}
			data.Apply(this.sprite);
		}
	}
}
