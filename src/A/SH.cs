/*
 * Builds and updates a column of mission entries on screen for the mission list of the current map
 * and side. Each entry is an icon, a background and a text label. The constructor creates all
 * three for each mission and adds them to three lists in the same order, so one position in each
 * list refers to the same mission. cle refreshes icons and labels from each mission's state.
 * A(float, Vector2) is the per-frame step: it places every entry for the chosen layout, shows or
 * hides entries by difficulty, and then advances the highlight pulse that A(int) starts.
 */
namespace A
{
	using System.Collections.Generic;
	using static TS.SS;
	using static TS.SS.QS;
	using static TS.SS.VL;
	using static TS.SS.VP;
	using UnityEngine;
	
	public sealed class SH
	{
		/// <summary>
		/// Selects one of three offset and spacing pairs in A(float, Vector2).
		/// </summary>
		public enum RH
		{
			A,
			
			B,
			
			C
		}
		
		protected Game game;
		
		protected FastTexture[] textures;
		
		protected List<TB> missionIcons;
		
		protected List<TB> missionBackgrounds;
		
		protected List<TextLabel> missionLabels;
		
		/// <summary>
		/// Starts at a value from EW; A(float) skips all work while the index equals the EW value
		/// it checks.
		/// </summary>
		protected int highlightedIndex = EW.A(34217);
		
		protected US highlightTimer = new US();
		
		protected SH.RH layout;
		
