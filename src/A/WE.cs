/*
 * Builds a panel of AF with a wrapped text body, a button image and a button caption, each given a
 * depth offset from the panel's own. The constructor creates the parts once. Every A(float) update
 * then runs the base update, uses UpdateLayout to move the text box and button relative to
 * base.get_D(), and calls aligner.B(). The constructor registers the caption with the aligner
 * against the button image. Subclasses reach the same aligner and button widget through protected
 * fields and add their own elements to it.
 */
using UnityEngine;

namespace A
{
	public class WE : AF
	{
		protected AC world;
		protected Game game;
		protected FastFont buttonFont;
		protected FastTexture buttonFontTexture;
		protected TB extraImage;
		protected TB buttonImage;
		protected WD buttonWidget;
		protected TextLabel buttonLabel;
		protected T textBox;
		protected int depth;
		protected JH aligner;
		
		public WE(Stage stage, FastTexture panelTexture, float width, float height, FastTexture titleTexture, FastTexture buttonTexture, FastTexture closeTexture, FastFont buttonFont, FastTexture buttonFontTexture, FastFont textFont, FastTexture textFontTexture, int depth, string title, string text, string buttonText) : base(stage, panelTexture, width, height, titleTexture, buttonFont, buttonFontTexture, title, closeTexture, depth)
		{
			this.world = stage.Game.World;
			this.game = stage.Game;
			this.buttonFont = buttonFont;
			this.buttonFontTexture = buttonFontTexture;
			this.depth = depth;
			// The text area is the panel size minus fixed margins and starts at an offset from
			// base.get_D(); both are scaled by Stage.FixNoStretch.
			Vector2 textSize = new Vector2(width - EW.cgr(13305) * Stage.FixNoStretch, height - EW.cgr(13309) * Stage.FixNoStretch);
			Vector2 textPosition = base.get_D() + new Vector2(EW.cgr(13313) * Stage.FixNoStretch, EW.cgr(13317) * Stage.FixNoStretch);
			this.textBox = new T(this.world, textFont, textFontTexture, this.game.SharedState.Side, EW.cgr(13321));
			this.textBox.B(textPosition, textSize, text);
			this.textBox.A(depth + EW.A(13325));
			this.textBox.A(TS.SS.QS.ER.IB);
			this.textBox.set_C(EW.cgr(13329));
			this.buttonImage = this.world.get_A().A();
			this.buttonImage.set_B(buttonTexture);
			this.buttonImage.D();
			this.buttonImage.set_C(depth + EW.A(13333));
			this.buttonImage.set_F(EW.cgr(13337));
			// The image is wrapped into a widget, and that widget is what base.get_C() receives
			// and what UpdateLayout moves later.
			this.buttonWidget = XD.A(this.buttonImage);
			base.get_C().A(this.buttonWidget);
			this.buttonLabel = this.world.get_A().A();
			this.buttonLabel.set_B(buttonFont);
			this.buttonLabel.set_B(buttonFontTexture);
			this.buttonLabel.set_C(depth + EW.A(13341));
			this.buttonLabel.set_D(EW.cgr(13345));
			// The caption style is one of two TS values, chosen by whether SharedState.Side equals
			// a configured value.
			this.buttonLabel.set_B(((int)stage.Game.SharedState.Side != EW.A(13349)) ? TS.SS.QS.ER.LB : TS.SS.QS.ER.KB);
			this.buttonLabel.set_B(buttonText);
			this.buttonLabel.G();
			// The caption's first position is an offset from the widget's get_A().get_B(); after
			// that, the aligner pairing below is re-applied by aligner.B() on each A call.
			this.buttonLabel.set_B(this.buttonWidget.get_A().get_B() + new Vector2(EW.cgr(13353) * Stage.FixNoStretch, EW.cgr(13357) * Stage.FixNoStretch));
			this.buttonLabel.set_F(EW.cgr(13361));
			this.aligner = new JH();
			this.aligner.A(this.buttonLabel, this.buttonImage);
		}
		
		/// <summary>
		/// The fields under the names the subclasses use.
		/// </summary>
		protected ref WD abm => ref this.buttonWidget;

		protected ref JH abq => ref this.aligner;

		public WD ButtonWidget
		{
			get
			{
				return this.buttonWidget;
			}
		}
		
		public TextLabel ButtonLabel
		{
			get
			{
				return this.buttonLabel;
			}
			set
			{
				this.buttonLabel = value;
			}
		}
		
		public T TextBox
		{
			get
			{
				return this.textBox;
			}
			set
			{
				this.textBox = value;
			}
		}
		
		protected void UpdateLayout()
		{
			this.textBox.set_B(base.get_D());
			// The button goes at a fixed x offset from base.get_D(), with y at acd.get_C() divided
			// by a configured value, and C() is called on the widget after the move.
			this.buttonWidget.cih(base.get_D() + new Vector2(EW.cgr(13297) * Stage.FixNoStretch, base.acd.get_C() / EW.cgr(13301)));
			this.buttonWidget.C();
		}
		
		/// <summary>
		/// The base update runs first, UpdateLayout then reads base.get_D(), and aligner.B() runs
		/// last, after the button has been moved.
		/// </summary>
		public override void A(float a)
		{
			base.A(a);
			this.UpdateLayout();
			this.aligner.B();
		}
	}
}
