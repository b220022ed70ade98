/*
 * Drives the campaign map stage: A loads textures and fonts, settles what the last battle start
 * left in Game.SharedState, builds every panel and hint, and wires their buttons to the handlers
 * here. C runs with a time step and advances the map, panels and hints, pops up mission, update,
 * daily-reward and special-offer panels when their checks pass, and handles long-press help. Play,
 * side-change and special-stage handlers record m_transitionTarget and call StartLoading. When the
 * fader raises its done event, OnFadeDone reads that target to load a battle, load the special
 * stage or reload the map. OnPanelOpened and OnPanelsClosed switch the top buttons, map dimming
 * and zoom together. B removes the Twitter event handlers that A adds.
 */
using UnityEngine;

public class CampaignMap : Stage
{
	public enum JV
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
		LB, 
		MB, 
		NB, 
		OB, 
		PB, 
		QB, 
	}

	/// <summary>
	/// Selects the follow-up to a finished fade; OnFadeDone subtracts EW.A(56349) from the stored
	/// value and acts only on results 0, 1 and 2.
	/// </summary>
	protected enum ETransitionTarget
	{
		None, 
		Battle, 
		SpecialStage, 
		Map, 
	}

	/// <summary>
	/// Written by OnPlayClick, OnChangeSideClick and OnSpecialStageClick just before StartLoading
	/// starts the fade, and read once by OnFadeDone when it ends.
	/// </summary>
	protected CampaignMap.ETransitionTarget m_transitionTarget;
	protected global::A.CampaignPath m_battleMap;
	protected global::A.OF m_hintClickChaos;
	protected global::A.OF m_hintSelectDifficulty;
	protected global::A.OF m_hintShop;
	protected global::A.OF m_hintTutorialFirst;
	protected global::A.OF m_hintTutorialSecond;
	protected global::A.OF m_hintTutorialThird;
	protected global::A.OF m_hintTutorialFourth;
	/// <summary>
	/// Built in the constructor so it exists before A passes it to ShopPanels. Its Current member
	/// is what C, the reward checks and the offer check test to tell whether a panel is already
	/// showing.
	/// </summary>
	protected global::A.BF m_panels;
	public TextAsset m_fontLoadingAssetOtherSide;
	public FastTexture m_texLoadingFontOtherSide;
	protected global::A.FastFont m_fontLoadingOtherSide;
	public TextAsset m_fontMainAsset;
	public FastTexture m_texFontMain;
	protected global::A.FastFont m_fontMain;
	public TextAsset m_fontSmallAsset;
	public FastTexture m_texFontSmall;
	protected global::A.FastFont m_fontSmall;
	public TextAsset m_fontLoadingAssetOtherSideRU;
	public FastTexture m_texLoadingFontOtherSideRU;
	public TextAsset m_fontMainAssetRU;
	public FastTexture m_texFontMainRU;
	public TextAsset m_fontSmallAssetRU;
	public FastTexture m_texFontSmallRU;
	public FastTexture m_texPureWhite;
	public FastTexture m_texBtnChangeSide;
	public FastTexture m_texBtnChangeSideLock;
	public FastTexture m_texBattleMap;
	public FastTexture m_texLoadingOrder;
	public FastTexture m_texLoadingChaos;
	public FastTexture m_texBattleTowersLogo;
	public FastTexture m_texBtnOptions;
	public FastTexture m_texOptionsPic;
	public FastTexture m_texOptionsCheckbox;
	public FastTexture m_texOptionsCheck;
	public FastTexture m_texChaosAdd;
	public FastTexture m_texChaosAddTitle;
	/// <summary>
	/// Passed whole to CampaignPath and indexed by EW values for each hint's picture, so the array
	/// must be long enough for every index A uses.
	/// </summary>
	public FastTexture[] m_texBattleMarkerPics;
	public AudioClip m_sndMenuClick;
	public AudioClip m_sndPlayGame;
	public AudioClip m_musicPause;
	public AudioClip m_musicCampaign;
	public AudioClip m_sndContextHelpPopup;
	private global::A.TB m_loadingLogo;
	protected global::A.AE m_topButtons;
	protected global::A.OG m_fader;
	protected global::A.TextLabel m_loadingText;
	protected global::A.BE m_missionPanel;
	protected global::A.DailyRewardPanel m_dailyRewardPanel;
	protected DailyRewardPanelElements m_dailyRewardElements;
	protected global::A.RI m_specialOfferPanel;
	protected global::A.OptionsPanel m_optionsPanel;
	protected global::A.R m_helper;
	/// <summary>
	/// Stylus position at the start of the current press; UpdateTouchHelp measures drift from it.
	/// </summary>
	protected Vector2 m_touchStart;
	/// <summary>
	/// Press duration summed from C's time steps; UpdateTouchHelp sets it back to the EW.cgr(56113)
	/// value on release.
	/// </summary>
	protected float m_touchTime;
	protected MissionsPanelElements m_missionsElements;
	protected CommonElements m_commonElements;
	protected LoginPanelElements m_loginElements;
	protected global::TS.SS.MP.ShopPanels m_sharedPanels;
	protected global::A.WE m_specialStagePanel;
	protected global::A.WE m_updatePanel;
	protected global::A.CE m_exitPanel;
	protected global::A.PF m_chaosUnlockPanel;
	/// <summary>
	/// Start values come from EW; OnPanelOpened and OnPanelsClosed later overwrite m_zoomEnabled on
	/// every panel change.
	/// </summary>
	protected float m_zoom = global::A.EW.cgr(56513);
	protected bool m_zoomEnabled = global::A.EW.A(56517) != 0;
	/// <summary>
	/// Map chosen by the last marker click; LoadBattle copies it into SharedState.MapNumber and the
	/// scene name.
	/// </summary>
	protected int m_selectedMap = global::A.EW.A(56521);
	/// <summary>
	/// Exists only when LoadSpecialOffer kept an offer, which is why C calls UpdateSpecialOffer
	/// only while m_specialOffer is non-null.
	/// </summary>
	protected WWW m_specialOfferImage;
	protected global::A.D m_specialOffer;
	/// <summary>
	/// Limits the special offer to one decision per map instance; UpdateSpecialOffer sets it
	/// whether the offer was shown, failed to download or was pre-empted.
	/// </summary>
	protected bool m_specialOfferDone;

	/// <summary>
	/// Creates m_panels here rather than in A because ShopPanels receives it there, together with
	/// the handlers that push panels onto it.
	/// </summary>
	public CampaignMap()
		: base()
	{
		m_panels = new global::A.BF();
		m_touchStart = Vector2.zero;
	}

	public global::A.CampaignPath BattleMap
	{
		get
		{
			return m_battleMap;
		}
	}

	public global::A.FastFont FontSmall
	{
		get
		{
			return m_fontSmall;
		}
	}

	public global::A.R Helper
	{
		get
		{
			return m_helper;
		}
	}

	public CommonElements CommonElements
	{
		get
		{
			return m_commonElements;
		}
	}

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

	public float Zoom
	{
		get
		{
			return m_zoom;
		}
		set
		{
			m_zoom = value;
		}
	}

	/// <summary>
	/// OnPanelOpened and OnPanelsClosed write the backing field directly, so a value set here lasts
	/// only until the next panel change.
	/// </summary>
	public bool ZoomEnabled
	{
		get
		{
			return m_zoomEnabled;
		}
		set
		{
			m_zoomEnabled = value;
		}
	}

	/// <summary>
	/// Runs once per A, after a battle returns to the map. It reads the recorded start type,
	/// applies one of two diamond amounts to PlayerDiamonds and reports it locally and to the
	/// server, then applies any powerup gold the same way.
	/// </summary>
	private void ApplyBattleStartCosts()
	{
		if (Game.SharedState.BattleStartType != (EBattleStartType)global::A.EW.A(55641))
		{
			EBattleStartType battleStartType = Game.SharedState.BattleStartType;

			if (battleStartType == (EBattleStartType)global::A.EW.A(55645))
			{
				// This branch and the next differ only in the amount taken from TS.SS.VP.KM and in
				// the report label.
				Game.SharedState.PlayerDiamonds.C(global::A.TS.SS.VP.KM.HM.A);
				global::Game.AndroidWrappers.A(global::A.TS.SS.VP.KM.HM.A, global::A.EW.A(55653) != 0);
				Game.MainServerCommunications.A(global::A.DW.A(12131), global::A.DW.A(31594), global::A.DW.A(12168), global::A.DW.A(5613), global::A.TS.SS.VP.KM.HM.A, global::A.DW.A(2185));
			}
			else if (battleStartType == (EBattleStartType)global::A.EW.A(55649))
			{
				Game.SharedState.PlayerDiamonds.C(global::A.TS.SS.VP.KM.IM.A);
				global::Game.AndroidWrappers.A(global::A.TS.SS.VP.KM.IM.A, global::A.EW.A(55657) != 0);
				Game.MainServerCommunications.A(global::A.DW.A(12131), global::A.DW.A(31594), global::A.DW.A(12159), global::A.DW.A(5613), global::A.TS.SS.VP.KM.IM.A, global::A.DW.A(2194));
			}

			// Powerup gold is handled apart from the start type, and the stored amount is
			// overwritten right after use so the same total is not applied on a later visit.
			if (Game.SharedState.GoldSpentOnPowerups > global::A.EW.A(55661))
			{
				Game.SharedState.PlayerGold.C(Game.SharedState.GoldSpentOnPowerups);
				global::Game.AndroidWrappers.A(Game.SharedState.GoldSpentOnPowerups, global::A.EW.A(55665) != 0);
				Game.MainServerCommunications.A(global::A.DW.A(12131), global::A.DW.A(31594), global::A.DW.A(31607), global::A.DW.A(5613), Game.SharedState.GoldSpentOnPowerups, global::A.DW.A(2185));
				Game.SharedState.GoldSpentOnPowerups = global::A.EW.A(55669);
			}

			// The start type is overwritten only after every amount above has been applied.
			Game.SharedState.BattleStartType = (EBattleStartType)global::A.EW.A(55673);
		}
	}

	/// <summary>
	/// Calls A on each texture field the stage uses. All of them except the optional chaos pair
	/// must be assigned, or a NullReferenceException stops A before any panel is built.
	/// </summary>
	public void F()
	{
		m_texLoadingFontOtherSide.A();
		FastTexture.A(m_texBattleMarkerPics);
		m_texBtnChangeSide.A();
		m_texBtnChangeSideLock.A();
		m_texBtnOptions.A();
		m_texFontMain.A();
		m_texFontMainRU.A();
		m_texFontSmall.A();
		m_texFontSmallRU.A();
		m_texLoadingChaos.A();
		m_texLoadingFontOtherSide.A();
		m_texLoadingFontOtherSideRU.A();
		m_texLoadingOrder.A();
		m_texOptionsCheck.A();
		m_texOptionsCheckbox.A();
		m_texOptionsPic.A();

		// The chaos textures are optional as a pair: only m_texChaosAdd is null-checked, so
		// m_texChaosAddTitle must be set whenever it is.
		if (m_texChaosAdd != null)
		{
			m_texChaosAdd.A();
			m_texChaosAddTitle.A();
		}

		m_texPureWhite.A();
		m_texBattleMap.A();
		m_texBattleTowersLogo.A();
	}

	/// <summary>
	/// Setup order matters. m_sharedPanels must exist before any panel wires its close button to
	/// m_sharedPanels.OnBack, and m_missionPanel must exist before ValidateDifficulty.
	/// </summary>
	public override void A(global::A.AC ac)
	{
		// The base stage is set up first and the textures prepared next, because the fonts and
		// panels below use them.
		base.A(ac);
		F();
		// Costs are settled before the Chaos lock check below, so the lock test sees the updated
		// balances.
		ApplyBattleStartCosts();
		// Tells ItemManager which side is active before any panel built below reads it.
		global::A.ItemManager.asb = Game.SharedState.Side;

		// Once PlayerStars.cpm() reaches VL.C, ChaosLocked is cleared with no diamond payment, on
		// every map entry where the lock is still set.
		if (Game.SharedState.ChaosLocked && Game.SharedState.PlayerStars.cpm() >= global::A.TS.SS.VL.C)
		{
			Game.SharedState.ChaosLocked = global::A.EW.A(55677) != 0;
		}

		// AudioSource.Play restarts a clip from the beginning, so the track is reassigned and
		// restarted only when a different clip is playing.
		if (Game.MusicPlayer.clip != m_musicCampaign)
		{
			Game.MusicPlayer.clip = m_musicCampaign;
			Game.MusicPlayer.Play();
		}

		// Each font is built only while its field is null, so a later A on the same instance
		// reuses it. A loads the main asset, and B adds the RU asset and both textures.
		if (m_fontLoadingOtherSide == null)
		{
			m_fontLoadingOtherSide = new global::A.FastFont();
			m_fontLoadingOtherSide.A(m_fontLoadingAssetOtherSide);
			m_fontLoadingOtherSide.B(m_fontLoadingAssetOtherSideRU, m_texLoadingFontOtherSide, m_texLoadingFontOtherSideRU);
		}

		if (m_fontMain == null)
		{
			m_fontMain = new global::A.FastFont();
			m_fontMain.A(m_fontMainAsset);
			m_fontMain.B(m_fontMainAssetRU, m_texFontMain, m_texFontMainRU);
		}

		if (m_fontSmall == null)
		{
			m_fontSmall = new global::A.FastFont();
			m_fontSmall.A(m_fontSmallAsset);
			m_fontSmall.B(m_fontSmallAssetRU, m_texFontSmall, m_texFontSmallRU);
		}

		// Each element set is looked up by name for the current side, then passed to JD.A before
		// any panel uses it.
		m_missionsElements = global::A.JD.A<MissionsPanelElements>(global::A.DW.A(31295), Game.SharedState.Side);
		global::A.JD.A(m_missionsElements);
		m_commonElements = global::A.JD.A<CommonElements>(global::A.DW.A(31375), Game.SharedState.Side);
		global::A.JD.A(m_commonElements);
		m_dailyRewardElements = global::A.JD.A<DailyRewardPanelElements>(global::A.DW.A(31620), Game.SharedState.Side);
		global::A.JD.A(m_dailyRewardElements);
		m_loginElements = global::A.JD.A<LoginPanelElements>(global::A.DW.A(31338), Game.SharedState.Side);
		global::A.JD.A(m_loginElements);
		// Must come before every panel that wires its corner or cancel button to
		// m_sharedPanels.OnBack.
		m_sharedPanels = new global::TS.SS.MP.ShopPanels(this, m_panels, m_fontMain, m_texFontMain, m_fontSmall, m_texFontSmall, m_sndMenuClick, global::A.EW.A(55681));
		// These events reach OnPanelOpened, OnExitClick and OnPlayClick from inside the shop
		// panels, so changing those handlers changes the shop flows too.
		m_sharedPanels.FrontMenuRequested += OnPanelOpened;
		m_sharedPanels.NewOffersRequested += OnExitClick;
		m_sharedPanels.GoOnRequested += OnPlayClick;
		m_sharedPanels.Initialize(m_commonElements);
		m_topButtons = new global::A.AE(this, m_texBtnChangeSide, m_texBtnChangeSideLock, m_texBtnOptions, m_fontSmall, m_texFontSmall, global::A.EW.A(55685));
		// The top-bar button exposed as PlayButton starts the side change; get_C opens the options
		// panel.
		m_topButtons.get_PlayButton().add_A(OnChangeSideClick);
		m_topButtons.get_PlayButton().set_A(m_sndMenuClick);
		m_topButtons.get_C().add_A(OnOptionsClick);
		m_topButtons.get_C().set_A(m_sndMenuClick);

		// The unlock panel exists only for this side while Chaos is locked, so m_chaosUnlockPanel
		// is null in every other case and C checks for that before updating it.
		if (Game.SharedState.Side == (ESide)global::A.EW.A(55689) && Game.SharedState.ChaosLocked)
		{
			m_chaosUnlockPanel = new global::A.PF(this, m_texChaosAdd, m_texChaosAddTitle, m_commonElements, m_fontMain, m_texFontMain, m_fontSmall, m_texFontSmall, global::A.EW.A(55693));
			((global::A.AF)m_chaosUnlockPanel).CornerButton.add_A(m_sharedPanels.OnBack);
			((global::A.AF)m_chaosUnlockPanel).CornerButton.set_A(m_sndMenuClick);
			((global::A.CE)m_chaosUnlockPanel).get_C().add_A(OnChaosUnlockClick);
			m_chaosUnlockPanel.get_D().add_A(OnChaosTrialClick);
		}

		// Size and position scale with Stage.FixX and FixY; the three texts are looked up by key
		// from SharedState.Texts.
		m_specialStagePanel = new global::A.WE(this, m_commonElements.m_texPanelBackground, global::A.EW.cgr(55697) * Stage.FixX, global::A.EW.cgr(55701) * Stage.FixY, m_commonElements.m_texTitleBackground, m_commonElements.m_texBtnPay, m_commonElements.m_texBtnX, m_fontMain, m_texFontMain, m_fontSmall, m_texFontSmall, global::A.EW.A(55705), Game.SharedState.Texts.A(global::A.DW.A(9404)), Game.SharedState.Texts.A(global::A.DW.A(31669)), Game.SharedState.Texts.A(global::A.DW.A(31704)));
		((global::A.AF)m_specialStagePanel).CornerButton.add_A(m_sharedPanels.OnBack);
		((global::A.AF)m_specialStagePanel).CornerButton.set_A(m_sndMenuClick);
		m_specialStagePanel.ButtonWidget.add_A(OnSpecialStageClick);
		m_specialStagePanel.ButtonWidget.set_A(m_sndMenuClick);
		// The x offset is minus the screen width divided by EW.A(55709); the y offset scales with
		// FixY.
		m_specialStagePanel.set_G(new Vector2((float)(-Stage.ScreenWidth / global::A.EW.A(55709)), global::A.EW.cgr(55713) * Stage.FixY));
		// SecondaryIcon cycles difficulty and PrimaryIcon accepts the mission; ValidateDifficulty
		// at the end of A depends on this panel existing.
		m_missionPanel = new global::A.BE(this, m_missionsElements, m_commonElements, m_fontMain, m_texFontMain, m_fontSmall, m_texFontSmall, m_commonElements.m_texBtnX, global::A.EW.A(55729));
		m_missionPanel.SecondaryIcon.add_A(OnDifficultyClick);
		((global::A.XE)m_missionPanel).PrimaryIcon.add_A(OnMissionAccept);
		((global::A.AF)m_missionPanel).CornerButton.add_A(m_sharedPanels.OnBack);
		((global::A.AF)m_missionPanel).CornerButton.set_A(m_sndMenuClick);
		// The shop hint is always requested; C still checks it for null before use.
		m_hintShop = global::A.ShopHint.Create(this, Game.SharedState, m_texBattleMarkerPics[global::A.EW.A(55733)], m_fontSmall, m_texFontSmall, global::A.EW.A(55737));

		// The select-difficulty hint exists only on this side, while the flag is set and
		// WonOrderMaps is below the EW.A(55745) count.
		if (Game.SharedState.Side == (ESide)global::A.EW.A(55741) && Game.SharedState.ShowSelectDifficulty && Game.SharedState.WonOrderMaps < global::A.EW.A(55745))
		{
			m_hintSelectDifficulty = new global::A.OF(this, m_texBattleMarkerPics[global::A.EW.A(55749)], m_fontSmall, m_texFontSmall, Game.SharedState.Texts.A(global::A.DW.A(31717)), global::A.EW.A(55753));
			m_hintSelectDifficulty.B();
		}

		if (Game.SharedState.Side == (ESide)global::A.EW.A(55757) && Game.SharedState.ShowClickOnChaos)
		{
			m_hintClickChaos = new global::A.OF(this, m_texBattleMarkerPics[global::A.EW.A(55761)], m_fontSmall, m_texFontSmall, Game.SharedState.Texts.A(global::A.DW.A(31748)), global::A.EW.A(55765));
			m_hintClickChaos.A(new Vector2(global::A.EW.cgr(55769) * FixX, global::A.EW.cgr(55773) * FixY));
			m_hintClickChaos.A(global::A.EW.cgr(55777));
		}

		// All four tutorial hints are built together under one condition, so C tests only
		// m_hintTutorialFirst and then uses the other three without their own checks.
		if (Game.SharedState.Side == (ESide)global::A.EW.A(55781))
		{
			m_hintTutorialFirst = new global::A.OF(this, m_texBattleMarkerPics[global::A.EW.A(55785)], m_fontSmall, m_texFontSmall, Game.SharedState.Texts.A(global::A.DW.A(31765)), global::A.EW.A(55789));
			m_hintTutorialFirst.B();
			m_hintTutorialSecond = new global::A.OF(this, m_texBattleMarkerPics[global::A.EW.A(55793)], m_fontSmall, m_texFontSmall, Game.SharedState.Texts.A(global::A.DW.A(31786)), global::A.EW.A(55797));
			m_hintTutorialSecond.B();
			m_hintTutorialThird = new global::A.OF(this, m_texBattleMarkerPics[global::A.EW.A(55801)], m_fontSmall, m_texFontSmall, Game.SharedState.Texts.A(global::A.DW.A(31815)), global::A.EW.A(55805));
			m_hintTutorialThird.B();
			m_hintTutorialFourth = new global::A.OF(this, m_texBattleMarkerPics[global::A.EW.A(55809)], m_fontSmall, m_texFontSmall, Game.SharedState.Texts.A(global::A.DW.A(31844)), global::A.EW.A(55813));
			m_hintTutorialFourth.B();
		}

		// The exit confirmation panel takes four text keys; its confirm action runs OnExitConfirm
		// and its cancel action reuses OnBack.
		m_exitPanel = new global::A.CE(this, m_commonElements.m_texPanelBackground, global::A.EW.cgr(55817) * Stage.FixX, global::A.EW.cgr(55821) * Stage.FixY, m_commonElements.m_texTitleBackground, m_commonElements.m_texBtnPay, m_commonElements.m_texBtnX, m_fontMain, m_texFontMain, m_fontSmall, m_texFontSmall, global::A.EW.A(55825), Game.SharedState.Texts.A(global::A.DW.A(31869)), Game.SharedState.Texts.A(global::A.DW.A(31880)), Game.SharedState.Texts.A(global::A.DW.A(31923)), Game.SharedState.Texts.A(global::A.DW.A(31930)));
		((global::A.AF)m_exitPanel).CornerButton.D(global::A.EW.cgr(55829));
		m_exitPanel.get_C().add_A(OnExitConfirm);
		// Cancel goes through OnBack like the corner buttons elsewhere, so closing stays in one
		// place.
		m_exitPanel.get_D().add_A(m_sharedPanels.OnBack);
		((global::A.AF)m_exitPanel).CornerButton.set_A(m_sndMenuClick);
		((global::A.AF)m_exitPanel).set_C(global::A.EW.A(55833) != 0);
		// The options panel binds each toggle and each social button to a handler below.
		m_optionsPanel = new global::A.OptionsPanel(this, m_commonElements, m_loginElements, m_fontMain, m_texFontMain, m_fontSmall, m_texFontSmall, global::A.EW.A(55837));
		((global::A.AF)m_optionsPanel).CornerButton.add_A(m_sharedPanels.OnBack);
		((global::A.AF)m_optionsPanel).CornerButton.set_A(m_sndMenuClick);
		m_optionsPanel.NotificationsOption.Button.add_A(OnNotificationsClick);
		m_optionsPanel.MusicOption.Button.add_A(OnMusicClick);
		m_optionsPanel.SoundOption.Button.add_A(OnSoundClick);
		m_optionsPanel.FacebookButton.add_A(OnFacebookClick);
		m_optionsPanel.TwitterButton.add_A(OnTwitterClick);
		// Only the Facebook button is given the click sound here.
		m_optionsPanel.FacebookButton.set_A(m_sndMenuClick);
		// These are static events, so they keep this stage reachable until B removes both
		// handlers.
		TwitterManager.loginSucceededEvent += OnTwitterLoginSucceeded;
		TwitterManager.loginFailedEvent += OnTwitterLoginFailed;
		// The map path shares the new-offers button group and the top-bar menu, and every marker
		// click arrives at OnBattleMarkerClick.
		m_battleMap = new global::A.CampaignPath(this, m_sharedPanels.NewOffers.ButtonGroup, m_topButtons.get_Menu(), m_fontSmall, m_texFontSmall, m_sndMenuClick, m_texBattleMap, m_texBattleMarkerPics, global::A.EW.A(55841));
		m_battleMap.Buttons.add_A(OnBattleMarkerClick);
		// May start an image download, which UpdateSpecialOffer polls from C.
		LoadSpecialOffer();
		m_helper = new global::A.R(ac, this, m_commonElements.m_texContextHelp, m_sndContextHelpPopup, m_fontSmall, m_texFontSmall, global::A.EW.A(55845));

		// The fader's overlay comes from the AC argument and is configured before the fader wraps
		// it.
		global::A.NB nb = ac.A.A();
		nb.H();
		nb.set_F(global::A.EW.cgr(55849));
		nb.set_C(global::A.EW.A(55853));

		m_fader = new global::A.OG(nb);
		// OnFadeDone is attached before the first fade starts at the end of A, so no completion
		// can be missed.
		m_fader.add_A(OnFadeDone);
		E += m_fader.A;
		// Corrects LastDifficulty for the current side before SharedState.Difficulty is
		// overwritten.
		ValidateDifficulty();
		Game.SharedState.Difficulty = global::A.EW.cgr(55857);
		Game.MainServerCommunications.L();
		global::Game.AndroidWrappers.B(global::A.DW.A(31937));
		global::Game.AndroidWrappers.A(global::A.EW.A(55861) != 0);
		// Starts the opening fade; C keeps every pop-up check waiting until m_fader.A() reports
		// true.
		m_fader.A(Game.SharedState.Side, (global::A.OG.NG)global::A.EW.A(55865));
		// Starting point for the automated stability run at the end of C.
		Game.SharedState.DebugStabilityTimer = Time.timeSinceLevelLoad;
	}

	public override void B(global::A.AC ac)
	{
		// Unsubscribes before base teardown so the static Twitter events drop their references to
		// this stage.
		TwitterManager.loginSucceededEvent -= OnTwitterLoginSucceeded;
		TwitterManager.loginFailedEvent -= OnTwitterLoginFailed;
		base.B(ac);
	}

	protected string EncodeUnicodeBytes(string text)
	{
		string text2 = string.Empty;
		var bytes = GetBytes(text);

		for (int i = global::A.EW.A(55869); i < bytes.Length / global::A.EW.A(55893); i += global::A.EW.A(55889))
		{
			if (text2.Length > global::A.EW.A(55873))
			{
				text2 += global::A.DW.A(8547);
			}

			text2 += string.Format(global::A.DW.A(31960), bytes[i * global::A.EW.A(55877) + global::A.EW.A(55881)], bytes[i * global::A.EW.A(55885)]);
		}

		return text2;
	}

	private static byte[] GetBytes(string text)
	{
		byte[] bytes = new byte[text.Length * global::A.EW.A(55897)];
		System.Buffer.BlockCopy(text.ToCharArray(), global::A.EW.A(55901), bytes, global::A.EW.A(55905), bytes.Length);
		return bytes;
	}

	/// <summary>
	/// Looks for a special offer once the current side's won-map count reaches VL.E. An offer whose
	/// URL differs from the stored one resets the show counter. An offer with a positive limit that
	/// has been shown that many times is dropped, and any other offer starts its image download.
	/// </summary>
	protected void LoadSpecialOffer()
	{
		// Wins are counted separately per side, so switching sides can move the player under or
		// over the VL.E threshold.
		int num = (Game.SharedState.Side == (ESide)global::A.EW.A(55921) ? Game.SharedState.WonOrderMaps : Game.SharedState.WonChaosMaps);

		if (num >= global::A.TS.SS.VL.E)
		{
			// cgm is asked for an offer only when cgh returns more than EW.A(55925); otherwise
			// m_specialOffer keeps its prior value.
			int num2 = global::Game.AndroidWrappers.cgh();

			if (num2 > global::A.EW.A(55925))
			{
				m_specialOffer = global::Game.AndroidWrappers.cgm(global::A.EW.A(55929));
			}

			if (m_specialOffer != null)
			{
				// A new offer URL counts as a new offer, so the show counter starts over for it.
				if (!string.Equals(Game.SharedState.SpecialOfferAppUrl, m_specialOffer.aq, (System.StringComparison)global::A.EW.A(55933)))
				{
					Game.SharedState.SpecialOfferAppUrl = m_specialOffer.aq;
					Game.SharedState.SpecialOfferShowCount = global::A.EW.A(55937);
				}

				// For example, with a limit of 3 and a stored count of 3 the offer is cleared and
				// nothing is downloaded; a limit at or below EW.A(55941) never drops the offer.
				if (m_specialOffer.at > global::A.EW.A(55941) && Game.SharedState.SpecialOfferShowCount >= m_specialOffer.at)
				{
					m_specialOffer = null;
				}
				else
				{
					// The download starts here and runs alone; UpdateSpecialOffer checks isDone on
					// later updates.
					m_specialOfferImage = new WWW(m_specialOffer.E);
				}
			}
		}
	}

	/// <summary>
	/// Shows the update panel when the server call cnw() returns true and the check is due. The
	/// check is due when the time since the last stored check exceeds TS.SS.bnr seconds, or, inside
	/// that window, when the stored time equals EW.A(55945).
	/// </summary>
	protected void CheckForUpdate()
	{
		System.DateTime dateTime = System.DateTime.FromBinary(Game.SharedState.LastVersionCheckTime);
		double totalSeconds = System.DateTime.Now.Subtract(dateTime).TotalSeconds;
		// DateTime.FromBinary on the stored ticks gives the last check time; the elapsed seconds
		// choose which of the two tests decides the flag.
		bool flag = (totalSeconds > (double)global::A.TS.SS.bnr ? global::A.EW.A(55949) != 0 : Game.SharedState.LastVersionCheckTime == global::A.EW.A(55945));

		if (Game.MainServerCommunications.cnw() && flag)
		{
			m_updatePanel = new global::A.WE(this, m_commonElements.m_texPanelBackground, global::A.EW.cgr(55953) * Stage.FixX, global::A.EW.cgr(55957) * Stage.FixY, m_commonElements.m_texTitleBackground, m_commonElements.m_texBtnPay, m_commonElements.m_texBtnX, m_fontMain, m_texFontMain, m_fontSmall, m_texFontSmall, global::A.EW.A(55961), Game.SharedState.Texts.A(global::A.DW.A(31985)), Game.SharedState.Texts.A(global::A.DW.A(32006)), Game.SharedState.Texts.A(global::A.DW.A(32049)));
			((global::A.AF)m_updatePanel).CornerButton.add_A(m_sharedPanels.OnBack);
			((global::A.AF)m_updatePanel).CornerButton.set_A(m_sndMenuClick);
			m_updatePanel.ButtonWidget.add_A(OnUpdateClick);
			m_updatePanel.ButtonWidget.set_A(m_sndMenuClick);
			m_panels.A(m_updatePanel);
			OnPanelOpened(this, null);
			// The check time is saved only when the panel is shown, so a pass with no server
			// result tries again on a later check.
			Game.SharedState.LastVersionCheckTime = System.DateTime.Now.ToBinary();
		}
	}

	/// <summary>
	/// Builds a fresh reward panel for the given day, pushes it and dims the map; collecting the
	/// reward is left to OnDailyRewardCollect.
	/// </summary>
	protected void ShowDailyReward(int num)
	{
		m_dailyRewardPanel = new global::A.DailyRewardPanel(this, m_commonElements, m_dailyRewardElements, m_fontMain, m_texFontMain, m_fontSmall, m_texFontSmall, global::A.EW.A(55965), num);
		((global::A.AF)m_dailyRewardPanel).CornerButton.add_A(m_sharedPanels.OnBack);
		((global::A.AF)m_dailyRewardPanel).CornerButton.set_A(m_sndMenuClick);
		m_dailyRewardPanel.Button.add_A(OnDailyRewardCollect);
		// The collect button plays the gold-reward sound from the purchase elements instead of the
		// menu click.
		m_dailyRewardPanel.Button.set_A(m_sharedPanels.PurchasePanelElements.m_sndGoldReward);
		m_panels.A(m_dailyRewardPanel);
		OnPanelOpened(this, null);
	}

	/// <summary>
	/// Restarts the reward window at the current local time and, when cnk() is true, at the
	/// server's time as well.
	/// </summary>
	protected void ResetDailyRewardStart()
	{
		Game.SharedState.DailyRewardStartLocalTime = System.DateTime.Now.ToBinary();
		// When the server time is unavailable, the fallback EW value is stored, and
		// CheckDailyReward later tests the stored value against 0 to pick its branch.
		Game.SharedState.DailyRewardStartServerTime = (Game.MainServerCommunications.cnk() ? Game.MainServerCommunications.cnl().ToBinary() : global::A.EW.A(55969));
	}

	/// <summary>
	/// Decides whether a new reward day is due. The cases are tested in order: no start time
	/// recorded, day number 0, same calendar day, too few hours passed, too many hours passed (the
	/// streak restarts), and finally a server-time or last-played check that must pass before the
	/// day advances.
	/// </summary>
	protected void CheckDailyReward()
	{
		System.DateTime now = System.DateTime.Now;

		// The very first run only records the start and a day number and shows nothing.
		if (Game.SharedState.DailyRewardStartLocalTime == 0L)
		{
			ResetDailyRewardStart();
			Game.SharedState.DailyRewardDayNum = global::A.EW.A(55973);
			return;
		}

		// Day 0 starts the streak at once and shows the first reward.
		if (Game.SharedState.DailyRewardDayNum == 0)
		{
			ResetDailyRewardStart();
			Game.SharedState.DailyRewardDayNum = global::A.EW.A(55977);
			ShowDailyReward(Game.SharedState.DailyRewardDayNum);
			return;
		}

		System.DateTime dateTime = System.DateTime.FromBinary(Game.SharedState.DailyRewardStartLocalTime);

		// Only the day-of-month values are compared, so two times a whole month apart with the
		// same day number also return here.
		if (dateTime.Day == now.Day)
		{
			return;
		}

		System.TimeSpan timeSpan = now.Subtract(dateTime);

		// Even on a new calendar day, a gap of at most EW.cgs(55981) hours waits.
		if (timeSpan.TotalHours <= global::A.EW.cgs(55981))
		{
			return;
		}

		// A gap above EW.cgs(55989) hours restarts the streak at the EW.A(55997) day and shows it.
		if (timeSpan.TotalHours > global::A.EW.cgs(55989))
		{
			ResetDailyRewardStart();
			Game.SharedState.DailyRewardDayNum = global::A.EW.A(55997);
			ShowDailyReward(Game.SharedState.DailyRewardDayNum);
			return;
		}

		// With server time available and a stored server start, the server clock must also show at
		// least EW.cgs(56001) hours, so changing the device clock alone does not advance the day.
		if (Game.MainServerCommunications.cnk() && Game.SharedState.DailyRewardStartServerTime != 0L)
		{
			System.DateTime dateTime2 = System.DateTime.FromBinary(Game.SharedState.DailyRewardStartServerTime);

			if (Game.MainServerCommunications.cnl().Subtract(dateTime2).TotalHours < global::A.EW.cgs(56001))
			{
				return;
			}
		}
		else
		{
			// Without server time, the day advances only if LastTimePlayedSeriousy is set and not
			// earlier than the reward start; otherwise the default flag from EW decides.
			bool flag = global::A.EW.A(56009) != 0;

			if (Game.SharedState.LastTimePlayedSeriousy != 0L)
			{
				System.DateTime dateTime3 = System.DateTime.FromBinary(Game.SharedState.LastTimePlayedSeriousy);
				flag = dateTime3 < dateTime;
			}

			if (flag)
			{
				return;
			}
		}

		ResetDailyRewardStart();
		// The day number advances and wraps once it reaches the EW.A(56017) limit, so the streak
		// repeats.
		Game.SharedState.DailyRewardDayNum += global::A.EW.A(56013);

		if (Game.SharedState.DailyRewardDayNum >= global::A.EW.A(56017))
		{
			Game.SharedState.DailyRewardDayNum = global::A.EW.A(56021);
		}

		ShowDailyReward(Game.SharedState.DailyRewardDayNum);
	}

	/// <summary>
	/// Runs only once per request flag, after the opening fade and while no panel is shown. The
	/// update panel is pushed before the daily reward panel.
	/// </summary>
	protected void CheckRewardsAndUpdates()
	{
		if (Game.SharedState.CheckForRewardsAndUpdates && m_fader.A() && m_panels.Current == null)
		{
			CheckForUpdate();
			CheckDailyReward();
			// The flag is reset here so later updates skip both checks until something sets it
			// again.
			Game.SharedState.CheckForRewardsAndUpdates = global::A.EW.A(56025) != 0;
		}
	}

	/// <summary>
	/// Polls Game.cms() for finished mission data and shows it on the Sure panel; the test against
	/// Sure stops the panel being pushed again while it is on top.
	/// </summary>
	protected void CheckMissionComplete()
	{
		if (m_fader.A() && m_panels.Current != m_sharedPanels.Sure)
		{
			global::A.PurchaseNotification missionData = Game.cms();

			if (missionData != null)
			{
				m_sharedPanels.Sure.SetReward(missionData);
				// The map is dimmed before the panel is pushed, the same order OnMissionAccept's
				// sibling handlers use.
				OnPanelOpened(this, null);
				m_panels.A(m_sharedPanels.Sure);
			}
		}
	}

	/// <summary>
	/// Shows the downloaded offer at most once per map instance, and only when the download has
	/// finished, no update or reward panel was built this session, enough seconds (TS.SS.C) have
	/// passed since the last offer, the fade is done and no panel is showing.
	/// </summary>
	protected void UpdateSpecialOffer()
	{
		// Until the download finishes, each update returns here and nothing else changes.
		if (!m_specialOfferImage.isDone)
		{
			return;
		}

		// An update or daily-reward panel this session settles the offer without showing it.
		if (m_dailyRewardPanel != null || m_updatePanel != null)
		{
			m_specialOfferDone = global::A.EW.A(56029) != 0;
			return;
		}

		System.DateTime dateTime = System.DateTime.FromBinary(Game.SharedState.LastSpecialOfferTime);
		double totalSeconds = System.DateTime.Now.Subtract(dateTime).TotalSeconds;

		if (!m_specialOfferDone && totalSeconds > (double)global::A.TS.SS.C && m_fader.A() && m_panels.Current == null)
		{
			// A failed download settles the offer without a panel, and neither the counter nor the
			// last-offer time changes.
			if (m_specialOfferImage.error != null)
			{
				m_specialOfferDone = global::A.EW.A(56033) != 0;
				return;
			}

			// The downloaded image is wrapped as a FastTexture with a name from DW and shown in
			// the offer panel.
			FastTexture fastTexture = new FastTexture(m_specialOfferImage.texture);
			fastTexture.Name = global::A.DW.A(32062);
			m_specialOfferPanel = new global::A.RI(this, m_commonElements, fastTexture, m_specialOffer, m_fontMain, m_texFontMain, m_fontSmall, m_texFontSmall, global::A.EW.A(56037));
			((global::A.AF)m_specialOfferPanel).CornerButton.add_A(m_sharedPanels.OnBack);
			((global::A.AF)m_specialOfferPanel).CornerButton.set_A(m_sndMenuClick);
			m_specialOfferPanel.C.add_A(OnSpecialOfferClick);
			m_specialOfferPanel.C.set_A(m_sndMenuClick);
			m_panels.A(m_specialOfferPanel);
			OnPanelOpened(this, null);
			// After showing, the counter and timestamp feed LoadSpecialOffer's limit test and the
			// seconds gate above on later visits.
			m_specialOfferDone = global::A.EW.A(56041) != 0;
			Game.SharedState.SpecialOfferShowCount += global::A.EW.A(56045);
			Game.SharedState.LastSpecialOfferTime = System.DateTime.Now.ToBinary();
		}
	}

	/// <summary>
	/// Hit-tests the stylus against the frame l, with its Position taken as the centre. The frame's
	/// width and height are scaled by an EW factor and a VL.EL factor. For example, with Width 100
	/// and a combined factor f, a touch counts while the horizontal distance is below 100·f.
	/// </summary>
	protected void ShowHelpIfTouched(global::A.L l, global::A.DU index)
	{
		float num = l.Width * global::A.EW.cgr(56049) * global::A.TS.SS.VL.EL.D;
		float num2 = l.Height * global::A.EW.cgr(56053) * global::A.TS.SS.VL.EL.C;
		Vector2 vector = l.Position;
		Vector2 vector2 = new Vector2(Mathf.Abs(vector.x - Game.Stylus.A), Mathf.Abs(l.Position.y - Game.Stylus.B));

		if (vector2.x < num && vector2.y < num2)
		{
			Vector2 position = l.Position + new Vector2(global::A.EW.cgr(56057), global::A.EW.cgr(56061) * FixY);
			// The help text is picked by the DU index and shown slightly offset from the frame.
			// The two button groups then receive the same A and set_A calls that the spell path in
			// UpdateTouchHelp uses after showing help.
			Helper.A(new global::A.R.Q(Game.SharedState.Texts, Game.SharedState.Side, index), position, global::A.EW.A(56065) != 0);
			m_sharedPanels.NewOffers.ButtonGroup.A();
			m_sharedPanels.NewOffers.ButtonGroup.set_A(global::A.EW.A(56069) != 0);
			m_battleMap.Buttons.A();
			m_battleMap.Buttons.set_A(global::A.EW.A(56073) != 0);
		}
	}

	/// <summary>
	/// Handles long-press help. While the stylus is held, the press time grows by num, and the
	/// spell buttons and gold and diamond frames are tested once, on the update where the time
	/// first passes JQ.A. Releasing after any press time tests the stars frame. The helper is
	/// advanced every call.
	/// </summary>
	protected void UpdateTouchHelp(float num)
	{
		if (Game.Stylus.B)
		{
			// The first update of a press hides any open help and records where the press began.
			if (m_touchTime == global::A.EW.cgr(56077))
			{
				if (Helper.Visible)
				{
					Helper.A();
				}

				m_touchStart = new Vector2((float)Game.Stylus.A, (float)Game.Stylus.B);
			}

			// Comparing the time before and after adding num makes the check fire on one update
			// only. For example, with a threshold of 0.5 and steps of 0.2, the times go 0.2, 0.4
			// and 0.6, so it fires on the third update and never again in that press.
			bool flag = m_touchTime > global::A.TS.SS.QS.JQ.A;
			m_touchTime += num;
			bool flag2 = m_touchTime > global::A.TS.SS.QS.JQ.A;

			if (!flag && flag2)
			{
				Vector2 vector = new Vector2((float)Game.Stylus.A, (float)Game.Stylus.B);
				float magnitude = (vector - m_touchStart).magnitude;

				// A press that drifted OQ.A·FixNoStretch or more from its start is a drag, and no
				// help is shown.
				if (magnitude < global::A.TS.SS.QS.OQ.A * Stage.FixNoStretch)
				{
					// Spell help is tried only while the spell selection is up and its buttons are
					// not locked; the button under the stylus picks the spell through its Id.
					if (m_sharedPanels.SelectSpells.B && !m_sharedPanels.SelectSpells.ItemButtons.Locked)
					{
						global::A.WD wD = m_sharedPanels.SelectSpells.ItemButtons.B(Game.Stylus.A, Game.Stylus.B);

						if (wD != null)
						{
							global::A.DI dI = m_sharedPanels.SelectSpells.Spells[wD.Id];
							Vector2 position = wD.Sprite.Position + new Vector2(global::A.EW.cgr(56081), global::A.EW.cgr(56085) * FixY);
							Helper.A(new global::A.R.Q(Game.SharedState.Texts, Game.SharedState.Side, dI.Item), position, global::A.EW.A(56089) != 0);
							m_sharedPanels.SelectSpells.ItemButtons.A();
							m_sharedPanels.SelectSpells.ItemButtons.set_A(global::A.EW.A(56093) != 0);
						}
					}

					// The gold and diamond frames are tested after the spells, so one long press
					// can trigger more than one help call.
					ShowHelpIfTouched((global::A.L)m_sharedPanels.NewOffers.GoldFrame, (global::A.DU)global::A.EW.A(56097));
					ShowHelpIfTouched((global::A.L)m_sharedPanels.NewOffers.DiamondsFrame, (global::A.DU)global::A.EW.A(56101));
				}
			}
		}
		else
		{
			// The stars frame is tested on release, unlike the other frames.
			if (m_touchTime != global::A.EW.cgr(56105))
			{
				ShowHelpIfTouched((global::A.L)m_sharedPanels.NewOffers.StarsFrame, (global::A.DU)global::A.EW.A(56109));
			}

			m_touchTime = global::A.EW.cgr(56113);
		}

		m_helper.A(num);
	}

	/// <summary>
	/// Maps a zero-based reward index to an amount: 0 to 3 give ZJ.C through ZJ.F, and every other
	/// value, negatives included, gives ZJ.G. The value set before the switch is always replaced.
	/// </summary>
	public static int F(int num)
	{
		int result = global::A.EW.A(56117);

		switch (num)
		{
		case 0:
			result = global::A.TS.SS.ZJ.C;
			break;
		case 1:
			result = global::A.TS.SS.ZJ.D;
			break;
		case 2:
			result = global::A.TS.SS.ZJ.E;
			break;
		case 3:
			result = global::A.TS.SS.ZJ.F;
			break;
		default:
			result = global::A.TS.SS.ZJ.G;
			break;
		}

		return result;
	}

	/// <summary>
	/// Grants the reward for a day number. The day minus EW.A(56121) is the index passed to F, and
	/// days above ZJ.B pay diamonds while the rest pay gold; each is reported with the day number
	/// appended to the label.
	/// </summary>
	protected void GiveDailyReward(int num)
	{
		int num2 = F(num - global::A.EW.A(56121));

		if (num > global::A.TS.SS.ZJ.B)
		{
			Game.SharedState.PlayerDiamonds.C(num2);
			global::Game.AndroidWrappers.A(num2, global::A.EW.A(56125) != 0);
			Game.MainServerCommunications.A(global::A.DW.A(31937), global::A.DW.A(9192), global::A.DW.A(32105), global::A.DW.A(32116) + num.ToString(), num2, global::A.DW.A(2194));
		}
		else
		{
			Game.SharedState.PlayerGold.C(num2);
			global::Game.AndroidWrappers.A(num2, global::A.EW.A(56129) != 0);
			Game.MainServerCommunications.A(global::A.DW.A(31937), global::A.DW.A(9192), global::A.DW.A(32105), global::A.DW.A(32116) + num.ToString(), num2, global::A.DW.A(2185));
		}
	}

	/// <summary>
	/// Runs as the Facebook login callback. It stops when cnp() is false, grants the one-time gold
	/// and diamond bonus if not yet given, then refreshes the options panel and server state.
	/// </summary>
	protected void OnFacebookLoginDone()
	{
		if (!Game.MainServerCommunications.cnp())
		{
			return;
		}

		// FacebookLoginRewarded is saved with the bonus, so logging in again only refreshes the
		// panel.
		if (!Game.SharedState.FacebookLoginRewarded)
		{
			Game.SharedState.PlayerGold.C(global::A.TS.SS.AK.D);
			global::Game.AndroidWrappers.A(global::A.TS.SS.AK.D, global::A.EW.A(56133) != 0);
			Game.SharedState.PlayerDiamonds.C(global::A.TS.SS.AK.C);
			global::Game.AndroidWrappers.A(global::A.TS.SS.AK.C, global::A.EW.A(56137) != 0);
			Game.MainServerCommunications.A(global::A.DW.A(31937), global::A.DW.A(9192), global::A.DW.A(9205), global::A.DW.A(9038), global::A.TS.SS.AK.D, global::A.DW.A(2185));
			Game.MainServerCommunications.A(global::A.DW.A(31937), global::A.DW.A(9192), global::A.DW.A(9205), global::A.DW.A(9038), global::A.TS.SS.AK.C, global::A.DW.A(2194));
			Game.SharedState.FacebookLoginRewarded = global::A.EW.A(56141) != 0;
			Game.SoundPlayer.PlayOneShot(m_sharedPanels.PurchasePanelElements.m_sndGoldReward);
		}

		m_optionsPanel.FacebookLoggedIn = global::A.EW.A(56145) != 0;
		m_optionsPanel.RefreshLoginState();
		Game.MainServerCommunications.L();
		global::Game.AndroidWrappers.K();
	}

	/// <summary>
	/// Handler for the static Twitter success event. Like the Facebook path, it pays the one-time
	/// bonus only while TwitterLoginRewarded is unset, but it uses the TS.SS.AK.F and E amounts.
	/// </summary>
	protected void OnTwitterLoginSucceeded(string msg)
	{
		Game.R();

		if (!Game.SharedState.TwitterLoginRewarded)
		{
			Game.SharedState.PlayerGold.C(global::A.TS.SS.AK.F);
			global::Game.AndroidWrappers.A(global::A.TS.SS.AK.F, global::A.EW.A(56149) != 0);
			Game.SharedState.PlayerDiamonds.C(global::A.TS.SS.AK.E);
			global::Game.AndroidWrappers.A(global::A.TS.SS.AK.E, global::A.EW.A(56153) != 0);
			Game.MainServerCommunications.A(global::A.DW.A(31937), global::A.DW.A(9192), global::A.DW.A(9205), global::A.DW.A(9216), global::A.TS.SS.AK.F, global::A.DW.A(2185));
			Game.MainServerCommunications.A(global::A.DW.A(31937), global::A.DW.A(9192), global::A.DW.A(9205), global::A.DW.A(9216), global::A.TS.SS.AK.E, global::A.DW.A(2194));
			Game.SharedState.TwitterLoginRewarded = global::A.EW.A(56157) != 0;
			Game.SoundPlayer.PlayOneShot(m_sharedPanels.PurchasePanelElements.m_sndGoldReward);
		}

		m_optionsPanel.TwitterLoggedIn = global::A.EW.A(56161) != 0;
		m_optionsPanel.RefreshLoginState();
		global::Game.AndroidWrappers.L();
	}

	/// <summary>
	/// Passes the failure message from the Twitter event to AndroidWrappers.E.
	/// </summary>
	protected void OnTwitterLoginFailed(string msg)
	{
		global::Game.AndroidWrappers.E(msg);
	}

	/// <summary>
	/// Starts the Facebook login only when cnp() is false, and OnFacebookLoginDone runs when it
	/// completes.
	/// </summary>
	protected void OnFacebookClick(object sender, System.EventArgs e)
	{
		if (!Game.MainServerCommunications.cnp())
		{
			Game.MainServerCommunications.A(OnFacebookLoginDone);
		}
	}

	/// <summary>
	/// With no network, shows the localized message instead. Otherwise it opens the login dialog
	/// only when not logged in, and the result arrives through the events subscribed in A.
	/// </summary>
	protected void OnTwitterClick(object sender, System.EventArgs e)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			global::Game.AndroidWrappers.E(Game.SharedState.Texts.A(global::A.DW.A(2218)));
			return;
		}

		if (!TwitterAndroid.isLoggedIn())
		{
			TwitterAndroid.showLoginDialog();
		}
	}

	/// <summary>
	/// Pushes the options panel and dims the map.
	/// </summary>
	protected void OnOptionsClick(object sender, System.EventArgs e)
	{
		m_panels.A(m_optionsPanel);
		OnPanelOpened(this, null);
	}

	protected void OnNotificationsClick(object sender, System.EventArgs e)
	{
		// The new state comes from comparing the current state as 0 or 1 with EW.A(56165). The
		// checkbox and SharedState get the same value, and AndroidWrappers.E or F is called
		// according to it.
		bool flag = (Game.SharedState.NotificationsEnabled ? 1 : 0) == global::A.EW.A(56165);
		m_optionsPanel.NotificationsOption.Checked = flag;
		Game.SharedState.NotificationsEnabled = flag;

		if (flag)
		{
			global::Game.AndroidWrappers.E();
		}
		else
		{
			global::Game.AndroidWrappers.F();
		}
	}

	protected void OnMusicClick(object sender, System.EventArgs e)
	{
		// The checkbox is set first and SharedState copies it, so the two cannot disagree. The
		// volume is then either the EW value or TS.SS.bnu.
		m_optionsPanel.MusicOption.Checked = (Game.SharedState.MusicEnabled ? global::A.EW.A(56169) : global::A.EW.A(56173)) != 0;
		Game.SharedState.MusicEnabled = m_optionsPanel.MusicOption.Checked;
		Game.MusicPlayer.volume = (Game.SharedState.MusicEnabled == false ? global::A.EW.cgr(56177) : global::A.TS.SS.bnu);
	}

	protected void OnSoundClick(object sender, System.EventArgs e)
	{
		// Same pattern as OnMusicClick, using the sound player and TS.SS.bnt.
		m_optionsPanel.SoundOption.Checked = (Game.SharedState.SoundEnabled ? global::A.EW.A(56181) : global::A.EW.A(56185)) != 0;
		Game.SharedState.SoundEnabled = m_optionsPanel.SoundOption.Checked;
		Game.SoundPlayer.volume = (Game.SharedState.SoundEnabled == false ? global::A.EW.cgr(56189) : global::A.TS.SS.bnt);
	}

	/// <summary>
	/// Resets the show counter, opens the offer URL and calls m_panels.D. It relies on
	/// m_specialOffer, which is set whenever the offer panel exists.
	/// </summary>
	protected void OnSpecialOfferClick(object sender, System.EventArgs e)
	{
		Game.SharedState.SpecialOfferShowCount = global::A.EW.A(56193);
		Application.OpenURL(m_specialOffer.aq);
		m_panels.D();
	}

	protected void OnDailyRewardCollect(object sender, System.EventArgs e)
	{
		// The day comes from the panel built in ShowDailyReward, not from SharedState.
		GiveDailyReward(m_dailyRewardPanel.CurrentDay);
		m_panels.D();
	}

	/// <summary>
	/// Opens the address returned by cod() and calls m_panels.D.
	/// </summary>
	protected void OnUpdateClick(object sender, System.EventArgs e)
	{
		Application.OpenURL(Game.MainServerCommunications.cod());
		m_panels.D();
	}

	/// <summary>
	/// Cycles LastDifficulty and hides the select-difficulty hint for good.
	/// </summary>
	protected void OnDifficultyClick(object sender, System.EventArgs e)
	{
		SharedState sharedState = Game.SharedState;
		Game.SharedState.ShowSelectDifficulty = global::A.EW.A(56197) != 0;
		// Steps forward and wraps to EW.A(56213) when the step reaches EW.A(56205). For example,
		// with a limit of 3, 2 wraps instead of becoming 3. ValidateDifficulty then undoes a
		// choice the side has not earned.
		sharedState.LastDifficulty = (EDifficulty)(((int)sharedState.LastDifficulty + global::A.EW.A(56201) >= global::A.EW.A(56205)) ? global::A.EW.A(56213) : ((int)sharedState.LastDifficulty + global::A.EW.A(56209)));
		ValidateDifficulty();
	}

	/// <summary>
	/// Moves LastDifficulty off the EW.A(56221) level when the current side has not completed its
	/// last battle, then refreshes the mission panel, so m_missionPanel must already exist.
	/// </summary>
	protected void ValidateDifficulty()
	{
		SharedState sharedState = Game.SharedState;
		bool flag = (sharedState.Side == (ESide)global::A.EW.A(56217) ? sharedState.CompletedLastOrderBattle : sharedState.CompletedLastChaosBattle);

		if (sharedState.LastDifficulty == (EDifficulty)global::A.EW.A(56221) && !flag)
		{
			sharedState.LastDifficulty = (EDifficulty)global::A.EW.A(56225);
		}

		m_missionPanel.C();
	}

	/// <summary>
	/// Closes the panels, starts the exit fade, blocks touches on the shared panels and calls
	/// Game.N.
	/// </summary>
	protected void OnExitConfirm(object sender, System.EventArgs e)
	{
		m_panels.A();
		m_fader.A(Game.SharedState.Side, (global::A.OG.NG)global::A.EW.A(56229));
		m_sharedPanels.IsTouchBlocked = global::A.EW.A(56233) != 0;
		Game.N();
	}

	/// <summary>
	/// Public entry for the device back action, routed through the same OnBack the corner buttons
	/// use.
	/// </summary>
	public void HandleBack()
	{
		m_sharedPanels.OnBack(this, null);
	}

	/// <summary>
	/// Starts the loading fade toward a side. The side picks the loading picture, and whether it
	/// differs from SharedState.Side picks the font. The loading text and logo created here are
	/// faded in C from the fader's value.
	/// </summary>
	protected void StartLoading(ESide side)
	{
		bool flag = side == (ESide)global::A.EW.A(56237);
		// This compares with the side stored now, so callers that switch sides must call this
		// before writing SharedState.Side.
		bool flag2 = (side == Game.SharedState.Side ? 1 : 0) == global::A.EW.A(56241);
		FastTexture texture = (!flag ? m_texLoadingChaos : m_texLoadingOrder);
		m_fader.A(Game.World, texture, global::A.EW.A(56245) != 0, global::A.EW.A(56249) != 0, global::A.EW.A(56253));
		m_fader.A(Game.SharedState.Side, (global::A.OG.NG)global::A.EW.A(56257));
		global::A.FastFont fontType = (!flag2 ? m_fontSmall : m_fontLoadingOtherSide);
		FastTexture texture2 = (!flag2 ? m_texFontSmall : m_texLoadingFontOtherSide);
		m_loadingText = global::A.TS.XJ.A(Game.World, Game.SharedState.Texts, fontType, texture2, side, global::A.EW.cgr(56261), global::A.EW.A(56265));
		m_loadingLogo = global::A.TS.XJ.A(Game.World, m_texBattleTowersLogo, side, global::A.EW.cgr(56269), global::A.EW.A(56273));
		m_loadingLogo.set_F(global::A.EW.cgr(56277));
	}

	/// <summary>
	/// Resets the spell selection first. A MapNumber of 0 on this side skips the spell panel and
	/// starts at once; every other mission shows spell selection.
	/// </summary>
	protected void OnMissionAccept(object sender, System.EventArgs e)
	{
		m_sharedPanels.SelectSpells.D();

		if (Game.SharedState.Side == (ESide)global::A.EW.A(56281) && Game.SharedState.MapNumber == 0)
		{
			m_sharedPanels.OnNormalStartClicked(this, null);
		}
		else
		{
			m_panels.A(m_sharedPanels.SelectSpells);
		}
	}

	/// <summary>
	/// Switches to the pause music and adds the time spent on the map to TotalSecondsMainMenu. The
	/// next stage name and the scene name are built from the side and m_selectedMap.
	/// </summary>
	protected void LoadBattle()
	{
		Game.MusicPlayer.clip = m_musicPause;
		Game.MusicPlayer.Play();
		Game.SharedState.TotalSecondsMainMenu += Time.timeSinceLevelLoad;
		Game.SharedState.MapNumber = m_selectedMap;
		Game.SharedState.NextStageName = global::A.DW.A(32125) + Game.SharedState.Side;
		Game.F();
		Game.A(global::A.DW.A(32142) + Game.SharedState.Side + global::A.DW.A(32153) + m_selectedMap);
	}

	/// <summary>
	/// Same steps as LoadBattle, but MapNumber is fixed from EW and the scene name carries no map
	/// number.
	/// </summary>
	protected void LoadSpecialStage()
	{
		Game.MusicPlayer.clip = m_musicPause;
		Game.MusicPlayer.Play();
		Game.SharedState.TotalSecondsMainMenu += Time.timeSinceLevelLoad;
		Game.SharedState.MapNumber = global::A.EW.A(56305);
		Game.SharedState.NextStageName = global::A.DW.A(9404) + Game.SharedState.Side;
		Game.F();
		Game.A(global::A.DW.A(9404) + Game.SharedState.Side + global::A.DW.A(32153));
	}

	/// <summary>
	/// Switches sides through a fade; OnFadeDone then reloads the map for the new side.
	/// </summary>
	protected void OnChangeSideClick(object sender, System.EventArgs e)
	{
		OnPanelOpened(this, null);
		Game.SharedState.ShowClickOnChaos = global::A.EW.A(56309) != 0;
		m_transitionTarget = (CampaignMap.ETransitionTarget)global::A.EW.A(56313);
		ESide eSide = global::A.ItemManager.A(Game.SharedState.Side);
		// StartLoading runs while SharedState.Side still holds the old side, so its font choice
		// compares target and old side; only then is the new side stored.
		StartLoading(eSide);
		Game.SharedState.Side = eSide;
		Game.SoundPlayer.PlayOneShot(m_sndMenuClick);
	}

	/// <summary>
	/// Pays for a Chaos trial: VL.D diamonds while Chaos is locked, otherwise the EW amount. Paying
	/// reports the spend as a negative amount and moves to the mission panel with ChaosTrialActive
	/// set; falling short shows the triple offer.
	/// </summary>
	protected void OnChaosTrialClick(object sender, System.EventArgs e)
	{
		// e must be an FF.DF; with any other argument the as-cast gives null and dF.A() throws.
		global::A.FF.DF dF = e as global::A.FF.DF;
		global::A.WD wD = dF.A();
		int num = (Game.SharedState.ChaosLocked ? global::A.TS.SS.VL.D : global::A.EW.A(56317));

		if (Game.SharedState.PlayerDiamonds.cpm() >= num)
		{
			Game.SharedState.PlayerDiamonds.D(num);
			global::Game.AndroidWrappers.B(num, global::A.EW.A(56321) != 0);
			Game.MainServerCommunications.A(global::A.DW.A(31937), global::A.DW.A(32160), global::A.DW.A(32167), global::A.DW.A(5613), -num, global::A.DW.A(2194));
			Game.SoundPlayer.PlayOneShot(m_sharedPanels.PurchasePanelElements.m_sndUnlock);
			m_topButtons.B();
			// The current panel, which is the unlock panel when this runs, gets set_C before the
			// mission panel is pushed.
			m_panels.Current.set_C(global::A.EW.A(56325) != 0);
			m_panels.A(m_missionPanel);
			Game.SharedState.ChaosTrialActive = global::A.EW.A(56329) != 0;
		}
		else
		{
			m_sharedPanels.ShowTripleOffer(this, null);
			Game.SoundPlayer.PlayOneShot(m_sndMenuClick);
		}
	}

	/// <summary>
	/// Same flow as OnChaosTrialClick, but it costs VL.C and clears ChaosLocked instead of starting
	/// a trial.
	/// </summary>
	protected void OnChaosUnlockClick(object sender, System.EventArgs e)
	{
		global::A.FF.DF dF = e as global::A.FF.DF;
		global::A.WD wD = dF.A();
		int num = (Game.SharedState.ChaosLocked ? global::A.TS.SS.VL.C : global::A.EW.A(56333));

		if (Game.SharedState.PlayerDiamonds.cpm() >= num)
		{
			Game.SharedState.PlayerDiamonds.D(num);
			global::Game.AndroidWrappers.B(num, global::A.EW.A(56337) != 0);
			Game.MainServerCommunications.A(global::A.DW.A(31937), global::A.DW.A(9253), global::A.DW.A(32167), global::A.DW.A(5613), -num, global::A.DW.A(2194));
			Game.SharedState.ChaosLocked = global::A.EW.A(56341) != 0;
			Game.SoundPlayer.PlayOneShot(m_sharedPanels.PurchasePanelElements.m_sndUnlock);
			m_topButtons.B();
			m_panels.Current.set_C(global::A.EW.A(56345) != 0);
			m_panels.A(m_missionPanel);
		}
		else
		{
			m_sharedPanels.ShowTripleOffer(this, null);
			Game.SoundPlayer.PlayOneShot(m_sndMenuClick);
		}
	}

	/// <summary>
	/// Reloads the map scene for the side now stored, which OnChangeSideClick has already updated.
	/// </summary>
	protected void ReloadMap()
	{
		Game.SharedState.NextStageName = global::A.DW.A(31937) + Game.SharedState.Side;
		Game.F();
		Game.A(global::A.DW.A(31937) + Game.SharedState.Side);
	}

	/// <summary>
	/// Called when the fader finishes. Battle and special stage call G() before loading; any other
	/// offset value does nothing.
	/// </summary>
	protected void OnFadeDone(object sender, System.EventArgs e)
	{
		switch ((int)m_transitionTarget - global::A.EW.A(56349))
		{
		case 0:
			Game.MainServerCommunications.G();
			LoadBattle();
			break;
		case 2:
			ReloadMap();
			break;
		case 1:
			Game.MainServerCommunications.G();
			LoadSpecialStage();
			break;
		}
	}

	/// <summary>
	/// Starts the special stage fade toward a side fixed by EW.A(56361), whatever side is active.
	/// </summary>
	protected void OnSpecialStageClick(object sender, System.EventArgs e)
	{
		Game.SoundPlayer.PlayOneShot(m_sndPlayGame);
		m_panels.A();
		m_transitionTarget = (CampaignMap.ETransitionTarget)global::A.EW.A(56353);
		global::Game.AndroidWrappers.A(global::A.EW.A(56357) != 0);
		StartLoading((ESide)global::A.EW.A(56361));
	}

	/// <summary>
	/// Routes a marker click. Marker 0 on one side opens the special stage panel. Every other
	/// marker sets the selected map and goes to the mission panel, or to the unlock panel while
	/// Chaos is still locked.
	/// </summary>
	protected void OnBattleMarkerClick(object sender, System.EventArgs e)
	{
		global::A.FF.DF dF = e as global::A.FF.DF;
		global::A.WD wD = dF.A();
		int num = wD.Id;
		// Derives ItemManager.asc from the marker index with a different formula per side. Math.Max keeps
		// it at or above a looked-up floor, and integer division truncates toward zero.
		global::A.ItemManager.asc = (Game.SharedState.Side == (ESide)global::A.EW.A(56365) ? System.Math.Max(global::A.EW.A(56369), (num - global::A.EW.A(56373)) / global::A.EW.A(56377)) : System.Math.Max(global::A.EW.A(56381), num / global::A.EW.A(56385)));
		OnPanelOpened(this, null);

		// On this side, marker ids are offset from map numbers: id 0 is the special stage, and for
		// example an id of 5 becomes map 5 minus EW.A(56393).
		if (Game.SharedState.Side == (ESide)global::A.EW.A(56389))
		{
			if (wD.Id == 0)
			{
				m_panels.A(m_specialStagePanel);
				return;
			}

			num -= global::A.EW.A(56393);
		}

		((global::A.XE)m_missionPanel).PrimaryIcon.set_A((float)num);
		// Both the stored selection and SharedState get the adjusted number before the panel
		// refreshes through cin().
		m_selectedMap = num;
		Game.SharedState.MapNumber = num;
		m_missionPanel.cin();

		// The try-Chaos hint is cleared and hidden on the first marker click after it was shown.
		if (Game.SharedState.ShowTryChaosMap)
		{
			Game.SharedState.ShowTryChaosMap = global::A.EW.A(56397) != 0;
			BattleMap.HideHint();
		}

		// The unlock panel gets the current star count before it is pushed.
		if (Game.SharedState.Side == (ESide)global::A.EW.A(56401) && (Game.SharedState.ShowTryChaosMap || (Game.SharedState.ChaosLocked && !Game.SharedState.ChaosTrialActive)))
		{
			m_chaosUnlockPanel.C(Game.SharedState.PlayerStars.cpm());
			m_panels.A(m_chaosUnlockPanel);
		}
		else
		{
			m_panels.A(m_missionPanel);
		}
	}

	/// <summary>
	/// Reached through ShopPanels.NewOffersRequested; it dims the map and shows the exit
	/// confirmation.
	/// </summary>
	protected void OnExitClick(object sender, System.EventArgs e)
	{
		OnPanelOpened(this, null);
		m_panels.A(m_exitPanel);
	}

	/// <summary>
	/// Used by every path that shows a panel; the three values are mirrored by OnPanelsClosed.
	/// </summary>
	protected void OnPanelOpened(object sender, System.EventArgs e)
	{
		m_topButtons.set_A(global::A.EW.A(56405) != 0);
		m_battleMap.Dimmed = global::A.EW.A(56409) != 0;
		m_zoomEnabled = global::A.EW.A(56413) != 0;
	}

	/// <summary>
	/// Called from C whenever no panel is pending and none is showing, so it reapplies this state
	/// on each such update.
	/// </summary>
	protected void OnPanelsClosed(object sender, System.EventArgs e)
	{
		m_topButtons.set_A(global::A.EW.A(56417) != 0);
		m_battleMap.Dimmed = global::A.EW.A(56421) != 0;
		m_zoomEnabled = global::A.EW.A(56425) != 0;
	}

	/// <summary>
	/// Closes the panels and starts the battle fade for the current side.
	/// </summary>
	protected void OnPlayClick(object sender, System.EventArgs e)
	{
		Game.SoundPlayer.PlayOneShot(m_sndPlayGame);
		m_panels.A();
		m_transitionTarget = (CampaignMap.ETransitionTarget)global::A.EW.A(56429);
		StartLoading(Game.SharedState.Side);
	}

	/// <summary>
	/// Per-step update. It scrolls the map before base.C, runs the pop-up checks, advances every
	/// panel and hint, fades the loading visuals, restores the map when panels close, handles touch
	/// help and then runs the stability automation.
	/// </summary>
	public override void C(global::A.AC ac, float num)
	{
		m_battleMap.UpdateScroll(num);
		base.C(ac, num);
		CheckMissionComplete();
		CheckRewardsAndUpdates();

		// The offer is polled only while one exists, since m_specialOfferImage is set only then.
		if (m_specialOffer != null)
		{
			UpdateSpecialOffer();
		}

		m_sharedPanels.Update(num);
		m_topButtons.A(num);
		m_missionPanel.A(num);

		// Null unless A built it for a locked Chaos side.
		if (m_chaosUnlockPanel != null)
		{
			m_chaosUnlockPanel.A(num);
		}

		m_exitPanel.A(num);
		m_specialStagePanel.A(num);
		m_optionsPanel.A(num);

		if (m_hintShop != null)
		{
			if (Game.SharedState.ShowClickOnShopFirstTime || Game.SharedState.ShowClickOnShopOffer)
			{
				// The shop hint shows only when no panel is up and the fader's B() check holds,
				// and is hidden once both shop flags clear.
				m_hintShop.set_A(((m_panels.Current == null || !m_panels.Current.B) && m_fader.get_B().B() ? global::A.EW.A(56437) : global::A.EW.A(56433)) != 0);
				m_hintShop.A(num);
			}
			else
			{
				m_hintShop.C();
			}
		}

		// The difficulty hint follows the mission panel's tween state and the ShowSelectDifficulty
		// flag.
		if (m_hintSelectDifficulty != null)
		{
			if (((global::A.AF)m_missionPanel).Tween.B() && Game.SharedState.ShowSelectDifficulty)
			{
				m_hintSelectDifficulty.A(new Vector2(global::A.EW.cgr(56441) * FixX, global::A.EW.cgr(56445) * FixY));
				m_hintSelectDifficulty.A(num);
			}
			else
			{
				m_hintSelectDifficulty.C();
			}
		}

		if (m_hintClickChaos != null)
		{
			if (Game.SharedState.Side == (ESide)global::A.EW.A(56449) && Game.SharedState.ShowClickOnChaos)
			{
				m_hintClickChaos.set_A(((m_panels.Current == null || !m_panels.Current.B) && m_fader.get_B().B() ? global::A.EW.A(56457) : global::A.EW.A(56453)) != 0);
				m_hintClickChaos.A(num);
			}
			else
			{
				m_hintClickChaos.C();
			}
		}

		if (m_hintTutorialFirst != null)
		{
			if (Game.SharedState.MapNumber == global::A.EW.A(56461) && ((global::A.AF)m_sharedPanels.SelectSpells).Tween.B())
			{
				// Before cll() is true, only the first tutorial hint shows; afterwards the other
				// three show and the first is hidden.
				if (!m_sharedPanels.SelectSpells.cll())
				{
					m_hintTutorialFirst.A(new Vector2(global::A.EW.cgr(56465) * FixX, global::A.EW.cgr(56469) * FixY));
					m_hintTutorialFirst.A(num);
					m_hintTutorialSecond.C();
					m_hintTutorialThird.C();
					m_hintTutorialFourth.C();
				}
				else
				{
					m_hintTutorialSecond.A(new Vector2(global::A.EW.cgr(56473) * FixX, global::A.EW.cgr(56477) * FixY));
					m_hintTutorialSecond.A(num);
					m_hintTutorialThird.A(new Vector2(global::A.EW.cgr(56481) * FixX, global::A.EW.cgr(56485) * FixY));
					m_hintTutorialThird.A(num);
					m_hintTutorialFourth.A(new Vector2(global::A.EW.cgr(56489) * FixX, global::A.EW.cgr(56493) * FixY));
					m_hintTutorialFourth.A(num);
					m_hintTutorialFirst.C();
				}
			}
			else
			{
				m_hintTutorialFirst.C();
				m_hintTutorialSecond.C();
				m_hintTutorialThird.C();
				m_hintTutorialFourth.C();
			}
		}

		// The daily reward, update and offer panels exist only after their checks ran, hence the
		// null tests.
		if (m_dailyRewardPanel != null)
		{
			m_dailyRewardPanel.A(num);
		}

		if (m_updatePanel != null)
		{
			m_updatePanel.A(num);
		}

		if (m_specialOfferPanel != null)
		{
			m_specialOfferPanel.A(num);
		}

		m_battleMap.Update(num);

		// The loading text and logo take their value from the fader each update.
		if (m_loadingText != null)
		{
			m_loadingText.set_F(m_fader.get_B().get_A());
		}

		if (m_loadingLogo != null)
		{
			m_loadingLogo.set_F(m_fader.get_B().get_A());
		}

		// The map is restored only when cio() is 0 and nothing is on screen.
		if (m_panels.cio() == 0)
		{
			if (m_panels.Current == null || !m_panels.Current.B)
			{
				OnPanelsClosed(this, null);
			}
		}

		// Touch help runs after all panels have updated in this step.
		UpdateTouchHelp(num);

		// The stability run acts once every EW.cgr(56509) seconds after its timer, in two phases
		// split by time since level load.
		if (Game.SharedState.DebugStabilityTesting && Time.timeSinceLevelLoad > Game.SharedState.DebugStabilityTimer + global::A.EW.cgr(56497))
		{
			if (Time.timeSinceLevelLoad > global::A.EW.cgr(56501))
			{
				if (m_sharedPanels.SelectSpells.B)
				{
					// In the later phase it pays on the spell panel, accepts a mission, backs out
					// of any other panel or, on the bare map, clicks the highest-id marker.
					m_sharedPanels.SelectSpells.FirstPayButton.A();
					Game.SharedState.DebugStabilityTimer += global::A.EW.cgr(56505);
				}
				else if (m_missionPanel.B)
				{
					((global::A.XE)m_missionPanel).PrimaryIcon.A();
				}
				else if (m_panels.Current != null)
				{
					m_sharedPanels.OnBack(null, null);
				}
				else
				{
					// The loop keeps the marker with the largest Id; with no markers nothing is
					// clicked.
					global::A.WD best = null;

					foreach (global::A.WD current in m_battleMap.Buttons.get_A())
					{
						if (best == null || best.Id < current.Id)
						{
							best = current;
						}
					}

					if (best != null)
					{
						m_battleMap.Buttons.D(best);
					}
				}
			}
			else if (m_panels.Current != null)
			{
				// In the earlier phase it only backs out of panels or opens the shop.
				m_sharedPanels.OnBack(null, null);
			}
			else
			{
				m_sharedPanels.OnShopClicked(null, null);
			}

			// The timer moves forward after every action, so at most one action runs per interval.
			Game.SharedState.DebugStabilityTimer += global::A.EW.cgr(56509);
		}
	}
}
