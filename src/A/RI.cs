/*
 * Builds and lays out a shop panel for one item, holding an icon, a header, a currency icon with
 * the price, a subtitle, a wrapped description and one long action button under the base panel's
 * title bar. The constructor creates every sprite and text from the world's factory and stacks
 * each one above the panel's depth. A then re-anchors all of them to the panel's position on each
 * update. Button input comes from the stage event into FF, whose own event reaches OnButtonEvent,
 * and IsActive keeps FF's enabled state in step with the panel.
 */
using System;
using UnityEngine;
using static A.TS.SS.QS.ER;
using static A.TS.SS.VP.LP;

namespace A
{
	public sealed class RI : AF
	{
		protected Game game;
		protected AC world;
		protected FF buttons;
		protected CommonElements commonElements;
		protected JH layout;
		protected FastFont fontSheet;
		protected FastTexture fontTexture;
		protected WD button;
		protected TB currencyIcon;
		protected TB icon;
		protected TextLabel priceText;
		protected TextLabel subtitleText;
		protected T descriptionText;
		protected TextLabel headerText;
		protected TextLabel buttonText;
		protected float descriptionHeight;

		public RI(Stage stage, CommonElements elements, FastTexture iconTexture, D item, FastFont titleSheet, FastTexture titleTexture, FastFont textSheet, FastTexture textTexture, int depth)
		: base(stage, elements.m_texPanelBackground, EW.cgr(37377) * Stage.FixNoStretch, EW.cgr(37381) * Stage.FixNoStretch, elements.m_texTitleBackground, titleSheet, titleTexture, item.H, elements.m_texBtnX, depth)
		{
			game = stage.Game;
			world = game.World;
			commonElements = elements;
			layout = new JH();
			buttons = new FF(game.Stylus, game.SoundPlayer);
			// The stage's event is forwarded into buttons, and the event raised by buttons comes
			// back to OnButtonEvent.
			buttons.add_A(new EventHandler(OnButtonEvent));
			stage.add_E(new EventHandler(buttons.A));
			fontSheet = textSheet;
			fontTexture = textTexture;
			icon = world.get_A().A();
			icon.set_B(iconTexture);
			icon.D();
			float width = icon.get_B().Width;
			float height = icon.get_B().Height;
			// Scaling by the longer texture side keeps the icon's aspect ratio and leaves its
			// longer side at the EW.cgr target. For example, a 200 by 100 texture scales both
			// sides by target/200.
			float size = Mathf.Max(width, height);
			float scale = EW.cgr(37385) / size;
			icon.Width = icon.Width * scale;
			icon.Height = icon.Height * scale;
			// Each element gets depth plus its own EW.A offset, so it sorts relative to the panel
			// rather than at a fixed layer.
			icon.set_C(depth + EW.A(37389));
			headerText = world.get_A().A();
			headerText.set_B(textSheet);
			headerText.set_B(fontTexture);
			// The header string comes from the shared text table and not from the item.
			headerText.set_B(stage.Game.SharedState.Texts.A(DW.A(9192)));
			headerText.G();
			headerText.set_C(depth + EW.A(37393));
			headerText.set_D(EW.cgr(37397));
			((L)headerText).set_B(TS.SS.QS.ER.DB);
			currencyIcon = world.get_A().A();
			currencyIcon.set_B(commonElements.m_texCurrency[EW.A(37401)]);
			currencyIcon.D();
			currencyIcon.set_C(depth + EW.A(37405));
			currencyIcon.set_D(EW.cgr(37409));
			priceText = world.get_A().A();
			priceText.set_B(textSheet);
			priceText.set_B(fontTexture);
			// The price is the item's number turned into text.
			priceText.set_B(item.A.ToString());
			priceText.G();
			priceText.set_C(depth + EW.A(37413));
			priceText.set_D(EW.cgr(37417));
			((L)priceText).set_B(TS.SS.QS.ER.DB);
			subtitleText = world.get_A().A();
			subtitleText.set_B(textSheet);
			subtitleText.set_B(fontTexture);
			subtitleText.set_B(item.F);
			subtitleText.G();
			subtitleText.set_C(depth + EW.A(37421));
			subtitleText.set_D(EW.cgr(37425));
			((L)subtitleText).set_B(TS.SS.QS.ER.DB);
			Vector2 area = new Vector2(EW.cgr(37429) * Stage.FixX, EW.cgr(37433) * Stage.FixY);
			descriptionText = new T(stage.Game.World, textSheet, textTexture, stage.Game.SharedState.Side, EW.cgr(37437));
			descriptionText.B(global::UnityEngine.Vector2.zero, area, item.G);
			descriptionText.A(depth + EW.A(37441));
			descriptionText.A(TS.SS.QS.ER.DB);
			descriptionText.set_C(EW.cgr(37445));
			descriptionText.set_B(EW.cgr(37449));
			descriptionText.set_A((T.S)EW.A(37453));
			// This counts the wrapped lines of the description at a width scaled by FixX. The
			// stored height is the line count times an EW.A step, so three lines give three steps.
			int lineCount = descriptionText.A(item.G, textSheet, EW.cgr(37457) * Stage.FixX);
			descriptionHeight = lineCount * EW.A(37461);
			buttonText = world.get_A().A();
			buttonText.set_B(textSheet);
			buttonText.set_B(fontTexture);
			buttonText.set_B(item.B);
			buttonText.G();
			buttonText.set_C(depth + EW.A(37465));
			buttonText.set_D(EW.cgr(37469));
			((L)buttonText).set_B((int)stage.Game.SharedState.Side != EW.A(37473) ? TS.SS.QS.ER.LB :
			TS.SS.QS.ER.KB);
			((L)buttonText).set_B(((L)buttonText).get_B() + new Vector2(EW.cgr(37477), EW.cgr(37481) * Stage.FixNoStretch));
			TB buttonBackground = world.get_A().A();
			buttonBackground.set_B(commonElements.m_texBtnLong);
			buttonBackground.D();
			buttonBackground.set_C(depth + EW.A(37485));
			// Only the background sprite is wrapped as the clickable button. The layout records
			// the label together with it, and layout.B in A runs after the button has moved.
			button = XD.A((L)buttonBackground);
			buttons.A(button);
			layout.A((L)buttonText, (L)buttonBackground);
			// The panel's size and position are derived from the screen width and FixY.
			set_G(new Vector2(Stage.ScreenWidth * EW.cgr(37489), EW.cgr(37493) * Stage.FixY));
			set_E(new Vector2((float)(Stage.ScreenWidth / EW.A(37497)), EW.cgr(37501) * Stage.FixY));
		}

