using UnityEngine;

/// <summary>
/// Inspector-assigned panel textures only. No logic lives here.
/// </summary>
public class MarketplaceElements : MonoBehaviour
{
	public FastTexture m_texMarketplacePanel;
	public FastTexture m_texMarketplaceItemLocked;
	
	public FastTexture[] m_texAllMarketplaceItems;
	public FastTexture[] m_texAllMarketplacePriceTags; // the same as when refilling Farm
}
