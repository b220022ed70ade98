/*
 * Base for hit tests against a player Z: it keeps the player and a BU kind, and gives subclasses
 * the player's x-y position and radius for their Hits checks.
 */
namespace A {
	public abstract class PlayerHitTest {
		protected BU kind;
		protected Z player;
		public abstract bool Hits(UnityEngine.Vector3 from, UnityEngine.Vector3 to, float length);
		public PlayerHitTest(Z player, BU type) {
			this.player = player;
			kind = type;
		}
		
		public BU Kind {
			get { return kind; }
		}
		
		public UnityEngine.Vector2 Position {
			get {
				// Only x and y of get_B are kept, so subclasses test in the x-y plane.
				UnityEngine.Vector3 a = ((M)player).get_B();
				return new UnityEngine.Vector2(a.x, ((M)player).get_B().y);
			}
		}
				
		public float Radius {
			get { return player.Radius; }
		}
	}
}
