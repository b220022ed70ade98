using UnityEngine;

/// <summary>
/// Inspector-assigned picture arrays for the missions panel. No logic lives here.
/// </summary>
public class MissionsPanelElements : MonoBehaviour 
{
	public FastTexture[] m_texMissionsPanelPics; // for instance guard arrows, warrior charging
	public FastTexture[] m_texMissionProgressPics; // greyed out Sage And skull not reached, coloured when reached, text redrawn each time
}
