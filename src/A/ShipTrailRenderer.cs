/*
 * Draws projectile trails, tests screen points against hit areas, prices marketplace offers, moves
 * a battle camera and animates unit auras. Trails are rebuilt every frame into one mesh per
 * projectile kind and drawn at once. The camera works in a space where z is up and the ground is
 * the plane z = 0, and it swaps y and z whenever it talks to Unity. AuraParticleSystem owns one
 * AuraPulse per unit, updates them all and writes two particles per unit into a scene particle
 * system, so Add and Remove calls for a unit must be paired.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace A 
{
    public sealed class ShipTrailRenderer
	{
		/// <summary>
		/// Pairs a reusable mesh with its own material, which holds the texture for one projectile
		/// kind; the shader is looked up by name once per instance.
		/// </summary>
		protected sealed class TrailMesh
		{
			public Mesh Mesh;
			public Material Material;
			public TrailMesh(Texture2D texture)
			{
				Mesh = new Mesh();
				Material = new Material(Shader.Find(DW.A(8627)));
				Material.mainTexture = texture;
				Material.color = Color.white;
			}// TrailMesh
		}// TrailMesh

		/// <summary>
		/// Filled for every enum value in the constructor, so Render can index it without checking
		/// for a missing key.
		/// </summary>
		protected Dictionary<EProjectile, TrailMesh> trailMeshes = new Dictionary<EProjectile, TrailMesh>();

		/// <summary>
		/// Textures are matched to projectile kinds by the enum's integer value; kinds beyond the
		/// array's length get a null texture, e.g. a two-entry array leaves kind 3 untextured.
		/// </summary>
		public ShipTrailRenderer(Texture2D[] textures)
		{
			foreach (EProjectile projectile in Enum.GetValues(typeof(EProjectile)))
			{
				int index = (int)projectile;
				Texture2D texture2D = null;
				if (index < textures.Length)
				{
					texture2D = textures[index];
				}
				TrailMesh trailMesh = new TrailMesh(texture2D);
				// Enum.GetValues lists aliased values more than once, and Add throws on a repeated
				// key, so every EProjectile value must be distinct.
				trailMeshes.Add(projectile, trailMesh);
			}
		}// ShipTrailRenderer

		/// <summary>
		/// For each kind that has items, fills fresh vertex, uv, colour and index arrays and draws
		/// the mesh at once with DrawMeshNow. Brightness moves from the base value at fade 0 to the
		/// EW value at fade 1; with base 0.5, target 1 and fade 0.5 it is 0.75.
		/// </summary>
		public void Render(JI projectiles, Vector3 viewPosition, float fade)
		{
			float baseBrightness = TS.SS.VP.UP.TP.E;
			float brightness = baseBrightness + (EW.cgr(2320) - baseBrightness) * fade;
			foreach (EProjectile key in Enum.GetValues(typeof(EProjectile)))
			{
				List<GI> list = projectiles.A[key];
				int count = list.Count;
				// Empty kinds are skipped, so their mesh keeps its old contents but is not drawn
				// this frame.
				if (count == 0)
				{
					continue;
				}
				TrailMesh trailMesh = trailMeshes[key];
				Vector3[] vertices = null;
				Vector2[] uvs = null;
				int[] indices = null;
				Color[] colors = null;
				// Clearing first stops Unity from checking the old triangles against a new,
				// smaller vertex array.
				trailMesh.Mesh.Clear();
				// Each trail takes C slots for vertices, uvs and colours and D for indices; the
				// segment loop writes 2 vertices per step of B and the index loop 6 indices per
				// step of A.
				vertices = new Vector3[count * TS.SS.VP.UP.TP.C];
				uvs = new Vector2[count * TS.SS.VP.UP.TP.C];
				indices = new int[count * TS.SS.VP.UP.TP.D];
				colors = new Color[count * TS.SS.VP.UP.TP.C];
				// leftVertex and rightVertex run across all trails, while the index loop
				// recomputes each trail's base from trailIndex and C, so the two line up only when
				// C equals 2 × B.
				int trailIndex = 0;
				int leftVertex = 0;
				int rightVertex = 1;
				int triangleIndex = 0;
				foreach (GI item in list)
				{
					// The side vector is perpendicular to both the flight direction and the line
					// to the viewer, so the ribbon turns its face toward the camera; y and z are
					// then swapped into mesh space, as is done for every point.
					Vector3 normalized = Vector3.Cross(item.A.Displacement, item.A.Position - viewPosition).normalized;
					normalized = new Vector3(normalized.x, normalized.z, normalized.y);
					float progress = item.A.Elapsed / item.A.FlightTime;
					for (int i = 0; i < TS.SS.VP.UP.TP.B; i += 1)
					{
						// Each segment lags the head by a distance turned into progress: distance
						// / Speed / FlightTime. With Speed 10, FlightTime 2, bqa 1, bqb 2 and i =
						// 3, the lag is 5, i.e. 0.25 of the flight.
						float segmentProgress = progress;
						if (i == 0)
						{
							segmentProgress -= TS.SS.VP.UP.TP.bpz / item.A.Speed / item.A.FlightTime;
						}
						else
						{
							segmentProgress -= (TS.SS.VP.UP.TP.bqa + TS.SS.VP.UP.TP.bqb * (i - 1)) / item.A.Speed / item.A.FlightTime;
						}
						// Clamping makes segments bunch at the launch point early on and at the
						// end point after arrival, instead of running past the path.
						segmentProgress = Mathf.Clamp01(segmentProgress);
						Vector3 vector = item.A.PositionAt(segmentProgress);
						vector = new Vector3(vector.x, vector.z, vector.y);
						// Width grows linearly with the segment index, from the first value toward
						// the first plus the second, since i / B stays below 1.
						float halfWidth = EW.cgr(2348) + EW.cgr(2352) * i / TS.SS.VP.UP.TP.B;
						vertices[leftVertex] = vector + normalized * halfWidth;
						vertices[rightVertex] = vector - normalized * halfWidth;
						// The per-segment alpha table is indexed by i, so it must hold at least B
						// entries.
						float[] segmentAlphas = new float[EW.A(2356)];
						EW.A((Array)segmentAlphas, 2360);
						float segmentAlpha = segmentAlphas[i];
						// Stays 1 until Elapsed reaches FlightTime, then falls linearly to 0 at
						// Duration; with FlightTime 2, Duration 3 and Elapsed 2.5 it is 0.5.
						float lifeAlpha = 1f - (Mathf.Max(item.A.Elapsed, item.A.FlightTime) - item.A.FlightTime) / (item.A.Duration - item.A.FlightTime);
						Color color = new Color(TS.SS.VP.UP.TP.bqc, TS.SS.VP.UP.TP.bqc, TS.SS.VP.UP.TP.bqc, segmentAlpha * lifeAlpha);
						// Multiplying a Color scales alpha too, so brightness also changes
						// transparency.
						color *= brightness;
						colors[leftVertex] = color;
						colors[rightVertex] = color;
						// u is the distance travelled along the path, so the texture repeats by
						// distance and stays fixed to the path; v runs from 0 on one edge to 1 on
						// the other.
						float u = segmentProgress * item.A.FlightTime * item.A.Speed;
						uvs[leftVertex] = new Vector2(u, 0f);
						uvs[rightVertex] = new Vector2(u, 1f);
						leftVertex += 2;
						rightVertex += 2;
					}
					for (int i = 0; i < TS.SS.VP.UP.TP.A; i += 1)
					{
						// Each step joins segment i to segment i + 1 with two triangles, (0,1,2)
						// and (3,2,1), which keep the same winding.
						int baseVertex = trailIndex * TS.SS.VP.UP.TP.C + i * 2;
						indices[triangleIndex++] = baseVertex;
						indices[triangleIndex++] = baseVertex + 1;
						indices[triangleIndex++] = baseVertex + 2;
						indices[triangleIndex++] = baseVertex + 3;
						indices[triangleIndex++] = baseVertex + 2;
						indices[triangleIndex++] = baseVertex + 1;
					}
					trailIndex += 1;
				}
				trailMesh.Mesh.vertices = vertices;
				trailMesh.Mesh.uv = uvs;
				trailMesh.Mesh.triangles = indices;
				trailMesh.Mesh.colors = colors;
				// SetPass binds the material for the immediate draw; the mesh is drawn at the
				// origin with no rotation, because its vertices are already placed in world space.
				trailMesh.Material.SetPass(0);
				Graphics.DrawMeshNow(trailMesh.Mesh, Vector3.zero, Quaternion.identity);
			}
		}// Render
	}// ShipTrailRenderer

	/// <summary>
	/// A point hits if any child area contains it; the check stops at the first hit, and an empty
	/// list hits nothing.
	/// </summary>
	public sealed class CompositeHitArea : HitArea
	{
		protected List<HitArea> areas = new List<HitArea>();

		/// <summary>
		/// Returns the live list, so callers add and remove child areas directly.
		/// </summary>
		public List<HitArea> Areas
		{
			get
			{
				return areas;
			}
		}// Areas

		public override bool Contains(int x, int y)
		{
			foreach (HitArea area in Areas)
			{
				if (area.Contains(x, y))
				{
					return true;
				}
			}
			return false;
		}// Contains
	}// CompositeHitArea

	public abstract class HitArea
	{
		public abstract bool Contains(int x, int y);
	}// HitArea

	public sealed partial class RadialHitArea : HitArea
	{
		/// <summary>
		/// Center and radius are kept as floats; both flags start false, since the constructor
		/// leaves them unset.
		/// </summary>
		protected float centerX;
		protected float centerY;
		protected float radius;
		protected bool isEnabled;
		protected bool isSelected;

		public RadialHitArea(float x, float y, float r)
		{
			centerX = x;
			centerY = y;
			radius = r;
		}// RadialHitArea

		public float CenterX
		{
			get
			{
				return centerX;
			}
			set
			{
				centerX = value;
			}
		}// CenterX

		public float CenterY
		{
			get
			{
				return centerY;
			}
			set
			{
				centerY = value;
			}
		}// CenterY

		public float Radius
		{
			get
			{
				return radius;
			}
			set
			{
				radius = value;
			}
		}// Radius

		public bool IsEnabled
		{
			get
			{
				return isEnabled;
			}
			set
			{
				isEnabled = value;
			}
		}// IsEnabled

		public bool IsSelected
		{
			get
			{
				return isSelected;
			}
			set
			{
				isSelected = value;
			}
		}// IsSelected
	}// RadialHitArea

	public sealed class RectHitArea : HitArea
	{
		protected Vector2 center;
		protected float width;
		protected float height;

		/// <summary>
		/// Center and size stay zero, so Contains is false for every point until SetBounds is
		/// called.
		/// </summary>
		public RectHitArea()
		{
		}

		public RectHitArea(int left, int top, int right, int bottom)
		{
			// Edges become a center and absolute sizes, so swapped edges give the same area: left
			// 10, right 30, top 5, bottom 25 gives center (20, 15), width 20 and height 20.
			SetBounds(new Vector2((right + left) * 0.5f, (top + bottom) * 0.5f), Mathf.Abs(right - left), Mathf.Abs(top - bottom));
		}

		public RectHitArea(Vector2 areaCenter, float areaWidth, float areaHeight)
		{
			SetBounds(areaCenter, areaWidth, areaHeight);
		}

		public Vector2 Center
		{
			get
			{
				return center;
			}
			set
			{
				center = value;
			}
		}// Center

		public float Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}// Width

		public float Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}// Height

		public override bool Contains(int x, int y)
		{
			Vector2 c = Center;
			// The test is strict, so edges are outside: with the area above, x = 29 hits and x =
			// 30 doesn't.
			return Mathf.Abs(c.x - x) < width * 0.5f && Mathf.Abs(Center.y - y) < height * 0.5f;
		}// Contains

		public void SetBounds(Vector2 areaCenter, float areaWidth, float areaHeight)
		{
			Center = areaCenter;
			Width = areaWidth;
			Height = areaHeight;
		}// SetBounds
	}// RectHitArea

	public class TypeThreeItem : L
	{
		public TypeThreeItem()
		{
			Layer = 3;
		}// TypeThreeItem
	}// TypeThreeItem

	/// <summary>
	/// Holds one discounted item; when currency is the enum's zero value, prices and amounts pass
	/// through unchanged. isViewed starts false.
	/// </summary>
	public sealed class MarketplaceOffer
	{
		protected int discountPercent;
		protected DateTime expiresAt;
		protected EMarketplaceItem item;
		protected EShopOfferCurrency currency;
		protected bool isViewed;

		public MarketplaceOffer(int offerDiscountPercent, DateTime offerExpiresAt, EMarketplaceItem offerItem, EShopOfferCurrency offerCurrency)
		{
			discountPercent = offerDiscountPercent;
			expiresAt = offerExpiresAt;
			item = offerItem;
			currency = offerCurrency;
		}// MarketplaceOffer

		public int DiscountPercent
		{
			get
			{
				return discountPercent;
			}
			set
			{
				discountPercent = value;
			}
		}// DiscountPercent

		public DateTime ExpiresAt
		{
			get
			{
				return expiresAt;
			}
			set
			{
				expiresAt = value;
			}
		}// ExpiresAt

		public EMarketplaceItem Item
		{
			get
			{
				return item;
			}
			set
			{
				item = value;
			}
		}// Item

		public EShopOfferCurrency Currency
		{
			get
			{
				return currency;
			}
			set
			{
				currency = value;
			}
		}// Currency

		public OU GetCurrencyType()
		{
            // The zero currency maps to 2 and every other currency to 3.
            return (OU)((currency != 0) ? 3 : 2);
		}// GetCurrencyType

		public bool IsViewed
		{
			get
			{
				return isViewed;
			}
			set
			{
				isViewed = value;
			}
		}// IsViewed

		public int GetDiscountedPrice(int price)
		{
			if (currency == 0)
			{
				return price;
			}
			// Discount 25 on price 199 gives 0.75 × 199 = 149.25, rounded to 149. Mathf.RoundToInt
			// sends .5 to the even neighbour, so 2.5 becomes 2. Price never drops below 1, even at
			// 100% or more.
			float num = 1f - (float)discountPercent / 100f;
			return Math.Max(Mathf.RoundToInt((float)price * num), 1);
		}// GetDiscountedPrice

		public int GetDiscountedAmount(int amount)
		{
			if (currency == 0)
			{
				return amount;
			}
			float num = 1f - (float)discountPercent / 100f;
			// Unlike GetDiscountedPrice, an amount may fall to 0.
			return Math.Max(Mathf.RoundToInt((float)amount * num), 0);
		}// GetDiscountedAmount
	}// MarketplaceOffer

	/// <summary>
	/// Keeps a target point and the inherited B, and derives pan, zoom, rotation, pitch and
	/// screen-to-world conversions from them. Moving B alone doesn't turn the view, so each method
	/// that moves B assigns Target afterward.
	/// </summary>
	public class BattleCamera : M
	{
		protected static float sharedValue1;

		protected static float sharedValue2;

        protected KJ focus;
		protected float horizontalFov = 50f;
		/// <summary>
		/// Derived once at field setup from the horizontal 50° and the screen's height-to-width
		/// ratio, so it doesn't follow later resolution changes.
		/// </summary>
		protected float verticalFov = Mathf.Atan(Mathf.Tan(50f * 0.5f * 0.017453292f) / (float)Stage.ScreenWidth * (float)Stage.ScreenHeight) * 57.29578f;
		protected float rayLength = 80f;
		protected float maxDistance = 150f;
		private Vector3 up = new Vector3(0f, 0f, 1f);
		private Vector3 target = Vector3.zero;
		protected float zoomFactor = 1f;
		protected bool zoomBoosted;

		public BattleCamera()
		{
		}

		public float RayLength
		{
			get
			{
				return rayLength;
			}
			set
			{
				rayLength = value;
			}
		}// RayLength

		public float MaxDistance
		{
			get
			{
				return maxDistance;
			}
			set
			{
				maxDistance = value;
			}
		}// MaxDistance

		public Vector3 Up
		{
			get
			{
				return up;
			}
			set
			{
				up = value;
			}
		}// Up

		public Vector3 Target
		{
			get
			{
				return target;
			}
			set
			{
				target = value;
				// Setting Target also turns db's transform to look from B toward it; a zero-length
				// direction is skipped, since it gives LookRotation no direction.
				Vector3 vector = target - B;
				Vector3 v = up;
				TS.XJ.A(ref vector);
				TS.XJ.A(ref v);
				if (vector.x != 0f || vector.y != 0f || vector.z != 0f)
				{
					db.transform.rotation = Quaternion.LookRotation(vector, v);
				}
			}
		}// Target

		public KJ Focus
		{
			get
			{
				return focus;
			}
			set
			{
				focus = value;
			}
		}// Focus

		public float ZoomFactor
		{
			get
			{
				return zoomFactor;
			}
		}// ZoomFactor

		public bool IsZoomBoosted
		{
			get
			{
				return zoomBoosted;
			}
			set
			{
				// The zoom factor is recomputed only when the flag actually changes.
				if (zoomBoosted != value)
				{
					zoomBoosted = value;
					UpdateZoomFactor();
				}
			}
		}// IsZoomBoosted

		/// <summary>
		/// Stays 1 between F and G. Beyond G it is 1 at G and falls to 0 at H; below F it is 1 at F
		/// and falls to 0 at E. InverseLerp clamps, so the value is within 0..1 before the 3× boost.
		/// </summary>
		protected void UpdateZoomFactor()
		{
			float num = (Target - B).magnitude;
			zoomFactor = 1f;
			if ((double)num > TS.SS.VP.XO.G)
			{
				// With G = 50 and H = 100, a distance of 75 gives InverseLerp(100, 50, 75) = 0.5,
				// which becomes 1.5 when boosted.
				zoomFactor = Mathf.InverseLerp((float)TS.SS.VP.XO.H, (float)TS.SS.VP.XO.G, num);
			}
			else if ((double)num < TS.SS.VP.XO.F)
			{
				zoomFactor = Mathf.InverseLerp((float)TS.SS.VP.XO.E, (float)TS.SS.VP.XO.F, num);
			}
			if (zoomBoosted)
			{
				zoomFactor *= 3f;
			}
		}// UpdateZoomFactor

		public void Translate(Vector3 offset)
		{
			// Both points move by the same offset, so the view direction is unchanged.
			B += offset;
			Target += offset;
		}// Translate

		/// <summary>
		/// Divides the B-to-Target distance by factor, clamped to C..D, so a factor of 2 halves it.
		/// Then it maps the anchor's old screen point onto the plane at the anchor's height and
		/// shifts both points, so the anchor stays under that point.
		/// </summary>
		public void Zoom(float factor, Vector3 anchor)
		{
			Vector3 vector = B - Target;
			float magnitude = vector.magnitude;
			float num = Mathf.Clamp(magnitude / factor, (float)TS.SS.VP.XO.C, (float)TS.SS.VP.XO.D);
			Vector3? vector2 = WorldToScreen(anchor);
			Vector2 a = new Vector2(vector2.Value.x, vector2.Value.y);
			B = Target + vector * (num / magnitude);
			vector2 = ScreenToPlane(a, anchor.z);
			if (vector2.HasValue)
			{
				Vector3 vector5 = anchor - vector2.Value;
				B += vector5;
				Target += vector5;
			}
			UpdatePitch(anchor);
			UpdateZoomFactor();
		}// Zoom

		/// <summary>
		/// Sets the pitch angle in radians from half of T to half of U and lifts the target from
		/// 0.5 to 2.5, both by where the distance lies between C and D; halfway gives a target
		/// height of 1.5. B is rebuilt at the same distance and heading, then the anchor's old
		/// screen point is put back on the ground.
		/// </summary>
		public void UpdatePitch(Vector3 anchor)
		{
			Vector3? vector = WorldToScreen(anchor);
			Vector2 a = new Vector2(vector.Value.x, vector.Value.y);
			Vector3 position = B;
			Vector3 vector2 = new Vector3(position.x - Target.x, B.y - Target.y, 0f);
			vector2.Normalize();
			Vector3 vector3 = B - Target;
			float magnitude = vector3.magnitude;
			float num = Mathf.InverseLerp((float)TS.SS.VP.XO.C, (float)TS.SS.VP.XO.D, magnitude);
			float num2 = (float)TS.SS.VP.XO.T * 0.5f;
			float num3 = (float)TS.SS.VP.XO.U * 0.5f;
			float num4 = Mathf.Lerp(num2, num3, num);
			float num5 = 0.5f;
			float num6 = 2.5f;
			float z = Mathf.Lerp(num5, num6, num);
			Target = new Vector3(Target.x, Target.y, z);
			Vector3 vector4 = Mathf.Cos(num4) * vector2 * magnitude + new Vector3(0f, 0f, Mathf.Sin(num4) * magnitude);
			B = Target + vector4;
			// Assigning Target to itself re-runs its setter and turns the view after B has moved.
			Target = Target;
			Vector3? vector5 = ScreenToGround(a);
			if (vector5.HasValue)
			{
				Vector3 vector6 = vector5.Value;
				Vector3 vector7 = anchor - vector6;
				B += vector7;
				Target += vector7;
			}
		}// UpdatePitch

		/// <summary>
		/// Turns both points by angle degrees about a vertical axis through pivot; Target is
		/// assigned last so the view turns too.
		/// </summary>
		public void Rotate(float angle, Vector3 pivot)
		{
			Quaternion rotation = Quaternion.AngleAxis(angle, new Vector3(0f, 0f, 1f));
            UnityEngine.Matrix4x4 matrix4x = Matrix4x4.TRS(Vector3.zero, rotation, Vector3.one);
            Vector3 vector = Target - pivot;
			Vector3 vector2 = B - pivot;
			vector = matrix4x.MultiplyVector(vector);
			vector2 = matrix4x.MultiplyVector(vector2);
			B = pivot + vector2;
			Target = pivot + vector;
		}// Rotate

		public Vector3 GetForward()
		{
			Vector3 vector = target - B;
			vector.Normalize();
			return vector;
		}// GetForward

		public Vector3 GetRight()
		{
			Vector3 vector = Vector3.Cross(GetForward(), up);
			vector.Normalize();
			return vector;
		}// GetRight

		public Vector3 GetUp()
		{
			return Vector3.Cross(GetRight(), GetForward());
		}// GetUp

		public float GetClampedHeight()
		{
			// The floor of 0.1 keeps ScreenToRay from dividing by zero or by a negative height.
			return Mathf.Max(0.1f, B.z);
		}// GetClampedHeight

		public UnityEngine.Matrix4x4 GetViewProjectionMatrix(float unused)
		{
			Quaternion rotation = Quaternion.LookRotation(target - B, up);
			UnityEngine.Matrix4x4 matrix4x = Matrix4x4.TRS(B, rotation, Vector3.one);
			UnityEngine.Matrix4x4 projectionMatrix = Camera.main.projectionMatrix;
			UnityEngine.Matrix4x4 currentCameraMatrix4x = projectionMatrix * matrix4x.inverse;
			return currentCameraMatrix4x;
		}// GetViewProjectionMatrix

		/// <summary>
		/// Swaps y and z into Unity space and flips y, so screen y grows downward from the top; z
		/// holds Unity's depth value. Always returns a value.
		/// </summary>
		public Vector3? WorldToScreen(Vector3 worldPoint)
		{
			Camera component = db.GetComponent<Camera>();
			Vector3 vector = component.WorldToScreenPoint(new Vector3(worldPoint.x, worldPoint.z, worldPoint.y));
			Vector3 value = new Vector3(vector.x, (float)Stage.ScreenHeight - vector.y, vector.z);
			return value;
		}// WorldToScreen

		/// <summary>
		/// Points more than 10 pixels off the left or top edge, or past the right or bottom edge,
		/// give null. Screen coordinates are mapped to -1..1; the up term is subtracted because
		/// screen y grows downward, and the screen center adds no offset.
		/// </summary>
		private Vector3? ScreenToRay(Vector2 screenPoint)
		{
			if (screenPoint.x < -10f || screenPoint.x >= (float)Stage.ScreenWidth || screenPoint.y < -10f || screenPoint.y >= (float)Stage.ScreenHeight)
			{
				return null;
			}
			Vector3 vector = GetForward();
			float num = GetClampedHeight();
			float num2 = Mathf.Tan(verticalFov * 0.5f * 0.017453292f) / num;
			vector -= GetUp() * num2 * (screenPoint.y / ((float)Stage.ScreenHeight - 1f) * 2f - 1f);
			float num3 = Mathf.Tan(horizontalFov * 0.5f * 0.017453292f) / num;
			vector += GetRight() * num3 * (screenPoint.x / ((float)Stage.ScreenWidth - 1f) * 2f - 1f);
			vector *= rayLength;
			return vector;
		}// ScreenToRay

		public Vector3? ScreenToGround(Vector2 screenPoint)
		{
			return ScreenToPlane(screenPoint, 0f);
		}// ScreenToGround

		public Vector3? ScreenToPlane(Vector2 screenPoint, float planeHeight)
		{
			Camera component = db.GetComponent<Camera>();
			// Unprojects the point at the near clip plane and converts it back to simulation
			// space.
			Vector3 vector = component.ScreenToWorldPoint(new Vector3(screenPoint.x, (float)Stage.ScreenHeight - screenPoint.y, component.nearClipPlane));
			TS.XJ.A(ref vector);
			Vector3 vector2 = vector - B;
			// A ray that isn't heading downward never meets a plane below the camera.
			if (vector2.z >= 0f)
			{
				return null;
			}
			// Scales the ray to fall exactly to planeHeight: with B.z = 10, plane 0 and ray z =
			// -2, the scale is 5.
			Vector3 value = B + vector2 * (B.z - planeHeight) / (0f - vector2.z);
			return value;
		}// ScreenToPlane

		/// <summary>
		/// Places B at distance J from the current target along a fixed direction, then reapplies
		/// pitch about the target and recomputes the zoom factor.
		/// </summary>
		public void ResetView()
		{
			Vector3 vector5 = Target;
			Vector3 vector = new Vector3(EW.cgr(2685), EW.cgr(2689), EW.cgr(2693));
			float distance = (float)TS.SS.VP.XO.J;
			B = vector5 + vector.normalized * distance;
			Target = vector5;
			UpdatePitch(Target);
			UpdateZoomFactor();
		}// ResetView
	}// BattleCamera

	/// <summary>
	/// Animates two rings, inner and outer, around one unit: the primary timer runs over the given
	/// duration and drives size and spin, while the secondary timer drives flicker.
	/// </summary>
	public sealed class AuraPulse
	{
		protected float secondaryPeriod;

		protected float primaryDuration;

		protected float totalRotation;

		protected YB unit;
		protected float innerSize;

		protected float outerSize;

		protected float innerRotation;

		protected float outerRotation;

		protected float innerAlpha;

		protected float outerAlpha;

		protected US primaryTimer = new US();

		protected US secondaryTimer = new US();

		public YB Unit
		{
			get
			{
				return unit;
			}
		}// Unit

		public float InnerSize
		{
			get
			{
				return innerSize;
			}
		}// InnerSize

		public float OuterSize
		{
			get
			{
				return outerSize;
			}
		}// OuterSize

		public float InnerRotation
		{
			get
			{
				return innerRotation;
			}
		}// InnerRotation

		public float OuterRotation
		{
			get
			{
				return outerRotation;
			}
		}// OuterRotation

		public float InnerAlpha
		{
			get
			{
				return innerAlpha;
			}
		}// InnerAlpha

		public float OuterAlpha
		{
			get
			{
				return outerAlpha;
			}
		}// OuterAlpha

		/// <summary>
		/// Start must come before Update, which reads the unit's radius. The random flicker period
		/// is set only here, so Restart keeps it.
		/// </summary>
		public void Start(YB target, float duration)
		{
			unit = target;
			Restart(duration);
			secondaryPeriod = UnityEngine.Random.Range(0f, 2f);
		}// Start

		public void Restart(float duration)
		{
			primaryTimer.set_A(0f);
			primaryDuration = duration;
			// Total spin is proportional to duration, so longer pulses turn further.
			totalRotation = duration * TS.SS.VP.LP.FP.G;
		}// Restart

		public void Update(float deltaTime)
		{
			primaryTimer.C(deltaTime, primaryDuration);
			secondaryTimer.cnd(deltaTime, secondaryPeriod);
			float value = Mathf.Lerp(TS.SS.VP.LP.FP.D, TS.SS.VP.LP.FP.E, primaryTimer.get_A());
			float value2 = Mathf.Lerp(TS.SS.VP.LP.FP.bpy, TS.SS.VP.LP.FP.C, Mathf.Sin(primaryTimer.get_A() * 4f));
			float value3 = Mathf.Sin((2f - Mathf.Pow(primaryTimer.get_B(), (float)TS.SS.VP.LP.FP.F)) * 1.5f);
			float phase = secondaryTimer.get_A();
			float value4 = Mathf.Sin(phase * 6.28f);
			// Both branches shift the phase by three quarters of a cycle, giving roughly -cos, so
			// the outer flicker runs a quarter cycle apart from the inner one.
			float value5 = (!(secondaryTimer.get_A() >= 0.5f)) ? (secondaryTimer.get_A() + 0.75f) : (secondaryTimer.get_A() - 0.75f);
			float value6 = Mathf.Sin(value5 * 6.28f);
			float value7 = Mathf.Clamp01(value2 + value3 * (float)TS.SS.VP.LP.FP.L) * TS.SS.VP.LP.FP.I;
			innerSize = ((Z)unit).Radius * TS.SS.VP.LP.FP.H * (value + value3 * (float)TS.SS.VP.LP.FP.J);
			// K mixes in the flicker: 0 gives steady alpha, 1 gives the full wave.
			innerAlpha = value7 * Mathf.Lerp(1f, value4, TS.SS.VP.LP.FP.K);
			innerRotation = primaryTimer.get_A() * totalRotation;
			outerSize = innerSize;
			outerAlpha = value7 * Mathf.Lerp(1f, value6, TS.SS.VP.LP.FP.K);
			// The rings spin in opposite directions, and the two angles always add up to
			// totalRotation.
			outerRotation = totalRotation - innerRotation;
		}// Update
	}// AuraPulse

	/// <summary>
	/// Keeps one pulse per unit with a reference count. Add restarts an existing pulse instead of
	/// stacking a new one, and Remove drops the unit when its count reaches zero.
	/// </summary>
	public sealed class AuraParticleSystem
	{
		protected sealed class AuraEntry
		{
			/// <summary>
			/// Starts at 1 because an entry is created by the first Add for its unit.
			/// </summary>
			protected int referenceCount = 1;
			protected AuraPulse pulse;

			public AuraEntry(AuraPulse entryPulse)
			{
				pulse = entryPulse;
			}// AuraEntry

			public int ReferenceCount
			{
				get
				{
					return referenceCount;
				}
				set
				{
					referenceCount = value;
				}
			}// ReferenceCount

			public AuraPulse Pulse
			{
				get
				{
					return pulse;
				}
				set
				{
					pulse = value;
				}
			}// Pulse
		}// AuraEntry

		protected Battle battle;
		protected Dictionary<YB, AuraEntry> entries = new Dictionary<YB, AuraEntry>();

		protected ParticleSystem particles;

		public AuraParticleSystem(Battle ownerBattle)
		{
			battle = ownerBattle;
			// The object is found by name; if it doesn't exist, GetComponent is called on null and
			// construction fails.
			GameObject gameObject = GameObject.Find(DW.A(8678));
			particles = gameObject.GetComponent<ParticleSystem>();
			gameObject.transform.position = Vector3.zero;
		}// AuraParticleSystem

		public Battle OwnerBattle
		{
			get
			{
				return battle;
			}
		}// OwnerBattle

		public bool IsMissing()
		{
			return particles == null;
		}// IsMissing

		public void Add(YB unit, float duration)
		{
			// With no particle system, Add records nothing, so a later Remove for that unit finds
			// no entry.
			if (IsMissing())
			{
				return;
			}
			
			if (entries.ContainsKey(unit))
			{
				AuraEntry entry = entries[unit];
				entry.ReferenceCount = entry.ReferenceCount + 1;
				entries[unit].Pulse.Restart(duration);
			}
			else
			{
				AuraPulse pulse = new AuraPulse();
				pulse.Start(unit, duration);
				AuraEntry newEntry = new AuraEntry(pulse);
				entries.Add(unit, newEntry);
			}
		}// Add

		public void Remove(YB unit)
		{
			// The indexer throws for a unit with no entry, so each Remove must follow a recorded
			// Add.
			AuraEntry entry = entries[unit];
			int remaining;
			entry.ReferenceCount = remaining = entry.ReferenceCount - 1;
			if (remaining == 0)
			{
				entries.Remove(unit);
			}
		}// Remove

		protected void SetupParticle(ref ParticleSystem.Particle particle, bool isSideB, Vector3 position, float alpha, float size, float rotation)
		{
			// Swaps the planar position into Unity's x/z and places the particle at a fixed
			// height. The long lifetime keeps particles from expiring between updates, since all
			// of them are replaced each time.
			particle.position = new Vector3(position.x, TS.SS.VP.LP.FP.A, position.y);
			particle.lifetime = 10f;
			UnityEngine.Color32 color = (!isSideB) ? TS.SS.VP.LP.FP.B : TS.SS.VP.LP.FP.bpx;
            // The cast truncates, so alpha 0.5 becomes 127.
            byte alphaByte = (byte)(255f * alpha);
			particle.color = new UnityEngine.Color32(color.r, color.g, color.b, alphaByte);
			particle.size = size;
			particle.rotation = rotation;
		}// SetupParticle

		public void Update(float deltaTime)
		{
			if (IsMissing())
			{
				return;
			}
			foreach (AuraEntry value in entries.Values)
			{
				value.Pulse.Update(deltaTime);
			}
			// Two particles per unit, inner then outer. The array is rebuilt every update, so
			// removed units disappear at once.
			int num = entries.Count * 2;
			ParticleSystem.Particle[] array = new ParticleSystem.Particle[num];
			int num2 = 0;
			foreach (KeyValuePair<YB, AuraEntry> item in entries)
			{
				AuraPulse pulse = item.Value.Pulse;
				YB key = item.Key;
				bool isSideB = ((Z)key).B == ESide.Chaos;
				SetupParticle(ref array[num2], isSideB, ((M)key).B, pulse.InnerAlpha, pulse.InnerSize, pulse.InnerRotation);
				num2 += 1;
				SetupParticle(ref array[num2], isSideB, ((M)key).B, pulse.OuterAlpha, pulse.OuterSize, pulse.OuterRotation);
				num2 += 1;
			}
			particles.SetParticles(array, num);
		}// Update
	}// AuraParticleSystem
}// A
