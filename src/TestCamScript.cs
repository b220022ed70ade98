using UnityEngine;


public class TestCamScript : MonoBehaviour {
	
	private Mesh mesh;

	public Material material;
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// This runs after the camera finishes rendering, and only on camera objects.
	/// </summary>
	void OnPostRender()
	{
	}
}
