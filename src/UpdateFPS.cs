using UnityEngine;

/// <summary>
/// Update runs once per rendered frame, so its call rate follows the frame rate.
/// </summary>
public class UpdateFPS : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