		/// <summary>
		/// 	Gets the world the panel elements belong to.
		/// </summary>
		public AC World
		{
			get
			{
				return world;
			}
		}

		/// <summary>
		/// 	Gets the button handler of the panel.
		/// </summary>
		public FF Buttons
		{
			get
			{
				return buttons;
			}
		}

		public override bool IsActive
		{
			get
			{
				return base.IsActive;
			}
			set
			{
				// The buttons are given base.IsActive as read back, not the raw value, so they
				// follow whatever the base class actually keeps.
				base.IsActive = value;
				buttons.set_B(base.IsActive);
			}
		}

		/// <summary>
		/// 	Gets the font sheet used by the panel texts.
		/// </summary>
		public FastFont FontSheet
		{
			get
			{
				return fontSheet;
			}
		}

		/// <summary>
		/// 	Gets the font texture used by the panel texts.
		/// </summary>
		public FastTexture FontTexture
		{
			get
			{
				return fontTexture;
			}
		}

		/// <summary>
		/// 	Gets the action button of the panel.
		/// </summary>
		public WD Button
		{
			get
			{
				return button;
			}
		}

		/// <summary>
		/// 	The action button, under the name the map calls it by.
		/// </summary>
		public WD C
		{
			get
			{
				return button;
			}
		}

		protected void OnButtonEvent(object sender, EventArgs e)
		{
			buttons.A();
		}

		public override void A(float progress)
		{
			// The base update runs first, and every element below is then placed at get_D() plus a
			// fixed offset scaled by FixNoStretch. The price is also shifted by its own width
			// times its scale over a constant, so a longer price moves further.
			base.A(progress);
			((L)subtitleText).set_B(((AF)this).get_D() + new Vector2(EW.cgr(37317) * Stage.FixNoStretch, EW.cgr(37321) *
			Stage.FixNoStretch));
			descriptionText.set_B(((AF)this).get_D() + new Vector2(EW.cgr(37325) * Stage.FixNoStretch, EW.cgr(37329) * Stage
			.FixNoStretch));
			((L)icon).set_B(((AF)this).get_D() + new Vector2(EW.cgr(37333) * Stage.FixNoStretch, EW.cgr(37337)
			* Stage.FixNoStretch));
			((L)headerText).set_B(((AF)this).get_D() + new Vector2(EW.cgr(37341) * Stage.FixNoStretch, EW.cgr(37345) *
			Stage.FixNoStretch));
			((L)currencyIcon).set_B(((AF)this).get_D() + new Vector2(EW.cgr(37349) * Stage.FixNoStretch, EW.cgr(37353) *
			Stage.FixNoStretch));
			((L)priceText).set_B(((AF)this).get_D() + new Vector2(EW.cgr(37357) * Stage.FixNoStretch + priceText.Width
			* priceText.get_D() / EW.cgr(37361), EW.cgr(37365) * Stage.FixNoStretch));
			// The button moves through its own method, and layout.B runs last, once every element
			// has its new position.
			button.cih(((AF)this).get_D() + new Vector2(EW.cgr(37369) * Stage.FixNoStretch, EW.cgr(37373) * Stage
			.FixNoStretch));
			layout.B();
		}
	}
}
