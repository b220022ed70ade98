using UnityEngine;

/// <summary>
/// Inspector-assigned textures only. Login and connected states are separate textures per network.
/// </summary>
public class LoginPanelElements : MonoBehaviour
{
	// some textures will come from other elements, especially the currency ones
	public FastTexture m_texLoginFacebook;
	public FastTexture m_texLoginTwitter;
	public FastTexture m_texConnectedFacebook;
	public FastTexture m_texConnectedTwitter;
	
	public FastTexture m_texDiamond;
	public FastTexture m_texShield;
	public FastTexture m_texSmile;
	
	public FastTexture m_texPic;
}
