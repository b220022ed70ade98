using UnityEngine;

/// <summary>
/// Inspector-assigned references only. The day marker order is fixed by index.
/// </summary>
public class DailyRewardPanelElements : MonoBehaviour
{
	public FastTexture[] m_texDayMarkers; 	// {today, comingup1, comingup2}
	// share most textures with common elements
	public FastTexture m_texRewardGirl;
}
