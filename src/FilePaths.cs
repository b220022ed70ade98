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

	/// <summary>
	/// The music and sound volumes when they are on: the pool values the map's options and the
	/// battle's music set (TS.SS.bnu and bnt).
	/// </summary>
	public float MusicVolume { get { return global::A.TS.SS.bnu; } }

	public float SoundVolume { get { return global::A.TS.SS.bnt; } }

	/// <summary>
	/// Logs where a trace comes from.
	/// </summary>
	public void Trace(string source)
	{
		Debug.Log(source);
	}
}
