/*
 * Plays a full-screen movie through a coroutine started in Start. The coroutine then waits about a
 * second, locks the screen to landscape-left and sets m_bVideoDone. From then on, each update
 * passes strNextStageName to this.Game.C.
 */
using UnityEngine;
using System.Collections;

public class IntroVideo : Stage
{
	public string strNextStageName;

	public IEnumerator PlayIntroMovie ()
	{
			Handheld.PlayFullScreenMovie ("Test", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.None);
			// Thirty waits of 0.034 s give roughly 1.02 s before orientation is locked.
			for (int i = 0; i < 30; i++) {
					yield return new WaitForSeconds (0.034f);
			}
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = false;
			m_bVideoDone = true;
	}

	private void Start ()
	{
			StartCoroutine (PlayIntroMovie ());
	}

	public override void C (A.AC context, float deltaTime)
	{
			base.C (context, deltaTime);
			if (m_bVideoDone) {
					this.Game.C (strNextStageName);
			}
	}

	protected bool m_bVideoDone;
	protected A.US m_state = new A.US ();
}
