using UnityEngine;

/// <summary>
/// Inspector-assigned tutorial art only. No logic lives here.
/// </summary>
public class TutorialElements : MonoBehaviour
{
	public FastTexture m_texHandFloating;
	public FastTexture m_texHandTouching;
	public FastTexture[] m_texNarrators; //  {kidBig, kidSmall, sageBig, sageSmall}
	public FastTexture[] m_texTextBoxes; // {boxedglass text boxes, HELP, STORY} 
	
	public FastTexture m_texOrderArrow;
	
	public FastTexture m_texSkip;
	public FastTexture m_texFastFwd;
	/// <summary>
	/// Plain Texture2D, unlike the FastTexture fields above.
	/// </summary>
	public Texture2D[] m_tex2DTutorialHighlights;// {hlShop, hlCitySolarFarm,hlFarmFiftyPercent, hlPurchaseList, hlPurchaseItem,hlPurchaseButton,hlAbilities,hlSkulls,hlMarketplace,hlMarketplaceSecondRow,hlMarketplaceBuyMills,hlFortress_Noober,hlStorm}
}
