using UnityEngine;

// Hook for onpost render so we can render the current stage
public class GameplayCam : MonoBehaviour
{
	public void OnPostRender ()
	{
		// Looked up on every post render. The named object must carry a Game component.
		GameObject gameObject = GameObject.Find(FilePaths.master.GameGameObjectName);
    	Game game = gameObject.GetComponent<Game>();
		game.RenderStage();
	}
}
