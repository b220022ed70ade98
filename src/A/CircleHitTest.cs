/*
 * Tests a point against a player's footprint in the x-y plane, using the player's radius widened
 * by the margin TS.SS.QS.FS.A.
 */
namespace A {
	public sealed class CircleHitTest : PlayerHitTest {
		public CircleHitTest(Z player) : base(player, (BU)EW.A(41257)) {
		}
		
		public override bool Hits(UnityEngine.Vector3 from, UnityEngine.Vector3 to, float length) {
			UnityEngine.Vector2 vector = base.Position - new UnityEngine.Vector2(to.x, to.y);
			// Squared values are compared, so no square root is needed; radius 1 plus margin 0.5
			// gives a threshold of 2.25.
			float sqrMagnitude = vector.sqrMagnitude;
			float num = base.Radius + TS.SS.QS.FS.A;
			bool result = (!(sqrMagnitude <= num * num) ? 1 : 0) == EW.A(41253);
			return result;
		}
	}
}
