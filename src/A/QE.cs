/*
 * Builds a pay dialog on top of WE: the base panel gets an empty body text, and this constructor
 * adds a price icon and a price label, places them as one row around the position of acd, and
 * hands both to the shared aligner so that WE's per-update A call re-applies their alignment.
 */
using UnityEngine;

namespace A
{
	public sealed class QE : WE
	{
		protected TB priceIcon;
		protected TextLabel priceLabel;
		
		public QE(Stage stage, CommonElements common, FastFont buttonFont, FastTexture buttonFontTexture, FastFont textFont, FastTexture textFontTexture, FastTexture priceIconTexture, string title, string priceText, string buttonText, int depth) : base(stage, common.m_texPanelBackground, EW.cgr(12973) * Stage.FixX, EW.cgr(12977) * Stage.FixY, common.m_texTitleBackground, common.m_texBtnPay, common.m_texBtnX, buttonFont, buttonFontTexture, textFont, textFontTexture, depth, title, string.Empty, buttonText)
		{
			this.priceIcon = stage.Game.World.get_A().A();
			this.priceIcon.set_B(priceIconTexture);
			this.priceIcon.C();
			this.priceIcon.set_C(depth + EW.A(12981));
			this.priceIcon.set_D(EW.cgr(12985));
			this.priceLabel = stage.Game.World.get_A().A();
			this.priceLabel.set_B(textFont);
			this.priceLabel.set_B(textFontTexture);
			this.priceLabel.set_C(depth + EW.A(12989));
			this.priceLabel.set_D(EW.cgr(12993));
			this.priceLabel.set_B(TS.SS.QS.ER.IB);
			this.priceLabel.set_B(priceText);
			this.priceLabel.G();
			// Widths are measured only here, after the label's font, depth, text and TS style are
			// set and G() has run, and each width is multiplied by the value read back through
			// get_D, which set_D assigned above.
			float iconWidth = this.priceIcon.Width * this.priceIcon.get_D();
			float spacing = EW.cgr(12997) * Stage.FixX;
			float labelWidth = this.priceLabel.Width * this.priceLabel.get_D();
			float totalWidth = iconWidth + spacing + labelWidth;
			// The icon's x offset uses iconWidth - totalWidth and the label's uses totalWidth -
			// labelWidth; for example, widths 40, 10 and 50 give a total of 100, so the numerators
			// are -60 and 50 before the configured divisors are applied.
			this.priceIcon.set_B(this.acd.Position + new Vector2((iconWidth - totalWidth) / EW.cgr(13001), EW.cgr(13005) * Stage.FixY));
			this.priceLabel.set_B(this.acd.Position + new Vector2((totalWidth - labelWidth) / EW.cgr(13009), EW.cgr(13013) * Stage.FixY));
			// Registering both items here means WE.A calls aligner.B() for them on every update,
			// along with the button caption.
			aligner.A(this.priceLabel, this.acd);
			aligner.A(this.priceIcon, this.acd);
			base.set_G(new Vector2((float)(Stage.ScreenWidth / EW.A(13017)), EW.cgr(13021) * Stage.FixY));
			base.set_C(EW.A(13025) != 0);
		}
	}
}
