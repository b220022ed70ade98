using System;
using UnityEngine;

/// <summary>
/// Base of every screen of the game (logo, intro, map, battle, end of battle, end of campaign).
/// The StageManager enters the current stage with A, updates it with C each frame, renders it
/// with D and leaves it with B. Subclasses override either form: A/C(AC) or
/// Initialize/UpdateFrame(GameHook), which A and C call.
/// </summary>
public class Stage : MonoBehaviour
{
	/// <summary>
	/// The arguments of E: the frame's delta time.
	/// </summary>
	public sealed class UV : EventArgs
	{
		private float deltaTime;

		public UV(float deltaTime)
		{
			this.deltaTime = deltaTime;
		}

		public float A()
		{
			return this.deltaTime;
		}
	}

	/// <summary>
	/// Screen size in pixels, read from the engine's Screen by Init.
	/// </summary>
	public static int ScreenWidth;
	public static int ScreenHeight;

	/// <summary>
	/// Scale factors from the reference screen the layouts were made for to the actual screen;
	/// FixNoStretch is the smaller of the two, so it keeps the aspect ratio. The code shows the
	/// reference width (ShopHint: ScreenWidth 1024 with FixNoStretch 1) and no reference height,
	/// so FixY is 1.
	/// </summary>
	public static float FixX;
	public static float FixY;
	public static float FixNoStretch;

	/// <summary>
	/// Raised at the start of each update with a UV carrying the frame's delta time. A field
	/// rather than an event, so that add_E can be called by that name as well.
	/// </summary>
	public EventHandler E;

	private Game game;

	/// <summary>
	/// Set between entering (A) and leaving (B) the stage.
	/// </summary>
	protected bool m_bEntered;

	/// <summary>
	/// Reads the screen figures and scales them against the reference screen.
	/// </summary>
	public static void Init()
	{
		Stage.ScreenWidth = Screen.width;
		Stage.ScreenHeight = Screen.height;
		Stage.FixX = Stage.ScreenWidth / 1024f;
		Stage.FixY = 1f;
		Stage.FixNoStretch = Mathf.Min(Stage.FixX, Stage.FixY);
	}

	/// <summary>
	/// The Game, found by the name the cameras look it up by.
	/// </summary>
	public Game Game
	{
		get
		{
			if (this.game == null)
			{
				this.game = GameObject.Find(FilePaths.master.GameGameObjectName).GetComponent<Game>();
			}
			return this.game;
		}
	}

	public void add_E(EventHandler a)
	{
		this.E += a;
	}

	/// <summary>
	/// Enters the stage.
	/// </summary>
	public virtual void A(A.AC a)
	{
		this.m_bEntered = true;
		this.Initialize(a);
	}

	/// <summary>
	/// Leaves the stage.
	/// </summary>
	public virtual void B(A.AC a)
	{
		this.m_bEntered = false;
	}

	/// <summary>
	/// Updates the stage: raises E, then UpdateFrame.
	/// </summary>
	public virtual void C(A.AC a, float b)
	{
		if (this.E != null)
		{
			this.E(this, new Stage.UV(b));
		}
		this.UpdateFrame(a, b);
	}

	/// <summary>
	/// Renders the stage's scene.
	/// </summary>
	public virtual void D(A.AC a)
	{
	}

	public virtual void Initialize(GameHook a)
	{
	}

	public virtual void UpdateFrame(GameHook a, float b)
	{
	}

	/// <summary>
	/// Renders the stage once it has been entered.
	/// </summary>
	public void RenderIfNecessary(A.AC a)
	{
		if (this.m_bEntered)
		{
			this.D(a);
		}
	}
}