		/// <summary>
		/// y is the base for the set_C calls on the icon, background and label, each with its own
		/// EW offset; a supplies every created object, and w and r go to the labels.
		/// </summary>
		public SH(AC a, Game b, FastTexture[] g, FastFont r, FastTexture w, SH.RH x, int y)
		{
			this.game = b;
			this.textures = g;
			this.layout = x;
			this.missionIcons = new List<TB>();
			this.missionBackgrounds = new List<TB>();
			this.missionLabels = new List<TextLabel>();
			LH missions = this.A();
			for (int i = EW.A(34221); i < DS.bqo; i += EW.A(34253))
			{
				// The mission list is indexed directly, so it must hold an entry for every loop
				// index below DS.bqo or the List indexer throws.
				QH mission = missions.get_A()[i];
				TB icon = a.get_A().A();
				bool completed = mission.get_A();
				QU iconIndex;
				if (completed)
				{
					iconIndex = (QU) EW.A(34225);
				}
				else
				{
					iconIndex = (QU) EW.A(34229);
				}
				icon.set_B(this.textures[(int) iconIndex]);
				icon.D();
				icon.set_C(y + EW.A(34233));
				// DS.CS.B is also the start of the pulse interpolation in A(float) and the value
				// A(int) restores on the previously highlighted icon.
				icon.set_D(DS.CS.B);
				this.missionIcons.Add(icon);
				TB background = a.get_A().A();
				background.set_B(this.textures[EW.A(34237)]);
				background.D();
				background.set_C(y);
				background.set_D(EW.cgr(34241));
				this.missionBackgrounds.Add(background);
				TextLabel label = a.get_A().A();
				label.set_B(w);
				label.set_B(r);
				label.set_C(y + EW.A(34245));
				label.set_D(PL.E);
				((L) label).set_B((int) b.SharedState.Side != EW.A(34249) ? ER.JB : ER.DB);
				label.set_B(mission.get_A());
				label.G();
				this.missionLabels.Add(label);
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public List<TB> get_A()
		{
			return this.missionIcons;
		}
		
		public void A(int a)
		{
			if (this.highlightedIndex != EW.A(34057))
			{
				this.missionIcons[this.highlightedIndex].set_D(DS.CS.B);
			}
			this.highlightedIndex = a;
			// The new icon's texture is replaced here; in the shown code only the constructor and
			// cle set icon textures from the completion state.
			this.missionIcons[a].set_B(this.textures[EW.A(34061)]);
			this.highlightTimer.set_A(EW.cgr(34065));
		}
		
		protected void A(float a)
		{
			if (this.highlightedIndex == EW.A(34069))
			{
				return;
			}
			this.highlightTimer.C(a, DS.CS.A);
			// Squaring the sine keeps pulse within 0..1 and gives two peaks per sine period: sin =
			// 1 and sin = -1 both give 1, which lerps to DS.CS.C, while sin = 0 gives DS.CS.B.
			float pulse = Mathf.Sin(this.highlightTimer.get_A() * EW.cgr(34073));
			pulse *= pulse;
			float scale = Mathf.Lerp(DS.CS.B, DS.CS.C, pulse);
			this.missionIcons[this.highlightedIndex].set_D(scale);
			if (this.highlightTimer.B())
			{
				this.highlightedIndex = EW.A(34077);
			}
		}
		
		protected LH A()
		{
			int mapNumber = this.game.SharedState.MapNumber;
			// A Side other than the EW value selects the Chaos lists, otherwise the Order lists;
			// MapNumber indexes whichever collection was chosen.
			LH missions = (int) this.game.SharedState.Side != EW.A(34081) ? this.game.SharedState.ChaosMissionLists[mapNumber] : this.game.SharedState.OrderMissionLists[mapNumber];
			return missions;
		}
		
		public void cle()
		{
			LH missions = this.A();
			for (int i = EW.A(34085); i < DS.bqo; i += EW.A(34109))
			{
				QH mission = missions.get_A()[i];
				bool completed = mission.get_A();
				QU iconIndex;
				if (completed)
				{
					iconIndex = (QU) EW.A(34089);
				}
				else
				{
					iconIndex = (QU) EW.A(34093);
				}
				this.missionIcons[i].set_B(this.textures[(int) iconIndex]);
				this.missionIcons[i].D();
				this.missionLabels[i].set_B(mission.get_A());
				this.missionLabels[i].G();
				// Only for one side and one TS.XJ.A() result, the label value read through L.get_B
				// is scaled by a factor after the text is set.
				if ((int) this.game.SharedState.Side == EW.A(34097) && (int) TS.XJ.A() == EW.A(34101))
				{
					TextLabel label = this.missionLabels[i];
					label.set_B(((L) label).get_B() * EW.cgr(34105));
				}
			}
		}
		
		public void A(float a, Vector2 b)
		{
			for (int i = EW.A(34113); i < DS.bqo; i += EW.A(34177))
			{
				float offsetY = EW.cgr(34117);
				float spacing = EW.cgr(34121);
				switch (this.layout)
				{
				case RH.C:
					offsetY = EW.cgr(34125);
					// Spacing grows linearly with i, so entry 2 gets twice the step of entry 1; a
					// layout outside the three cases keeps the default offset and a spacing that
					// does not grow with i.
					spacing = EW.A(34129) * (float) i;
					break;
				case RH.B:
					offsetY = EW.cgr(34133);
					spacing = EW.A(34137) * (float) i;
					break;
				case RH.A:
					offsetY = EW.cgr(34141);
					spacing = EW.A(34145) * (float) i;
					break;
				}
				((L) this.missionIcons[i]).set_B(b + new Vector2(EW.cgr(34149) * Stage.FixNoStretch, (offsetY - EW.cgr(34153) + spacing) * Stage.FixNoStretch));
				((L) this.missionBackgrounds[i]).set_B(((L) this.missionIcons[i]).get_B() + new Vector2(this.missionBackgrounds[i].Width / EW.cgr(34157) * this.missionBackgrounds[i].get_D(), EW.cgr(34161)));
				((L) this.missionLabels[i]).set_B(b + new Vector2(EW.cgr(34165) * Stage.FixNoStretch + this.missionLabels[i].Width / EW.cgr(34169) * this.missionLabels[i].get_D(), (offsetY - EW.cgr(34173) + spacing) * Stage.FixNoStretch));
			}
			for (int i = EW.A(34181); i < DS.bqo; i += EW.A(34213))
			{
				// Below FM.C the EW value alone decides; from FM.C on, the entry is hidden when
				// LastDifficulty equals the EW value. The next line applies the same test with
				// FM.D.
				bool hiddenEasy = (i < FM.C ? EW.A(34189) : ((int) this.game.SharedState.LastDifficulty == EW.A(34185) ? 1 : 0)) != 0;
				bool hiddenHard = (i < FM.D ? EW.A(34197) : ((int) this.game.SharedState.LastDifficulty == EW.A(34193) ? 1 : 0)) != 0;
				if (hiddenEasy || hiddenHard)
				{
					this.missionIcons[i].set_F(PL.D);
					this.missionBackgrounds[i].set_F(PL.D);
					this.missionLabels[i].set_F(PL.D);
				}
				else
				{
					this.missionIcons[i].set_F(EW.cgr(34201));
					this.missionBackgrounds[i].set_F(EW.cgr(34205));
					this.missionLabels[i].set_F(EW.cgr(34209));
				}
			}
			// The highlight pulse runs after positioning, with a as its time step.
			this.A(a);
		}
	}
}
