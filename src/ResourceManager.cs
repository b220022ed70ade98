using UnityEngine;

/// <summary>
/// Loads resources that are not part of the atlases.
/// </summary>
public sealed class ResourceManager
{
	private static ResourceManager instance;

	public static ResourceManager GetInstance()
	{
		if (ResourceManager.instance == null)
		{
			ResourceManager.instance = new ResourceManager();
		}
		return ResourceManager.instance;
	}

	/// <summary>
	/// Null when the path holds no text asset.
	/// </summary>
	public TextAsset GetText(string path)
	{
		return A.TS.XJ.cmu(path);
	}
}
