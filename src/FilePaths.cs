using UnityEngine;

/// <summary>
/// Resource paths and the per-build values under master. A value that nothing in the code gives
/// stays at its type's default.
/// </summary>
public class FilePaths
{
	public static FilePaths master = new FilePaths();

	/// <summary>
	/// Path of the localised texts (ResourceManager.GetText).
	/// </summary>
	public static string strings;

	/// <summary>
	/// Name of the object carrying the Game component; the cameras and the stages find it by it.
	/// </summary>
	public string GameGameObjectName = "Game";

	public string AppStoreType;

	public float MusicVolume;

	public float SoundVolume;

	/// <summary>
	/// Logs where a trace comes from.
	/// </summary>
	public void Trace(string source)
	{
		Debug.Log(source);
	}
}
