/*
 * When Start runs, sets Bounds to the x-z rectangle that the object's mesh covers, scaled by
 * localScale and placed around the object's position.
 */
using UnityEngine;

public class Zone : MonoBehaviour {
	protected Rect area;

	public Rect Bounds {
		get {
			return this.area;
		}
		set {
			this.area = value;
		}
	}

	public void Start() {
		Mesh mesh = ((MeshFilter)base.gameObject.GetComponent(global::A.DW.A(25727))).mesh;
		float num = mesh.bounds.size.x * base.gameObject.transform.localScale.x;
		float num2 = mesh.bounds.size.z * base.gameObject.transform.localScale.z;
		// The Rect stores world z in its y field, and the corner is the position moved back by the
		// size divided by EW.cgr constants.
		this.area = new Rect(base.gameObject.transform.position.x - num / global::A.EW.cgr(41205), base.gameObject.transform.position.z - num2 / global::A.EW.cgr(41209), num, num2);
	}
}
