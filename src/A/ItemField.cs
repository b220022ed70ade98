/*
 * Pairs a particle emitter and a renderer owned by this field, both configured from TS.SS.QS
 * settings scaled by Stage.FixNoStretch. A updates them each frame after feeding both the same
 * world value.
 */
namespace A
{
	public sealed class ItemField : YE
    {
		protected JE particleEmitter;
		protected FI itemRenderer;
		
		public ItemField(Battle battle, AC item, Z region) : base(battle, item, region, TS.SS.QS.NR.D * Stage.FixNoStretch)
		{
			particleEmitter = new JE(this);
			particleEmitter.set_H(TS.SS.QS.NR.E * Stage.FixNoStretch);
			itemRenderer = new FI(this);
			itemRenderer.set_C(TS.SS.QS.QR.bqn);
			itemRenderer.set_F(TS.SS.QS.QR.A);
			itemRenderer.set_E(TS.SS.QS.QR.B);
			itemRenderer.set_I(TS.SS.QS.QR.D);
		}

		public JE ParticleEmitter
		{
			get { return particleEmitter; }
		}

		public FI ItemRenderer
		{
			get { return itemRenderer; }
		}
		
		public override void A(float deltaTime)
		{
			base.A(deltaTime);
			float b = ((YE)this).get_B().Game.World.get_A().get_D();
			particleEmitter.set_D(b);
			itemRenderer.set_D(b);
			particleEmitter.B(deltaTime);
			// The offset is applied after the emitter updates but before the renderer does, so
			// only the renderer sees it this frame.
			this.set_B(this.ScreenPosition + new UnityEngine.Vector3(EW.cgr(16317), TS.SS.QS.QR.C * Stage.FixNoStretch, EW.cgr(16321)));
			itemRenderer.B(deltaTime);
			if (particleEmitter.get_G() >= EW.cgr(16325) || itemRenderer.get_G() == EW.cgr(16329))
			{
				itemRenderer.set_C(EW.cgr(16333));
			}
			else
			{
				itemRenderer.set_F(TS.SS.QS.QR.A);
				itemRenderer.set_E(TS.SS.QS.QR.B);
			}
		}
	}
}
