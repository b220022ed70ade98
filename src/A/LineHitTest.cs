/*
 * Measures how far the player's point, raised to a height, lies from the line through from and to,
 * and checks that distance against the padded radius.
 */
namespace A {
	public sealed class LineHitTest : PlayerHitTest {
		public LineHitTest(Z player) : base(player, (BU)EW.A(41269)) {
		}
		
		public float Height {
			get { return player.get_E(); }
		}
		
		public override bool Hits(UnityEngine.Vector3 from, UnityEngine.Vector3 to, float length) {
			UnityEngine.Vector3 a = new UnityEngine.Vector3(base.Position.x, base.Position.y, this.Height * EW.cgr(41261));
			// The cross product's magnitude equals the distance from a to the line times the
			// from-to distance, so dividing by length gives that distance when length is the
			// from-to distance.
			float num = UnityEngine.Vector3.Cross(a - from, a - to).magnitude / length;
			float num2 = base.Radius + TS.SS.QS.FS.B;
			bool result = (!(num <= num2) ? 1 : 0) == EW.A(41265);
			return result;
		}
	}
}
