/// <summary>
/// The dialog base Shop is written against: the panel base (AF) under the names Shop uses. Panel is
/// the background sprite and BtnClose the corner button. NativeVisible is the active flag; the
/// panel stack sets IsActive, which goes through NativeVisible so that overrides see it.
/// </summary>
public class ResponsiveDialogue : A.AF
{
	public ResponsiveDialogue(Stage stage, FastTexture backgroundTexture, float width, float height, FastTexture titleBarTexture, A.FastFont titleFont, FastTexture titleFontTexture, string title, FastTexture cornerButtonTexture, int layer)
		: base(stage, backgroundTexture, width, height, titleBarTexture, titleFont, titleFontTexture, title, cornerButtonTexture, layer)
	{
	}

	public A.TB Panel
	{
		get { return this.background; }
	}

	public A.WD BtnClose
	{
		get { return this.cornerButton; }
	}

	public override bool IsActive
	{
		get { return this.NativeVisible; }
		set { this.NativeVisible = value; }
	}

	public virtual bool NativeVisible
	{
		get { return base.IsActive; }
		set { base.IsActive = value; }
	}

	/// <summary>
	/// The state a dialogue is held in (Shop forces it each frame while attached beside another):
	/// any state but Inactive keeps it active, so it moves to its shown point, without switching
	/// its controls.
	/// </summary>
	public EState State
	{
		get { return this.isActive ? EState.Active : EState.Inactive; }
		set { this.isActive = value != EState.Inactive; }
	}

	public enum EState
	{
		Inactive,
		Active
	}
}
