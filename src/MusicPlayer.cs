using UnityEngine;

public class MusicPlayer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Needs an AudioSource on this object; the volume is set only once, at start.
		AudioSource music = gameObject.GetComponent<AudioSource>();
		music.volume = A.TS.SS.EQ.DQ.B;
	}
}
