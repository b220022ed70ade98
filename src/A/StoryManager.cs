using UnityEngine;

namespace A
{
	/// <summary>
	/// The battle's story manager: the dialogue the intro and the tutorial open through their
	/// steps, shown by a NarratorMessage, and the wait (DelayTransition) the steps hold on. The
	/// intro calls it by readable names, the tutorial by short ones (set_A, B, get_J, ...).
	/// </summary>
	public sealed class StoryManager
	{
		protected Battle battle;
		protected NarratorMessage narrator;
		protected string text = string.Empty;
		protected bool open;
		protected bool minimized;
		protected Vector2 placement;
		protected US delay = new US(1f);
		protected float delayDuration;
		protected bool flagC;
		protected bool flagD;
		protected bool flagE;
		protected bool flagH;

		public StoryManager(Battle battle, NarratorMessage narrator)
		{
			this.battle = battle;
			this.narrator = narrator;
		}

		/// <summary>
		/// True from Open until Close or until the player dismisses the message (F).
		/// </summary>
		public bool IsOpen
		{
			get { return this.open; }
		}

		/// <summary>
		/// Runs from start to end over the time given to Wait; at its end the steps go on.
		/// </summary>
		public US DelayTransition
		{
			get { return this.delay; }
		}

		public bool Active
		{
			get { return this.narrator.IsActive; }
			set { this.narrator.IsActive = value; }
		}

		public bool ShowPortrait
		{
			get { return this.narrator.ShowPortrait; }
			set { this.narrator.ShowPortrait = value; }
		}

		public bool Minimized
		{
			get { return this.minimized; }
			set { this.minimized = value; }
		}

		public Vector2 Placement
		{
			get { return this.placement; }
			set { this.placement = value; }
		}

		public TU Portrait
		{
			get { return this.narrator.TextColour; }
			set { this.narrator.TextColour = value; }
		}

		public ESide Side
		{
			get { return this.narrator.Side; }
			set { this.narrator.Side = value; }
		}

		/// <summary>
		/// The text Open shows.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}

		public void SetText(string a)
		{
			this.text = a;
		}

		public void Open()
		{
			this.narrator.NarratorPositionOverride = this.placement;
			this.narrator.Show(this.text);
			this.open = true;
		}

		public void Close()
		{
			this.narrator.Hide();
			this.open = false;
		}

		public void Reopen()
		{
			this.Open();
		}

		public void Wait(float a)
		{
			this.delayDuration = a;
			this.delay.set_A(0f);
		}

		/// <summary>
		/// The player dismissed the message (NarratorMessage fades it out itself).
		/// </summary>
		public void F()
		{
			this.open = false;
		}

		/// <summary>
		/// Advances the wait and the narrator's animation and input.
		/// </summary>
		public void A(float a, Stylus b)
		{
			if (this.delayDuration > 0f)
			{
				this.delay.C(a, this.delayDuration);
			}
			else
			{
				this.delay.set_A(1f);
			}
			this.narrator.Update(a, b);
		}

		// The tutorial's names for the members above.
		public bool get_J() { return this.IsOpen; }
		public US get_B() { return this.delay; }
		public bool get_A() { return this.Active; }
		public void set_A(bool a) { this.Active = a; }
		public void set_A(TU a) { this.Portrait = a; }
		public void set_A(ESide a) { this.Side = a; }
		public void set_B(bool a) { this.ShowPortrait = a; }
		public void set_F(bool a) { this.Minimized = a; }
		public void set_C(bool a) { this.flagC = a; }
		public void set_D(bool a) { this.flagD = a; }
		public void set_E(bool a) { this.flagE = a; }
		public void set_H(bool a) { this.flagH = a; }
		public void A(float a) { this.Wait(a); }
		public void A() { this.Open(); }
		public void B(string a) { this.SetText(a); }
		public void B() { this.Close(); }
		public void C() { this.Reopen(); }
	}
}
