namespace A
{
	/// <summary>
	/// The battle's overlay. B dims the battle (pause and end of battle, fading by Transition up to
	/// Alpha); Show marks one highlight of the tutorial or intro, A tells whether one is shown and
	/// BlocksInput whether it holds back input meanwhile.
	/// </summary>
	public sealed class BI
	{
		/// <summary>
		/// The highlight shown; the tutorial calls it BuildingRole and the intro Overlay.EType.
		/// </summary>
		public enum EType
		{
			k9,
			k7,
			aa,
			kh,
			k6,
			k8,
			ab,
			ac,
			ad,
			r3,
			ft,
		}

		protected bool shown;
		protected EType type;
		protected bool blocksInput;
		protected bool visible;
		protected US transition;
		protected float alpha = 1f;
		protected float current;

		public bool A
		{
			get { return this.shown; }
		}

		public EType Type
		{
			get { return this.type; }
		}

		public bool BlocksInput
		{
			get { return this.blocksInput; }
			set { this.blocksInput = value; }
		}

		public bool B
		{
			get { return this.visible; }
			set { this.visible = value; }
		}

		public US Transition
		{
			get { return this.transition; }
			set { this.transition = value; }
		}

		public float Alpha
		{
			get { return this.alpha; }
			set { this.alpha = value; }
		}

		/// <summary>
		/// Opacity of the dimming after the last cli: Alpha scaled by Transition while B is set, 0
		/// otherwise.
		/// </summary>
		public float Current
		{
			get { return this.current; }
		}

		public void Show(EType a)
		{
			this.type = a;
			this.shown = true;
		}

		public void Hide()
		{
			this.shown = false;
		}

		public void cli()
		{
			float progress = this.transition != null ? this.transition.get_A() : 1f;
			this.current = this.visible ? this.alpha * progress : 0f;
		}
	}
}
