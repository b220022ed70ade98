using UnityEngine;

/// <summary>
/// Which page of the shop's carousel is shown, and where the indicator sits. Which of the shop
/// pictures it draws with is not in the code, so it keeps the page and place and draws nothing.
/// </summary>
public sealed class PageIndicator
{
	private World world;
	private FastTexture[] textures;
	private int depth;
	private int selectedIndex;
	private Vector2 position;

	public PageIndicator(World world, FastTexture[] textures, int depth)
	{
		this.world = world;
		this.textures = textures;
		this.depth = depth;
	}

	public int SelectedIndex
	{
		get { return this.selectedIndex; }
		set { this.selectedIndex = value; }
	}

	public Vector2 Position
	{
		get { return this.position; }
		set { this.position = value; }
	}

	/// <summary>
	/// It holds no sprites, so there is nothing to release.
	/// </summary>
	public void Destroy()
	{
	}
}
