/*
 * Captures the battle view as PNG bytes. BattleScreenshot adds BattleScreenshotBehaviour to the
 * camera object and forwards calls to it. TakeScreenshot starts a coroutine that waits for frame
 * ends and renders the main camera into a RenderTexture. The coroutine then draws the scene
 * texture over it as a full-screen additive quad, reads the pixels back and encodes them as PNG.
 * The bytes stay stored until GetScreenshotBytes takes them. SaveScreenshot writes given bytes to
 * a path built through Game.AndroidWrappers.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;

public class BattleScreenshotBehaviour : MonoBehaviour
{
	protected Camera m_camMain;
	protected Camera m_camSub;
	protected byte[] m_screenshotBytes;
	protected bool m_takeScreenshot;
	protected FastTexture m_sceneTexture;
	protected Material _blendMat;

	public void Init(Camera camMain, Camera camSub, FastTexture t)
	{
		m_camMain = camMain;
		m_camSub = camSub;
		m_sceneTexture = t;
		_blendMat = new Material(Shader.Find("Mobile/Particles/Additive"));
		_blendMat.color = Color.white;
		_blendMat.mainTexture = m_sceneTexture.Texture;
	}

	public bool IsBusy()
	{
		return m_takeScreenshot;
	}

	public void TakeScreenshot()
	{
		// Refuses a new capture while one is running or while finished bytes are still waiting to
		// be collected.
		if (m_takeScreenshot || HasScreenshotBytes())
			return;
		m_takeScreenshot = true;

		StartCoroutine(TakeScreenshotRenderingWaitForEndOfFrame());
	}

	public bool HasScreenshotBytes()
	{
		return m_screenshotBytes != null;
	}

	public byte[] GetScreenshotBytes()
	{
		byte[] b = m_screenshotBytes;
		// Hands the bytes over once and clears the field. A second call returns null, and
		// TakeScreenshot may start again.
		m_screenshotBytes = null;
		return b;
	}

	protected void DrawGrid(Texture2D tex, Texture2D grid, float posX, float posY)
	{
		// Centers grid at (posX, posY). GetPixels32 returns rows from bottom to top, matching the
		// loop's walk upward from iBottom. Each channel mixes by the grid's alpha: at alpha 0.25,
		// three quarters of the existing colour remain. Fully transparent grid pixels are skipped.
		int iLeft = Mathf.RoundToInt(posX - grid.width * 0.5f);
		int iRight = iLeft + grid.width - 1;
		int iBottom = Mathf.RoundToInt(posY - grid.height * 0.5f);
		int iTop = iBottom + grid.height - 1;

		Color32[] gridData = grid.GetPixels32();
		int gridIndex = 0;
		for (int y = iBottom; y <= iTop; ++y) {
			for (int x = iLeft; x <= iRight; ++x) {
				Color32 grid32 = gridData[gridIndex++];
				float alpha = grid32.a / 255.0f;
				if (alpha > 0.0f)
				{
					Color c = tex.GetPixel(x, y);
					c.r = c.r * (1.0f - alpha) + grid32.r / 255.0f * alpha;
					c.g = c.g * (1.0f - alpha) + grid32.g / 255.0f * alpha;
					c.b = c.b * (1.0f - alpha) + grid32.b / 255.0f * alpha;
					tex.SetPixel(x, y, c);
				}
			}
		}
	}

	protected Texture2D TakeScreenshot(int iWidth, int iHeight)
	{
		RenderTexture rtMain = new RenderTexture(iWidth, iHeight, 24);
		// The RenderTexture stays active through Draw and ReadPixels, which copies from the active
		// render target. The active target and the camera target are reset only afterwards.
		RenderTexture.active = rtMain;
		m_camMain.targetTexture = rtMain;
		m_camMain.Render();
		Draw(iWidth, iHeight);

		Texture2D texMainBig = new Texture2D(iWidth, iHeight, TextureFormat.ARGB32, false);
		texMainBig.ReadPixels(m_camMain.pixelRect, 0, 0);

		RenderTexture.active = null;
		m_camMain.targetTexture = null;
		rtMain = null;

		Resources.UnloadUnusedAssets();

		return texMainBig;
	}

	protected void Draw(int iWidth, int iHeight)
	{
		GL.PushMatrix();
		_blendMat.SetPass(0);
		GL.LoadOrtho();
		GL.Begin(GL.QUADS);
		GL.Color(Color.white);
		// GL.LoadOrtho maps the quad's 0..1 vertices to the whole viewport, and these texture
		// coordinates take only the UVRect part of the scene texture.
		GL.TexCoord(new Vector3(m_sceneTexture.UVRect.xMin, m_sceneTexture.UVRect.yMin, 0));
		GL.Vertex3(0, 0f, 0f);
		GL.TexCoord(new Vector3(m_sceneTexture.UVRect.xMin, m_sceneTexture.UVRect.yMax, 0));
		GL.Vertex3( 0, 1, 0);
		GL.TexCoord(new Vector3(m_sceneTexture.UVRect.xMax, m_sceneTexture.UVRect.yMax, 0));
		GL.Vertex3( 1, 1, 0 );
		GL.TexCoord(new Vector3(m_sceneTexture.UVRect.xMax, m_sceneTexture.UVRect.yMin, 0));
		GL.Vertex3( 1, 0, 0 );
		GL.End();
		GL.PopMatrix();
	}

	protected IEnumerator TakeScreenshotRenderingWaitForEndOfFrame ()
	{
		int width;
		int height;

		// Waits for a frame end, reads the screen size, and waits for one more frame end before
		// rendering.
		yield return new WaitForEndOfFrame ();
		width = Stage.ScreenWidth;
		height = Stage.ScreenHeight;
		yield return new WaitForEndOfFrame ();

		Texture2D texMapBig = TakeScreenshot(width, height);

		m_screenshotBytes = texMapBig.EncodeToPNG();
		// The busy flag drops only after the PNG bytes are stored, so IsBusy and
		// HasScreenshotBytes are never both false during a capture.
		m_takeScreenshot = false;

		texMapBig = null;
		Resources.UnloadUnusedAssets();
	}
}

namespace A
{
	public sealed class BattleScreenshot
	{
		protected BattleScreenshotBehaviour m_behaviour;

		public BattleScreenshot(GameObject cameraObject, FastTexture sceneTexture)
		{
			Camera camMain = cameraObject.GetComponent<Camera>();
			// A second camera is found in the scene by name and passed to the behaviour along with
			// the main camera.
			Camera camSub = GameObject.Find(DW.A(13014)).GetComponent<Camera>();
			m_behaviour = cameraObject.AddComponent<BattleScreenshotBehaviour>();
			m_behaviour.Init(camMain, camSub, sceneTexture);
		}

		public bool IsBusy()
		{
			return m_behaviour.IsBusy();
		}

		public void TakeScreenshot()
		{
			m_behaviour.TakeScreenshot();
		}

		public bool HasScreenshotBytes()
		{
			return m_behaviour.HasScreenshotBytes();
		}

		public byte[] GetScreenshotBytes()
		{
			return m_behaviour.GetScreenshotBytes();
		}

		public void SaveScreenshot(byte[] bytes)
		{
			GameObject gameObject = GameObject.Find(DW.A(9231));
			Game game = gameObject.GetComponent<Game>();
			string title = game.SharedState.Texts.A(DW.A(2423));
			string folder = title;
			// The file name joins the localized title, a separator, the current local time in a
			// fixed format, and a suffix. The same title is also used as the folder.
			string fileName = title + DW.A(8547) + DateTime.Now.ToString(DW.A(12966)) + DW.A(13005);
			string path = Game.AndroidWrappers.E(folder, fileName);
			File.WriteAllBytes(path, bytes);
			// The written path is passed on to Game.AndroidWrappers.D once the file exists.
			Game.AndroidWrappers.D(path);
		}
	}
}
