/*
 * Builds a battle's screen parts in its constructor (five panel or gauge objects and a sell
 * button) and drives them from Update each frame. Update lets the base class run and reads one
 * value from the battle's world. It pushes that value into five of the parts and only then
 * advances six parts by the frame time. The sell button is created here but is neither fed nor
 * ticked by Update.
 */
using static A.TS;
using static A.TS.SS.BL.AL;
using static A.TS.SS.QS;

namespace A
{
	public sealed class BattleHud : YE
	{
		protected JE topPanel;

		protected CH statusPanel;

		protected HF infoPanel;

		protected FI firstGauge;

		protected FI secondGauge;

		protected DH markerPanel;

		protected SellBuildingButton sellButton;

		public JE TopPanel
		{
			get
			{
				return this.topPanel;
			}
		}

		public CH StatusPanel
		{
			get
			{
				return this.statusPanel;
			}
		}

		public HF InfoPanel
		{
			get
			{
				return this.infoPanel;
			}
		}

		public FI FirstGauge
		{
			get
			{
				return this.firstGauge;
			}
		}

		public FI SecondGauge
		{
			get
			{
				return this.secondGauge;
			}
		}

		/// <summary>
		/// The button that sells the level object, shown among the battle's related buttons.
		/// </summary>
		public SellBuildingButton SellButton
		{
			get
			{
				return this.sellButton;
			}
		}

		public DH MarkerPanel
		{
			get
			{
				return this.markerPanel;
			}
		}

		public override void Update(float deltaTime)
		{
			// Every part gets the freshly read world value before any part is ticked, so each tick
			// in a frame sees this frame's value, not the previous one.
			base.Update(deltaTime);
			float d = base.Battle.Game.World.A.D;
			this.topPanel.set_D(d);
			this.markerPanel.B(d);
			this.firstGauge.set_D(d);
			this.secondGauge.set_D(d);
			this.statusPanel.A(d);
			this.topPanel.B(deltaTime);
			this.markerPanel.C(deltaTime);
			this.infoPanel.A(deltaTime);
			this.firstGauge.B(deltaTime);
			this.secondGauge.B(deltaTime);
			this.statusPanel.B(deltaTime);
		}

		/// <summary>
		/// Every field that Update reads is assigned here, and both the base and the top panel get
		/// values scaled by Stage.FixNoStretch.
		/// </summary>
		public BattleHud(Battle battle, AC context, Z layout)
			: base(battle, context, layout, NR.bqj * Stage.FixNoStretch)
		{
			this.topPanel = new JE(this);
			this.topPanel.set_H(NR.E * Stage.FixNoStretch);
			this.infoPanel = new HF(this);
			this.firstGauge = new FI(this);
			this.firstGauge.set_C(OR.bqk);
			this.firstGauge.set_F(OR.A);
			this.firstGauge.set_E(OR.B);
			this.secondGauge = new FI(this);
			this.secondGauge.set_C(PR.bql);
			this.secondGauge.set_F(PR.A);
			this.secondGauge.set_E(PR.B);
			this.statusPanel = new CH(this);
			this.markerPanel = new DH(this);
			this.sellButton = new SellBuildingButton(this);
		}
	}
}
