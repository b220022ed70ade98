/*
 * Fills a bar from a unit's rounded current and maximum values and tints it along a three-colour
 * scale. B works out the fill fraction G and its colour before calling base.B, and A recomputes
 * the colour from G before calling base.A. Both return at once when C() is false.
 */
namespace A
{
	public class ColoredProgressBar : FI
	{
		public ColoredProgressBar(YE owner) : base(owner)
		{
			this.set_F(TS.SS.QS.NR.A);
			this.set_E(TS.SS.QS.NR.B);
		}

		protected UnityEngine.Color GetBarColor(float progress)
		{
			UnityEngine.Color startColor = TS.SS.QS.NR.bqh;
			UnityEngine.Color middleColor = TS.SS.QS.NR.bqi;
			UnityEngine.Color endColor = TS.SS.QS.NR.C;
			if (progress <= EW.cgr(11509))
			{
				return TS.WJ.A(startColor, middleColor, progress / EW.cgr(11513));
			}
			return TS.WJ.A(middleColor, endColor, (progress - EW.cgr(11517)) / EW.cgr(11521));
		}

		public override void A(float deltaTime, UnityEngine.Vector3 position, float scale)
		{
			if (!this.C())
			{
				return;
			}
			this.set_C(this.GetBarColor(this.get_G()));
			base.A(deltaTime, position, scale);
		}

		public override void B(float deltaTime)
		{
			if (!this.C())
			{
				return;
			}
			float current = UnityEngine.Mathf.Round(this.bbx.Unit.get_C());
			float maximum = UnityEngine.Mathf.Round(this.bbx.Unit.get_D());
			// Both values are rounded first, and the clamp keeps G within 0 to 1: with a maximum
			// above the threshold, current 30 and maximum 120 give 0.25. A maximum at or below the
			// threshold gets a fixed value and is never divided by.
			this.set_G((maximum <= EW.cgr(11525)) ? EW.cgr(11529) : UnityEngine.Mathf.Clamp01(current / maximum));
			this.set_C(this.GetBarColor(this.get_G()));
			base.B(deltaTime);
			if (this.get_G() >= EW.cgr(11533))
			{
				this.bca.set_F(EW.cgr(11537));
				this.bbz.set_F(EW.cgr(11541));
			}
		}
	}
}
