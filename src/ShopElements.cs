using UnityEngine;

/// <summary>
/// Inspector-assigned shop textures only. No logic lives here.
/// </summary>
public class ShopElements : MonoBehaviour
{
	public FastTexture[] m_texShopTextures; // texture sources when we don't have the texture for any upgrade, or item, or chest
	
	public FastTexture[] m_texSmallUpgradeIcons;
	public FastTexture[] m_texBigUpgradeIcons;
	
	public FastTexture[] m_texShopItemPics;  // chests etc
}
