/*
 * Builds a daily reward panel with one marker per day, a reward caption, a currency icon, an
 * amount label, a button, and a decorative sprite. Every sprite is created once in the
 * constructor. The per-frame override A then repositions them all relative to the panel point
 * get_D(). For a day at or after currentDay, a marker gets its own texture and the amount from
 * CampaignMap.F. An earlier day uses a fixed texture index and a fixed amount. The collected flag
 * decides whether DayMarker builds an amount label. The stage's E event is forwarded to m_buttons,
 * whose handler is OnButtonPressed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace A
{
	public sealed class DailyRewardPanel : AF
	{
		protected Game m_game;
		protected AC m_world;
		protected FF m_buttons;
		protected DailyRewardPanelElements m_elements;
		protected CommonElements m_common;
		protected FastFont m_font;
		protected FastTexture m_fontTexture;
		protected WD m_button;
		protected TB m_girl;
		protected TB m_currency;
		protected List<DayMarker> m_dayMarkers = new List<DayMarker>();
		protected TextLabel m_rewardLabel;
		protected TextLabel m_amountLabel;
		protected int m_currentDay;
		protected float m_girlOffsetX;

		/// <summary>
		/// The base panel gets a width and height scaled by Stage.FixNoStretch and a title looked
		/// up in the shared texts.
		/// </summary>
		public DailyRewardPanel(Stage stage, CommonElements common, DailyRewardPanelElements elements, FastFont titleFont, FastTexture titleFontTexture, FastFont font, FastTexture fontTexture, int depth, int currentDay)
			: base(stage, common.m_texPanelBackground, EW.cgr(20161) * Stage.FixNoStretch, EW.cgr(20165) * Stage.FixNoStretch, common.m_texTitleBackground, titleFont, titleFontTexture, stage.Game.SharedState.Texts.A(DW.A(13035)), common.m_texBtnX, depth)
		{
			m_game = stage.Game;
			m_world = m_game.World;
			m_elements = elements;
			m_common = common;
			m_currentDay = currentDay;

			m_buttons = new FF(m_game.Stylus, m_game.SoundPlayer);
			m_buttons.add_A(new EventHandler(OnButtonPressed));
			stage.E += new EventHandler(m_buttons.A);

			m_font = font;
			m_fontTexture = fontTexture;

			// m_elements.m_texDayMarkers is indexed with every day this loop visits, so that array
			// must be at least as long as the loop's upper bound TS.SS.ZJ.A.
			for (int day = EW.A(20169); day < TS.SS.ZJ.A; day += EW.A(20189))
			{
				DayMarker marker;
				if (day >= currentDay)
					marker = new DayMarker(m_world, stage.Game.SharedState.Texts, m_elements.m_texDayMarkers[day], font, fontTexture, depth, day, CampaignMap.F(day), EW.A(20173) != 0);
				else
					marker = new DayMarker(m_world, stage.Game.SharedState.Texts, m_elements.m_texDayMarkers[EW.A(20177)], font, fontTexture, depth, day, EW.A(20181), EW.A(20185) != 0);
				m_dayMarkers.Add(marker);
			}

			m_girl = m_world.A.A();
			m_girl.set_B(m_elements.m_texRewardGirl);
			m_girl.D();
			m_girl.set_C(depth + EW.A(20193));
			// The side of the game selects one of two horizontal offsets for this sprite. Its
			// vertical offset is added each frame in A.
			m_girlOffsetX = (int)m_game.SharedState.Side != EW.A(20197) ? EW.cgr(20205) * Stage.FixNoStretch : EW.cgr(20201) * Stage.FixNoStretch;

			m_currency = m_world.A.A();
			// The icon index depends on whether currentDay is at most TS.SS.ZJ.B.
			m_currency.set_B(m_common.m_texCurrency[currentDay <= TS.SS.ZJ.B ? EW.A(20213) : EW.A(20209)]);
			m_currency.D();
			m_currency.set_C(depth + EW.A(20217));
			m_currency.set_D(EW.cgr(20221));

			m_rewardLabel = m_world.A.A();
			m_rewardLabel.set_B(font);
			m_rewardLabel.set_B(m_fontTexture);
			m_rewardLabel.set_B(stage.Game.SharedState.Texts.A(DW.A(13060)));
			m_rewardLabel.G();
			m_rewardLabel.set_C(depth + EW.A(20225));
			m_rewardLabel.set_D(EW.cgr(20229));
			((L)m_rewardLabel).set_B(TS.SS.QS.ER.DB);

			m_amountLabel = m_world.A.A();
			m_amountLabel.set_B(font);
			m_amountLabel.set_B(m_fontTexture);
			// The amount comes from CampaignMap.F for currentDay shifted back by a fixed step. It
			// is set only here and is never updated in A.
			m_amountLabel.set_B(CampaignMap.F(currentDay - EW.A(20233)).ToString());
			m_amountLabel.G();
			m_amountLabel.set_C(depth + EW.A(20237));
			m_amountLabel.set_D(EW.cgr(20241));
			((L)m_amountLabel).set_B(TS.SS.QS.ER.DB);

			TB buttonSprite = m_world.A.A();
			buttonSprite.set_B(m_common.m_texBtnGreat);
			buttonSprite.D();
			buttonSprite.set_C(depth + EW.A(20245));
			m_button = XD.A((L)buttonSprite);
			// The button is registered with the same m_buttons object whose handler is
			// OnButtonPressed.
			m_buttons.A(m_button);

			ach.D(EW.cgr(20249));
			set_G(new Vector2(Stage.ScreenWidth * EW.cgr(20253), EW.cgr(20257) * Stage.FixY));
			set_E(new Vector2((float)(Stage.ScreenWidth / EW.A(20261)), EW.cgr(20265) * Stage.FixY));
		}

		public AC World
		{
			get { return m_world; }
		}

		public FF Buttons
		{
			get { return m_buttons; }
		}

		public override bool B
		{
			get { return base.B; }
			set
			{
				// Assigns base first and then reads base.B back, so m_buttons follows whatever the
				// base property ended up holding.
				base.B = value;
				m_buttons.set_B(base.B);
			}
		}

		public FastFont Font
		{
			get { return m_font; }
		}

		public FastTexture FontTexture
		{
			get { return m_fontTexture; }
		}

		public WD Button
		{
			get { return m_button; }
		}

		public int CurrentDay
		{
			get { return m_currentDay; }
		}

		protected void OnButtonPressed(object sender, EventArgs e)
		{
			m_buttons.A();
		}

		public override void A(float deltaTime)
		{
			// The base update runs first. Everything below is then placed from get_D(), so moving
			// the panel carries all of its content with it.
			base.A(deltaTime);

			((L)m_girl).set_B(get_D() + new Vector2(m_girlOffsetX, EW.cgr(20117) * Stage.FixNoStretch));

			foreach (DayMarker marker in m_dayMarkers)
				marker.SetPosition(get_D());

			// Order matters here. The caption is placed first, the currency icon is offset from
			// the caption, and the amount label is offset from the icon, so moving one shifts the
			// others. halfWidth is width times the label's get_D() value divided by a constant. It
			// is added to both of the first two placements.
			float halfWidth = m_rewardLabel.Width * m_rewardLabel.get_D() / EW.cgr(20121);
			((L)m_rewardLabel).set_B(get_D() + new Vector2(EW.cgr(20125) * Stage.FixNoStretch + halfWidth, EW.cgr(20129) * Stage.FixNoStretch));
			((L)m_currency).set_B(m_rewardLabel.Position + new Vector2(EW.cgr(20133) * Stage.FixNoStretch + halfWidth, EW.cgr(20137) * Stage.FixNoStretch));
			((L)m_amountLabel).set_B(m_currency.Position + new Vector2(EW.cgr(20141) * Stage.FixNoStretch + m_amountLabel.Width * m_amountLabel.get_D() / EW.cgr(20145), EW.cgr(20149) * Stage.FixNoStretch));

			// The button is placed from the panel point, then m_button.C() is called every frame.
			m_button.cih(get_D() + new Vector2(EW.cgr(20153) * Stage.FixNoStretch, EW.cgr(20157) * Stage.FixNoStretch));
			m_button.C();
		}

		/// <summary>
		/// Groups one day's sprites: a marker, a day caption and an optional amount label. All of
		/// them sit at fixed offsets from the marker.
		/// </summary>
		public sealed class DayMarker
		{
			protected TB m_marker;
			protected TextLabel m_dayLabel;
			protected TextLabel m_amountLabel;
			protected int m_day;

			public DayMarker(AC world, XS texts, FastTexture markerTexture, FastFont font, FastTexture fontTexture, int depth, int day, int amount, bool collected)
			{
				m_day = day;

				m_marker = world.A.A();
				m_marker.set_B(markerTexture);
				m_marker.D();
				m_marker.set_C(depth + EW.A(20305));

				m_dayLabel = world.A.A();
				m_dayLabel.set_B(font);
				m_dayLabel.set_B(fontTexture);
				// The text key is a fixed prefix with a shifted day number appended, so each day's
				// caption is looked up separately.
				m_dayLabel.set_B(texts.A(DW.A(13085) + (day + EW.A(20309))));
				m_dayLabel.G();
				m_dayLabel.set_C(depth + EW.A(20313));
				m_dayLabel.set_D(EW.cgr(20317));
				((L)m_dayLabel).set_B(TS.SS.QS.ER.DB);

				// When collected is true, no amount label is made, and SetPosition then returns
				// early on the null field.
				if (!collected)
				{
					m_amountLabel = world.A.A();
					m_amountLabel.set_B(font);
					m_amountLabel.set_B(fontTexture);
					m_amountLabel.set_B(amount.ToString());
					m_amountLabel.G();
					m_amountLabel.set_C(depth + EW.A(20321));
					// Days below TS.SS.ZJ.B use one scale and label setting, and later days use
					// another. SetPosition splits on the same threshold to choose the label's
					// offset.
					m_amountLabel.set_D(day < TS.SS.ZJ.B ? EW.cgr(20329) : EW.cgr(20325));
					((L)m_amountLabel).set_B(day < TS.SS.ZJ.B ? TS.SS.QS.ER.W : TS.SS.QS.ER.AB);
				}
			}

			/// <summary>
			/// Markers sit in a row whose x grows linearly with m_day by a fixed step, all scaled
			/// by Stage.FixNoStretch.
			/// </summary>
			public void SetPosition(Vector2 origin)
			{
				((L)m_marker).set_B(origin + new Vector2((EW.A(20269) + EW.A(20273) * m_day) * Stage.FixNoStretch, EW.cgr(20277) * Stage.FixNoStretch));
				((L)m_dayLabel).set_B(m_marker.Position + new Vector2(EW.cgr(20281) * Stage.FixNoStretch, EW.cgr(20285) * Stage.FixNoStretch));

				if (m_amountLabel == null)
					return;

				if (m_day >= TS.SS.ZJ.B)
					((L)m_amountLabel).set_B(m_marker.Position + new Vector2(EW.cgr(20289) * Stage.FixNoStretch, EW.cgr(20293) * Stage.FixNoStretch));
				else
					((L)m_amountLabel).set_B(m_marker.Position + new Vector2(EW.cgr(20297) * Stage.FixNoStretch, EW.cgr(20301) * Stage.FixNoStretch));
			}
		}
	}
}
