/*
 * Holds shared panel textures as public fields: backgrounds, help and close buttons, pay buttons,
 * and one entry per currency.
 */
using UnityEngine;

public class CommonElements : MonoBehaviour
{
	public FastTexture m_texPanelBackground;
	public FastTexture m_texTitleBackground;
	public FastTexture m_texContextHelp;
	public FastTexture m_texBtnX;
	
	public FastTexture m_texBtnPay;
	public FastTexture m_texBtnPayDisabled;
	public FastTexture m_texBtnLong;
	public FastTexture[] m_texCurrency;
	public FastTexture m_texBtnGreat;
}
