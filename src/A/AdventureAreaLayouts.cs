/*
 * Static helpers that write Angle, Width and Position into the seven AdventurePoint slots of an
 * AdventureArea, keyed by PointStyle. The Create methods build a new area around a sprite and fill
 * its points, the Override methods refill an existing area, and the Preset methods touch only
 * widths and angles, leaving positions alone. Any value a method does not write keeps what it had;
 * on a fresh area that is zero position, angle and width. AdventureArea.UpdateAnimation later
 * picks one of these points, or a blend of two, by Style and applies it to the sprite.
 */
using UnityEngine;

namespace A
{
	/// <summary>
	/// 各样式冒险区域.
	/// </summary>
	public sealed class AdventureAreaLayouts
	{
		/// <summary>
		/// 初始化 <see cref="A.AdventureAreaLayouts"/> class.
		/// </summary>
		public AdventureAreaLayouts ()
		{
		}

		/// <summary>
		/// 覆盖A的数据.
		/// </summary>
		/// <param name="adv">冒险区域.</param>
		public static void OverrideA(AdventureArea adv)
		{
			// The sprite is read from the area at call time, so every position written here is the
			// value get_B() returns for whatever Sprite the area holds now.
			L w = adv.Sprite;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Angle = 0.2f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Width = 0.65f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Angle = 180f;
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Width = 1.3f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Position = w.get_B();
			// In StyleH this point is blended toward BottomRight (90) with the Bezier curve: at
			// animation value 0.5 the force is 0.25*(3-1)=0.5, so the applied angle is (-630+90)/2
			// = -270.
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Angle = -630f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Width = 1.3f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Angle = 90f;
			// BottomRight width is never written here, so it keeps its earlier value, which is
			// zero on an area made by CreateA.
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Angle = 270f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Width = 0.65f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Position = w.get_B();
		}

		/// <summary>
		/// 覆盖B的数据.
		/// </summary>
		/// <param name="adv">冒险区域.</param>
		public static void OverrideB(AdventureArea adv)
		{
			// Same slots as OverrideA, but with larger widths on MiddleLeft (2.6) and TopRight
			// (2.5), and a TopRight-to-MiddleRight swing of 180 to 540 degrees.
			L w = adv.Sprite;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Angle = 270f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Width = 2.6f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Angle = 180f;
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Width = 2.5f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Position = w.get_B();
			// Blended toward BottomRight (90) in StyleH: at animation value 0.5 the Bezier force
			// is 0.5, giving 540+0.5*(90-540)=315.
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Angle = 540f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Width = 0.7f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Angle = 90f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Angle = 180f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Width = 0.7f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Position = w.get_B();
		}

		/// <summary>
		/// 覆盖C的数据.
		/// </summary>
		/// <param name="adv">冒险区域.</param>
		public static void OverrideC(AdventureArea adv)
		{
			// Here BottomRight and BottomLeft both end at 270 degrees, so a StyleJ blend between
			// them changes width and position but never angle.
			L w = adv.Sprite;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Angle = 270f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Width = 2.5f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Angle = 90f;
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Width = 0.7f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Angle = 180f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Width = 2.7f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Angle = 270f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Position = w.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Angle = 270f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Width = 0.7f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Position = w.get_B();
		}

		/// <summary>
		/// 产生数据A的冒险区域.
		/// </summary>
		/// <returns>冒险区域.</returns>
		/// <param name="sprite">标准Sprite.</param>
		public static AdventureArea CreateA(L sprite)
		{
			// The constructor supplies seven zeroed points, and only the writes below change them.
			AdventureArea adv = new AdventureArea(sprite);
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Angle = 0.2f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Width = 0.65f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Position = sprite.get_B();
			// MiddleLeft position is not set in this method, so StyleA shows the sprite at the
			// zero vector until SetPosition writes all seven points.
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Position = sprite.get_B();
			// TopRight angle and width stay at zero here, unlike OverrideA, which sets them to 180
			// and 1.3.
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Angle = 180f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Angle = -630f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Angle = 270f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Width = 0.65f;
			return adv;
		}

		/// <summary>
		/// 产生数据B的冒险区域.
		/// </summary>
		/// <returns>冒险区域.</returns>
		/// <param name="sprite">标准Sprite.</param>
		public static AdventureArea CreateB(L sprite)
		{
			// Unlike OverrideB, this also gives TopLeft an angle of 180 and leaves MiddleRight's
			// position and TopRight's width at zero.
			AdventureArea adv = new AdventureArea(sprite);
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Angle = 270f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Width = 2.6f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Angle = 180f;
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Angle = 180f;
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Angle = 540f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Angle = 90f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Angle = 180f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Width = 0.7f;
			return adv;
		}

		/// <summary>
		/// 产生数据C的冒险区域.
		/// </summary>
		/// <returns>冒险区域.</returns>
		/// <param name="sprite">标准Sprite.</param>
		public static AdventureArea CreateC(L sprite)
		{
			// Only positions are set, so every point keeps angle and width zero, and Apply passes
			// width 0 to set_F whichever point is chosen.
			AdventureArea adv = new AdventureArea(sprite);
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Position = sprite.get_B();
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Position = sprite.get_B();
			return adv;
		}

		/// <summary>
		/// 设置各节点的宽度和角度.
		/// </summary>
		public static void PresetD(AdventureArea adv)
		{
			// BottomLeft is written twice in this method; the later pair, width 1.3 and angle 180,
			// is what remains.
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Width = 0.65f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Angle = 0.2f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Width = 0.7f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Angle = 270f;
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Width = 0.65f;
			// In StyleB the Linear blend runs from BottomLeft (180) to this 900, so at animation
			// value 0.5 the angle is 540.
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Angle = 900f;
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Width = 1.3f;
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Angle = 180f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Width = 2.6f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Angle = 270f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Width = 0.7f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Angle = 90f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Width = 1.3f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Angle = 180f;
		}

		/// <summary>
		/// 设置各节点的宽度和角度.
		/// </summary>
		public static void PresetE(AdventureArea adv)
		{
			// The values that remain after this method match those PresetD leaves: the only
			// difference is BottomLeft's first pair, which is overwritten by the same 1.3 and 180.
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Width = 0.65f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Angle = 0.2f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Width = 1.3f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Angle = 180f;
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Width = 0.65f;
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Angle = 900f;
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Width = 1.3f;
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Angle = 180f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Width = 2.6f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleRight).Angle = 270f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Width = 0.7f;
			adv.GetPoint(AdventureArea.PointStyle.BottomRight).Angle = 90f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Width = 1.3f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Angle = 180f;
		}

		/// <summary>
		/// 设置各节点的角度和宽度.
		/// </summary>
		public static void PresetF(AdventureArea adv)
		{
			// Sets MiddleLeft fully, angles for BottomLeft, TopLeft and TopRight, and one width
			// chosen in the last line; MiddleRight and BottomRight are not touched.
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Angle = 0.2f;
			adv.GetPoint(AdventureArea.PointStyle.MiddleLeft).Width = 0.65f;
			adv.GetPoint(AdventureArea.PointStyle.BottomLeft).Angle = 90f;
			adv.GetPoint(AdventureArea.PointStyle.TopLeft).Angle = 900f;
			adv.GetPoint(AdventureArea.PointStyle.TopRight).Angle = 180f;
			// GetPoint indexes the seven-slot array by the cast value, so the EW result must lie
			// in 0 to 6 or the lookup throws.
			adv.GetPoint((AdventureArea.PointStyle)EW.A(10261)).Width = EW.cgr(10265);
		}
	}
}
