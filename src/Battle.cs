using UnityEngine;
using System;
using System.Collections.Generic;

public partial class Battle: Stage
{
	public FastTexture m_texFontResources;
	public TextAsset m_fontResourcesAsset;
	protected A.FV bsw;
	public FastTexture m_texFontMain;
	public TextAsset m_fontMainAsset;
	public FastTexture m_texFontMainRU;
	public TextAsset m_fontMainAssetRU;
	protected A.FV bsx;
	public FastTexture m_texFontSmall;
	public TextAsset m_fontSmallAsset;
	public FastTexture m_texFontSmallRU;
	public TextAsset m_fontSmallAssetRU;
	protected A.FV bsy;
	public FastTexture m_texPureWhite;
	protected A.IB bsz;
	public FastTexture m_texObjectivePanel;
	public FastTexture[] m_texAllGUIPics;
	public FastTexture m_texBtnPlay;
	public FastTexture m_texLoading;
	public FastTexture m_texBattleTowersLogo;
	public FastTexture m_texBtnScreenshot;
	public FastTexture m_texScreenshotFrame;
	public FastTexture m_texBtnSell;
	public FastTexture m_texBtnSellDisabled;
	public FastTexture m_texSlaveInCage;
	public FastTexture[] m_texAllResources;
	public FastTexture m_texEndInDefeat;
	public FastTexture m_texEndInVictory;
	public FastTexture[] m_texAllEnchantments;
	public FastTexture m_texBigResourceFood;
	public FastTexture m_texBigResourceSpell;
	public Texture2D[] m_texAllWarriorTextures;
	public Texture2D[] m_texProjectileTails;
	protected A.PG bta;
	public AudioClip m_sndGoldReward;
	public AudioClip m_sndUnlockItem;
	public AudioClip m_sndFanfareDefeat;
	public AudioClip m_sndFanfareVictory;
	public AudioClip m_sndItemAttach;
	public AudioClip m_sndItemSnap;
	public AudioClip m_sndMenuClick;
	public AudioClip m_sndBoughtBuilding;
	public AudioClip m_sndBoughtWarrior;
	public AudioClip m_sndBoughtEnchantment;
	public AudioClip m_sndCannonTowerFire;
	public AudioClip m_sndGuardTowerFire;
	public AudioClip m_sndPoisonTowerFire;
	public AudioClip m_sndScoutTowerFire;
	public AudioClip m_sndChaosBuildingComplete;
	public AudioClip[] m_sndChaosBuildingDamageList;
	public AudioClip m_sndChaosBuildingDestroyed;
	public AudioClip m_sndOrderBuildingComplete;
	public AudioClip[] m_sndOrderBuildingDamageList;
	public AudioClip m_sndOrderBuildingDestroyed;
	public AudioClip m_sndSelected;
	public AudioClip m_sndSellBuilding;
	public AudioClip m_sndPauseResume;
	public AudioClip m_sndOrderDeath1;
	public AudioClip m_sndOrderDeath2;
	public AudioClip[] m_sndOrderWarriorHitSoundsList;
	public AudioClip m_sndChaosDeath1;
	public AudioClip m_sndChaosDeath2;
	public AudioClip[] m_sndChaosWarriorHitSoundsList;
	public AudioClip m_musicMorning;
	public AudioClip m_musicDay;
	public AudioClip m_musicEvening;
	public AudioClip m_musicNight;
	public AudioClip m_musicPause;
	public AudioClip m_sndContextHelpPopup;
	public AudioClip[] m_sndEnchantments;
	protected A.QG btb;
	public AudioClip m_musicMarketplaceScrollLoop;
	protected AudioSource btc;
	public GameObject m_prfbTargetBuilding;
	public GameObject m_prfbSelectedEntity;
	public GameObject m_prfbSelectedTowerRange;
	public GameObject m_prfbSpellRange;
	public GameObject m_prfbBuildingPlaceChaos;
	public GameObject m_prfbBuildingPlaceOrder;
	public GameObject m_prfbMercenary;
	public GameObject m_prfbKnight;
	public GameObject m_prfbPaladin;
	public GameObject m_prfbGoblin;
	public GameObject m_prfbOrc;
	public GameObject m_prfbMutant;
	public GameObject[] m_prfbOrderLevelObjs;
	public GameObject[] m_prfbChaosLevelObjs;
	public GameObject[] m_prfbOtherObjects;
	public GameObject[] m_prfbTowerProjectiles;
	protected A.TB btd;
	protected A.CT bte;
	protected A.UB btf;
	protected TutorialElements btg;
	protected MarketplaceElements bth;
	protected CommonElements bti;
	protected SharedPanelsElements btj;
	protected MissionsPanelElements btk;
	protected LoginPanelElements btl;
	protected ShopElements btm;
	protected A.YI btn = new A.YI();
	protected A.BV bto;
	protected A.BI btp = new A.BI();
	protected A.FF btq;
	protected A.DG btr;
	protected A.VF bts;
	protected A.SG btt;
	protected A.AH btu;
	protected A.GT btv;
	protected A.KJ btw;
	protected A.R btx;
	protected A.HG bty = new A.HG();
	protected A.LC btz = new A.LC();
	protected A.US bua = new A.US(0f);
	protected A.US bub = new A.US(0f);
	protected A.Z buc;
	protected A.Z bud;
	protected A.M bue;
	protected A.EH bug = new A.EH();
	protected bool buh;
	protected bool bui;
	protected bool buj = true;
	protected bool buk;
	protected bool bul;
	protected bool bum;
	protected bool bun;
	protected bool buo = true;
	protected bool bup = true;
	protected bool buq;
	protected bool bur;
	protected A.JI bus;
	protected float but = 1f;
	protected int buu;
	protected A.GG buw = new A.GG();
	protected A.UH bux;
	protected A.OG buy;
	protected A.DG buz;
	protected A.MD bva;
	protected A.US bvb = new A.US();
	protected AudioClip bvc;
	protected FastTexture bvd;
	protected A.US bve = new A.US();
	protected A.US bvf = new A.US();
	protected A.US bvg = new A.US();
	protected A.US bvh = new A.US(0f);
	protected A.US bvi = new A.US(0f);
	protected ValidMarketplaceItems bvj;
	protected List<EMarketplaceItem> bvk = new List<EMarketplaceItem>();
	protected Tutorial bvl;
	protected BattleIntro bvm;
	protected bool bvn;
	protected Vector3 bvo = Vector3.zero;
	protected Vector3 bvp = Vector3.zero;
	protected float bvq;
	protected AutoSpawn bvr;
	protected A.NB bvs;
	protected A.VB bvt;
	protected A.TB bvu;
	private A.TB m_logoSprite;
	protected bool bvw;
	protected float bvx;
	protected float bvy;
	protected float bvz;
	protected bool bwa;
	protected bool bwb;
	protected Dictionary<EMarketplaceItem,int> bwc = new Dictionary<EMarketplaceItem,int>();
	protected float bwd;
	protected A.WI bwe;
	protected A.US bwf = new A.US(0f);
	protected int bwg;
	protected A.US bwh = new A.US(0f);
	protected bool bwi = true;
	private static Comparison<GameObject> s_spotComparison;
	
	
	public enum IV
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
	}
	

	public A.FV FontResources 
	{
		get {	return bsw;								}
	}
	public A.FV FontMain 
	{
		get {	return bsx;								}
	}
	public A.FV FontSmall 
	{
		get {	return bsy;								}
		set {	bsy = value;							}
	}
	public A.PG FrequentSoundsManager 
	{
		get {	return bta;								}
		set {	bta = value;							}
	}
	public A.QG GameplayMusic 
	{
		get {	return btb;								}
		set {	btb = value;							}
	}
	public A.CT BattleType 
	{
		get {	return bte;								}
		set {	bte = value;							}
	}
	public A.UB StoryManager
	{
		get {	return btf;								}
	}
	public TutorialElements TutorialElements
	{
		get {	return btg;								}
	}
	public MarketplaceElements MarketElements
	{
		get {	return bth;								}
	}
	public CommonElements CommonElements
	{
		get {	return bti;								}
	}
	public SharedPanelsElements SharedElements
	{
		get {	return btj;								}
	}
	public MissionsPanelElements MissionElements
	{
		get {	return btk;								}
	}
	public LoginPanelElements LoginPanelElements
	{
		get {	return btl;								}
	}
	public ShopElements ShopElements
	{
		get {	return btm;								}
	}
	public A.YI TargetingManager 
	{
		get {	return btn;								}
	}
	public A.BV NetworkManager
	{
		get {	return bto;								}
	}
	public A.BI Overlay
	{
		get {	return btp;								}
	}
	public A.FF RelatedButtons
	{
		get {	return btq;								}
		set {	btq = value;							}
	}
	public A.DG GameResourcesCurrent
	{
		get {	return btr;								}
	}
	public A.VF BattleInput
	{
		get {	return bts;								}
	}
	public A.SG God
	{
		get {	return btt;								}
	}
	public A.AH ItemManager
	{
		get {	return btu;								}
	}
	public A.GT GameState
	{
		get {	return btv;								}
		set {	btv = value;							}
	}
	public A.KJ CameraSoul
	{
		get {	return btw;								}
	}
	public A.R Helper
	{
		get	{	return btx;								}
	}
	public A.HG BattleTime 
	{
		get {	return bty;								}
	}
	public A.LC AI
	{
		get {	return btz;								}
	}
	public A.EH Lights
	{
		get {	return bug;								}
	}
	public bool SpawnOrderWarriors
	{
		get	{	return buh;								}
	}
	public bool SpawnChaosWarriors
	{
		get	{	return bui;								}
	}
	public bool E()
	{
		//Sprawdzenie czy jesteśmy w którymś z parkourów
		if (buj)
		{
			// Evaluated once and cached through buj. Later calls return the first answer even if
			// another level has loaded since.
			buk = Application.loadedLevelName.StartsWith("BattleStartDominationParkour");
			buj = false;
		}
		return buk;
	}
	public bool HasBattleIntro = false;
	public bool F()
	{
		// True only inside a parkour level while playing side 1.
		return this.E() && (int)this.Game.SharedState.Side == 1;
	}
	public bool Multiplayer
	{
		get	{	return bul;								}
	}
	public bool CanOrderUseFaith
	{
		get	{	return bum;								}
	}
	public bool CanChaosUseRage
	{
		get	{	return bun;								}
	}
	public bool SelectingEnabled
	{
		get	{	return buo;								}
		set {	buo = value;							}
	}
	public bool TargetingEnabled
	{
		get	{	return bup;								}
		set {	bup = value;							}
	}
	public bool CheckIfSold
	{
		get	{	return buq;								}
		set {	buq = value;							}
	}
	public bool SoldBuilding
	{
		get	{	return bur;								}
		set {	bur = value;							}
	}
	public A.JI ProjectilesManager
	{
		get {	return bus;								}
	}
	public float DebugTimeMult
	{
		get {	return but;								}
	}
	public int LeveledWarriorsForTutorial
	{
		get
		{
			return buu;
		}
		set
		{
			buu = value;
		}
	}
	public A.OJ LeveledWarriorSoul
	{
		get
		{
			return buv;
		}
		set
		{
			buv = value;
		}
	}
	public A.GG BattleStatistics
	{
		get	{	return buw;								}
	}
	public A.UH MissionStatus
	{
		get	{	return bux;								}
	}
	public A.OG Fade
	{
		get	{	return buy;								}
		set {	buy = value;							}
	}
	public A.MD BattleGUI
	{
		get	{	return bva;								}
	}
	public Texture2D m_texZombie;
	
	public Texture2D m_texStoneSkin;
	
	public Material m_matAlphaBlend;
	
	public Tutorial Tutorial
	{
		get {	return bvl;								}
	}
	public BattleIntro BattleIntro
	{
		get {	return bvm;								}
	}
	public bool SelectingOnlyOrcsEnabled
	{
		get	{	return bvn;								}
		set {	bvn = value;							}
	}
	public Vector3 SelectingThisWarriorPos
	{
		get {	return bvo;								}
		set {	bvo = value;							}
	}
	public Vector3 SelectingThisBuildingPos
	{
		get {	return bvp;								}
		set {	bvp = value;							}
	}
	
	public void E(EMarketplaceItem a)
	{
		if (!bvk.Contains(a))
		{
			bvk.Add(a);
		}
	}
	
	public AutoSpawn AutoSpawn
	{
		get {	return bvr;								}
		set {	bvr = value;							}
	}
	
	public void E(float a)
	{
		// Shows the countdown as a whole number (3.7 shows 3). It only counts down while the GUI
		// reports get_J. Below 0.1 the display is turned off.
		if ((int)btv == (int)IV.F && bwd > 0.1f && bva.get_J())
		{
			int b = Mathf.FloorToInt(bwd);
			bva.A(b);
			bva.set_F(true);
			bwd = bwd - a;
		}
		else
		{
			bva.set_F(false);
		}
	}
	
	public void E(EMarketplaceItem a, int b)
	{
		if (bwc.ContainsKey(a))
		{
			bwc[a] = b;
		}
		else
		{
			bwc.Add(a, b);
		}
	}
	
	public int coi(EMarketplaceItem a)
	{
		// Items never given a count read as 0.
		int b = !bwc.ContainsKey(a) ? 0 : bwc[a];
		return b;
	}
	
	/// <summary>
	/// Does nothing for items with no count. On reaching zero the count entry is dropped and
	/// matching buttons get A(); otherwise they get D().
	/// </summary>
	public void F(EMarketplaceItem a)
	{
		if (bwc.ContainsKey(a))
		{
			int remaining = bwc[a] - 1;
			bwc[a] = remaining;
			if (remaining == 0)
			{
				bwc.Remove(a);
				((Marketplace)bva.get_A()).get_A().Remove(a);
				foreach (A.PH button in ((Marketplace)bva.get_A()).get_A())
				{
					if (button.get_A() == a)
					{
						button.A();
					}
				}
			}
			else
			{
				foreach (A.PH button in ((Marketplace)bva.get_A()).get_A())
				{
					if (button.get_A() == a)
					{
						button.D();
					}
				}
			}
		}
	}
	
	public bool E(Vector3 a, EEnchantment b)
	{
		bool applied = false;
		ESide side = A.AH.ckf(b);
		float range = btu.B(b);
		foreach (A.W building in this.Game.World.get_A().A(side))
		{
			A.LJ soul = building.get_B();
			if (soul.C(b))
			{
				// The distance test adds each target's own get_B to the spell range, so large
				// targets are hit from further away.
				if ((((A.M)building).get_B() - a).magnitude <= range + ((A.Z)building).get_B())
				{
					applied = true;
					
					if (b == EEnchantment.Repair || b == EEnchantment.PatchUp)
					{
						// Counted once per affected target, not once per cast.
						BattleStatistics.PB += 1;
					}
					if ((int)building.get_B() == 1)
					{
						E(A.UU.B);
					}
					
					// In multiplayer the effect goes out through the network manager and is not
					// applied locally here.
					if (Multiplayer)
					{
						NetworkManager.A(b, ((A.M)building).get_B());
					}
					else
					{
						soul.E(b);
					}
				}
			}
		}
		// True if at least one target was in range.
		return applied;
	}
	
	public void Start()
	{
		bta = new A.PG(base.gameObject, 51);
		btc = gameObject.AddComponent<AudioSource>();
		btc.clip = m_musicMarketplaceScrollLoop;
		btc.loop = true;
		btc.volume = 0.19f;
		btc.Play();
	}
	
	protected void cof()
	{
		GameObject validItemsObject = GameObject.Find("ValidMarketplaceItems");
		// Without the object or component bvk stays empty and bvj stays null. cok dereferences
		// bvj, so it requires this to have succeeded.
		if (validItemsObject == null)
		{
			return;
		}
		bvj = validItemsObject.GetComponent<ValidMarketplaceItems>();
		if (bvj == null)
		{
			return;
		}
		coh();
		if (this.E())
		{
			// Parkour levels offer a fixed item set regardless of side.
			E(EMarketplaceItem.Ore);
			E(EMarketplaceItem.Wood);
			E(EMarketplaceItem.Coal);
			E(EMarketplaceItem.FoodOrder);
			E(EMarketplaceItem.DemonicPower);
		}
		else
		{
			if ((int)this.Game.SharedState.Side == 1)
			{
				EMarketplaceItem[] orderItems = btu.A();
				for (int i = 0; i < orderItems.Length; i += 1)
				{
					EMarketplaceItem item = orderItems[i];
					// Side 1 accepts items whose ckt is 1, the other side accepts ckt 0, and
					// either accepts items with a nonzero B. Selected spells are always included.
					bool available = (int)Marketplace.B(item) != 0 || (int)Marketplace.ckt(item) == 1;
					if (available || this.Game.SharedState.SelectedSpells.Contains(item))
					{
						// Unlike E(EMarketplaceItem), this adds without a duplicate check.
						bvk.Add(item);
					}
				}
			}
			else
			{
				EMarketplaceItem[] chaosItems = btu.B();
				for (int i = 0; i < chaosItems.Length; i += 1)
				{
					EMarketplaceItem item = chaosItems[i];
					bool available = (int)Marketplace.B(item) != 0 || (int)Marketplace.ckt(item) == 0;
					if (available || this.Game.SharedState.SelectedSpells.Contains(item))
					{
						bvk.Add(item);
					}
				}
			}
		}
	}
	
	protected void coh()
	{
	}
	
	protected void G()
	{
		Shader.Find("Diffuse Spine DoubleSided");
		Shader.Find("Diffuse Spine DoubleSided Alpha - Premultiply");
	}
	
	public bool coj(EMarketplaceItem a)
	{
		foreach (EMarketplaceItem item in bvk)
		{
			if (a == item)
			{
				return true;
			}
		}
		return false;
	}
	
	public bool cok(EMarketplaceItem a)
	{
		EMarketplaceItem[] validItems = bvj.m_validItemsArray;
		for (int i = 0; i < validItems.Length; i += 1)
		{
			var item = validItems[i];
			if (a == item)
			{
				return true;
			}
		}
		return false;
	}
	
	public bool G(EMarketplaceItem a)
	{
		ESide b = Marketplace.A(a);
		// Items of the player's own side are checked against the built list bvk; other-side items
		// are checked against the scene's valid-items array.
		bool g = b != this.Game.SharedState.Side ? cok(a) : coj(a);
		return g;
	}
	
	protected void E(ref Texture2D a)
	{
		//Sprawdzenie czy tekstura jest  rozmiarem większa niż rozmiar ekranu
		if (a.width > Stage.ScreenWidth)
		{
			int newTextureWidth = Stage.ScreenWidth;
			int newTextureHeight = Stage.ScreenHeight;
			Texture2D newTextureAfterChange = new Texture2D(newTextureWidth, newTextureHeight, TextureFormat.ARGB32, false);
	
			for (int x = 0; x < newTextureHeight; ++x)
			{
				for (int y = 0; y < newTextureWidth; ++y)
				{
					// SetPixel takes column then row. The sample UVs are normalised by the new
					// size.
					newTextureAfterChange.SetPixel(y, x, a.GetPixelBilinear(((float)y) / ((float)newTextureWidth), ((float)x) / ((float)newTextureHeight)));
				}
			}
	
			// No mipmaps are updated, and the texture stays readable.
			newTextureAfterChange.Apply(false, false);
	
			a = newTextureAfterChange;
		}
	}
	public void H()
	{
		FastTexture.A(m_texAllEnchantments);
		FastTexture.A(m_texAllGUIPics);
		FastTexture.A(m_texAllResources);
		m_texBtnPlay.A();
		m_texBtnScreenshot.A();
		m_texBtnSell.A();
		m_texBtnSellDisabled.A();
		m_texEndInDefeat.A();
		m_texEndInVictory.A();
		m_texFontMain.A();
		m_texFontMainRU.A();
		m_texFontResources.A();
		m_texFontSmall.A();
		m_texFontSmallRU.A();
		m_texLoading.A();
		m_texObjectivePanel.A();
		m_texPureWhite.A();
		m_texSlaveInCage.A();
		if (!this.E())
		{
			// The parkour levels do not touch the screenshot frame.
			m_texScreenshotFrame.A();
		}
		m_texBigResourceFood.A();
		m_texBigResourceSpell.A();
		m_texBattleTowersLogo.A();
	}
	public override void B(A.AC a)
	{
		// The GUI handles the call before the base stage.
		bva.B(a);
		base.B(a);
	}
	
	protected void I()
	{
		int a = cop(this.Game.SharedState.Side);
		bva.get_A().ckn(a);
	}
	
	protected void E(ESide a)
	{
		bvs = this.Game.World.get_A().A();
		bvs.H();
		bvs.set_B((int)a != 1 ? A.TS.SS.CQ.AQ.B : A.TS.SS.CQ.AQ.C);
		bvs.set_B(new Vector2((float)(Stage.ScreenWidth / 2), (float)(Stage.ScreenHeight / 2)));
		bvs.set_C(1.50001f);
		bvs.set_F(0.001f);
		bvt = A.TS.XJ.A(this.Game.World, this.Game.SharedState.Texts, bsy, m_texFontSmall, this.Game.SharedState.Side, 0.3f, 1);
		m_logoSprite = A.TS.XJ.A(this.Game.World, m_texBattleTowersLogo, this.Game.SharedState.Side, 60f, 2);
		bvu = this.Game.World.get_A().A();
		bvu.set_B(m_texLoading);
		bvu.H();
		((A.L)bvu).set_B(new Vector2((float)(Stage.ScreenWidth / 2), (float)(Stage.ScreenHeight / 2)));
		bvu.set_C(1.50001f);
		bvu.set_F(0.001f);
	}
	protected void E(A.AC a)
	{
		GameObject settingsObject = GameObject.Find("InitialSettings");
		if (settingsObject != null)
		{
			InitialSettings[] settings = settingsObject.GetComponents<InitialSettings>();
			A.ET gameType = this.Game.SharedState.GameType;
			// Game types 5 and 7 read exactly one settings component, and type 6 reads exactly
			// two. Any other count or type leaves the defaults in place.
			switch ((int)gameType - 5)
			{
				case 0:
				case 2:
					if (settings.Length == 1)
					{
						if ((int)settings[0].StartingTime != 0)
						{
							bty.set_A(settings[0].StartingTime);
						}
						if (settings[0].m_fTimeToSurvive != 0)
						{
							// Survival time from settings, scaled by the two time constants.
							bwd = settings[0].m_fTimeToSurvive * A.TS.SS.VP.WO.bpt * A.TS.SS.VP.WO.bpu;
						}
						bte = settings[0].m_eBattleType;
						// 1 on map KL.A and 0 on map KL.B, so each Lerp below gives its second
						// constant on the first map and its first constant on the last. For
						// example, with A = 0 and B = 10, map 4 gives 0.6.
						float mapProgress = (float)(A.TS.SS.VL.KL.B - this.Game.SharedState.MapNumber) / (float)(A.TS.SS.VL.KL.B - A.TS.SS.VL.KL.A);
						if ((int)this.Game.SharedState.Side == 1)
						{
							switch (this.Game.SharedState.LastDifficulty)
							{
								case EDifficulty.Easy:
									this.Game.SharedState.Difficulty = Mathf.Lerp(A.TS.SS.VP.GM.A, A.TS.SS.VP.GM.D, mapProgress);
									break;
								case EDifficulty.Hard:
									this.Game.SharedState.Difficulty = Mathf.Lerp(A.TS.SS.VP.GM.B, A.TS.SS.VP.GM.E, mapProgress);
									break;
								case EDifficulty.Unfair:
								case EDifficulty.Impossible:
									this.Game.SharedState.Difficulty = Mathf.Lerp(A.TS.SS.VP.GM.C, A.TS.SS.VP.GM.F, mapProgress);
									break;
							}
						}
						else
						{
							switch (this.Game.SharedState.LastDifficulty)
							{
								case EDifficulty.Easy:
									this.Game.SharedState.Difficulty = Mathf.Lerp(A.TS.SS.VP.GM.G, A.TS.SS.VP.GM.J, mapProgress);
									break;
								case EDifficulty.Hard:
									this.Game.SharedState.Difficulty = Mathf.Lerp(A.TS.SS.VP.GM.H, A.TS.SS.VP.GM.K, mapProgress);
									break;
								case EDifficulty.Unfair:
								case EDifficulty.Impossible:
									this.Game.SharedState.Difficulty = Mathf.Lerp(A.TS.SS.VP.GM.I, A.TS.SS.VP.GM.L, mapProgress);
									break;
							}
						}
						// Maps 1, 5, 9 and so on get an extra difficulty bump. Clamp01 keeps the
						// sum in [0, 1].
						bool bonusMap = this.Game.SharedState.MapNumber % 4 == 1;
						if (bonusMap)
						{
							this.Game.SharedState.Difficulty = Mathf.Clamp01(this.Game.SharedState.Difficulty + A.TS.SS.VP.GM.M);
						}
						if ((int)this.Game.SharedState.LastDifficulty == 1)
						{
							this.Game.SharedState.Difficulty = Mathf.Clamp01(this.Game.SharedState.Difficulty + A.TS.SS.VP.GM.N);
						}
						btr.B(EBattleResource.OrderFood, settings[0].m_nOrderFood);
						btr.B(EBattleResource.Faith, settings[0].m_nFaith);
						btr.B(EBattleResource.ChaosFood, settings[0].m_nChaosFood);
						btr.B(EBattleResource.Rage, settings[0].m_nBlood);
						A.W orderCastle = a.get_A().chj(ELevelObj.Castle);
						if (orderCastle != null)
						{
							E(orderCastle, EWarrior.Mercenary, settings[0].m_nMercenaries);
							E(orderCastle, EWarrior.Knight, settings[0].m_nKnights);
							E(orderCastle, EWarrior.Paladin, settings[0].m_nPaladins);
						}
						A.W chaosCastle = a.get_A().chj(ELevelObj.MainCamp);
						if (chaosCastle != null)
						{
							E(chaosCastle, EWarrior.Goblin, settings[0].m_nGoblins);
							E(chaosCastle, EWarrior.Orc, settings[0].m_nOrcs);
							E(chaosCastle, EWarrior.Mutant, settings[0].m_nMutants);
						}
						if ((int)this.Game.SharedState.Side == 1)
						{
							if ((int)this.Game.SharedState.BattleStartType == 0)
							{
								// Start-type resources are applied through D after the settings
								// values were set through B.
								btr.D(EBattleResource.OrderFood, A.TS.SS.VP.KM.HM.B);
								btr.D(EBattleResource.Faith, A.TS.SS.VP.KM.HM.C);
							}
							else if ((int)this.Game.SharedState.BattleStartType == 1)
							{
								btr.D(EBattleResource.OrderFood, A.TS.SS.VP.KM.IM.B);
								btr.D(EBattleResource.Faith, A.TS.SS.VP.KM.IM.C);
								if (orderCastle != null)
								{
									E(orderCastle, EWarrior.Mercenary, A.TS.SS.VP.KM.IM.D);
								}
							}
							if ((int)this.Game.SharedState.LastDifficulty == 1)
							{
								E(chaosCastle, EWarrior.Goblin, A.TS.SS.VP.KM.JM.A);
								int enemyFood = A.TS.SS.VP.KM.JM.G + (A.TS.SS.VP.KM.JM.H * this.Game.SharedState.MapNumber);
								int enemyBlood = A.TS.SS.VP.KM.JM.I + (A.TS.SS.VP.KM.JM.J * this.Game.SharedState.MapNumber);
								btr.D(EBattleResource.ChaosFood, enemyFood);
								btr.D(EBattleResource.Rage, enemyBlood);
							}
						}
						else
						{
							if ((int)this.Game.SharedState.BattleStartType == 0)
							{
								btr.D(EBattleResource.ChaosFood, A.TS.SS.VP.KM.HM.D);
								btr.D(EBattleResource.Rage, A.TS.SS.VP.KM.HM.E);
							}
							else if ((int)this.Game.SharedState.BattleStartType == 1)
							{
								btr.D(EBattleResource.ChaosFood, A.TS.SS.VP.KM.IM.E);
								btr.D(EBattleResource.Rage, A.TS.SS.VP.KM.IM.F);
								if (chaosCastle != null)
								{
									E(chaosCastle, EWarrior.Goblin, A.TS.SS.VP.KM.IM.G);
								}
							}
							if ((int)this.Game.SharedState.LastDifficulty == 1)
							{
								E(orderCastle, EWarrior.Mercenary, A.TS.SS.VP.KM.JM.B);
								int enemyFood = A.TS.SS.VP.KM.JM.C + (A.TS.SS.VP.KM.JM.D * this.Game.SharedState.MapNumber);
								int enemyFaith = A.TS.SS.VP.KM.JM.E + (A.TS.SS.VP.KM.JM.F * this.Game.SharedState.MapNumber);
								btr.D(EBattleResource.OrderFood, enemyFood);
								btr.D(EBattleResource.Faith, enemyFaith);
							}
						}
					}
					break;
				case 1:
					if (settings.Length == 2)
					{
						float t = 0f;
						float firstDifficulty = settings[0].m_difficulty;
						float secondDifficulty = settings[1].m_difficulty;
						float minDifficulty = Mathf.Min(firstDifficulty, secondDifficulty);
						float maxDifficulty = Mathf.Max(firstDifficulty, secondDifficulty);
						float difficulty = this.Game.SharedState.Difficulty;
						// t places the current difficulty between the two settings, whichever of
						// them is lower, and is clamped at both ends. For example, difficulties
						// 0.2 and 0.8 with current 0.5 give t = 0.5, so 4 and 10 mercenaries round
						// to 7. With the settings in reverse order (0.8, 0.2) the same difficulty
						// still gives t = 0.5.
						if (difficulty <= minDifficulty)
						{
							t = !(firstDifficulty < secondDifficulty) ? 1f : 0f;
						}
						else if (difficulty >= maxDifficulty)
						{
							t = !(firstDifficulty < secondDifficulty) ? 0f : 1f;
						}
						else if (firstDifficulty != secondDifficulty)
						{
							t = (difficulty - firstDifficulty) / (secondDifficulty - firstDifficulty);
						}
						int orderFood = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nOrderFood, settings[1].m_nOrderFood, t));
						btr.B(EBattleResource.OrderFood, orderFood);
						int faith = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nFaith, settings[1].m_nFaith, t));
						btr.B(EBattleResource.Faith, faith);
						int chaosFood = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nChaosFood, settings[1].m_nChaosFood, t));
						btr.B(EBattleResource.ChaosFood, chaosFood);
						int blood = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nBlood, settings[1].m_nBlood, t));
						btr.B(EBattleResource.Rage, blood);
						A.W orderCastle = a.get_A().chj(ELevelObj.Castle);
						if (orderCastle != null)
						{
							int mercenaries = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nMercenaries, settings[1].m_nMercenaries, t));
							E(orderCastle, EWarrior.Mercenary, mercenaries);
							int knights = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nKnights, settings[1].m_nKnights, t));
							E(orderCastle, EWarrior.Knight, knights);
							int paladins = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nPaladins, settings[1].m_nPaladins, t));
							E(orderCastle, EWarrior.Paladin, paladins);
						}
						A.W chaosCastle = a.get_A().chj(ELevelObj.MainCamp);
						if (chaosCastle != null)
						{
							int goblins = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nGoblins, settings[1].m_nGoblins, t));
							E(chaosCastle, EWarrior.Goblin, goblins);
							int orcs = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nOrcs, settings[1].m_nOrcs, t));
							E(chaosCastle, EWarrior.Orc, orcs);
							int mutants = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nMutants, settings[1].m_nMutants, t));
							E(chaosCastle, EWarrior.Mutant, mutants);
						}
					}
					break;
			}
		}
	}
	
	public void E(ESide a, bool b)
	{
		if ((int)a == 1)
		{
			E(ref buh, b, ESide.Order);
		}
		else
		{
			E(ref bui, b, ESide.Chaos);
		}
	}
	protected void J()
	{
		foreach (A.W first in this.Game.World.get_A().get_A())
		{
			foreach (A.W second in this.Game.World.get_A().get_A())
			{
				if (first != second && (int)first.get_B() != 0 && (int)second.get_B() != 0)
				{
					float firstRadius = A.AH.B(first.get_B(), ((A.Z)first).get_B(), ((A.Z)first).get_B());
					float secondRadius = A.AH.B(second.get_B(), ((A.Z)second).get_B(), ((A.Z)second).get_B());
					float radiusSum = firstRadius + secondRadius;
					float distance = (((A.M)first).get_B() - ((A.M)second).get_B()).magnitude;
					if (distance <= radiusSum)
					{
					}
				}
			}
		}
	}
	
	public void K()
	{
		if ((int)btv == 4 && !this.E())
		{
			O();
			bva.get_A().set_A(0.0f);
			((Marketplace)bva.get_A()).get_A().set_A(0.0f);
			bva.get_C().set_A(0f);
			bva.get_A().set_B(true);
			((A.AF)bva.get_A()).get_C().set_A(0.0f);
		}
	}
	
	public void E(EDayTime a, float b)
	{
		bty.set_A(a);
		bty.get_A().set_A(b);
		btb.B(a, b);
	}
	
	public void L()
	{
		if ((int)btv == 9)
		{
			O();
			if (!F())
			{
				((Marketplace)bva.get_A()).get_A().set_A(0.0f);
			}
			bva.get_A().B();
		}
	}
	
	protected void E(ref bool a, bool b, ESide g)
	{
		// Only a change of state does work: false→true starts the castle and restarts idle
		// warriors, and true→false zeroes this side's timer and clears targeting on enemy
		// buildings. The flag is written last, so both branches still see the old value.
		if (b && !a)
		{
			ELevelObj castleType = (ELevelObj)((int)g != 1 ? 2 : 1);
			if (this.Game.World.get_A().A(castleType).Count > 0)
			{
				A.W castle = this.Game.World.get_A().A(castleType).First.Value;
				castle.get_B().P();
			}
			foreach (A.YB warrior in this.Game.World.get_A().A(g))
			{
				if (((A.Z)warrior).get_C() > 0 && !warrior.get_B().get_C())
				{
					A.OJ soul = warrior.get_B();
					soul.set_C((A.W)null);
					soul.T();
				}
			}
		}
		else if (!b)
		{
			if (a)
			{
				if ((int)g == 1)
				{
					bua.set_A(0f);
				}
				else
				{
					bub.set_A(0f);
				}
				ESide enemySide = A.AH.A(g);
				foreach (A.W building in this.Game.World.get_A().A(enemySide))
				{
					if (((A.Z)building).get_B())
					{
						btn.A((A.Z)building, false);
						btn.A((A.Z)building, enemySide, false);
					}
				}
			}
		}
		a = b;
	}
	
	public bool col()
	{
		// A bonus offer is possible only on early maps, outside parkour, with few diamonds, and
		// only when the random roll is at least bny.
		bool orderEarlyMap = (int)this.Game.SharedState.Side == 1 && this.Game.SharedState.MapNumber < A.TS.SS.BK.A;
		bool chaosEarlyMap = (int)this.Game.SharedState.Side == 0 && this.Game.SharedState.MapNumber < A.TS.SS.BK.B;
		float roll = UnityEngine.Random.value;
		bool lowOnDiamonds = this.Game.SharedState.PlayerDiamonds.cpm() < A.TS.SS.BK.C;
		if (orderEarlyMap || chaosEarlyMap)
		{
			if (!this.E())
			{
				if (lowOnDiamonds && roll >= A.TS.SS.BK.bny)
				{
					bva.set_A(cog());
					// 12 is cog's "nothing to offer" result.
					if ((int)bva.get_A() == 12)
					{
						return false;
					}
					return true;
				}
			}
		}
		return false;
	}
	
	protected EMarketplaceItem cog()
	{
		List<EMarketplaceItem> candidates = new List<EMarketplaceItem>();
		foreach (EMarketplaceItem item in bvk)
		{
			if (H(item))
			{
				candidates.Add(item);
			}
		}
		if (candidates.Count != 0)
		{
			// Uniform pick. The upper bound of Random.Range is exclusive for ints.
			int index = UnityEngine.Random.Range(0, candidates.Count);
			return candidates[index];
		}
		// Sentinel returned when no candidate qualifies. col checks for it.
		return (EMarketplaceItem)12;
	}
	
	protected bool H(EMarketplaceItem a)
	{
		A.OT itemType = Marketplace.ckq(a);
		// Only item types 6 and 3 whose count is below 10 qualify.
		if ((int)itemType == 6 || (int)itemType == 3)
		{
			A.DJ item = this.Game.SharedState.ItemManager.A(a) as A.DJ;
			if (item.C() < 10)
			{
				return true;
			}
		}
		return false;
	}
	
	protected void F(ESide a)
	{
		E(a);
		// NextSide 2 is stored before loading the marketplace scene.
		this.Game.SharedState.NextSide = (ESide)2;
		this.Game.SharedState.NextStageName = "MarketplaceScene1";
		this.Game.F();
		this.Game.A("MarketplaceScene1");
	}
	
	private void E(object a, EventArgs b)
	{
		// Only states 11, 12 and 13 lead anywhere. Any other state ignores the event.
		switch ((int)btv - 11)
		{
			case 2:
				if ((int)this.Game.SharedState.Side == 1)
				{
					this.Game.SharedState.NextStageName = "DominationHowDidItGoScene" + this.Game.SharedState.LastGame;
					this.Game.F();
					this.Game.A("DominationHowDidItGoScene");
				}
				else if (this.E())
				{
					F(ESide.Order);
				}
				else
				{
					this.Game.SharedState.NextStageName = "DominationMapScene" + this.Game.SharedState.LastGame;
					this.Game.F();
					this.Game.A("DominationMapScene");
				}
				break;
			case 1:
				this.Game.F();
				// Reloads the current level.
				Application.LoadLevel(Application.loadedLevelName);
				break;
			case 0:
				if ((int)this.Game.SharedState.Side == 1)
				{
					this.Game.SharedState.NextStageName = "DominationNewMissionsScene";
					this.Game.F();
					this.Game.A("DominationNewMissionsScene");
				}
				else
				{
					this.Game.SharedState.NextStageName = "MarketplaceScene1";
					this.Game.F();
					this.Game.A("MarketplaceScene1");
				}
				break;
		}
	}
	
	public bool E(A.W a, ELevelObj b)
	{
		if (a == null)
		{
			return false;
		}
		ESide side = A.AH.cjz(b);
		if (((A.Z)a).get_B() != side)
		{
			return false;
		}
		// A non-empty slot of another type cannot take this object.
		if ((int)a.get_B() != 0 && a.get_B() != b)
		{
			return false;
		}
		if (a.get_B() == b)
		{
			// Upgrading the same type needs a soul in state 1 or 2 whose level is still below
			// WM.A.
			if (a.get_B() == null || ((int)a.get_B().get_C() != 1 && (int)a.get_B().get_C() != 2 || ((A.MJ)a.get_B()).get_E() >= A.TS.SS.VP.RN.WM.A))
			{
				return false;
			}
		}
		return true;
	}
	
	public void E(EBattleResource a, float b)
	{
		bvq += b;
	}
	public GameObject E(ELevelObj a)
	{
		ESide side = A.AH.cjz(a);
		GameObject[] prefabs = (int)side != 1 ? m_prfbChaosLevelObjs : m_prfbOrderLevelObjs;
		for (int i = 0; i < prefabs.Length; i += 1)
		{
			GameObject prefab = prefabs[i];
			LevelObjData levelObjData = prefab.GetComponent<LevelObjData>();
			if (levelObjData.m_levelObj == a)
			{
				return prefab;
			}
		}
		return null;
	}
	
	public bool E(GameObject a, A.W b)
	{
		LevelObjData levelObjData = a.GetComponent<LevelObjData>();
		if (levelObjData == null)
		{
			return false;
		}
		ELevelObj levelObj = levelObjData.m_levelObj;
		if (!E(b, levelObj))
		{
			return false;
		}
		// Type 0 is an empty slot, so the object is built there. Statistics count only for the
		// player's own side.
		if ((int)b.get_B() == 0)
		{
			if (((A.Z)b).get_B() == this.Game.SharedState.Side)
			{
				BattleStatistics.K += 1;
				this.Game.SharedState.LastBattleMarketItemUses[(int)Marketplace.A(levelObj)] += 1;
			}
			A.W building = btt.A(b, a);
			building.get_B().F();
			F(building);
			return true;
		}
		else if (b.get_B() == levelObj)
		{
			// Caps this value at 2 − XM.D / get_D(). For example, XM.D 4 with get_D 8 gives a cap
			// of 1.5, and an existing lower value is kept.
			b.get_B().get_F().set_A(Mathf.Min(b.get_B().get_F().get_A(), 2f - A.TS.SS.VP.RN.XM.D / b.get_B().get_D()));
			b.get_B().set_C((A.XT)1);
			A.LJ soul = b.get_B();
			soul.set_E(((A.MJ)soul).get_E() + 1);
			// Reaching level WM.A counts by upgraded type; every other upgrade counts in J.
			if (((A.MJ)b.get_B()).get_E() == A.TS.SS.VP.RN.WM.A)
			{
				ELevelObj upgradedType = b.get_B().get_C().get_B();
				switch ((int)upgradedType - 3)
				{
					case 0:
						BattleStatistics.E += 1;
						break;
					case 1:
						BattleStatistics.F += 1;
						break;
					case 2:
					case 3:
					case 7:
					case 8:
						BattleStatistics.G += 1;
						break;
					case 5:
						BattleStatistics.H += 1;
						break;
					case 6:
						BattleStatistics.I += 1;
						break;
				}
			}
			else
			{
				BattleStatistics.J += 1;
			}
			if ((int)levelObj == 11 || (int)levelObj == 12)
			{
				this.Game.World.get_A().A(levelObj);
			}
			((A.Z)b).set_C(((A.Z)b).get_C() + ((int)b.get_B().get_C() != 2 ? ((A.Z)b).get_C() * A.TS.SS.VP.RN.WM.bpf : ((A.Z)b).get_D() * (A.TS.SS.VP.RN.WM.bpf - 1f)));
			btt.A(b);
			I();
			if (((A.Z)b).get_B() == this.Game.SharedState.Side)
			{
				b.get_B().D();
			}
			return true;
		}
		return false;
	}
	
	public void E(Vector3 a, GameObject b)
	{
		LevelObjData levelObjData = b.GetComponent<LevelObjData>();
		if (levelObjData == null)
		{
			return;
		}
		// Places without the validity checks or statistics that E(GameObject, A.W) applies.
		A.W building = btt.A(a, b);
		building.get_B().F();
	}
	
	public void M()
	{
		BattleStatistics.O += 1;
		bvz = 0f;
		E(A.UU.C, 1);
		BattleStatistics.RB += 2;
		bool spawning = coq(this.Game.SharedState.Side);
		bwa = spawning;
		if (this.Multiplayer)
		{
			// The message carries the current state ("w" while spawning, "b" otherwise), while
			// single player applies the toggled value directly.
			NetworkManager.A(this.Game.SharedState.Side + (!spawning ? "b" : "w"));
		}
		else
		{
			E(this.Game.SharedState.Side, !spawning);
		}
	}
	
	public int cop(ESide a)
	{
		int level = 0;
		// Side 1 reads castle type 1 and any other side type 2. Without a castle the level is 0.
		ELevelObj castleType = (ELevelObj)((int)a != 1 ? 2 : 1);
		if (this.Game.World.get_A().A(castleType).Count > 0)
		{
			A.W castle = this.Game.World.get_A().A(castleType).First.Value;
			level = ((A.MJ)castle.get_B()).get_E();
		}
		return level;
	}
	
	public int E(ELevelObj a, ESide b)
	{
		int count = 0;
		// Types 5 and 6 are capped by WM.A and other types by the castle level. Only living
		// entries below the cap count.
		int maxLevel = (int)a != 5 && (int)a != 6 ? cop(b) : A.TS.SS.VP.RN.WM.A;
		foreach (A.W building in this.Game.World.get_A().A(a))
		{
			if (((A.Z)building).get_B() == b && ((A.Z)building).get_C() > 0 && ((A.MJ)building.get_B()).get_E() < maxLevel)
			{
				count += 1;
			}
		}
		return count;
	}
	
	public int F(ELevelObj a, ESide b)
	{
		int count = 0;
		foreach (A.W building in this.Game.World.get_A().A(a))
		{
			if (((A.Z)building).get_B() == b)
			{
				count += 1;
			}
		}
		return count;
	}
	
	public int E(EEnchantment a)
	{
		int count = 0;
		ESide side = A.AH.ckf(a);
		foreach (A.W building in this.Game.World.get_A().A(side))
		{
			if (building.get_B().get_C() == a)
			{
				count += 1;
			}
		}
		return count;
	}
	
	public int E(ELevelObj a, ref float b)
	{
		ESide side = A.AH.cjz(a);
		return E(a, side, ref b);
	}
	
	public int E(ELevelObj a, ESide b, ref float g)
	{
		int matching = 0;
		int built = 0;
		int emptyPlaces = 0;
		foreach (A.W building in this.Game.World.get_A().A(b))
		{
			ELevelObj type = building.get_B();
			if ((int)type == 0)
			{
				emptyPlaces += 1;
			}
			else
			{
				built += 1;
			}
			if (type == a && ((A.Z)building).get_C() > 0)
			{
				matching += 1;
			}
		}
		// Share of this side's places that hold something. For example, 3 built and 1 empty give
		// 0.75. When the side has no entries at all the result is 0/0, which is NaN.
		g = (float)built / (built + emptyPlaces);
		return matching;
	}
	
	public bool E(EWarrior a)
	{
		ESide side = A.AH.ckc(a);
		ELevelObj castleType = (ELevelObj)((int)side != 1 ? 2 : 1);
		A.W castle = this.Game.World.get_A().chj(castleType);
		if (((A.Z)castle).get_C() > 0 && (int)castle.get_B().get_C() == 0)
		{
			return E(castle, a);
		}
		return false;
	}
	
	public bool E(A.W a, EWarrior b, int g)
	{
		// Spawns one at a time and stops at the first failure. A count of zero or less spawns
		// nothing and returns true. The single-spawn overload shown always returns true.
		while (g > 0)
		{
			bool spawned = E(a, b);
			if (!spawned)
			{
				return false;
			}
			g -= 1;
		}
		return true;
	}
	
	public bool E(A.W a, EWarrior b)
	{
		ESide side = A.AH.ckc(b);
		bool spawning = coq(side);
		btt.A(a, b, spawning);
		btt.cjq(b);
		return true;
	}
	
	private Vector2 E(Vector2 a)
	{
		// Rotates a quarter turn counter-clockwise: (1, 0) becomes (0, 1).
		return new Vector2(-a.y, a.x);
	}
	
	public void N()
	{
		btv = (A.GT)10;
		btx.A();
		btp.set_B(true);
	}
	
	public A.Z E(Vector3 a, ESide b, A.W g, bool r)
	{
		int candidates = 0;
		A.Z target = null;
		ESide enemySide = A.AH.A(b);
		LinkedList<A.Z> targets = (int)enemySide != 1 ? btn.beu : btn.bet;
		if (r)
		{
			// Targets are only drawn from the list when r is set. If nothing is picked, the world
			// search below decides.
			foreach (A.Z entity in targets)
			{
				if (entity.get_C() > 0 && entity.get_B() != b)
				{
					A.W building = entity as A.W;
					if (building != null)
					{
						if (building != g && building.get_B())
						{
							A.LJ buildingSoul = building.get_B();
							if (buildingSoul != null && (int)buildingSoul.get_C() != 1)
							{
								candidates += 1;
								bool pick = A.TS.VJ.B(0, candidates) == 1;
								if (pick)
								{
									target = building;
								}
							}
						}
					}
					else
					{
						A.YB warrior = entity as A.YB;
						if (warrior != null)
						{
							A.OJ warriorSoul = warrior.get_B();
							if (warriorSoul != null)
							{
								candidates += 1;
								bool pick = A.TS.VJ.B(1, candidates) == 1;
								if (pick)
								{
									target = warrior;
								}
							}
						}
					}
				}
			}
		}
		if (target == null)
		{
			target = this.Game.World.get_A().A(a, enemySide, g, r);
		}
		return target;
	}
	
	public void E(A.YB a)
	{
		J(a);
	}
	
	public void E(A.W a)
	{
		ELevelObj type = a.get_B();
		ESide side = ((A.Z)a).get_B();
		// In state 5 destruction is ignored entirely.
		if ((int)btv == 5)
		{
			return;
		}
		L(a);
		// Type 10 is cleaned up by L but counts in no statistics and can end no battle.
		if ((int)a.get_B() == 10 || (int)((A.Z)a).get_B() == 10)
		{
			return;
		}
		if (side == this.Game.SharedState.Side)
		{
			this.Game.SharedState.BuildingsLost += 1;
			BattleStatistics.D += 1;
		}
		else
		{
			if (MissionStatus.clg())
			{
				BattleStatistics.C += 1;
			}
			BattleStatistics.B += 1;
		}
		if (this.E())
		{
			bvl.A(type);
		}
		// Losing a castle ends the battle. LastGame records which castle fell (values 0–3) and
		// whether the player won.
		if ((int)side == 2 && (int)type == 1)
		{
			btw.D((A.M)a, A.TS.SS.VP.XO.B);
			if ((int)this.Game.SharedState.Side == 1)
			{
				E(m_texEndInVictory, m_sndFanfareVictory);
				this.Game.SharedState.LastGame = (ELastGame)0;
			}
			else
			{
				E(m_texEndInDefeat, m_sndFanfareDefeat);
				this.Game.SharedState.LastGame = (ELastGame)1;
			}
			btx.A();
		}
		else if ((int)side == 1 && (int)type == 2)
		{
			btw.D((A.M)a, A.TS.SS.VP.XO.B);
			if ((int)this.Game.SharedState.Side == 1)
			{
				E(m_texEndInVictory, m_sndFanfareVictory);
				this.Game.SharedState.LastGame = (ELastGame)2;
			}
			else
			{
				E(m_texEndInDefeat, m_sndFanfareDefeat);
				this.Game.SharedState.LastGame = (ELastGame)3;
			}
			btx.A();
		}
		I();
	}
	
	public void F(A.W a)
	{
		I();
	}
	
	public void O()
	{
		// State 2 pauses to 10. State 3 also pauses to 10 and sets bwb.
		if ((int)btv == 2)
		{
			N();
			btb.E();
			foreach (A.YB warrior in this.Game.World.get_A().get_A())
			{
				btt.B(warrior);
			}
		}
		else if ((int)btv == 3)
		{
			bwb = true;
			N();
		}
	}
	
	public void P()
	{
		if ((int)btv == 10)
		{
			btv = (A.GT)2;
			btb.C();
			foreach (A.YB warrior in this.Game.World.get_A().get_A())
			{
				God.A(warrior);
			}
			btp.set_B(false);
			if (bwb)
			{
				bwb = false;
				Q();
			}
		}
	}
	
	public void Q()
	{
		if ((int)btv == 10)
		{
			btv = (A.GT)3;
			btx.A();
			btb.E();
			if (this.Game.MusicPlayer.clip != m_musicPause || !this.Game.MusicPlayer.isPlaying)
			{
				this.Game.MusicPlayer.clip = m_musicPause;
				this.Game.MusicPlayer.Play();
			}
			foreach (A.YB warrior in this.Game.World.get_A().get_A())
			{
				btt.B(warrior);
			}
		}
	}
	
	public void R()
	{
		if ((int)btv == 2)
		{
			btv = (A.GT)5;
			btb.C();
			foreach (A.YB warrior in this.Game.World.get_A().get_A())
			{
				God.A(warrior);
			}
		}
	}
	
	public void S()
	{
		if ((int)btv == 2)
		{
			btv = (A.GT)11;
			buy.A(this.Game.SharedState.Side, (A.OG.NG)1);
		}
	}
	
	public void T()
	{
		if ((int)btv == 11)
		{
			btv = (A.GT)9;
			this.Game.SharedState.LastGame = (ELastGame)4;
			BB();
			buy.A(this.Game.SharedState.Side, (A.OG.NG)0);
		}
	}
	
	protected void G(A.W a)
	{
		// Side 3 counts as attacked by the player; otherwise the attackers are the opponents of
		// the entity's side.
		ESide attackerSide = (int)((A.Z)a).get_B() != 3 ? A.AH.A(((A.Z)a).get_B()) : this.Game.SharedState.Side;
		ESide defenderSide = A.AH.A(attackerSide);
		int targetCount = btn.A(defenderSide);
		foreach (A.YB warrior in this.Game.World.get_A().A(attackerSide))
		{
			// For a soul in state 7 only warriors of type 2 react.
			if ((int)a.get_B().get_C() == 7 && (int)warrior.get_B() != 2)
			{
				continue;
			}
			if (((A.Z)warrior).get_C() > 0)
			{
				A.OJ soul = warrior.get_B();
				if (soul != null)
				{
					if (soul.get_C().A(ESpell.T) > 0f)
					{
						continue;
					}
					A.MC currentTask = soul.get_C() as A.MC;
					if ((int)soul.get_C() == 3 && currentTask != null)
					{
						bool retarget = A.TS.VJ.B(0, targetCount) == 0;
						if (retarget)
						{
							if (soul.get_C() == a)
							{
								soul.set_C((A.W)null);
							}
							soul.G(a);
							soul.S();
						}
					}
				}
			}
		}
	}
	
	protected void F(A.YB a)
	{
		ESide attackerSide = (int)((A.Z)a).get_B() != 2 ? A.AH.A(((A.Z)a).get_B()) : this.Game.SharedState.Side;
		ESide defenderSide = A.AH.A(attackerSide);
		int targetCount = btn.A(defenderSide);
		foreach (A.YB warrior in this.Game.World.get_A().A(attackerSide))
		{
			if (((A.Z)warrior).get_C() > 0)
			{
				A.OJ soul = warrior.get_B();
				if (soul != null)
				{
					if (soul.get_C().A(ESpell.S) > 0f)
					{
						continue;
					}
					A.MC currentTask = soul.get_C() as A.MC;
					if ((int)soul.get_C() == 4 && currentTask != null)
					{
						bool retarget = A.TS.VJ.B(0, targetCount) == 0;
						if (retarget)
						{
							soul.G(a);
							soul.S();
						}
					}
				}
			}
		}
	}
	
	protected void E(A.Z a)
	{
		if (a is A.W)
		{
			H(a as A.W);
		}
		else
		{
			G(a as A.YB);
		}
	}
	
	protected void H(A.W a)
	{
		ESide attackerSide = (int)((A.Z)a).get_B() != 3 ? A.AH.A(((A.Z)a).get_B()) : this.Game.SharedState.Side;
		A.LJ buildingSoul = a.get_B();
		if (buildingSoul == null)
		{
			return;
		}
		foreach (A.YB warrior in this.Game.World.get_A().A(attackerSide))
		{
			if (((A.Z)warrior).get_C() > 0)
			{
				A.OJ soul = warrior.get_B();
				if (soul != null)
				{
					if (soul.get_C().A(ESpell.T) > 0f)
					{
						continue;
					}
					A.MC currentTask = soul.get_C() as A.MC;
					if (currentTask != null)
					{
						A.LJ taskTarget = currentTask.get_A() as A.LJ;
						if (taskTarget == buildingSoul)
						{
							soul.set_C(a);
							if ((int)soul.get_C() == 3)
							{
								bool canTargetAll = soul.get_C().A(ESpell.T) == 0f;
								A.Z newTarget = E(((A.M)warrior).get_B(), ((A.Z)warrior).get_B(), soul.get_C(), canTargetAll);
								bool sameTarget = newTarget == a;
								if (sameTarget)
								{
									soul.D(newTarget);
									soul.S();
									soul.N();
								}
							}
						}
					}
				}
			}
		}
	}
	
	protected void G(A.YB a)
	{
		ESide attackerSide = (int)((A.Z)a).get_B() != 2 ? A.AH.A(((A.Z)a).get_B()) : this.Game.SharedState.Side;
		A.OJ targetSoul = a.get_B();
		if (targetSoul == null)
		{
			return;
		}
		foreach (A.YB warrior in this.Game.World.get_A().A(attackerSide))
		{
			if (((A.Z)warrior).get_C() > 0)
			{
				A.OJ soul = warrior.get_B();
				if (soul != null)
				{
					if (soul.get_C().A(ESpell.S) > 0f)
					{
						continue;
					}
					if (soul.get_C() == a)
					{
						soul.set_C((A.YB)null);
					}
					A.MC currentTask = soul.get_C() as A.MC;
					if (currentTask != null)
					{
						A.OJ taskTarget = currentTask.get_A() as A.OJ;
						if (taskTarget == targetSoul && (int)soul.get_C() == 4)
						{
							bool canTargetAll = soul.get_C().A(ESpell.S) == 0f;
							A.Z newTarget = E(((A.M)warrior).get_B(), ((A.Z)warrior).get_B(), soul.get_C(), canTargetAll);
							soul.D(newTarget);
							soul.S();
							soul.N();
						}
					}
				}
			}
		}
	}
	
	public void F(A.Z a)
	{
		if (a is A.W)
		{
			I(a as A.W);
		}
		else
		{
			H(a as A.YB);
		}
	}
	
	public void I(A.W a)
	{
		if (a != null)
		{
			A.LJ soul = a.get_B();
			if (soul != null)
			{
				G(a);
			}
		}
	}
	
	public void H(A.YB a)
	{
		if (a != null)
		{
			A.OJ soul = a.get_B();
			if (soul != null)
			{
				F(a);
			}
		}
	}
	
	public void G(A.Z a)
	{
		if (a is A.W)
		{
			J(a as A.W);
		}
		else
		{
			I(a as A.YB);
		}
	}
	
	public void J(A.W a)
	{
		if (a != null)
		{
			A.LJ soul = a.get_B();
			if (soul != null)
			{
				H(a);
			}
		}
	}
	
	public void I(A.YB a)
	{
		if (a != null)
		{
			A.OJ soul = a.get_B();
			if (soul != null)
			{
				G(a);
			}
		}
	}
	
	public void H(A.Z a)
	{
		// Own-side entities cannot be toggled.
		if (a.get_B() == this.Game.SharedState.Side)
		{
			return;
		}
		if (!btn.B(a))
		{
			return;
		}
		bool targeted = btn.A(a);
		bool newTargeted = !targeted;
		btn.A(a, newTargeted);
		this.Game.SoundPlayer.PlayOneShot(m_sndMenuClick);
		// In multiplayer only the request is sent; locally the targeting change is applied and
		// warriors are retargeted right away.
		if (this.Multiplayer)
		{
			bto.A(newTargeted, ((A.M)a).get_B());
		}
		else
		{
			ESide enemySide = A.AH.A(this.Game.SharedState.Side);
			btn.A(a, enemySide, newTargeted);
			if (newTargeted)
			{
				F(a);
			}
			else
			{
				G(a);
			}
		}
	}
	protected void F(float a)
	{
		// The end texture appears only after bve has counted ES.A. Until E(FastTexture, AudioClip)
		// sets bvd, nothing here runs.
		if (bvd != null && !bve.B())
		{
			bve.C(a, A.TS.SS.QS.ES.A);
		}
		if (bve.B() && btd == null)
		{
			btd = this.Game.World.get_A().A();
			btd.set_B(bvd);
			btd.D();
			((A.L)btd).set_B(new Vector2((float)(Stage.ScreenWidth / 2), Stage.ScreenHeight * 0.35f));
			btd.set_C(1.50001f);
			btd.set_F(0.001f);
			btb.D();
			this.Game.SoundPlayer.PlayOneShot(bvc);
		}
		if (btd != null)
		{
			if (!bvb.B())
			{
				bvb.C(a, A.TS.SS.QS.ES.B);
				float elapsed = bvb.get_A() * A.TS.SS.QS.ES.B;
				btd.set_F(Mathf.Min(1f, elapsed / A.TS.SS.QS.ES.C));
				A.US progress = new A.US(Mathf.Min(1f, elapsed / A.TS.SS.QS.ES.D));
				// Bounce rises linearly to 1 at progress I, then falls to 0 at progress 0.85. For
				// example, with I = 0.5, progress 0.25 and 0.675 both give 0.5. The wobble is
				// H·sin(bounce·π).
				A.US bounce = new A.US((progress.get_A() <= A.TS.SS.QS.ES.I) ? (progress.get_A() / A.TS.SS.QS.ES.I) : ((0.85f - progress.get_A()) / (0.85f - A.TS.SS.QS.ES.I)));
				float wobble = A.TS.SS.QS.ES.H * Mathf.Sin(bounce.get_A() * 3.14159274f * 1f);
				// Zero until the entry phase of length ES.D ends, then runs 0→1 over the rest of
				// ES.B. It is squared on the next line so the exit starts slowly.
				A.US exit = new A.US((elapsed <= A.TS.SS.QS.ES.D) ? 0f : ((elapsed - A.TS.SS.QS.ES.D) / (A.TS.SS.QS.ES.B - A.TS.SS.QS.ES.D)));
				exit.set_A(exit.get_A() * exit.get_A());
				btd.set_D(A.TS.SS.QS.ES.E * progress.get_B() + A.TS.SS.QS.ES.F * progress.get_A() + (A.TS.SS.QS.ES.G - A.TS.SS.QS.ES.F) * exit.get_A() + wobble);
			}
			if (!bvf.B())
			{
				// The fade starts XP.A seconds before the end-screen animation finishes, so the
				// two overlap.
				float fadeDelay = A.TS.SS.QS.ES.B - A.TS.SS.CQ.XP.A;
				bvf.C(a, fadeDelay);
				if (bvf.B())
				{
					// A NextSide of 0 means none was chosen, so the fade uses the player's own
					// side.
					ESide fadeSide = (int)this.Game.SharedState.NextSide == 0 ? this.Game.SharedState.Side : this.Game.SharedState.NextSide;
					buy.A(fadeSide, (A.OG.NG)2);
				}
			}
		}
	}
	
	public bool con()
	{
		return (int)btv == 3;
	}
	
	public bool coo()
	{
		return (int)btv == 4;
	}
	
	protected void G(float a)
	{
		bvh.cnd(a, 5f);
		bvr.A(a);
	}
	
	public void H(float a)
	{
		// Repeating the same value does nothing. A change refreshes every warrior unless in state
		// 4.
		if (but != a)
		{
			but = a;
			if (!coo())
			{
				foreach (A.YB warrior in this.Game.World.get_A().get_A())
				{
					btt.A(warrior);
				}
			}
		}
	}
	
	protected void E(List<A.EJ> a)
	{
		foreach (A.EJ entry in a)
		{
			// Adds G × B each call and never exceeds B. For example, 5 with G 0.1 and B 10 becomes
			// 6.
			entry.set_A(Mathf.Min(entry.get_A() + entry.get_G() * entry.get_B(), entry.get_B()));
		}
	}
	
	protected void K(A.W a)
	{
		E(a.get_B().get_C().get_A());
		E(a.get_B().get_D().get_A());
	}
	
	protected void E(A.AC a, float b)
	{
		if (bwh.cnd(b, A.TS.SS.VP.TO.PB))
		{
			A.W orderCastle = a.get_A().chj(ELevelObj.Castle);
			if (orderCastle != null)
			{
				K(orderCastle);
			}
			A.W chaosCastle = a.get_A().chj(ELevelObj.MainCamp);
			if (chaosCastle != null)
			{
				K(chaosCastle);
			}
		}
	}
	
	protected void U()
	{
		bool spawning = coq(this.Game.SharedState.Side);
		if (spawning)
		{
			bool canSpawn = God.B(this.Game.SharedState.Side) > 0;
			if (!canSpawn)
			{
				M();
			}
		}
	}
	
	protected void I(float a)
	{
		
	}
	
	public override void C(A.AC a, float b)
	{
		base.C(a, b);
		if (bul)
		{
			bto.A(b);
			// Nothing below runs until the network manager reports ready. The loading sprites are
			// then removed once.
			if (!bto.A())
			{
				return;
			}
			if (bvu != null)
			{
				this.Game.World.get_A().A(bvs);
				bvs = null;
				this.Game.World.get_A().A(bvu);
				bvu = null;
				this.Game.World.get_A().A(bvt);
				bvt = null;
			}
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
		{
			if (Input.GetKeyDown(KeyCode.P))
			{
				H(1f);
			}
			if (Input.GetKeyDown(KeyCode.O))
			{
				H(10f);
			}
			if (Input.GetKeyDown(KeyCode.I))
			{
				H(50f);
			}
			if (Input.GetKeyDown(KeyCode.U))
			{
				H(100f);
			}
			if (Input.GetKeyDown(KeyCode.Y))
			{
				H(300f);
			}
			if (Input.GetKeyDown(KeyCode.T))
			{
				H(500f);
			}
			if (Input.GetKeyDown(KeyCode.R))
			{
				H(1000f);
			}
			if (Input.GetKeyDown(KeyCode.E))
			{
				H(5000f);
			}
			if (Input.GetKeyDown(KeyCode.W))
			{
				H(10000f);
			}
			if (Input.GetKeyDown(KeyCode.Q))
			{
				H(20000f);
			}
			if (Input.GetKeyDown(KeyCode.L))
			{
				H(40f);
			}
			if (Input.GetKeyDown(KeyCode.K))
			{
				H(20f);
			}
		}
		// From here on the frame delta includes the debug time multiplier. The later animation
		// calls multiply by but again.
		b *= but;
		btb.B(bty);
		btw.A(b);
		I(b);
		if (bts != null)
		{
			CB();
		}
		if (!con())
		{
			if ((int)btv != 7 && bts != null)
			{
				bts.C(b);
				btw.A(0.1f);
			}
			if (!coo())
			{
				// Splits the frame into sub-steps of at most OM.F so that large time multipliers
				// do not skip simulation. For example, b = 0.05 with OM.F = 0.02 runs steps of
				// 0.02, 0.02 and 0.01. A b of zero or less runs no step.
				for (float remaining = b; remaining > 0.0f; )
				{
					float step = Mathf.Min(remaining, A.TS.SS.VP.OM.F);
					remaining -= step;
					bty.A(step);
					G(step);
					a.get_A().A(step);
					foreach (A.W building in this.Game.World.get_A().get_A())
					{
						building.get_B().A(step);
					}
					foreach (A.YB warrior in this.Game.World.get_A().get_A())
					{
						warrior.get_B().A(step);
					}
					if (bul)
					{
						bto.coe();
					}
					btt.B(step);
					a.get_A().A(step);
					// The AI does not run in state 0.
					if ((int)btv != 0)
					{
						btz.A(step);
					}
					E(a, step);
					btt.cjp();
					bus.A(step);
				}
			}
			if (bvm != null)
			{
				StoryManager.A(b, this.Game.Stylus);
			}
			if (bvl != null)
			{
				if (((A.AF)bvl.get_A()).get_C().cna())
				{
					StoryManager.A(b, this.Game.Stylus);
				}
				bvl.F(b);
			}
			Lights.A();
			// State 6 animates with a fixed delta of 10.
			float animationDelta = (int)btv == 6 ? 10f : b * but;
			a.get_A().A(animationDelta);
			foreach (A.W building in a.get_A().get_A())
			{
				A.LJ buildingSoul = building.get_B();
				buildingSoul.F(b * but);
			}
			foreach (A.YB warrior in a.get_A().get_A())
			{
				A.OJ warriorSoul = warrior.get_B();
				warriorSoul.P(b * but);
			}
			btn.A(b * but);
		}
		bva.A(btr, buz, b, cot());
		if (bvm != null)
		{
			bvm.H(b);
		}
		if ((int)bte == 1)
		{
			E(b);
		}
		U();
		F(b);
		btx.A(b);
		btp.cli();
		// Stability testing acts every 10 seconds of level time. The timer advances by 10 per
		// action.
		if (this.Game.SharedState.DebugStabilityTesting && Time.timeSinceLevelLoad > this.Game.SharedState.DebugStabilityTimer + 10f)
		{
			if ((int)btv == 2)
			{
				this.Game.Q();
			}
			else if ((int)btv == 3)
			{
				A.W randomBuilding = null;
				foreach (A.W building in this.Game.World.get_A().get_A())
				{
					if (randomBuilding == null || (UnityEngine.Random.value * this.Game.World.get_A().get_A().Count < 3f))
					{
						randomBuilding = building;
					}
				}
				if (randomBuilding != null)
				{
					btw.D((A.M)randomBuilding, 10f);
				}
				if ((int)this.Game.SharedState.Side == 1)
				{
					if ((int)bty.get_A() == 0 && bwi)
					{
						A.W orderCastle = this.Game.World.get_A().chj(ELevelObj.Castle);
						if (orderCastle != null)
						{
							// The number of warriors grows with real time: 23 seconds gives
							// ceil(4.6) = 5.
							int count = Mathf.CeilToInt(Time.realtimeSinceStartup / 5f);
							E(orderCastle, EWarrior.Mercenary, count);
						}
						bwi = false;
						E(ESide.Order, true);
					}
					else if ((int)bty.get_A() == 1)
					{
						bwi = true;
					}
				}
				else if ((int)bty.get_A() == 1 && bwi)
				{
					A.W chaosCastle = this.Game.World.get_A().chj(ELevelObj.MainCamp);
					if (chaosCastle != null)
					{
						int count = Mathf.CeilToInt(Time.realtimeSinceStartup / 5f);
						E(chaosCastle, EWarrior.Goblin, count);
					}
					bwi = false;
					E(ESide.Chaos, true);
				}
				else if ((int)bty.get_A() == 0)
				{
					bwi = true;
				}
			}
			this.Game.SharedState.DebugStabilityTimer += 10f;
		}
	}
	
	public void J(A.YB a)
	{
		A.OJ soul = a.get_B();
		ESide side = ((A.Z)a).get_B();
		ESide enemySide = A.AH.A(side);
		if (soul != null)
		{
			foreach (A.YB enemy in this.Game.World.get_A().A(enemySide))
			{
				A.OJ enemySoul = enemy.get_B();
				enemySoul.F(a);
			}
		}
		foreach (A.W building in this.Game.World.get_A().A(enemySide))
		{
			if (building.get_B().get_C() == a)
			{
				building.get_B().set_C((A.Z)null);
			}
		}
		TargetingManager.A((A.Z)a, false);
		TargetingManager.A((A.Z)a, ((A.Z)a).get_B(), false);
		bus.A((A.Z)a);
		bva.get_A().E();
	}
	
	public void L(A.W a)
	{
		// Type 10 frees warriors of its own side; otherwise ESide.Order is used.
		ESide freedSide = (int)a.get_B() == 10 || (int)a.get_B() == 10 ? ((A.Z)a).get_B() : ESide.Order;
		foreach (A.YB warrior in this.Game.World.get_A().get_A())
		{
			A.OJ soul = warrior.get_B();
			soul.F(a);
			if (((A.Z)warrior).get_B() == freedSide)
			{
				soul.set_E(false);
				soul.B(((A.M)warrior).get_B(), ((A.Z)warrior).get_C());
			}
		}
		foreach (A.W building in this.Game.World.get_A().get_A())
		{
			A.LJ buildingSoul = building.get_B();
			buildingSoul.D(a);
			foreach (A.EJ entry in building.get_B().get_C().get_A())
			{
				if (entry.get_A() == a)
				{
					entry.set_A((A.W)null);
					God.cjs(entry.get_A());
				}
			}
			foreach (A.EJ entry in building.get_B().get_D().get_A())
			{
				if (entry.get_A() == a)
				{
					entry.set_A((A.W)null);
					God.cjs(entry.get_A());
				}
			}
		}
		if (((A.Z)a).get_B() != this.Game.SharedState.Side)
		{
			TargetingManager.A((A.Z)a, false);
		}
		TargetingManager.A((A.Z)a, false);
		TargetingManager.A((A.Z)a, ((A.Z)a).get_B(), false);
		this.Game.World.get_A().A(a);
		bus.A((A.Z)a);
	}
	
	public void K(A.YB a)
	{
		J(a);
	}
	
	public void M(A.W a)
	{
		I();
	}
	
	public void E(int a)
	{
		// Ore income is scaled by VO.A and rounded. For example, 7 × 1.5 gives 10.5, which rounds
		// to 10 because Mathf.RoundToInt rounds halves to even.
		a = Mathf.RoundToInt(a * A.TS.SS.VP.VO.A);
		GameResourcesCurrent.cja(EBattleResource.OrderFood, a);
	}
	
	public void F(int a)
	{
		int added = GameResourcesCurrent.cja(EBattleResource.Faith, a);
		J((float)added);
	}
	
	public void G(int a)
	{
		GameResourcesCurrent.cja(EBattleResource.ChaosFood, a);
	}
	
	public void cox(EWarrior a)
	{
		if (A.AH.ckc(a) == this.Game.SharedState.Side)
		{
			BattleStatistics.L += 1;
		}
		else
		{
			BattleStatistics.M += 1;
			E(A.UU.D, 1);
		}
	}
	
	public void L(A.YB a)
	{
		if (((A.Z)a).get_B() == this.Game.SharedState.Side)
		{
			BattleStatistics.L += 1;
		}
		else
		{
			BattleStatistics.M += 1;
			E(A.UU.D, 1);
		}
		J(a);
	}
	
	public void com(EMarketplaceItem a)
	{
		ELevelObj type = Marketplace.ckv(a);
		foreach (A.W building in this.Game.World.get_A().A(type))
		{
			float healthRatio = ((A.Z)building).get_D() / ((A.Z)building).get_C();
			building.get_B().E(building);
			((A.Z)building).set_C(((A.Z)building).get_D() * healthRatio);
		}
	}
	
	public bool coq(ESide a)
	{
		switch (a)
		{
			case ESide.Order:
				return buh;
			case ESide.Chaos:
				return bui;
		}
		// Only ESide.Order and ESide.Chaos can be spawning.
		return false;
	}
	
	public void N(A.W a)
	{
		if (bts.get_A() == a)
		{
			bts.set_A((A.Z)null);
			if (this.SelectingEnabled)
			{
				V();
			}
		}
	}
	
	public void V()
	{
		if (bts != null && bts.get_A() != null)
		{
			A.W selectedBuilding = bts.get_A() as A.W;
			A.LJ buildingSoul = selectedBuilding == null ? null : selectedBuilding.get_B();
			if (bts.get_A() != bue)
			{
				bue = bts.get_A();
				this.Game.SoundPlayer.PlayOneShot(m_sndSelected);
			}
			BattleStatistics.RB += 1;
			if (buc == null)
			{
				buc = this.Game.World.get_A().A(m_prfbSelectedEntity);
			}
			((A.M)buc).set_B(new Vector3(((A.M)bts.get_A()).get_B().x, ((A.M)bts.get_A()).get_B().y, A.TS.SS.VP.UM.QM.B));
			((A.M)buc).set_B(bts.get_A().get_B() * A.TS.SS.VP.UM.QM.A);
			float range = buildingSoul == null ? 0f : btu.G(buildingSoul.get_C().get_B());
			if (buildingSoul != null && (int)buildingSoul.get_C() == 1)
			{
				range *= this.Game.SharedState.ItemManager.A((EEnchantment)7, A.TS.SS.VP.EP.DP.E);
			}
			if (range == 0.0f && bud != null)
			{
				this.Game.World.get_A().A(bud);
				bud = null;
			}
			else if (range > 0.0f)
			{
				if (bud == null)
				{
					bud = this.Game.World.get_A().A(m_prfbSelectedTowerRange);
				}
				((A.M)bud).set_B(new Vector3(((A.M)bts.get_A()).get_B().x, ((A.M)bts.get_A()).get_B().y, A.TS.SS.VP.UM.SM.B));
				((A.M)bud).set_B(range * A.TS.SS.VP.UM.SM.A);
			}
			if (buf != buildingSoul)
			{
				if (buf != null)
				{
					if (buf.get_C() != null)
					{
						buf.get_C().get_B().A();
					}
					buf = null;
				}
				if (buildingSoul != null && (int)buildingSoul.get_C() == 2 && buildingSoul.get_C() != null)
				{
					ESide selectedSide = bts.get_A().get_B();
					ELevelObj selectedType = selectedBuilding == null ? (ELevelObj)10 : selectedBuilding.get_B();
					bool showRelatedButtons = cou();
					if (selectedSide == this.Game.SharedState.Side && (int)selectedType != 5 && (int)selectedType != 6 && (int)selectedType != 0 && (int)selectedType != 9)
					{
						if (showRelatedButtons && !buildingSoul.get_C().get_B().B())
						{
							buf = buildingSoul;
							buildingSoul.get_C().get_B().A(btq);
						}
					}
				}
			}
			A.YB selectedWarrior = bts.get_A() as A.YB;
			EWarrior warriorType = selectedWarrior == null ? (EWarrior)8 : selectedWarrior.get_B();
			if ((int)warriorType != 16 && (int)bts.get_A() != 2 && (int)bts.get_A() != 3)
			{
				btw.C((A.M)bts.get_A());
			}
		}
		else
		{
			bue = null;
			if (buc != null)
			{
				this.Game.World.get_A().A(buc);
				buc = null;
			}
			if (bud != null)
			{
				this.Game.World.get_A().A(bud);
				bud = null;
			}
			if (buf != null)
			{
				if (buf.get_C() != null)
				{
					buf.get_C().get_B().A();
				}
				buf = null;
			}
		}
	}
	
	public void W()
	{
		A.W selectedBuilding = bts.get_A() as A.W;
		if (coy(selectedBuilding))
		{
			O(selectedBuilding);
		}
	}
	
	public void O(A.W a)
	{
		if (buq)
		{
			bur = true;
		}
		float sellFactor = this.Game.SharedState.ItemManager.cjy(a.get_B());
		float healthRatio = ((A.Z)a).get_C() / ((A.Z)a).get_D();
		// Refund = max(1, round(factor × level × RN.B × health share)). For example, 0.5 × 2 × 10
		// × 0.6 gives 6. Even a nearly dead building refunds at least 1.
		int refund = Math.Max(1, Mathf.RoundToInt(sellFactor * ((A.MJ)a.get_B()).get_E() * A.TS.SS.VP.RN.B * healthRatio));
		// The refund goes to resource 2 for any side other than 0, and to resource 3 otherwise.
		EBattleResource resource = (EBattleResource)((int)this.Game.SharedState.Side != 0 ? 2 : 3);
		btr.cja(resource, refund);
		if (this.Game.SharedState.Side == ((A.Z)a).get_B())
		{
			A.N floatingText = this.Game.World.get_A().cgz();
			Vector3 textPosition = ((A.M)a).get_B() + new Vector3(0f, 2f, a.get_E());
			floatingText.A(textPosition, resource, Mathf.FloorToInt((float)refund));
		}
		a.get_B().G();
		a.get_B().I();
		((A.Z)a).set_C(1f);
		L(a);
	}
	
	protected float coz(float a)
	{
		float sign = (a < 0f) ? 1f : -1f;
		// Maps the input through a power curve centred on 0.4: an input of 0.4 gives 1.13, and 0.6
		// gives about 1.13 − (10^1.05)/42 ≈ 0.863. Inputs below zero take the positive sign, so
		// the curve rises again on that side.
		a = Mathf.Pow(Mathf.Abs(a - 0.4f) * 50f, 1.05f) / 42f * sign + 1.13f;
		return a;
	}
	
	public float cos(ESide a, bool b)
	{
		float multiplier = 1f;
		if (b)
		{
			// Flag b overrides the time of day with a fixed 0.25.
			return 0.25f;
		}
		EDayTime dayTime;
		if ((int)a == 1)
		{
			dayTime = this.BattleTime.get_A();
			switch ((int)dayTime - 1)
			{
				case 0:
					multiplier = Mathf.Lerp(A.TS.SS.VP.WO.D, A.TS.SS.VP.WO.E, this.BattleTime.get_A().get_A());
					break;
				case 1:
					multiplier = Mathf.Lerp(A.TS.SS.VP.WO.E, A.TS.SS.VP.WO.B, cpa(this.BattleTime.get_A().get_A()));
					break;
				case 2:
					multiplier = Mathf.Lerp(A.TS.SS.VP.WO.E, A.TS.SS.VP.WO.D, this.BattleTime.get_A().get_A());
					break;
				case 3:
					multiplier = Mathf.Lerp(A.TS.SS.VP.WO.D, A.TS.SS.VP.WO.A, cpa(this.BattleTime.get_A().get_A()));
					break;
			}
		}
		else
		{
			dayTime = this.BattleTime.get_A();
			switch ((int)dayTime - 1)
			{
				case 0:
					multiplier = Mathf.Lerp(A.TS.SS.VP.WO.E, A.TS.SS.VP.WO.D, this.BattleTime.get_A().get_A());
					break;
				case 1:
					multiplier = Mathf.Lerp(A.TS.SS.VP.WO.D, A.TS.SS.VP.WO.D, cpa(this.BattleTime.get_A().get_A()));
					break;
				case 2:
					multiplier = Mathf.Lerp(A.TS.SS.VP.WO.D, A.TS.SS.VP.WO.E, this.BattleTime.get_A().get_A());
					break;
				case 3:
					multiplier = Mathf.Lerp(A.TS.SS.VP.WO.E, A.TS.SS.VP.WO.E, cpa(this.BattleTime.get_A().get_A()));
					break;
			}
		}
		return multiplier;
	}
	
	public float cor(ESide a)
	{
		// The player's own side gets 1 − difficulty and the opponent gets difficulty.
		float difficulty = this.Game.SharedState.Side != a ? this.Game.SharedState.Difficulty : 1f - this.Game.SharedState.Difficulty;
		return difficulty;
	}
	
	public float cow(ESide a)
	{
		float difficulty = cor(a);
		float scaled = Mathf.Lerp(A.TS.SS.VP.NP.A, A.TS.SS.VP.NP.B, difficulty);
		return scaled;
	}
	
	public float G(ESide a)
	{
		bool spawning = (int)a != 1 ? this.bui : this.buh;
		if (spawning)
		{
			// While a side is spawning its timer reads 0.
			return 0f;
		}
		return (int)a != 1 ? this.bub.get_A() : this.bua.get_A();
	}
	
	protected float cpa(float a)
	{
		// Inverted parabola. It peaks at 1 when the input is 0.4, falls to 0 at 0.0 and at 0.8,
		// and goes negative beyond (1.0 gives −1.25). Mathf.Lerp clamps t, so in cos a negative
		// value acts as 0.
		a = 1f - Mathf.Pow((a - 0.4f) * 2.5f, 2f);
		return a;
	}
	
	protected bool cou()
	{
		return false;
	}
	
	public bool coy(A.W a)
	{
		if (a == null)
		{
			return false;
		}
		// A zero in either value or a type 5, 6, 7 or 0 blocks selling. So does a soul not in
		// state 1 or with anything queued.
		if (((A.Z)a).get_C() == 0.0f || ((A.Z)a).get_D() == 0.0f)
		{
			return false;
		}
		ELevelObj type = a.get_B();
		if ((int)type == 5 || (int)type == 6 || (int)type == 7 || (int)type == 0)
		{
			return false;
		}
		A.LJ soul = a.get_B();
		if (soul == null)
		{
			return false;
		}
		if ((int)soul.get_C() != 1)
		{
			return false;
		}
		bool hasQueuedItems = soul.get_D().get_A().Count + soul.get_C().get_A().Count > 0;
		if (hasQueuedItems)
		{
			return false;
		}
		return true;
	}
	
	protected void Z()
	{
		List<GameObject> spots = new List<GameObject>();
		GameObject[] taggedSpots = GameObject.FindGameObjectsWithTag("WarriorSpot");
		for (int i = 0; i < taggedSpots.Length; i += 1)
		{
			spots.Add(taggedSpots[i]);
		}
		if (s_spotComparison == null)
		{
			s_spotComparison = CompareSpots;
		}
		// Spots are created in the order of their WJ key, so creation order does not depend on the
		// scene hierarchy.
		spots.Sort(s_spotComparison);
		foreach (GameObject spot in spots)
		{
			LevelObjData levelObjData = spot.GetComponent<LevelObjData>();
			if (levelObjData == null)
			{
				continue;
			}
			Vector3 spotPosition = spot.transform.position;
			// The scene's z becomes world y and the scene's y becomes world z.
			Vector3 worldPosition = new Vector3(spotPosition.x, spot.transform.position.z, spotPosition.y);
			float rotation = spot.transform.rotation.eulerAngles.y;
			A.W building = btt.A(spot.gameObject, levelObjData.m_level, worldPosition, rotation);
			((A.Z)building).set_C(Mathf.Max(1f, Mathf.Round(((A.Z)building).get_C() * levelObjData.m_health)));
			if ((int)building.get_B() != 0)
			{
				building.get_B().F();
			}
			if ((int)((A.Z)building).get_B() == 3)
			{
				((A.M)building).set_E(A.TS.VJ.B(0f, 0f));
			}
			building.get_B().get_E().set_A(A.TS.VJ.get_A());
			// Each spot object is destroyed once it has been turned into a building.
			UnityEngine.Object.Destroy(spot);
		}
		if (!bul)
		{
			this.Game.World.get_A().A();
		}
	}
	protected void F(A.AC a)
	{
		a.set_A(new A.GC(this));
		a.set_A(new A.KC(this));
		a.set_A(new A.HC(a));
		a.get_A().A(this.m_prfbSelectedEntity, 3);
		a.get_A().A(this.m_prfbSelectedTowerRange, 3);
		a.get_A().A(m_prfbSpellRange, 3);
		a.get_A().A(m_prfbTargetBuilding, A.TS.SS.VP.RN.bpe);
		a.get_A().A();
		a.set_A(new A.O(this, 3, 3));
		a.get_A().B();
		a.set_A(new A.SB(this));
	}
	
	public void J(float a)
	{
		E(A.UU.E, (int)a);
	}
	protected void AB()
	{
		SharedState sharedState = this.Game.SharedState;
		int mapNumber = sharedState.MapNumber;
		A.LH missionList = (int)sharedState.Side != 1 ? sharedState.ChaosMissionLists[mapNumber] : sharedState.OrderMissionLists[mapNumber];
		int missionCount = MissionStatus.A();
		for (int i = 0; i < missionCount; i += 1)
		{
			A.UH.TH missionState = MissionStatus.clf(i);
			// Missions in state 0 or 1 are recorded unless the list already marks them.
			if ((int)missionState == 1 || (int)missionState == 0)
			{
				if (!missionList.get_A()[i].get_A())
				{
					sharedState.CompletedMissionsList.Add(i);
				}
			}
		}
	}
	
	public void E(A.UU a, int b)
	{
		
	}
	
	public void E(A.UU a)
	{
		
	}
	public void E(FastTexture a, AudioClip b)
	{
		// The list is cleared on every call. Everything else runs only for the first ending, while
		// bvd is still null.
		this.Game.SharedState.CompletedMissionsList.Clear();
		if (bvd == null)
		{
			bvc = b;
			bvd = a;
			if (b == m_sndFanfareVictory && !this.E())
			{
				AB();
			}
			bwd = 0.75f;
			if ((int)btv == 5)
			{
				P();
			}
			btv = (A.GT)6;
			BB();
			// Stylus input is switched off for one input update and then restored.
			if (this.Game.Stylus.get_B())
			{
				this.Game.Stylus.set_B(false);
				bts.C(0.1f);
				this.Game.Stylus.set_B(true);
			}
			H(0.1f);
			if (bvl != null)
			{
				bvl.get_A().set_A(false);
				bvl.get_A().set_B(false);
			}
			btp.set_A(bvf);
			btp.set_A(0.75f);
			btp.set_B(true);
		}
	}
	
	public void BB()
	{
		float secondsPlayed = this.bty.B();
		this.Game.SharedState.TotalSecondsPlayed = secondsPlayed;
		// The timestamp is updated only once play time reaches A.
		if (secondsPlayed >= A.TS.SS.VP.A)
		{
			this.Game.SharedState.LastTimePlayedSeriousy = DateTime.Now.ToBinary();
		}
	}
	
	public override void D(A.AC a)
	{
		if (a.get_A() != null)
		{
			bsz.A(bus, ((A.M)a.get_A()).get_B(), Lights.get_A());
		}
	}
	
	protected void CB()
	{
		float threshold = A.TS.SS.QS.HR.L;
		// Volume follows the scroll speed above the threshold, divided by 7 and clamped to [0.01,
		// 1]. For example, a speed of threshold + 3.5 gives 0.5. Sound off forces 0.
		float volume = Mathf.Min(1f, Mathf.Max(0.01f, Mathf.Abs(bts.get_A()) - threshold) / 7f);
		volume *= !this.Game.SharedState.SoundEnabled ? 0.0f : A.TS.SS.bnt;
		// Kept at 0.01 rather than 0 while paused or in the other listed states. This overrides
		// the 0.19 set in Start every frame that bts exists.
		btc.volume = !con() && (int)bts.get_A() != 6 && (int)btv != 10 ? volume : 0.01f;
	}
	
	public bool cov()
	{
		return false;
	}
	
	private static int CompareSpots(GameObject a, GameObject b)
	{
		Vector3 firstPosition = a.transform.position;
		Vector3 first = new Vector3(firstPosition.x, a.transform.position.z, 0f);
		Vector3 secondPosition = b.transform.position;
		Vector3 second = new Vector3(secondPosition.x, b.transform.position.z, 0f);
		int firstKey = A.TS.WJ.A(first);
		int secondKey = A.TS.WJ.A(second);
		return firstKey - secondKey;
	}
}
