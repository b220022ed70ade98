namespace A
{
	/// <summary>
	/// The overlay under the names the battle (BI, Battle.Overlay), the tutorial and the intro use:
	/// Show and Hide are ShowMask and HideMask, A is IsActive, Type the current mask, B (BlocksInput
	/// in the intro) is Forced, Transition the Target and Alpha the Intensity.
	/// </summary>
	public sealed partial class ScreenMaskOverlay
	{
		/// <summary>
		/// MaskKind under the tutorial's names (BuildingRole). k9, the role the tutorial never
		/// reapplies, is None: the screen dimmed without a hole. The ten others are the ten masks
		/// LoadMasks builds; nothing shows which is which, so they follow the tutorial's order.
		/// </summary>
		public enum EType
		{
			k9 = MaskKind.None,
			k7 = MaskKind.Mask0,
			aa = MaskKind.Mask1,
			kh = MaskKind.Mask2,
			k6 = MaskKind.Mask3,
			k8 = MaskKind.Mask4,
			ab = MaskKind.Mask5,
			ac = MaskKind.Mask6,
			ad = MaskKind.Mask7,
			r3 = MaskKind.Mask8,
			ft = MaskKind.Mask9,
		}

		public bool A
		{
			get { return this.IsActive; }
		}

		public EType Type
		{
			get { return (EType)this.CurrentMask; }
		}

		public bool B
		{
			get { return this.Forced; }
			set { this.Forced = value; }
		}

		public bool BlocksInput
		{
			get { return this.Forced; }
			set { this.Forced = value; }
		}

		public US Transition
		{
			get { return this.Target; }
			set { this.Target = value; }
		}

		public float Alpha
		{
			get { return this.Intensity; }
			set { this.Intensity = value; }
		}

		public void Show(EType a)
		{
			this.ShowMask((MaskKind)a);
		}

		public void Hide()
		{
			this.HideMask();
		}
	}
}
