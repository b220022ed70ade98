/*
 * Builds a panel with a title and two buttons, left and right, each with a text label. The
 * constructor creates each button from a textured image, registers it with the panel's button list
 * and links its label to its image through labelLinks. Every A(float) call runs the base update,
 * then re-places the title and both buttons around the panel position in C(), and only then
 * updates the label links, so labels follow buttons that have already moved.
 */
using UnityEngine;

namespace A
{
	public class CE : AF
	{
		protected AC world;

		protected Game game;

		protected FastFont font;

		protected FastTexture fontTexture;

		protected TB leftButtonImage;

		protected TB rightButtonImage;

		protected WD leftButton;

		protected WD rightButton;

		protected TextLabel leftLabel;

		protected TextLabel rightLabel;

		protected T title;

		protected int depth;

		protected JH labelLinks;

		protected Vector2 buttonOffset;

		/// <summary>
		/// The fields under the names the subclasses use.
		/// </summary>
		protected ref WD ue => ref this.leftButton;

		protected ref WD uf => ref this.rightButton;

		protected ref T ui => ref this.title;

		protected ref JH uk => ref this.labelLinks;

		/// <summary>
		/// Declared with new, so it hides the base member of the same name; callers holding an AF
		/// reference get the base version instead.
		/// </summary>
		public new WD get_C()
		{
			return leftButton;
		}

		public new WD get_D()
		{
			return rightButton;
		}

		public Vector2 get_ButtonOffset()
		{
			return buttonOffset;
		}

		/// <summary>
		/// C() reads buttonOffset on every update, so a new value takes effect on the next A(float)
		/// call.
		/// </summary>
		public void set_ButtonOffset(Vector2 a)
		{
			buttonOffset = a;
		}

		public CE(Stage stage, FastTexture background, float width, float height, FastTexture frameTexture, FastTexture buttonTexture, FastTexture pictureTexture, FastFont labelFont, FastTexture labelFontTexture, FastFont titleFont, FastTexture titleFontTexture, int baseDepth, string caption, string titleText, string leftText, string rightText)
			: base(stage, background, width, height, frameTexture, labelFont, labelFontTexture, caption, pictureTexture, baseDepth)
		{
			buttonOffset = new Vector2(EW.cgr(10529), EW.cgr(10533));
			world = stage.Game.World;
			game = stage.Game;
			font = labelFont;
			fontTexture = labelFontTexture;
			depth = baseDepth;
			// The title's size is the panel size minus scaled margins, and its position is an
			// offset from the panel position at construction time; C() later keeps it on the panel
			// position.
			Vector2 titleSize = new Vector2(width - EW.cgr(10537) * Stage.FixNoStretch, height - EW.cgr(10541) * Stage.FixNoStretch);
			Vector2 titlePosition = ((AF)this).get_D() + new Vector2(EW.cgr(10545) * Stage.FixNoStretch, EW.cgr(10549) * Stage.FixNoStretch);
			title = new T(world, titleFont, titleFontTexture, game.SharedState.Side, EW.cgr(10553));
			title.B(titlePosition, titleSize, titleText);
			title.A(baseDepth + EW.A(10557));
			title.A(TS.SS.QS.ER.IB);
			title.set_C(EW.cgr(10561));
			// Each button is a TB image wrapped by XD.A into a WD, then added to the panel's
			// button list so it takes input.
			leftButtonImage = world.get_A().A();
			leftButtonImage.set_B(buttonTexture);
			leftButtonImage.D();
			leftButtonImage.set_C(baseDepth + EW.A(10565));
			leftButtonImage.set_F(EW.cgr(10569));
			leftButton = XD.A((L)leftButtonImage);
			((AF)this).get_C().A(leftButton);
			leftLabel = world.get_A().A();
			leftLabel.set_B(labelFont);
			leftLabel.set_B(labelFontTexture);
			leftLabel.set_C(baseDepth + EW.A(10573));
			leftLabel.set_D(EW.cgr(10577));
			((L)leftLabel).set_B((int)stage.Game.SharedState.Side != EW.A(10581) ? TS.SS.QS.ER.LB : TS.SS.QS.ER.KB);
			leftLabel.set_B(leftText);
			leftLabel.G();
			((L)leftLabel).set_B(leftButton.get_A().get_B() + new Vector2(EW.cgr(10585), EW.cgr(10589) * Stage.FixNoStretch));
			leftLabel.set_F(EW.cgr(10593));
			rightButtonImage = world.get_A().A();
			rightButtonImage.set_B(buttonTexture);
			rightButtonImage.D();
			rightButtonImage.set_C(baseDepth + EW.A(10597));
			rightButtonImage.set_F(EW.cgr(10601));
			rightButton = XD.A((L)rightButtonImage);
			((AF)this).get_C().A(rightButton);
			rightLabel = world.get_A().A();
			rightLabel.set_B(labelFont);
			rightLabel.set_B(labelFontTexture);
			rightLabel.set_C(baseDepth + EW.A(10605));
			rightLabel.set_D(EW.cgr(10609));
			((L)rightLabel).set_B((int)stage.Game.SharedState.Side != EW.A(10613) ? TS.SS.QS.ER.LB : TS.SS.QS.ER.KB);
			rightLabel.set_B(rightText);
			rightLabel.G();
			((L)rightLabel).set_B(rightButton.get_A().get_B() + new Vector2(EW.cgr(10617), EW.cgr(10621) * Stage.FixNoStretch));
			rightLabel.set_F(EW.cgr(10625));
			// Each label is linked to its own button image, so labelLinks.B() in A(float) can keep
			// the pairs together.
			labelLinks = new JH();
			labelLinks.A((L)leftLabel, (L)leftButtonImage);
			labelLinks.A((L)rightLabel, (L)rightButtonImage);
		}

		protected void C()
		{
			title.set_B(((AF)this).get_D());
			// The buttons mirror each other about the panel position: the left one sits at minus
			// Width over a constant plus buttonOffset.x, the right one at plus the same amount
			// minus buttonOffset.x. A positive offset.x, for example 10, moves both buttons 10
			// units toward the middle; offset.y shifts both by the same amount.
			leftButton.cih(((AF)this).get_D() + new Vector2(-this.acd.Width / EW.cgr(10513) + buttonOffset.x, this.acd.get_C() / EW.cgr(10517) + buttonOffset.y));
			leftButton.C();
			rightButton.cih(((AF)this).get_D() + new Vector2(this.acd.Width / EW.cgr(10521) - buttonOffset.x, this.acd.get_C() / EW.cgr(10525) + buttonOffset.y));
			rightButton.C();
		}

		public override void A(float a)
		{
			base.A(a);
			C();
			// This runs after C() so the links use the button positions from this frame.
			labelLinks.B();
		}
	}
}
