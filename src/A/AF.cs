using UnityEngine;

namespace A
{
	/// <summary>
	/// Panel base of the dialogs: the panel under the names its callers use. A(float) is the
	/// per-frame update that subclasses override; Update runs it, so PanelStack's callers and the
	/// subclasses see one update. B is the active flag, C the controls (set: the transient flag,
	/// the title or the corner button offset), D the position (set: the show speed), E the shown
	/// position (set from a float: the hide speed), G the enter position.
	/// </summary>
	public class AF : Panel
	{
		public AF(Stage stage, FastTexture backgroundTexture, float width, float height, FastTexture titleBarTexture, FastFont titleFont, FastTexture titleFontTexture, string title, FastTexture cornerButtonTexture, int layer)
			: base(stage, backgroundTexture, width, height, titleBarTexture, titleFont, titleFontTexture, title, cornerButtonTexture, layer)
		{
		}

		protected TB acd
		{
			get { return this.background; }
		}

		protected TB ace
		{
			get { return this.titleBar; }
		}

		protected TextLabel acf
		{
			get { return this.titleText; }
		}

		protected WD ach
		{
			get { return this.cornerButton; }
		}

		public virtual bool B
		{
			get { return this.IsActive; }
			set { this.IsActive = value; }
		}

		public virtual bool Visible
		{
			get { return this.B; }
			set { this.B = value; }
		}

		public FF get_C()
		{
			return this.controls;
		}

		public void set_C(bool transient)
		{
			this.IsTransient = transient;
		}

		public void set_C(string title)
		{
			this.Title = title;
		}

		public void set_C(Vector2 offset)
		{
			this.CornerButtonOffset = offset;
		}

		public Vector2 get_D()
		{
			return this.Position;
		}

		public void set_D(float speed)
		{
			this.ShowSpeed = speed;
		}

		public Vector2 get_E()
		{
			return this.ShownPosition;
		}

		public void set_E(Vector2 position)
		{
			this.ShownPosition = position;
		}

		public void set_E(float speed)
		{
			this.HideSpeed = speed;
		}

		public void set_G(Vector2 position)
		{
			this.EnterPosition = position;
		}

		public override void Update(float deltaTime)
		{
			this.A(deltaTime);
		}

		public virtual void A(float a)
		{
			base.Update(a);
		}

		/// <summary>
		/// Runs one update without advancing time, so the panel and every child built so far take
		/// their places.
		/// </summary>
		public void cin()
		{
			this.A(0f);
		}
	}
}
