using UnityEngine;

/// <summary>
/// MonoBehaviour so the clips and textures below can be assigned in the Unity inspector. It has no
/// methods.
/// </summary>
public class SharedPanelsElements : MonoBehaviour
{
	/// <summary>
	/// Audio clips are held here beside the textures so panels share them.
	/// </summary>
	public AudioClip m_sndUnlock;
	public AudioClip m_sndUpgrade;
	public AudioClip m_sndGoldReward;
	// texture of backgrounds for the currency bars consisting of purchase shop, the currency bar panel and missions panel
	public FastTexture[] m_texCurrencyBarPics;
	
	public FastTexture[] m_texPowerupPics;
	
	// textures/controls in the powerups panel
	public FastTexture[] m_texPowerupsPanelPics;
	
	// textures for battle resources squares, texts alongside
	public FastTexture[] m_texBattleResourcesPics;
	
	// textures for the IAP purchase window
	public FastTexture[] m_texPurchasePanelPics;
	//just the box itself, texts are taken from IAP purchase stuff, strings redrawn as time counts down
	public FastTexture m_texSpecialOfferTimerBox; 
	
	//the pic when somoene sends a gift
	public FastTexture m_texGiftPic;
}
