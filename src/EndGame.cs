/*
 * Runs the screen shown after a battle: on entry it refreshes shop offers from playtime, settles
 * chaos-trial, last-battle and won-map flags, computes the battle's gold and mission-star rewards,
 * builds the results, rating, chaos-ad and social-login panels, and starts a fade-in. Each frame C
 * drives a timed reward sequence (the OV states) that brings up the results panel, collects a
 * mission star and counts gold in; N grants whatever is still pending at once and is called on the
 * first tap, on backgrounding and again before any scene change. Panels are swapped through the
 * shared m_transition, and button handlers chain: continue leads to the chaos ad, the login panel
 * or spell selection, while finishing may pass through the rating prompt. Leaving sets m_nextStage
 * and calls StartLeaving, which fades out and, after a defeat, posts checked social shares;
 * OnFadeFinished then loads the scene that m_nextStage selects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Prime31;

public partial class EndGame : Stage
{
	public enum MV
	{
		A,
		B,
		C,
		D,
		E,
		F,
		G,
		H,
		I,
		J,
		K,
		L,
		M,
		N,
		O,
		P,
		Q,
		R,
		S,
		T,
		U,
		V,
		W,
		Z,
		AB,
		BB,
		CB,
		DB,
		EB,
		FB,
		GB,
		HB,
		IB,
		JB,
		KB,
		LB
	}

	/// <summary>
	/// Destination chosen before the fade-out starts; OnFadeFinished has cases for A, B and C only,
	/// so D leads nowhere.
	/// </summary>
	protected enum NV
	{
		A,
		B,
		C,
		D
	}

	/// <summary>
	/// Steps of the timed reward sequence run by UpdateStarRewards, from A (the state at entry,
	/// while pending purchase messages may show) to H (nothing left to animate); N and a defeat
	/// both jump straight to H.
	/// </summary>
	protected enum OV
	{
		A,
		B,
		C,
		D,
		E,
		F,
		G,
		H
	}

	/// <summary>
	/// Holds NV.A, the enum default, until OnPlayAgain, OnFinishEndGame or S assigns it.
	/// </summary>
	protected NV m_nextStage;

	/// <summary>
	/// Starts at OV.A as the enum default; changed only through AdvanceRewardTimer,
	/// SetStarRewardState or direct assignment in UpdateStarRewards.
	/// </summary>
	protected OV m_starRewardState;

	/// <summary>
	/// Reward gold snapshot taken when state E's timer fires; state F counts the panel's gold
	/// toward this total.
	/// </summary>
	protected int m_starRewardGoldTarget;

	/// <summary>
	/// Gold already credited by the animated count in state F, so each frame adds only the
	/// difference.
	/// </summary>
	protected int m_starRewardGold;

	public TextAsset m_fontMainAsset;

	public FastTexture m_texFontMain;

	public TextAsset m_fontMainAssetRU;

	public FastTexture m_texFontMainRU;

	protected A.FastFont m_frpMain;

	public TextAsset m_fontSmallAsset;

	public FastTexture m_texFontSmall;

	public TextAsset m_fontSmallAssetRU;

	public FastTexture m_texFontSmallRU;

	protected A.FastFont m_frpSmall;

	public FastTexture m_texPureWhite;

	public FastTexture m_texLoading;

	public FastTexture m_texBattleTowersLogo;

	public FastTexture m_texBackground;

	public FastTexture[] m_texVirality;

	public FastTexture m_texShareWithFriends;

	public FastTexture m_texTapHere;

	public FastTexture m_texChaosAd;

	public FastTexture m_texChaosAdTitle;

	public AudioClip m_sndMenuClick;

	public AudioClip m_sndPlayGame;

	public AudioClip m_music;

	public AudioClip m_musicPause;

	public AudioClip m_sndContextHelpPopup;

	public AudioClip m_sndStarReward;

	/// <summary>
	/// Full-screen fader; its finished event drives OnFadeFinished, and its alpha is copied onto
	/// the loading label and logo while leaving.
	/// </summary>
	protected A.OG m_fader;

	protected A.AC m_context;

	protected A.TextLabel m_loadingLabel;

	protected A.TB m_spriteBackground;

	protected A.TB m_spriteForeground;

	protected A.TextLabel m_labelTitle;

	private A.TB m_logoSprite;

	/// <summary>
	/// Results panel; its icons' handlers depend on whether the last game was won or lost.
	/// </summary>
	protected A.EndGameRewardsPanel m_panelResults;

	/// <summary>
	/// Built only after a defeat, so it stays null after a victory; cpg and the frame update check
	/// for that.
	/// </summary>
	protected A.SocialLoginPanel m_loginPanel;

	protected A.R m_helper;

	/// <summary>
	/// Seconds the stylus has been held; UpdateHelp resets it to 0 on release, and a value of 0
	/// marks the first frame of a press.
	/// </summary>
	protected float m_helperTimer;

	protected MissionsPanelElements m_missionsPanelElements;

	protected CommonElements m_commonElements;

	protected LoginPanelElements m_loginPanelElements;

	protected global::TS.SS.MP.ShopPanels m_sharedPanels;

	protected A.CE m_panelRate;

	protected A.WE m_panelRateLater;

	protected A.PF m_panelChaosAd;

	protected A.OF m_tapHere;

	protected A.OF m_note;

	protected A.OF m_note2;

	protected A.OF m_note3;

	protected A.OF m_note4;

	/// <summary>
	/// Set when a type 0 victory is on map KL.A; it sends the finishing path to NV.B instead of
	/// NV.C.
	/// </summary>
	protected bool m_completedLastBattle;

	protected bool m_showTryChaosMap;

	/// <summary>
	/// Latched by the first tap-and-release so that only that tap fast-forwards the rewards.
	/// </summary>
	protected bool m_touchHandled;

	/// <summary>
	/// Cached once in A from the time since the last prompt; the later time stamp in A does not
	/// change it for this visit.
	/// </summary>
	protected bool m_showAskToRate;

	/// <summary>
	/// Holds the stylus pressed state from the previous frame, so a release is seen as
	/// pressed-then-not-pressed.
	/// </summary>
	protected bool m_mouseDownInPanel;

	/// <summary>
	/// Reward-sequence timer; AdvanceRewardTimer resets it to 0.5 after each step and
	/// SetStarRewardState sets it to 3.
	/// </summary>
	protected A.US m_rewardTimer = new A.US(0.5f);

	/// <summary>
	/// Owns the panel currently on screen; a null Current means no panel is shown yet.
	/// </summary>
	protected A.BF m_transition = new A.BF();

	public A.R Helper => m_helper;

	public CommonElements CommonElements => m_commonElements;

	public LoginPanelElements LoginPanelElements => m_loginPanelElements;

	public global::TS.SS.MP.ShopPanels SharedPanels
	{
		get
		{
			return m_sharedPanels;
		}
		set
		{
			m_sharedPanels = value;
		}
	}

	/// <summary>
	/// Calls A() on every texture field and the virality array before the stage builds its sprites
	/// and fonts.
	/// </summary>
	protected void FreeTextures()
	{
		m_texBackground.A();
		m_texFontMain.A();
		m_texFontMainRU.A();
		m_texFontSmall.A();
		m_texFontSmallRU.A();
		m_texLoading.A();
		m_texPureWhite.A();
		m_texBattleTowersLogo.A();
		m_texShareWithFriends.A();
		m_texTapHere.A();
		// The ad texture and its title are handled as a pair, both skipped when the ad texture is
		// null.
		if (m_texChaosAd != null)
		{
			m_texChaosAd.A();
			m_texChaosAdTitle.A();
		}
		FastTexture.A(m_texVirality);
	}

	public override void A(A.AC a)
	{
		base.A(a);
		// Playtime in hours must be read here, before A resets TotalSecondsPlayed to 0 further
		// down.
		float num = Game.SharedState.TotalSecondsPlayed / 3600f;
		// Grows with the square of playtime past a quarter hour, clamped to 0..1. Example: 2.25 h
		// gives (2 × 0.7)² / 48 = 1.96 / 48 ≈ 0.041; 0.25 h or less gives 0; it reaches 1 near
		// 10.15 h, where (h − 0.25) × 0.7 is about √48.
		float numberOfSeconds = Mathf.Clamp(Mathf.Pow(Mathf.Max(0f, (num - 0.25f) * 0.7f), 2f) / 48f, 0f, 1f);
		Game.SharedState.ShopOffers.A(Game.SharedState.ItemManager, Game.SharedState.Side, numberOfSeconds);
		ESide side = Game.SharedState.Side;
		if (side == ESide.Order)
		{
			// A first Order victory with more than two Order maps won, no Chaos map won and the
			// free trial unused starts the chaos trial and its hints.
			if (Game.SharedState.LastGame == ELastGame.Victory && !Game.SharedState.ChaosFreeTrialUsed && Game.SharedState.WonOrderMaps > 2 && Game.SharedState.WonChaosMaps == 0)
			{
				Game.SharedState.ChaosTrialActive = true;
				Game.SharedState.ShowClickOnChaos = true;
				Game.SharedState.ShowTryChaosMap = true;
			}
		}
		else if (side == ESide.Chaos && Game.SharedState.ChaosTrialActive)
		{
			// Returning from a Chaos battle ends an active trial and marks the free trial as
			// spent, so the Order branch cannot start it again.
			Game.SharedState.ChaosTrialActive = false;
			Game.SharedState.ChaosFreeTrialUsed = true;
		}
		FreeTextures();
		m_context = a;
		// Loads the side-specific element sets the panels below are built from; the two calls per
		// set run in this order for each set.
		m_missionsPanelElements = global::A.JD.A<MissionsPanelElements>(global::A.DW.A(31295), Game.SharedState.Side);
		global::A.JD.A(m_missionsPanelElements);
		m_commonElements = global::A.JD.A<CommonElements>(global::A.DW.A(31375), Game.SharedState.Side);
		global::A.JD.A(m_commonElements);
		m_loginPanelElements = global::A.JD.A<LoginPanelElements>(global::A.DW.A(31338), Game.SharedState.Side);
		global::A.JD.A(m_loginPanelElements);
		// Fonts are built once per stage object and kept on later entries, since the null checks
		// skip rebuilding.
		if (m_frpMain == null)
		{
			m_frpMain = new A.FastFont();
			m_frpMain.A(m_fontMainAsset);
			m_frpMain.B(m_fontMainAssetRU, m_texFontMain, m_texFontMainRU);
		}
		if (m_frpSmall == null)
		{
			m_frpSmall = new A.FastFont();
			m_frpSmall.A(m_fontSmallAsset);
			m_frpSmall.B(m_fontSmallAssetRU, m_texFontSmall, m_texFontSmallRU);
		}
		Game.MusicPlayer.clip = m_music;
		Game.MusicPlayer.Play();
		Game.MainServerCommunications.J();
		// Playtime counters restart at 0 after being read for the shop offer above.
		Game.SharedState.TotalSecondsPlayed = 0f;
		Game.SharedState.TotalSecondsMainMenu = 0f;
		Game.SharedState.TotalSecondsStory = 0f;
		// Stamps each spell selected for the battle with the current time, then the list is
		// emptied so the next battle starts with none.
		foreach (EMarketplaceItem current in Game.SharedState.SelectedSpells)
		{
			A.SI spellInformation = Game.SharedState.ItemManager.A(current) as A.SI;
			spellInformation.PurchaseDate = DateTime.Now;
		}
		Game.SharedState.SelectedSpells.Clear();
		// Shared shop panels; their GoOnRequested event leads to OnPlayAgain, and Initialize must
		// follow construction.
		m_sharedPanels = new global::TS.SS.MP.ShopPanels(this, m_transition, m_frpMain, m_texFontMain, m_frpSmall, m_texFontSmall, m_sndMenuClick, 1);
		m_sharedPanels.GoOnRequested += OnPlayAgain;
		m_sharedPanels.Initialize(m_commonElements);
		// Places the spell selection panel half a screen width to the left of x = 0, keeping its
		// current y.
		m_sharedPanels.SelectSpells.set_G(new Vector2(-Stage.ScreenWidth / 2, ((A.AF)m_sharedPanels.SelectSpells).get_E().y));
		// The game types compared here are SharedState.GameType's values (A.ET) 0 and 1.
		bool flag = Game.SharedState.GameType == (A.ET)0 && Game.SharedState.LastGame == ELastGame.Victory;
		// Last-battle completion is checked before GrantBattleRewards and the panels, so the
		// finishing path later knows whether to go to NV.B.
		if (flag && Game.SharedState.MapNumber == global::A.TS.SS.VL.KL.A)
		{
			if (Game.SharedState.Side == ESide.Order)
			{
				m_completedLastBattle = true;
				if (!Game.SharedState.CompletedLastOrderBattle)
				{
					Game.SharedState.CompletedLastOrderBattle = true;
				}
			}
			else
			{
				m_completedLastBattle = true;
				if (!Game.SharedState.CompletedLastChaosBattle)
				{
					Game.SharedState.CompletedLastChaosBattle = true;
				}
			}
		}
		// Rewards are computed before the results panel is built so its counters can be filled in
		// later by the sequence or by N.
		GrantBattleRewards();
		// Background sprite takes the background texture set above.
		m_spriteBackground = a.A.A();
		m_spriteBackground.set_B(m_texBackground);
		m_spriteBackground.H();
		m_spriteBackground.set_C(global::A.EW.A(56874));
		m_panelResults = new A.EndGameRewardsPanel(this, m_missionsPanelElements, m_commonElements, m_frpMain, m_texFontMain, m_frpSmall, m_texFontSmall, null, global::A.EW.A(56878));
		// The title text is chosen from four entries by side and by victory or defeat.
		if (Game.SharedState.Side == ESide.Order)
		{
			m_panelResults.set_C((Game.SharedState.LastGame != ELastGame.Victory) ? Game.SharedState.Texts.A(global::A.DW.A(32366)) : Game.SharedState.Texts.A(global::A.DW.A(32335)));
		}
		else
		{
			m_panelResults.set_C((Game.SharedState.LastGame != ELastGame.Victory) ? Game.SharedState.Texts.A(global::A.DW.A(32434)) : Game.SharedState.Texts.A(global::A.DW.A(32403)));
		}
		// Aligns the panel's x to the screen's right edge minus part of its own background width
		// and a scaled margin; y starts at −200 scaled by FixY.
		m_panelResults.set_E(new Vector2(Stage.ScreenWidth - ((A.AF)m_panelResults).Background.Width / global::A.EW.cgr(56894) - global::A.EW.cgr(56898) * Stage.FixNoStretch, ((A.AF)m_panelResults).get_E().y));
		m_panelResults.set_G(new Vector2(((A.AF)m_panelResults).get_E().x, -200f * Stage.FixY));
		// After a victory the primary icon leads to rating or finishing and the secondary one to
		// continuing; after a defeat the two are swapped. HandleBack relies on this mapping.
		if (Game.SharedState.LastGame == ELastGame.Victory)
		{
			((A.XE)m_panelResults).SecondaryIcon.add_A(OnContinue);
			((A.XE)m_panelResults).PrimaryIcon.add_A(OnRateOrContinue);
		}
		else
		{
			((A.XE)m_panelResults).SecondaryIcon.add_A(OnRateOrContinue);
			((A.XE)m_panelResults).PrimaryIcon.add_A(OnContinue);
		}
		((A.AF)m_panelResults).CornerButton.set_A(m_sndMenuClick);
		// The tap-here hint is updated each frame only while a shop hint flag in SharedState is
		// set.
		m_tapHere = global::A.ShopHint.Create((Stage)this, Game.SharedState, m_texTapHere, m_frpSmall, m_texFontSmall, 3);
		// The four notes are created only for Order and all together, so the frame update checks
		// m_note alone before using all four.
		if (Game.SharedState.Side == ESide.Order)
		{
			m_note = new A.OF(this, m_texTapHere, m_frpSmall, m_texFontSmall, Game.SharedState.Texts.A(global::A.DW.A(31765)), 0);
			m_note.B();
			m_note2 = new A.OF(this, m_texTapHere, m_frpSmall, m_texFontSmall, Game.SharedState.Texts.A(global::A.DW.A(31786)), 1);
			m_note2.B();
			m_note3 = new A.OF(this, m_texTapHere, m_frpSmall, m_texFontSmall, Game.SharedState.Texts.A(global::A.DW.A(31815)), 2);
			m_note3.B();
			m_note4 = new A.OF(this, m_texTapHere, m_frpSmall, m_texFontSmall, Game.SharedState.Texts.A(global::A.DW.A(31844)), 3);
			m_note4.B();
		}
		// The chaos ad's corner goes back through the shared panels; its two buttons lead to
		// OnUnlockChaos and OnBuyChaosTrial.
		m_panelChaosAd = new A.PF(this, m_texChaosAd, m_texChaosAdTitle, m_commonElements, m_frpMain, m_texFontMain, m_frpSmall, m_texFontSmall, 15);
		((A.AF)m_panelChaosAd).CornerButton.add_A(m_sharedPanels.OnBack);
		((A.AF)m_panelChaosAd).CornerButton.set_A(m_sndMenuClick);
		((A.CE)m_panelChaosAd).get_C().add_A(OnUnlockChaos);
		m_panelChaosAd.get_D().add_A(OnBuyChaosTrial);
		// A stored value of 0 means never asked and counts as due even without the elapsed-time
		// check.
		DateTime dateTime = DateTime.FromBinary(Game.SharedState.LastAskedToRateTime);
		DateTime now = DateTime.Now;
		double totalSeconds = now.Subtract(dateTime).TotalSeconds;
		// Due when more than QS.DS.bqq seconds have passed since the last prompt. Example: with a
		// limit of 86400, a prompt 90000 s ago is due and one 3600 s ago is not.
		m_showAskToRate = totalSeconds > (double)global::A.TS.SS.QS.DS.bqq || Game.SharedState.LastAskedToRateTime == 0;
		if (IShouldAskToRate())
		{
			// The prompt time is stamped as soon as the rating panels are created, whether or not
			// the player reaches them.
			Game.SharedState.LastAskedToRateTime = DateTime.Now.ToBinary();
			m_panelRate = new A.CE(this, m_commonElements.m_texPanelBackground, 720f * Stage.FixX, 73f * Stage.FixY, m_commonElements.m_texTitleBackground, m_commonElements.m_texBtnPay, m_commonElements.m_texBtnX, m_frpMain, m_texFontMain, m_frpSmall, m_texFontSmall, 0, Game.SharedState.Texts.A(global::A.DW.A(32463)), Game.SharedState.Texts.A(global::A.DW.A(32478)), Game.SharedState.Texts.A(global::A.DW.A(31923)), Game.SharedState.Texts.A(global::A.DW.A(31930)));
			((A.AF)m_panelRate).CornerButton.add_A(OnFinishEndGame);
			m_panelRate.get_C().add_A(OnRateYes);
			m_panelRate.get_D().add_A(OnRateNo);
			((A.AF)m_panelRate).CornerButton.set_A(m_sndMenuClick);
			// The follow-up panel starts with no button handler; OnRateYes or OnRateNo adds the
			// one it needs.
			m_panelRateLater = new A.WE(this, m_commonElements.m_texPanelBackground, 720f * Stage.FixX, 73f * Stage.FixY, m_commonElements.m_texTitleBackground, m_commonElements.m_texBtnPay, m_commonElements.m_texBtnX, m_frpMain, m_texFontMain, m_frpSmall, m_texFontSmall, 1, Game.SharedState.Texts.A(global::A.DW.A(32521)), Game.SharedState.Texts.A(global::A.DW.A(32534)), Game.SharedState.Texts.A(global::A.DW.A(9143)));
			((A.AF)m_panelRateLater).CornerButton.add_A(OnRateNever);
			((A.AF)m_panelRateLater).CornerButton.set_A(m_sndMenuClick);
		}
		// Only a defeat builds the login panel and subscribes to the Twitter events; B
		// unsubscribes under the same condition, so LastGame must not change in between.
		if (Game.SharedState.LastGame == ELastGame.Defeat)
		{
			m_loginPanel = new A.SocialLoginPanel(this, CommonElements, m_loginPanelElements, m_frpMain, m_texFontMain, m_frpSmall, m_texFontSmall, 2);
			((A.AF)m_loginPanel).CornerButton.add_A(S);
			((A.AF)m_loginPanel).CornerButton.set_A(m_sndMenuClick);
			m_loginPanel.FacebookButton.add_A(OnFacebookLogin);
			m_loginPanel.FacebookButton.set_A(m_sndMenuClick);
			m_loginPanel.TwitterButton.add_A(OnTwitterLogin);
			m_loginPanel.TwitterButton.set_A(m_sndMenuClick);
			TwitterManager.loginSucceededEvent += OnTwitterLoginSucceeded;
			TwitterManager.loginFailedEvent += OnTwitterLoginFailed;
		}
		// Context-help popup used by UpdateHelp and ShowHelpIfTouched.
		m_helper = new A.R(a, this, m_commonElements.m_texContextHelp, m_sndContextHelpPopup, m_frpSmall, m_texFontSmall, 16);
		// Sprite for the full-screen fade, wrapped by m_fader.
		A.NB sprite = a.A.A();
		sprite.H();
		sprite.set_F(global::A.EW.cgr(56994));
		sprite.set_C(24);
		m_fader = new A.OG(sprite);
		m_fader.add_A(OnFadeFinished);
		// The fader receives the stage's E event.
		E += m_fader.A;
		// Won-map counters grow only on a type 1 victory. Example: Order on MapNumber 2 with
		// WonOrderMaps 3 gives 3 ≥ 3, so it becomes 4; Chaos on MapNumber 2 with WonChaosMaps 2
		// becomes 3.
		if (Game.SharedState.GameType == (A.ET)1 && Game.SharedState.LastGame == ELastGame.Victory)
		{
			bool flag2 = false;
			if (Game.SharedState.Side == ESide.Order)
			{
				if (Game.SharedState.MapNumber + 1 >= Game.SharedState.WonOrderMaps)
				{
					Game.SharedState.WonOrderMaps++;
					flag2 = true;
				}
			}
			else if (Game.SharedState.MapNumber >= Game.SharedState.WonChaosMaps)
			{
				Game.SharedState.WonChaosMaps++;
				flag2 = true;
			}
			// Total of both sides' wins; AndroidWrappers.H runs only when this is the very first
			// win, B runs on every type 1 victory, and A and ap only when a counter grew.
			int num4 = Game.SharedState.WonOrderMaps + Game.SharedState.WonChaosMaps;
			if (flag2 && num4 == 1)
			{
				global::Game.AndroidWrappers.H();
			}
			global::Game.AndroidWrappers.B(num4);
			if (flag2)
			{
				global::Game.AndroidWrappers.A(num4);
				global::Game.AndroidWrappers.ap(num4);
			}
		}
		// Shop offer buttons stay disabled until the results panel appears; ShowResultsPanel sets
		// them disabled again.
		m_sharedPanels.NewOffers.ButtonsEnabled = false;
		Game.SharedState.GoldSpentOnPowerups = 0;
		Game.SharedState.BattleStartType = EBattleStartType.Unknown;
		// Runs after GrantBattleRewards so the pending reward diamonds are already set.
		UpdateMissionProgress();
		global::Game.AndroidWrappers.B(global::A.DW.A(32571));
		global::Game.AndroidWrappers.A("MapNumber: " + Game.SharedState.MapNumber + global::A.DW.A(8547) + Game.SharedState.LastGame);
		global::Game.AndroidWrappers.A(false);
		// Starts the fade-in; m_nextStage still holds NV.A at this point.
		m_fader.A(Game.SharedState.Side, global::A.OG.NG.B);
		// Base time for the stability test in C, which first acts four seconds after this.
		Game.SharedState.DebugStabilityTimer = Time.timeSinceLevelLoad;
	}

	/// <summary>
	/// Buys a chaos trial for VL.D diamonds, or for nothing when Chaos is unlocked; b must be an
	/// A.FF.DF, since args.A() is called without a check.
	/// </summary>
	protected void OnBuyChaosTrial(object a, EventArgs b)
	{
		A.FF.DF args = b as A.FF.DF;
		A.WD item = args.A();
		int num = Game.SharedState.ChaosLocked ? global::A.TS.SS.VL.D : 0;
		// Setting ChaosTrialActive before OnContinue lets that call pass the chaos-ad branch and
		// move on to login or spell selection.
		if (Game.SharedState.PlayerDiamonds.cpm() >= num)
		{
			Game.SharedState.PlayerDiamonds.D(num);
			global::Game.AndroidWrappers.B(num, false);
			Game.MainServerCommunications.A(global::A.DW.A(31937), "ChaosTrial", "battle", global::A.DW.A(5613), -num, global::A.DW.A(2194));
			Game.SoundPlayer.PlayOneShot(m_sharedPanels.PurchasePanelElements.m_sndUnlock);
			m_transition.Current.set_C(false);
			Game.SharedState.ChaosTrialActive = true;
			OnContinue(a, b);
		}
		else
		{
			// Too few diamonds opens the triple offer instead, and nothing else changes.
			m_sharedPanels.ShowTripleOffer(this, null);
			Game.SoundPlayer.PlayOneShot(m_sndMenuClick);
		}
	}

	/// <summary>
	/// Unlocks Chaos for VL.C diamonds, or for nothing if already unlocked, with the same diamond
	/// check and fallback as OnBuyChaosTrial.
	/// </summary>
	protected void OnUnlockChaos(object a, EventArgs b)
	{
		A.FF.DF args = b as A.FF.DF;
		A.WD item = args.A();
		int num = Game.SharedState.ChaosLocked ? global::A.TS.SS.VL.C : 0;
		if (Game.SharedState.PlayerDiamonds.cpm() >= num)
		{
			Game.SharedState.PlayerDiamonds.D(num);
			global::Game.AndroidWrappers.B(num, false);
			Game.MainServerCommunications.A(global::A.DW.A(31937), "unlock_chaos", "battle", global::A.DW.A(5613), -num, global::A.DW.A(2194));
			// Clearing ChaosLocked before OnContinue keeps that call from reopening the chaos ad.
			Game.SharedState.ChaosLocked = false;
			Game.SoundPlayer.PlayOneShot(m_sharedPanels.PurchasePanelElements.m_sndUnlock);
			m_transition.Current.set_C(false);
			OnContinue(a, b);
		}
		else
		{
			m_sharedPanels.ShowTripleOffer(this, null);
			Game.SoundPlayer.PlayOneShot(m_sndMenuClick);
		}
	}

	/// <summary>
	/// Exit mirrors A: the Twitter handlers are removed only when A added them, which holds as long
	/// as LastGame is unchanged.
	/// </summary>
	public override void B(A.AC a)
	{
		if (Game.SharedState.LastGame == ELastGame.Defeat)
		{
			TwitterManager.loginSucceededEvent -= OnTwitterLoginSucceeded;
			TwitterManager.loginFailedEvent -= OnTwitterLoginFailed;
		}
		base.B(a);
	}

	/// <summary>
	/// Runs only when cnp() is true. Adds this battle's item uses to the running totals for the
	/// nine marketplace items and reports each positive total through the WH call matching the
	/// item's type; types outside A to D get no report.
	/// </summary>
	protected void UpdateMissionProgress()
	{
		if (!Game.MainServerCommunications.cnp())
		{
			return;
		}
		for (int i = 0; i < 9; i++)
		{
			if (Game.SharedState.LastBattleMarketItemUses[i] != 0)
			{
				Game.SharedState.TotalMarketplaceItemUses[i] += Game.SharedState.LastBattleMarketItemUses[i];
				int num = Game.SharedState.TotalMarketplaceItemUses[i];
				// Totals that are still zero or below after adding are skipped.
				if (num <= 0)
				{
					continue;
				}
				EMarketplaceItem eMarketplaceItem = (EMarketplaceItem)i;
				switch (Marketplace.ckq(eMarketplaceItem))
				{
				case global::A.EMarketplaceItemType.C:
					global::A.WH.B(eMarketplaceItem, num, Game.SharedState);
					break;
				case global::A.EMarketplaceItemType.A:
					global::A.WH.C(eMarketplaceItem, num, Game.SharedState);
					break;
				case global::A.EMarketplaceItemType.B:
				case global::A.EMarketplaceItemType.D:
					global::A.WH.A(eMarketplaceItem, num, Game.SharedState);
					break;
				}
			}
		}
		// Reports the star count the player will have once all pending reward diamonds are
		// collected, since each collected star adds one star.
		if (Game.SharedState.RewardDiamonds.cpm() != 0)
		{
			global::A.WH.A(Game.SharedState.PlayerStars.cpm() + Game.SharedState.RewardDiamonds.cpm(), Game.SharedState);
		}
	}

	/// <summary>
	/// Hit test against a frame's half-size scaled by EL.D and EL.C. Example: width 100 with a
	/// factor of 1 gives 50, so a touch 30 units away horizontally counts as inside.
	/// </summary>
	protected void ShowHelpIfTouched(A.L a, A.DU b)
	{
		float num = a.Width * 0.5f * global::A.TS.SS.VL.EL.D;
		float num2 = a.Height * 0.5f * global::A.TS.SS.VL.EL.C;
		Vector2 vector = a.Position;
		Vector2 vector2 = new Vector2(Mathf.Abs(vector.x - Game.Stylus.A), Mathf.Abs(a.Position.y - Game.Stylus.B));
		if (vector2.x < num && vector2.y < num2)
		{
			// The popup sits 85 units above the frame, scaled by FixNoStretch.
			Vector2 vector3 = a.Position + new Vector2(0f, 85f * Stage.FixNoStretch);
			Helper.A(new A.R.Q(Game.SharedState.Texts, Game.SharedState.Side, b), vector3, false);
			m_sharedPanels.NewOffers.ButtonGroup.A();
			m_sharedPanels.NewOffers.ButtonGroup.set_A(true);
		}
	}

	/// <summary>
	/// Called every frame with the stylus; the first release after a press shows the results panel
	/// if no panel is up, grants everything pending through N, and disables itself through
	/// m_touchHandled.
	/// </summary>
	protected void HandleTouchRelease(A.Stylus a)
	{
		if (m_touchHandled)
		{
			return;
		}
		if (m_mouseDownInPanel && !a.B)
		{
			if (m_transition.Current == null)
			{
				ShowResultsPanel();
			}
			N();
			m_touchHandled = true;
		}
		else
		{
			// Records this frame's pressed state so the next frame can detect the release.
			m_mouseDownInPanel = Game.Stylus.B;
		}
	}

	/// <summary>
	/// Long-press help: while the stylus is held the timer runs, and help fires only in the frame
	/// it first passes QS.JQ.A, so a held press shows it once.
	/// </summary>
	protected void UpdateHelp(float a)
	{
		if (Game.Stylus.B)
		{
			// On the first frame of a new press a visible popup is hidden.
			if (m_helperTimer == 0f && Helper.Visible)
			{
				Helper.A();
			}
			bool num = m_helperTimer > global::A.TS.SS.QS.JQ.A;
			m_helperTimer += a;
			bool flag = m_helperTimer > global::A.TS.SS.QS.JQ.A;
			if (!num && flag)
			{
				// Spell buttons show help only while spell selection reports B and its buttons are
				// not locked.
				if (m_sharedPanels.SelectSpells.B && !m_sharedPanels.SelectSpells.ItemButtons.Locked)
				{
					A.WD item = m_sharedPanels.SelectSpells.ItemButtons.B(Game.Stylus.A, Game.Stylus.B);
					if (item != null)
					{
						A.DI dI = m_sharedPanels.SelectSpells.Spells[item.Id];
						Vector2 vector = item.Sprite.Position + new Vector2(0f, 85f * Stage.FixNoStretch);
						Helper.A(new A.R.Q(Game.SharedState.Texts, Game.SharedState.Side, dI.Item), vector, false);
						m_sharedPanels.SelectSpells.ItemButtons.A();
						m_sharedPanels.SelectSpells.ItemButtons.set_A(true);
					}
				}
				ShowHelpIfTouched((A.L)m_sharedPanels.NewOffers.GoldFrame, global::A.DU.V);
				ShowHelpIfTouched((A.L)m_sharedPanels.NewOffers.DiamondsFrame, global::A.DU.E);
			}
		}
		else
		{
			// On release the stars frame is hit-tested unless the timer equals 14, and the timer
			// then returns to 0.
			if (m_helperTimer != 14f)
			{
				ShowHelpIfTouched((A.L)m_sharedPanels.NewOffers.StarsFrame, global::A.DU.Q);
			}
			m_helperTimer = 0f;
		}
		m_helper.A(a);
	}

	/// <summary>
	/// Back does nothing unless a panel is current and reports B. On the results panel it presses
	/// the icon wired to rating or finishing, chosen by the same victory check used in A.
	/// </summary>
	public void HandleBack()
	{
		if (m_transition == null || m_transition.Current == null || !m_transition.Current.B)
		{
			return;
		}
		if ((object)m_transition.Current == (object)m_panelResults)
		{
			if (Game.SharedState.LastGame == ELastGame.Victory)
			{
				((A.XE)m_panelResults).PrimaryIcon.A();
			}
			else
			{
				((A.XE)m_panelResults).SecondaryIcon.A();
			}
		}
		else if ((object)m_transition.Current == (object)m_loginPanel)
		{
			((A.AF)m_loginPanel).CornerButton.A();
		}
		else
		{
			// Any other panel goes back through the shared shop panels.
			m_sharedPanels.OnBack(this, null);
		}
	}

	/// <summary>
	/// Continue path: a locked Chaos side without a trial shows the chaos ad with the player's
	/// stars; pending shares that need a login show the login panel, which remembers the pressed
	/// button; otherwise spell selection opens.
	/// </summary>
	protected void OnContinue(object a, EventArgs b)
	{
		A.FF.DF args = b as A.FF.DF;
		A.WD item = args.A();
		if (Game.SharedState.Side == ESide.Chaos && Game.SharedState.ChaosLocked && !Game.SharedState.ChaosTrialActive)
		{
			m_panelChaosAd.C(Game.SharedState.PlayerStars.cpm());
			m_transition.A((A.AF)m_panelChaosAd);
		}
		else if (cpg())
		{
			m_loginPanel.ActiveButton = item;
			m_transition.A((A.AF)m_loginPanel);
		}
		else
		{
			m_sharedPanels.SelectSpells.D();
			// Order map 0 skips spell selection and starts the battle directly.
			if (Game.SharedState.Side == ESide.Order && Game.SharedState.MapNumber == 0)
			{
				m_sharedPanels.OnNormalStartClicked(this, null);
			}
			else
			{
				m_transition.A((A.AF)m_sharedPanels.SelectSpells);
			}
		}
	}

	/// <summary>
	/// Gold is the larger of warrior or building damage, halved and raised to 1.5, then ×1.35 on a
	/// victory. Example: 200 damage gives 100^1.5 = 1000, or 1350 after a win. Diamonds equal the
	/// number of completed missions.
	/// </summary>
	protected void GrantBattleRewards()
	{
		int num = Mathf.RoundToInt(Mathf.Pow(Mathf.Max(Game.SharedState.DamageDoneByPlayerWarriors, Game.SharedState.DamageDoneByPlayerBuildings) * 0.5f, 1.5f));
		if (Game.SharedState.LastGame == ELastGame.Victory)
		{
			num = Mathf.RoundToInt((float)num * 1.35f);
		}
		int count = Game.SharedState.CompletedMissionsList.Count;
		Game.SharedState.RewardGold.B(num);
		Game.SharedState.RewardDiamonds.B(count);
		Game.MainServerCommunications.A(global::A.DW.A(32571), "invade_game", "random_invasion_gold_reward", global::A.DW.A(5613), num, global::A.DW.A(2185));
		Game.MainServerCommunications.A(global::A.DW.A(32571), "invade_game", "random_invasion_diamonds_reward", global::A.DW.A(5613), count, global::A.DW.A(2194));
	}

	/// <summary>
	/// Shows the follow-up panel with its button leading to the rating page.
	/// </summary>
	protected void OnRateYes(object a, EventArgs b)
	{
		m_transition.D();
		m_panelRateLater.ButtonWidget.add_A(OnOpenRatingPage);
		m_transition.A((A.AF)m_panelRateLater);
	}

	/// <summary>
	/// Opening the rating page also stops future prompts and then finishes the screen.
	/// </summary>
	protected void OnOpenRatingPage(object a, EventArgs b)
	{
		Application.OpenURL(global::A.DW.A(32639));
		Game.SharedState.DontAskToRateAgain = true;
		OnFinishEndGame(a, b);
	}

	/// <summary>
	/// Rewrites the follow-up panel's title, text and button label for feedback, then wires its
	/// button to the feedback page.
	/// </summary>
	protected void OnRateNo(object a, EventArgs b)
	{
		m_transition.D();
		m_panelRateLater.set_C(Game.SharedState.Texts.A(global::A.DW.A(32803)));
		m_panelRateLater.TextBox.A(Game.SharedState.Texts.A(global::A.DW.A(32820)));
		m_panelRateLater.ButtonLabel.set_B(Game.SharedState.Texts.A(global::A.DW.A(9143)));
		m_panelRateLater.ButtonLabel.G();
		m_panelRateLater.ButtonWidget.add_A(OnOpenFeedbackPage);
		m_transition.A((A.AF)m_panelRateLater);
	}

	/// <summary>
	/// The follow-up panel's corner button opts out of future prompts, then finishes.
	/// </summary>
	protected void OnRateNever(object a, EventArgs b)
	{
		Game.SharedState.DontAskToRateAgain = true;
		OnFinishEndGame(a, b);
	}

	protected void OnOpenFeedbackPage(object a, EventArgs b)
	{
		Application.OpenURL(global::A.DW.A(32873));
		Game.SharedState.DontAskToRateAgain = true;
		OnFinishEndGame(a, b);
	}

	/// <summary>
	/// Wired to the shared panels' GoOnRequested in A; sets NV.A so OnFadeFinished loads the side's
	/// next battle stage.
	/// </summary>
	protected void OnPlayAgain(object a, EventArgs b)
	{
		Game.SoundPlayer.PlayOneShot(m_sndPlayGame);
		m_transition.A();
		m_nextStage = NV.A;
		StartLeaving();
	}

	/// <summary>
	/// Asks only when due, not opted out, after a victory, and while MapNumber is below QS.DS.bqp.
	/// </summary>
	protected bool IShouldAskToRate()
	{
		return m_showAskToRate && !Game.SharedState.DontAskToRateAgain && Game.SharedState.LastGame == ELastGame.Victory && Game.SharedState.MapNumber < global::A.TS.SS.QS.DS.bqp;
	}

	protected void OnRateOrContinue(object a, EventArgs b)
	{
		if (IShouldAskToRate())
		{
			m_transition.A((A.AF)m_panelRate);
		}
		else
		{
			OnFinishEndGame(a, b);
		}
	}

	/// <summary>
	/// Finishing path: pending shares needing login divert to the login panel; otherwise the
	/// destination is NV.B after the last battle or NV.C, and the fade-out starts.
	/// </summary>
	protected void OnFinishEndGame(object a, EventArgs b)
	{
		A.FF.DF args = b as A.FF.DF;
		A.WD item = args.A();
		if (cpg())
		{
			m_loginPanel.ActiveButton = item;
			m_transition.A((A.AF)m_loginPanel);
			return;
		}
		m_nextStage = (m_completedLastBattle ? NV.B : NV.C);
		StartLeaving();
		m_transition.B();
	}

	/// <summary>
	/// Builds the share text from two templates chosen by side. The count is (MapNumber + 1) ×
	/// 33.333336 / KL.C, rounded. Example: map 2 gives 3; with a KL.C of 10 that is 10.
	/// </summary>
	protected string BuildFacebookMessage()
	{
		int value = Game.SharedState.MapNumber + 1;
		string text = m_panelResults.GetMapDescription();
		int know = Mathf.RoundToInt((float)value * 33.333336f / (float)global::A.TS.SS.VL.KL.C);
		bool flag = Game.SharedState.Side == ESide.Order;
		string text2 = Game.SharedState.Texts.A((!flag) ? global::A.DW.A(33092) : global::A.DW.A(33053)).Replace("[team_name]", text);
		string text3 = Game.SharedState.Texts.A((!flag) ? global::A.DW.A(33199) : global::A.DW.A(33154)).Replace("[number_other_maps]", know.ToString());
		return text2 + global::A.DW.A(8547) + text3;
	}

	/// <summary>
	/// Same count as the Facebook message; the first template is shared by both sides and a fixed
	/// third part is appended.
	/// </summary>
	protected string BuildTwitterMessage()
	{
		int value = Game.SharedState.MapNumber + 1;
		int know = Mathf.RoundToInt((float)value * 33.333336f / (float)global::A.TS.SS.VL.KL.C);
		bool flag = Game.SharedState.Side == ESide.Order;
		string text = Game.SharedState.Texts.A(global::A.DW.A(33261)).Replace("[team_name]", m_panelResults.GetMapDescription());
		string text2 = Game.SharedState.Texts.A((!flag) ? global::A.DW.A(33327) : global::A.DW.A(33290)).Replace("[number_other_maps]", know.ToString());
		string text3 = global::A.DW.A(33364);
		return text + global::A.DW.A(8547) + text2 + global::A.DW.A(8547) + text3;
	}

	/// <summary>
	/// Starts the fade-out with the loading texture and creates the loading label and logo whose
	/// alpha C copies from the fader.
	/// </summary>
	protected void StartLeaving()
	{
		m_fader.A(Game.World, m_texLoading, true, false, global::A.EW.A(57354));
		m_loadingLabel = global::A.TS.XJ.A(m_context, Game.SharedState.Texts, m_frpSmall, m_texFontSmall, Game.SharedState.Side, -220f, 0x6F);
		m_logoSprite = global::A.TS.XJ.A(m_context, m_texBattleTowersLogo, Game.SharedState.Side, 730f, 1);
		// Shares are posted only after a defeat, and each one only when its box is checked and
		// that service is logged in; otherwise it is skipped without notice.
		if (Game.SharedState.LastGame == ELastGame.Defeat)
		{
			if (m_panelResults.FacebookButton.IsChecked && Game.MainServerCommunications.cnp())
			{
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("name", Game.SharedState.Texts.A(global::A.DW.A(33489)));
				dictionary.Add("link", "http://play.studio.example/");
				dictionary.Add("caption", Game.SharedState.Texts.A(global::A.DW.A(33611)));
				dictionary.Add("message", BuildFacebookMessage());
				if (Game.SharedState.Side == ESide.Order)
				{
					dictionary.Add("picture", "http://dashboard.studio.example/images/victories/facebook-10.png");
				}
				else
				{
					dictionary.Add("picture", "http://dashboard.studio.example/images/victories/facebook-11.png");
				}
				Facebook.instance.graphRequest("me/feed", HTTPVerb.POST, dictionary, null);
				// Each post sets a per-side, per-map flag indexed by MapNumber.
				MarkFacebookReward();
				global::Game.AndroidWrappers.N();
				global::Game.AndroidWrappers.A("FacebookPostButton: " + Game.SharedState.MapNumber);
			}
			if (m_panelResults.TwitterButton.IsChecked && TwitterAndroid.isLoggedIn())
			{
				TwitterAndroid.postStatusUpdate(BuildTwitterMessage());
				MarkTwitterReward();
				global::Game.AndroidWrappers.M();
				global::Game.AndroidWrappers.A("TwitterPostButton: " + Game.SharedState.MapNumber);
			}
		}
		// The second fader call with NG.N runs after the posts, whether or not any post was made.
		m_fader.A(Game.SharedState.Side, global::A.OG.NG.N);
	}

	/// <summary>
	/// Marks the current map as shared for the current side; arrays are indexed by MapNumber, so it
	/// must be within their length.
	/// </summary>
	protected void MarkFacebookReward()
	{
		if (Game.SharedState.Side == ESide.Order && !Game.SharedState.OrderFacebookRewardedMapsArray[Game.SharedState.MapNumber])
		{
			Game.SharedState.OrderFacebookRewardedMapsArray[Game.SharedState.MapNumber] = true;
		}
		else if (Game.SharedState.Side == ESide.Chaos && !Game.SharedState.ChaosFacebookRewardedMapsArray[Game.SharedState.MapNumber])
		{
			Game.SharedState.ChaosFacebookRewardedMapsArray[Game.SharedState.MapNumber] = true;
		}
	}

	protected void MarkTwitterReward()
	{
		if (Game.SharedState.Side == ESide.Order && !Game.SharedState.OrderTwitterRewardedMapsArray[Game.SharedState.MapNumber])
		{
			Game.SharedState.OrderTwitterRewardedMapsArray[Game.SharedState.MapNumber] = true;
		}
		else if (Game.SharedState.Side == ESide.Chaos && !Game.SharedState.ChaosTwitterRewardedMapsArray[Game.SharedState.MapNumber])
		{
			Game.SharedState.ChaosTwitterRewardedMapsArray[Game.SharedState.MapNumber] = true;
		}
	}

	/// <summary>
	/// Only fader call and click sound; no share state is changed here.
	/// </summary>
	protected void OnShareToggled(object a, EventArgs b)
	{
		m_fader.A(Game.SharedState.Side, global::A.OG.NG.C);
		Game.SoundPlayer.PlayOneShot(m_sndMenuClick);
	}

	/// <summary>
	/// Login callback passed to the server communications by OnFacebookLogin; it acts only when
	/// cnp() reports true afterward.
	/// </summary>
	protected void OnFacebookLoggedIn()
	{
		if (!Game.MainServerCommunications.cnp())
		{
			return;
		}
		// The login reward of AK.D gold and AK.C diamonds is given once per save, guarded by
		// FacebookLoginRewarded.
		if (!Game.SharedState.FacebookLoginRewarded)
		{
			Game.SharedState.PlayerGold.C(global::A.TS.SS.AK.D);
			global::Game.AndroidWrappers.A(global::A.TS.SS.AK.D, false);
			Game.SharedState.PlayerDiamonds.C(global::A.TS.SS.AK.C);
			global::Game.AndroidWrappers.A(global::A.TS.SS.AK.C, false);
			Game.MainServerCommunications.A(global::A.DW.A(32571), "invade_game", global::A.DW.A(9205), global::A.DW.A(9038), global::A.TS.SS.AK.D, global::A.DW.A(2185));
			Game.MainServerCommunications.A(global::A.DW.A(32571), "invade_game", global::A.DW.A(9205), global::A.DW.A(9038), global::A.TS.SS.AK.C, global::A.DW.A(2194));
			Game.SharedState.FacebookLoginRewarded = true;
			Game.SoundPlayer.PlayOneShot(m_sharedPanels.PurchasePanelElements.m_sndGoldReward);
		}
		m_loginPanel.FacebookLoggedIn = true;
		m_loginPanel.RefreshLoginState();
		m_loginPanel.D();
		Game.MainServerCommunications.L();
		global::Game.AndroidWrappers.K();
	}

	/// <summary>
	/// The Twitter login reward of AK.F gold and AK.E diamonds is given once, guarded by
	/// TwitterLoginRewarded, then the panel shows the new state.
	/// </summary>
	protected void OnTwitterLoginSucceeded(string a)
	{
		Game.R();
		if (!Game.SharedState.TwitterLoginRewarded)
		{
			Game.SharedState.PlayerGold.C(global::A.TS.SS.AK.F);
			global::Game.AndroidWrappers.A(global::A.TS.SS.AK.F, false);
			Game.SharedState.PlayerDiamonds.C(global::A.TS.SS.AK.E);
			global::Game.AndroidWrappers.A(global::A.TS.SS.AK.E, false);
			Game.MainServerCommunications.A(global::A.DW.A(32571), "invade_game", global::A.DW.A(9205), global::A.DW.A(9216), global::A.TS.SS.AK.F, global::A.DW.A(2185));
			Game.MainServerCommunications.A(global::A.DW.A(32571), "invade_game", global::A.DW.A(9205), global::A.DW.A(9216), global::A.TS.SS.AK.E, global::A.DW.A(2194));
			Game.SharedState.TwitterLoginRewarded = true;
			Game.SoundPlayer.PlayOneShot(m_sharedPanels.PurchasePanelElements.m_sndGoldReward);
		}
		m_loginPanel.TwitterLoggedIn = true;
		m_loginPanel.RefreshLoginState();
		m_loginPanel.D();
		global::Game.AndroidWrappers.L();
	}

	protected void OnTwitterLoginFailed(string a)
	{
		global::Game.AndroidWrappers.E(a);
	}

	/// <summary>
	/// Starts a login only when cnp() is false, with OnFacebookLoggedIn as the callback.
	/// </summary>
	protected void OnFacebookLogin(object a, EventArgs b)
	{
		if (!Game.MainServerCommunications.cnp())
		{
			Game.MainServerCommunications.A(new Action(OnFacebookLoggedIn));
		}
	}

	/// <summary>
	/// Without network it shows a message instead of the dialog; an already logged-in player gets
	/// nothing.
	/// </summary>
	protected void OnTwitterLogin(object a, EventArgs b)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			global::Game.AndroidWrappers.E(Game.SharedState.Texts.A(global::A.DW.A(2218)));
		}
		else if (!TwitterAndroid.isLoggedIn())
		{
			TwitterAndroid.showLoginDialog();
		}
	}

	/// <summary>
	/// The login panel exists only for type B. It is needed while a share box is checked for a
	/// service the player is not logged in to, since StartLeaving posts only when logged in.
	/// </summary>
	protected bool cpg()
	{
		// No login panel, which holds after any victory, means no login is needed.
		if (m_loginPanel == null || m_panelResults.FacebookButton == null)
		{
			return false;
		}
		return (m_panelResults.FacebookButton.IsChecked && !Game.MainServerCommunications.cnp()) || (m_panelResults.TwitterButton.IsChecked && !TwitterAndroid.isLoggedIn());
	}

	/// <summary>
	/// Game calls this when the app goes to the background: pending rewards are granted at once,
	/// so none is lost if the app does not come back.
	/// </summary>
	public void HandleBackgrounding()
	{
		N();
	}

	/// <summary>
	/// Grants everything still pending at once: brings up the results panel if none is shown, stops
	/// the sequence at H, credits the remaining reward gold and, unless the game was lost, collects
	/// every pending mission star one by one.
	/// </summary>
	public void N()
	{
		if (m_transition.Current == null)
		{
			ShowResultsPanel();
		}
		SetStarRewardState(OV.H);
		int num = Game.SharedState.RewardGold.cpm();
		if (num > 0)
		{
			AddRewardGold(num);
		}
		int num2 = 0;
		if (Game.SharedState.LastGame != ELastGame.Defeat)
		{
			// Each CollectMissionStar takes one pending diamond, so this loop ends once none
			// remain; after a defeat they stay pending.
			while (Game.SharedState.RewardDiamonds.cpm() > 0)
			{
				CollectMissionStar();
				num2++;
			}
		}
		// The server update is sent only when something was granted in this call.
		if (num > 0 || num2 > 0)
		{
			Game.MainServerCommunications.G();
		}
	}

	public void S(object a, EventArgs b)
	{
		// The path is chosen by comparing the stored button with the results panel's button wired
		// to OnContinue; for type B, the only type with a login panel, that is PrimaryIcon.
		if ((object)m_loginPanel.ActiveButton == (object)((A.XE)m_panelResults).PrimaryIcon)
		{
			m_transition.D();
			m_sharedPanels.SelectSpells.D();
			if (Game.SharedState.Side == ESide.Order && Game.SharedState.MapNumber == 0)
			{
				m_sharedPanels.OnNormalStartClicked(this, null);
			}
			else
			{
				m_transition.A((A.AF)m_sharedPanels.SelectSpells);
			}
		}
		else
		{
			m_nextStage = (m_completedLastBattle ? NV.B : NV.C);
			StartLeaving();
			m_transition.B();
		}
		// The logged-in states become the remembered share box states for the next results screen.
		Game.SharedState.LastFacebookBoxChecked = m_loginPanel.FacebookLoggedIn;
		Game.SharedState.LastTwitterBoxChecked = m_loginPanel.TwitterLoggedIn;
		Game.SharedState.ShowShareWithFriends = true;
	}

	/// <summary>
	/// Each destination first calls N so no pending reward is lost with the scene change; NV.B also
	/// switches to the pause music before loading the last gameplay scene.
	/// </summary>
	protected void OnFadeFinished(object a, EventArgs b)
	{
		switch (m_nextStage)
		{
		case NV.A:
			N();
			Game.SharedState.ShopOffers.A(Game.SharedState.ItemManager, Game.SharedState.Side, 18f);
			Game.SharedState.NextStageName = global::A.DW.A(31937) + Game.SharedState.Side;
			Game.F();
			Game.A(global::A.DW.A(31937) + Game.SharedState.Side);
			break;
		case NV.B:
			N();
			Game.SharedState.NextStageName = "StoryGame" + Game.SharedState.Side;
			Game.F();
			Game.MusicPlayer.clip = m_musicPause;
			Game.MusicPlayer.Play();
			Game.A(Game.LastGameplaySceneName);
			break;
		case NV.C:
			N();
			Game.SharedState.NextStageName = "MainMenu" + Game.SharedState.Side;
			Game.C("MainMenu" + Game.SharedState.Side);
			break;
		}
	}

	/// <summary>
	/// Advances the sequence timer with frame time a and duration b; when the timer reports done it
	/// resets to 0.5 and moves to state g, returning true.
	/// </summary>
	protected bool AdvanceRewardTimer(float a, float b, OV g)
	{
		m_rewardTimer.C(a, b);
		if (m_rewardTimer.B())
		{
			m_rewardTimer.set_A(0.5f);
			m_starRewardState = g;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Moves straight to a state with a 3-second timer, bypassing the per-step 0.5 reset.
	/// </summary>
	protected void SetStarRewardState(OV a)
	{
		m_rewardTimer.set_A(3f);
		m_starRewardState = a;
	}

	/// <summary>
	/// Moves one pending reward diamond to the player, updates both counters, marks the first
	/// completed mission as done in the side's mission list for this map, adds a star and re-checks
	/// star unlocks. Callers check RewardDiamonds &gt; 0 first; CompletedMissionsList must then
	/// hold an entry.
	/// </summary>
	protected void CollectMissionStar()
	{
		SharedState sharedState = Game.SharedState;
		sharedState.RewardDiamonds.D(1);
		sharedState.PlayerDiamonds.C(1);
		global::Game.AndroidWrappers.A(1, false);
		A.IconCounter diamondsCounter = m_panelResults.DiamondsReward;
		diamondsCounter.Count = diamondsCounter.Count + 1;
		m_sharedPanels.NewOffers.DiamondsCounter.Update(global::A.TS.SS.VL.EL.bog, Game.SharedState.PlayerDiamonds.cpm());
		int mapNumber = sharedState.MapNumber;
		int collectedMissionIndex = sharedState.CompletedMissionsList[0];
		// Remove takes out the first matching value, which is the entry just read at index 0.
		sharedState.CompletedMissionsList.Remove(collectedMissionIndex);
		A.LH missionList = (sharedState.Side != ESide.Order) ? sharedState.ChaosMissionLists[mapNumber] : sharedState.OrderMissionLists[mapNumber];
		missionList.A[collectedMissionIndex].A = true;
		((A.XE)m_panelResults).get_C().A(collectedMissionIndex);
		Game.SoundPlayer.PlayOneShot(m_sndStarReward);
		sharedState.PlayerStars.C(1);
		m_sharedPanels.NewOffers.StarsCounter.Update(global::A.TS.SS.VL.EL.bog, Game.SharedState.PlayerStars.cpm());
		m_sharedPanels.StartShops.I();
		m_sharedPanels.StartShopsNoOrder.I();
		m_sharedPanels.StartShopsNoChaos.I();
		UnlockSpellsForStars();
	}

	/// <summary>
	/// Own-side items unlock when the player's stars reach each item's E value, and their spell
	/// buttons follow; the other side's items unlock by the same rule without touching buttons. The
	/// loop runs VL.B times over eight-item lists, so VL.B must not exceed eight.
	/// </summary>
	protected void UnlockSpellsForStars()
	{
		EMarketplaceItem[] array;
		if (Game.SharedState.Side == ESide.Order)
		{
			array = new EMarketplaceItem[]
			{
				EMarketplaceItem.Enchantment_Armour,
				EMarketplaceItem.Enchantment_Repair,
				EMarketplaceItem.Enchantment_Explosives,
				EMarketplaceItem.Enchantment_DoubleEffort,
				EMarketplaceItem.Spell_Heal,
				EMarketplaceItem.Spell_Sprint,
				EMarketplaceItem.Spell_Might,
				EMarketplaceItem.Spell_Duplicate
			};
		}
		else
		{
			array = new EMarketplaceItem[]
			{
				EMarketplaceItem.Enchantment_PatchUp,
				EMarketplaceItem.Enchantment_Fear,
				EMarketplaceItem.Enchantment_Overwork,
				EMarketplaceItem.Enchantment_Spikes,
				EMarketplaceItem.Spell_Berserker,
				EMarketplaceItem.Spell_StoneSkin,
				EMarketplaceItem.Spell_Reanimate,
				EMarketplaceItem.Spell_Invisibility
			};
		}
		EMarketplaceItem[] array2 = array;
		EMarketplaceItem[] array3;
		if (Game.SharedState.Side == ESide.Order)
		{
			array3 = new EMarketplaceItem[]
			{
				EMarketplaceItem.Enchantment_PatchUp,
				EMarketplaceItem.Enchantment_Fear,
				EMarketplaceItem.Enchantment_Overwork,
				EMarketplaceItem.Enchantment_Spikes,
				EMarketplaceItem.Spell_Berserker,
				EMarketplaceItem.Spell_StoneSkin,
				EMarketplaceItem.Spell_Reanimate,
				EMarketplaceItem.Spell_Invisibility
			};
		}
		else
		{
			array3 = new EMarketplaceItem[]
			{
				EMarketplaceItem.Enchantment_Armour,
				EMarketplaceItem.Enchantment_Repair,
				EMarketplaceItem.Enchantment_Explosives,
				EMarketplaceItem.Enchantment_DoubleEffort,
				EMarketplaceItem.Spell_Heal,
				EMarketplaceItem.Spell_Sprint,
				EMarketplaceItem.Spell_Might,
				EMarketplaceItem.Spell_Duplicate
			};
		}
		EMarketplaceItem[] array4 = array3;
		for (int i = 0; i < global::A.TS.SS.VL.B; i++)
		{
			EMarketplaceItem key = array2[i];
			A.SI spellInformation = Game.SharedState.ItemManager.A(key) as A.SI;
			int starsNeeded = spellInformation.E;
			if (Game.SharedState.PlayerStars.cpm() >= starsNeeded)
			{
				Game.SharedState.ItemManager.A(key).C = false;
				m_sharedPanels.SelectSpells.Spells[i].Unlock();
			}
			// A button whose item is still locked shows 1; an unlocked one shows its star
			// requirement.
			m_sharedPanels.SelectSpells.Spells[i].D = (!Game.SharedState.ItemManager.A(key).C) ? starsNeeded : 1;
			key = array4[i];
			spellInformation = Game.SharedState.ItemManager.A(key) as A.SI;
			starsNeeded = spellInformation.E;
			if (Game.SharedState.PlayerStars.cpm() >= starsNeeded)
			{
				Game.SharedState.ItemManager.A(key).C = false;
			}
		}
	}

	/// <summary>
	/// Moves a gold from pending reward to the player and bumps the panel and shop counters, so
	/// pending plus credited gold stays constant.
	/// </summary>
	protected void AddRewardGold(int a)
	{
		A.IconCounter sE = m_panelResults.GoldReward;
		sE.Count = sE.Count + a;
		Game.SharedState.PlayerGold.C(a);
		global::Game.AndroidWrappers.A(a, false);
		Game.SharedState.RewardGold.D(a);
		m_sharedPanels.NewOffers.GoldCounter.Update(global::A.TS.SS.VL.EL.bog, Game.SharedState.PlayerGold.cpm());
		m_sharedPanels.StartShops.I();
		m_sharedPanels.StartShopsNoOrder.I();
		m_sharedPanels.StartShopsNoChaos.I();
	}

	/// <summary>
	/// Shows the results panel only if it does not already report B, and keeps shop offer buttons
	/// disabled.
	/// </summary>
	protected void ShowResultsPanel()
	{
		if (!m_panelResults.B)
		{
			m_transition.A((A.AF)m_panelResults);
			m_sharedPanels.NewOffers.ButtonsEnabled = false;
		}
	}

	/// <summary>
	/// Called every frame. A waits, B shows the results panel, C stops at H after a defeat, D
	/// collects one pending star or stops at H when none is pending, E snapshots the reward gold
	/// and plays its sound, F counts gold in, G waits before H.
	/// </summary>
	protected void UpdateStarRewards(float a)
	{
		switch (m_starRewardState)
		{
		case OV.A:
			AdvanceRewardTimer(a, global::A.TS.SS.QS.DS.BS.A, OV.B);
			break;
		case OV.B:
			if (AdvanceRewardTimer(a, global::A.TS.SS.QS.DS.BS.B, OV.C))
			{
				ShowResultsPanel();
			}
			break;
		case OV.C:
			if (Game.SharedState.LastGame == ELastGame.Defeat)
			{
				m_starRewardState = OV.H;
			}
			else if (AdvanceRewardTimer(a, global::A.TS.SS.QS.DS.BS.C, OV.D))
			{
				m_rewardTimer.set_A(0.5f);
			}
			break;
		case OV.D:
			if (AdvanceRewardTimer(a, global::A.TS.SS.QS.DS.BS.D, OV.E))
			{
				if (Game.SharedState.RewardDiamonds.cpm() > 0)
				{
					CollectMissionStar();
				}
				else
				{
					m_starRewardState = OV.H;
				}
			}
			break;
		case OV.E:
			if (AdvanceRewardTimer(a, global::A.TS.SS.QS.DS.BS.E, OV.F))
			{
				m_starRewardGoldTarget = Game.SharedState.RewardGold.cpm();
				if (Game.SharedState.RewardGold.cpm() != 0)
				{
					Game.SoundPlayer.PlayOneShot(m_sharedPanels.PurchasePanelElements.m_sndGoldReward);
				}
			}
			break;
		case OV.F:
		{
			AdvanceRewardTimer(a, global::A.TS.SS.QS.DS.BS.F, OV.G);
			// Gold counting: each frame adds only the gap between target × fraction and gold
			// already counted. Example: target 400 and fraction 0.5 give 200; with 150 counted, 50
			// is added.
			float num = (m_starRewardState != OV.E) ? (1.25f - Mathf.Pow(m_rewardTimer.get_B(), 1.5f)) : 0.25f;
			int num2 = Mathf.RoundToInt((float)m_starRewardGoldTarget * num);
			int a3 = num2 - m_starRewardGold;
			m_starRewardGold += a3;
			AddRewardGold(a3);
			break;
		}
		case OV.G:
			AdvanceRewardTimer(a, global::A.TS.SS.QS.DS.BS.G, OV.H);
			break;
		case OV.H:
			break;
		}
	}

	/// <summary>
	/// A pending purchase notification is shown only after the fader reports ready, while another
	/// panel is up and its tween reports B, and never over the notification panel itself.
	/// </summary>
	protected void ShowPendingMessage()
	{
		if (m_fader.A() && (object)m_transition.Current != (object)m_sharedPanels.Sure && m_transition.Current != null && m_transition.Current.Tween.B())
		{
			A.PurchaseNotification message = Game.cms();
			if (message != null)
			{
				m_sharedPanels.Sure.SetReward(message);
				m_transition.A((A.AF)m_sharedPanels.Sure);
			}
		}
	}

	/// <summary>
	/// Per-frame update; the reward sequence runs before the panels, and pending messages are
	/// checked only while the sequence is still in state A.
	/// </summary>
	public override void C(A.AC k, float gi)
	{
		base.C(k, gi);
		UpdateStarRewards(gi);
		m_panelChaosAd.A(gi);
		if (m_starRewardState == OV.A)
		{
			ShowPendingMessage();
		}
		m_panelResults.A(gi);
		if (m_loginPanel != null)
		{
			m_loginPanel.A(gi);
		}
		m_sharedPanels.Update(gi);
		if (m_tapHere != null)
		{
			if (Game.SharedState.ShowClickOnShopFirstTime || Game.SharedState.ShowClickOnShopOffer)
			{
				// The tap-here hint follows the results panel's B state.
				m_tapHere.set_A(m_panelResults.B);
				m_tapHere.A(gi);
			}
			else
			{
				m_tapHere.C();
			}
		}
		if (m_note != null)
		{
			// On map 0, once spell selection's tween reports B, either the first note or the other
			// three are shown depending on cll().
			if (Game.SharedState.MapNumber == 0 && ((A.AF)m_sharedPanels.SelectSpells).Tween.B())
			{
				if (!m_sharedPanels.SelectSpells.cll())
				{
					m_note.A(new Vector2(222f * Stage.FixX, 241f * Stage.FixY));
					m_note.A(gi);
					m_note2.C();
					m_note3.C();
					m_note4.C();
				}
				else
				{
					m_note2.A(new Vector2(131f * Stage.FixX, 241f * Stage.FixY));
					m_note2.A(gi);
					m_note3.A(new Vector2(298f * Stage.FixX, 241f * Stage.FixY));
					m_note3.A(gi);
					m_note4.A(new Vector2(465f * Stage.FixX, 241f * Stage.FixY));
					m_note4.A(gi);
					m_note.C();
				}
			}
			else
			{
				m_note.C();
				m_note2.C();
				m_note3.C();
				m_note4.C();
			}
		}
		if (m_loadingLabel != null)
		{
			// Loading label and logo alpha follow the fader while leaving.
			m_loadingLabel.set_F(m_fader.get_B().get_A());
		}
		if (m_logoSprite != null)
		{
			m_logoSprite.set_F(m_fader.get_B().get_A());
		}
		// The rating panels are created together, so a non-null m_panelRate implies
		// m_panelRateLater is set.
		if (m_panelRate != null)
		{
			m_panelRate.A(gi);
			m_panelRateLater.A(gi);
		}
		HandleTouchRelease(Game.Stylus);
		UpdateHelp(gi);
		// Stability test: four seconds after entry and then every two seconds it toggles between
		// opening the shop and backing out; after twelve seconds it presses the results panel's
		// finishing icon, or backs out when that panel is not shown.
		if (Game.SharedState.DebugStabilityTesting && Time.timeSinceLevelLoad > Game.SharedState.DebugStabilityTimer + 4f)
		{
			if (Time.timeSinceLevelLoad > 12f)
			{
				if (m_panelResults.B)
				{
					if (Game.SharedState.LastGame == ELastGame.Victory)
					{
						((A.XE)m_panelResults).PrimaryIcon.A();
					}
					else
					{
						((A.XE)m_panelResults).SecondaryIcon.A();
					}
				}
				else
				{
					m_sharedPanels.OnBack(null, null);
				}
			}
			else if ((object)m_transition.Current == (object)m_sharedPanels.SelectSpells)
			{
				m_sharedPanels.OnBack(null, null);
			}
			else
			{
				m_sharedPanels.OnShopClicked((object)null, (EventArgs)null);
			}
			Game.SharedState.DebugStabilityTimer += 2f;
		}
	}
}
