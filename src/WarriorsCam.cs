/*
 * Tints the scene's ambient light for this camera only. Before the camera renders, the ambient
 * color is blended toward BestColor by the current battle's cos(Side, false) value, or by 0 when
 * no battle is current. After rendering, the saved color is restored, so other cameras keep the
 * original light.
 */
using A;
using UnityEngine;

public class WarriorsCam : MonoBehaviour
{
	public ESide Side;
	public Color BestColor;
	protected Game game;
	protected Color savedAmbientLight;
	protected Color baseColor;
	protected Light sun;
	private void Start()
	{
		GameObject gameObject = GameObject.Find("SSSSSG");
		this.game = gameObject.GetComponent<Game>();
		GameObject gameObject2 = GameObject.Find("Sun");
		this.sun = gameObject2.GetComponent<Light>();
	}
	public void OnPreRender()
	{
		Battle battle = this.game.StageManager.Current as Battle;
		float num = (!(battle != null)) ? 0f : battle.cos(this.Side, false);
		this.savedAmbientLight = RenderSettings.ambientLight;
		RenderSettings.ambientLight = Color.Lerp(this.savedAmbientLight, this.BestColor, num * 1f);
	}
	public void OnPostRender()
	{
		RenderSettings.ambientLight = this.savedAmbientLight;
	}
}
