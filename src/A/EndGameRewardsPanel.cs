/*
 * Sets up the end-of-game rewards panel on top of the XE panel base. It adds a rewards background,
 * a caption, and gold and diamond icon counters. For one LastGame value it also adds Facebook and
 * Twitter share boxes, and, when shared state asks for it, a share-with-friends banner. Choices
 * are read once from SharedState in the constructor: which panel states to use, whether diamonds
 * show, and whether each share box shows its bonus. The frame update then drives the base panel
 * and those optional widgets.
 */
namespace A
{
	public sealed class EndGameRewardsPanel : XE
	{
		protected TB rewardsBackground;

		protected TextLabel rewardsLabel;

		protected IconCounter goldReward;

		protected IconCounter diamondsReward;

		protected global::TS.SS.MP.ShareCheckBox facebookButton;

		protected global::TS.SS.MP.ShareCheckBox twitterButton;

		protected EndGameWaveProgress shareWithFriends;

		protected QU state;

		public EndGameRewardsPanel(EndGame endGame, MissionsPanelElements missionsElements, CommonElements commonElements, FastFont titleFont, FastTexture titleFontTexture, FastFont font, FastTexture fontTexture, FastTexture extraTexture, int layer) : base(endGame, commonElements.m_texPanelBackground, commonElements.m_texTitleBackground, missionsElements.m_texMissionsPanelPics, titleFont, titleFontTexture, font, fontTexture, extraTexture, (SH.RH)EW.A(11325), layer + EW.A(11329))
		{
			// abr must be set before anything else, because every later step reads SharedState or
			// World through it.
			this.abr = endGame.Game;
			bool lastGameMatches = (int)this.abr.SharedState.LastGame == EW.A(11333);
			// Both panel states are picked by the same test, so abu and abt always come from the
			// same branch of constants.
			this.C(ref this.abu, (!lastGameMatches) ? ((QU)EW.A(11341)) : ((QU)EW.A(11337)));
			this.C(ref this.abt, (!lastGameMatches) ? ((QU)EW.A(11349)) : ((QU)EW.A(11345)));
			AC world = this.abr.World;
			this.rewardsBackground = world.get_A().A();
			this.rewardsBackground.set_B(missionsElements.m_texMissionsPanelPics[EW.A(11353)]);
			this.rewardsBackground.D();
			this.rewardsBackground.set_C(layer + EW.A(11357));
			this.rewardsLabel = world.get_A().A();
			this.rewardsLabel.set_B(font);
			this.rewardsLabel.set_B(fontTexture);
			this.rewardsLabel.set_C(layer + EW.A(11361));
			// Steps are set in this order: text, then G(), then scale and colour. This matches the
			// order the counters use before a size is read.
			this.rewardsLabel.set_B(this.abr.SharedState.Texts.A(DW.A(9192)));
			this.rewardsLabel.G();
			this.rewardsLabel.set_D(TS.SS.VL.PL.F);
			this.rewardsLabel.set_B(TS.SS.QS.ER.W);
			this.goldReward = new IconCounter(world, commonElements.m_texCurrency[EW.A(11365)], font, fontTexture, EW.A(11369), TS.SS.QS.ER.W, TS.SS.VL.PL.F, layer + EW.A(11373));
			this.diamondsReward = new IconCounter(world, commonElements.m_texCurrency[EW.A(11377)], font, fontTexture, EW.A(11381), TS.SS.QS.ER.AB, TS.SS.VL.PL.F, layer + EW.A(11385));
			// The diamond counter is active only when RewardDiamonds is above a constant. The gold
			// counter has no such test.
			this.diamondsReward.Active = (this.abr.SharedState.RewardDiamonds.cpm() > EW.A(11389));
			// The panel position combines screen width divided by a constant and a height scaled
			// by Stage.FixY. The share-box offsets below are relative to acd's size, not to the
			// screen.
			this.set_E(new UnityEngine.Vector2((float)(Stage.ScreenWidth / EW.A(11393)), EW.cgr(11397) * Stage.FixY));
			if ((int)this.abr.SharedState.LastGame == EW.A(11401))
			{
				this.facebookButton = new global::TS.SS.MP.ShareCheckBox(this.abr, world, this, endGame.m_texVirality, commonElements.m_texCurrency[EW.A(11405)], font, fontTexture, (global::TS.SS.MP.ShareCheckBox.ShareTarget)EW.A(11409), new UnityEngine.Vector2(this.acd.Width * EW.cgr(11413), this.acd.get_C() * EW.cgr(11417)), EW.A(11421) != 0, layer);
				this.twitterButton = new global::TS.SS.MP.ShareCheckBox(this.abr, world, this, endGame.m_texVirality, commonElements.m_texCurrency[EW.A(11425)], font, fontTexture, (global::TS.SS.MP.ShareCheckBox.ShareTarget)EW.A(11429), new UnityEngine.Vector2(this.acd.Width * EW.cgr(11433), this.acd.get_C() * EW.cgr(11437)), EW.A(11441) != 0, layer);
				SharedState sharedState = this.abr.SharedState;
				// The per-map flag comes from the Order array when Side equals a constant, and
				// from the Chaos array otherwise. MapNumber must be a valid index for whichever
				// array is read.
				bool facebookRewarded = ((int)sharedState.Side != EW.A(11445)) ? ((sharedState.ChaosFacebookRewardedMapsArray[sharedState.MapNumber] ? 1 : 0) == EW.A(11453)) : ((sharedState.OrderFacebookRewardedMapsArray[sharedState.MapNumber] ? 1 : 0) == EW.A(11449));
				// When LastGame differs from EW.A(11457), a fixed constant decides whether the
				// bonus is shown and the per-map flag is ignored. When they are equal, the flag
				// decides.
				bool showFacebookBonus = ((int)this.abr.SharedState.LastGame != EW.A(11457)) ? (EW.A(11461) != 0) : facebookRewarded;
				if (showFacebookBonus)
				{
					this.facebookButton.Show(EW.cgr(11465));
				}
				bool twitterRewarded = ((int)sharedState.Side != EW.A(11469)) ? ((sharedState.ChaosTwitterRewardedMapsArray[sharedState.MapNumber] ? 1 : 0) == EW.A(11477)) : ((sharedState.OrderTwitterRewardedMapsArray[sharedState.MapNumber] ? 1 : 0) == EW.A(11473));
				bool showTwitterBonus = ((int)this.abr.SharedState.LastGame != EW.A(11481)) ? (EW.A(11485) != 0) : twitterRewarded;
				if (showTwitterBonus)
				{
					this.twitterButton.Show(EW.cgr(11489));
				}
				if (this.abr.SharedState.ShowShareWithFriends)
				{
					// The banner is built only inside this block. It exists only when both the
					// LastGame test and ShowShareWithFriends hold, and the null check in A relies
					// on that.
					this.shareWithFriends = new EndGameWaveProgress(endGame, new UnityEngine.Vector2(EW.cgr(11493) * Stage.FixX, EW.cgr(11497) * Stage.FixY), endGame.m_texShareWithFriends, font, fontTexture, layer);
					this.shareWithFriends.Shown = EW.A(11501) != 0;
					this.shareWithFriends.Update(EW.cgr(11505));
				}
			}
			// cin() runs last, after all child widgets exist and the panel's position has been
			// set.
			this.cin();
		}

		public IconCounter GoldReward
		{
			get
			{
				return this.goldReward;
			}
		}

		public IconCounter DiamondsReward
		{
			get
			{
				return this.diamondsReward;
			}
		}

		public global::TS.SS.MP.ShareCheckBox FacebookButton
		{
			get
			{
				return this.facebookButton;
			}
		}

		public global::TS.SS.MP.ShareCheckBox TwitterButton
		{
			get
			{
				return this.twitterButton;
			}
		}

		/// <summary>
		/// The share boxes and the share banner exist only for one LastGame value; they follow the
		/// panel every frame.
		/// </summary>
		public override void A(float deltaTime)
		{
			base.A(deltaTime);
			// Both share boxes are created together in the constructor, so one null check covers
			// both.
			if (this.facebookButton != null)
			{
				this.facebookButton.Update(deltaTime);
				this.twitterButton.Update(deltaTime);
			}
			if (this.shareWithFriends != null)
			{
				this.shareWithFriends.Update(deltaTime);
			}
		}
	}
}
