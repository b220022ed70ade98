/*
 * Builds a panel on top of XE that carries a difficulty label and a picture chosen from side and
 * map. The constructor derives titleShape from abu's image and listShape from the span between the
 * first and last list items, and groups both as that image's Batch. Each A(float) call runs the
 * base update first, then re-centres both shapes, swaps the picture only when the choice changes,
 * and pins the label at an offset from the panel position.
 */
using UnityEngine;

namespace A
{
	public sealed class BE : XE
	{
		protected TextLabel difficultyLabel;

		protected Stylus stylus;

		protected bool isVisible;

		protected int selectedIndex;

		protected MB titleShape;

		protected MB listShape;

		protected L firstItem;

		protected L lastItem;

		protected XS texts;

		protected QU currentPicture;

		public BE(Stage stage, MissionsPanelElements panelElements, CommonElements commonElements, FastFont titleFont, FastTexture titleFontTexture, FastFont font, FastTexture fontTexture, FastTexture buttonTexture, int depth)
			: base(stage, commonElements.m_texPanelBackground, commonElements.m_texTitleBackground, panelElements.m_texMissionsPanelPics, titleFont, titleFontTexture, font, fontTexture, buttonTexture, (SH.RH)EW.A(10457), depth)
		{
			C(ref abu, (QU)EW.A(10461));
			C(ref abt, (QU)EW.A(10465));
			base.A(EW.cgr(10469));
			texts = stage.Game.SharedState.Texts;
			// firstItem and lastItem are read from get_C().get_A() at fixed indices, the last one
			// counted back from bqo, so the list needs at least that many entries.
			firstItem = get_C().get_A()[EW.A(10473)];
			lastItem = get_C().get_A()[TS.SS.QS.DS.bqo - EW.A(10477)];
			titleShape = new MB(abu.get_A().get_B(), abu.get_A().Width, abu.get_A().get_C());
			// The height spans from the first to the last item's y, plus a scaled get_C() of the
			// first item so the first and last rows are covered too.
			listShape = new MB(((L)acd).get_B(), acd.Width, lastItem.get_B().y - firstItem.get_B().y + firstItem.get_C() * EW.cgr(10481));
			JB group = new JB();
			group.get_B().Add(titleShape);
			group.get_B().Add(listShape);
			// Grouping both shapes into one JB and assigning it as the title image's Batch ties
			// them to that image; D() later moves them with the panel.
			abu.get_A().Batch = group;
			stylus = abr.Stylus;
			difficultyLabel = abr.World.get_A().A();
			// The label's colour, set below, depends on whether the side equals a constant.
			difficultyLabel.set_B(font);
			difficultyLabel.set_B(fontTexture);
			((L)difficultyLabel).set_B((int)abr.SharedState.Side != EW.A(10485) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.DB);
			difficultyLabel.set_D(EW.cgr(10489));
			difficultyLabel.set_C(depth + EW.A(10493));
			// Called here so the label has text before the first update.
			C();
			set_G(new Vector2(Stage.ScreenWidth * EW.cgr(10497), EW.cgr(10501) * Stage.FixY));
			set_E(new Vector2(Stage.ScreenWidth / EW.A(10505), EW.cgr(10509) * Stage.FixY));
		}

		public void C()
		{
			// The text is a looked-up caption, a separator, and the looked-up name of
			// LastDifficulty, whose ToString() is used as the lookup key.
			difficultyLabel.set_B(texts.A(DW.A(9389)) + DW.A(8547) + texts.A(abr.SharedState.LastDifficulty.ToString()));
			difficultyLabel.G();
		}

		protected void D()
		{
			titleShape.set_B(abu.get_A().get_B());
			listShape.set_B(new Vector2(((L)acd).get_B().x, (firstItem.get_B().y + lastItem.get_B().y) * EW.cgr(10429)));
		}

		protected void E()
		{
			// The picture depends on both the side and whether MapNumber is 0.
			QU picture = (QU)(((int)abr.SharedState.Side != EW.A(10433) || abr.SharedState.MapNumber != 0) ? EW.A(10441) : EW.A(10437));
			// The image is only updated when the choice differs from the last one, so an unchanged
			// picture is not reset every frame; abv must have an entry at the picture's integer
			// value.
			if (picture != currentPicture)
			{
				TB image = abt.get_A() as TB;
				currentPicture = picture;
				image.set_B(abv[(int)currentPicture]);
				image.D();
			}
		}

		public override void A(float a)
		{
			base.A(a);
			D();
			// The label is placed after base.A(a), so it uses the panel position from this frame.
			E();
			((L)difficultyLabel).set_B(((AF)this).get_D() + new Vector2(EW.cgr(10445) * Stage.FixNoStretch, EW.cgr(10449) * Stage.FixNoStretch));
		}
	}
}
