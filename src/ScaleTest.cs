using UnityEngine;

/// <summary>
/// Unity still calls the empty Start and Update, and Update runs every frame.
/// </summary>
public class ScaleTest : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
