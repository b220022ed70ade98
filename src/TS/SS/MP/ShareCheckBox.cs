/*
 * Runs a share toggle for one of two targets, drawn as a button and a clickable text on a purchase
 * panel. The constructor builds two atlas sprites and a text widget, adds the text to the panel,
 * sets the starting checked state and runs one Update so that everything is placed before the
 * first frame. Show reloads the remembered state from SharedState and resets both phase providers.
 * Update advances the real phase, and then the flashing phase only while the real provider's B()
 * is true. UpdatePosition then slides the button and moves the text with it. Clicking the text
 * flips the state and writes it back to SharedState.
 */
using System;
using UnityEngine;
using A;

namespace TS.SS.MP
{
	public sealed class ShareCheckBox
	{
		public enum ShareTarget
		{
			Facebook,
			Twitter
		}

		protected Game m_gApp;
		protected bool m_bIsFacebookBox;
		protected AF m_qPurchasePanel;
		protected Vector2 m_vPurchasePanelRelPosition;
		protected Vector2 m_vButtonShowPosition;
		protected Vector2 m_vButtonStartPosition;
		protected Vector2 m_vTextPosition;
		protected US m_wRealPhaseProvider = new US();
		protected float m_fShowDuration = EW.cgr(15285);
		protected US m_wFlashingPhaseProvider = new US();
		protected TB m_qButton;
		protected TB m_qButtonTriangle;
		protected WD m_wText;
		protected bool m_bIsChecked = EW.A(15289) != 0;

		public ShareCheckBox(Game game, AC atlasCollection, AF purchasePanel, FastTexture[] buttonTextures, FastTexture blank, FastFont words, FastTexture yellow, ShareTarget target, Vector2 relativePosition, bool isChecked, int layer)
		{
			this.m_gApp = game;
			// The target's integer value is compared with a constant. The result picks the button
			// texture and the text offset, and it decides which SharedState flag Show reads and
			// OnTextClicked writes.
			m_bIsFacebookBox = (int) target == EW.A(15293);
			m_qButton = atlasCollection.A.A();
			m_qButton.set_B(buttonTextures[m_bIsFacebookBox ? EW.A(15297) : EW.A(15301)]);
			m_qButton.C();
			m_qButton.set_C(layer);
			m_qButtonTriangle = atlasCollection.A.A();
			m_qButtonTriangle.set_B(buttonTextures[EW.A(15305)]);
			m_qButtonTriangle.C();
			m_qButtonTriangle.set_C(layer + EW.A(15309));
			// The text widget is built from the triangle sprite and added to the purchase panel's
			// children, so it is handled along with the panel.
			m_wText = XD.A((L) m_qButtonTriangle);
			m_wText.add_A(OnTextClicked);
			m_wText.set_C(EW.cgr(15313));
			m_wText.E(EW.cgr(15317));
			m_wText.set_A(EW.A(15321) != 0);
			purchasePanel.get_C().A(m_wText);
			m_qPurchasePanel = purchasePanel;
			m_vPurchasePanelRelPosition = relativePosition;
			// These offsets scale with the button's width and height, so they depend on the
			// texture chosen a few lines above.
			m_vButtonShowPosition = new Vector2(m_qButton.Width*EW.cgr(15325), EW.cgr(15329));
			m_vButtonStartPosition = new Vector2(m_qButton.Width*EW.cgr(15333), EW.cgr(15337));
			m_vTextPosition = (m_bIsFacebookBox
				? new Vector2(m_qButton.Width*EW.cgr(15341), m_qButton.Height*EW.cgr(15345))
				: new Vector2(m_qButton.Width*EW.cgr(15349), m_qButton.Height*EW.cgr(15353)));
			// The setter changes the text only when the value differs from the field's initial
			// value.
			IsChecked = isChecked;
			Update(EW.cgr(15357));
		}

		public US FlashingPhaseProvider
		{
			get { return m_wFlashingPhaseProvider; }
		}

		public bool IsChecked
		{
			get { return m_bIsChecked; }
			set
			{
				if (m_bIsChecked != value)
				{
					m_bIsChecked = value;
					// The text gets one of two values, chosen by the new state.
					m_wText.D((!m_bIsChecked) ? EW.A(15253) : EW.A(15249));
				}
			}
		}

		protected void OnTextClicked(object sender, EventArgs e)
		{
			// The new state comes from comparing the current state, as 0 or 1, with a constant. It
			// goes through the setter so that the text is refreshed.
			IsChecked = ((m_bIsChecked ? 1 : 0) == EW.A(15257));
			if (m_bIsFacebookBox)
			{
				m_gApp.SharedState.LastFacebookBoxChecked = IsChecked;
			}
			else
			{
				m_gApp.SharedState.LastTwitterBoxChecked = IsChecked;
			}
			m_gApp.SharedState.ShowShareWithFriends = EW.A(15261) != 0;
		}

		public void Show(float showDuration)
		{
			IsChecked = !m_bIsFacebookBox ? m_gApp.SharedState.LastTwitterBoxChecked : m_gApp.SharedState.LastFacebookBoxChecked;
			m_fShowDuration = showDuration;
			m_wRealPhaseProvider.set_A(EW.cgr(15265));
			m_wFlashingPhaseProvider.set_A(EW.cgr(15269));
			m_wText.set_A(EW.A(15273) != 0);
		}

		protected void UpdatePosition()
		{
			// t = a + b·sin(k·a²), where a is get_A and b is get_B of the flashing provider. With
			// b at 0, t equals a, so the button moves in a straight line.
			float t = m_wFlashingPhaseProvider.get_A() + m_wFlashingPhaseProvider.get_B()*
			                                       Mathf.Sin(EW.cgr(15277)*
			                                                 (m_wFlashingPhaseProvider.get_A()*
			                                                  m_wFlashingPhaseProvider.get_A()));
			// At t = 0 the button sits at the start offset and at t = 1 at the show offset. Values
			// beyond that range overshoot.
			Vector2 offset = m_vButtonStartPosition + (m_vButtonShowPosition - m_vButtonStartPosition)*t;
			// The panel's get_D position is added every frame, so the button and text follow the
			// panel when it moves.
			m_qButton.set_B(m_qPurchasePanel.get_D() + m_vPurchasePanelRelPosition + offset);
			m_wText.cih(m_qButton.Position + m_vTextPosition);
			m_wText.C();
		}

		public void Update(float deltaTime)
		{
			m_wRealPhaseProvider.C(deltaTime, m_fShowDuration);
			if (m_wRealPhaseProvider.B())
			{
				m_wFlashingPhaseProvider.C(deltaTime, EW.cgr(15281));
			}
			UpdatePosition();
		}
	}
}
