/*
 * Runs one battle stage. A(AC) builds the fonts, panels and systems, turns the level's spots into
 * buildings and applies the starting resources and troops. It then parks the battle in state 10
 * until P starts it. Each frame C(AC, float) scales the delta by the debug multiplier and cuts it
 * into sub-steps. Each sub-step advances the day clock, building and warrior souls, God, the AI
 * and the projectiles; the GUI and the end-of-battle animation follow. The numeric state btv
 * (GameState) gates this loop, N, P, Q, R, S and T move it, and the fade's handler picks the next
 * scene from it. Build, upgrade, sell, destroy and targeting events update BattleStatistics and
 * the spawning flags, and a lost castle ends the battle through E(FastTexture, AudioClip).
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class Battle: Stage
{
	public FastTexture m_texFontResources;
	public TextAsset m_fontResourcesAsset;
	protected global::A.FastFont bsw;
	public FastTexture m_texFontMain;
	public TextAsset m_fontMainAsset;
	public FastTexture m_texFontMainRU;
	public TextAsset m_fontMainAssetRU;
	/// <summary>
	/// Main font: A loads m_fontMainAsset, then B hands it the Russian asset and both textures; bsy
	/// gets the small font's assets the same way.
	/// </summary>
	protected global::A.FastFont bsx;
	public FastTexture m_texFontSmall;
	public TextAsset m_fontSmallAsset;
	public FastTexture m_texFontSmallRU;
	public TextAsset m_fontSmallAssetRU;
	protected global::A.FastFont bsy;
	public FastTexture m_texPureWhite;
	protected global::A.ShipTrailRenderer bsz;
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
	protected global::A.PG bta;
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
	protected global::A.QG btb;
	public AudioClip m_musicMarketplaceScrollLoop;
	/// <summary>
	/// Looping marketplace-scroll sound started in Start; CB sets its volume again every frame from
	/// the scroll speed.
	/// </summary>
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
	protected global::A.TB btd;
	protected global::A.CT bte;
	protected global::A.StoryManager btf;
	protected TutorialElements btg;
	protected MarketplaceElements bth;
	protected CommonElements bti;
	protected SharedPanelsElements btj;
	protected MissionsPanelElements btk;
	protected LoginPanelElements btl;
	protected ShopElements btm;
	/// <summary>
	/// Targeting marks. H(Z) toggles them, J(YB) and L(W) clear them for removed entities, and its
	/// bet and beu lists feed E(Vector3, ESide, W, bool).
	/// </summary>
	protected YI btn = new YI();
	protected global::A.BV bto;
	protected global::A.ScreenMaskOverlay btp = new global::A.ScreenMaskOverlay();
	protected global::A.FF btq;
	protected global::A.DG btr;
	protected global::A.BattleInput bts;
	protected global::A.SG btt;
	protected global::A.ItemManager btu;
	/// <summary>
	/// Battle state, compared by number. N sets 10; P moves 10 to 2; Q moves 10 to 3; R moves 2 to
	/// 5; S moves 2 to 11; T moves 11 to 9; the battle's end sets 6. C skips everything but the GUI
	/// in state 3 and the simulation in state 4.
	/// </summary>
	protected global::A.GT btv;
	protected global::A.KJ btw;
	protected global::A.R btx;
	protected global::A.HG bty = new global::A.HG();
	protected global::A.LC btz = new global::A.LC();
	/// <summary>
	/// Per-side values that G(ESide) returns while that side is not spawning: bua for Order, bub
	/// for Chaos. Each is reset to 0 when that side's spawning is switched off.
	/// </summary>
	protected global::A.US bua = new global::A.US(0f);
	protected global::A.US bub = new global::A.US(0f);
	/// <summary>
	/// Markers for the selected entity (buc) and for a selected building's range (bud). V creates
	/// them on demand and returns them to the world when the selection clears or the range is 0.
	/// </summary>
	protected global::A.SceneObject buc;
	protected global::A.SceneObject bud;
	/// <summary>
	/// Last selected object, kept so that the selection sound plays only when the selection
	/// changes.
	/// </summary>
	protected global::A.M bue;
	protected global::A.EH bug = new global::A.EH();
	/// <summary>
	/// Spawning flags, buh for Order and bui for Chaos. E(ref bool, bool, ESide) changes them, and
	/// coq and G(ESide) read them.
	/// </summary>
	protected bool buh;
	protected bool bui;
	/// <summary>
	/// True until E() has read the level name once; buk holds the cached answer.
	/// </summary>
	protected bool buj = true;
	protected bool buk;
	protected bool bul;
	protected bool bum;
	protected bool bun;
	protected bool buo = true;
	protected bool bup = true;
	/// <summary>
	/// While CheckIfSold is set, each sale in O(W) raises SoldBuilding; neither flag is cleared
	/// here.
	/// </summary>
	protected bool buq;
	protected bool bur;
	protected global::A.JI bus = new global::A.JI();
	/// <summary>
	/// Multiplier applied to every frame's delta in C, changed only through H(float).
	/// </summary>
	protected float but = 1f;
	protected int buu;
	protected global::A.GG buw = new global::A.GG();
	protected global::A.UH bux;
	protected global::A.OG buy;
	protected global::A.DG buz;
	protected global::A.MenuDrawer bva;
	protected global::A.US bvb = new global::A.US();
	protected AudioClip bvc;
	/// <summary>
	/// End picture chosen by E(FastTexture, AudioClip); non-null means the battle is finished, and
	/// F(float) draws it with the sound in bvc.
	/// </summary>
	protected FastTexture bvd;
	/// <summary>
	/// In F(float), bve delays the end picture, bvb drives its animation and bvf starts the closing
	/// fade.
	/// </summary>
	protected global::A.US bve = new global::A.US();
	protected global::A.US bvf = new global::A.US();
	protected global::A.US bvg = new global::A.US();
	protected global::A.US bvh = new global::A.US(0f);
	protected global::A.US bvi = new global::A.US(0f);
	/// <summary>
	/// The scene's ValidMarketplaceItems component, found in cof; cok reads its array for the other
	/// side's items.
	/// </summary>
	protected ValidMarketplaceItems bvj;
	/// <summary>
	/// Marketplace items open to the player's side, filled by cof and by E(EMarketplaceItem); coj
	/// and cog read it.
	/// </summary>
	protected List<EMarketplaceItem> bvk = new List<EMarketplaceItem>();
	protected Tutorial bvl;
	protected BattleIntro bvm;
	protected bool bvn;
	protected Vector3 bvo = Vector3.zero;
	protected Vector3 bvp = Vector3.zero;
	/// <summary>
	/// Sum of every amount passed to E(EBattleResource, float); the resource argument is not read.
	/// </summary>
	protected float bvq;
	protected AutoSpawn bvr;
	/// <summary>
	/// Loading-screen sprites made by E(ESide). In multiplayer C returns them to the world once the
	/// network reports ready.
	/// </summary>
	protected global::A.NB bvs;
	protected global::A.TextLabel bvt;
	protected global::A.TB bvu;
	private global::A.TB m_logoSprite;
	protected bool bvw;
	protected float bvx;
	protected float bvy;
	protected float bvz;
	protected bool bwa;
	/// <summary>
	/// Set when O pauses from state 3, so that the next P goes on into state 3 through Q.
	/// </summary>
	protected bool bwb;
	/// <summary>
	/// Remaining use count per marketplace item; an item without an entry counts as 0 (coi).
	/// </summary>
	protected Dictionary<EMarketplaceItem,int> bwc = new Dictionary<EMarketplaceItem,int>();
	/// <summary>
	/// Countdown shown by E(float). E(AC) sets it from the level's time to survive times two
	/// constants, and the battle's end sets it to 0.75.
	/// </summary>
	protected float bwd;
	protected global::A.WI bwe;
	protected global::A.US bwf = new global::A.US(0f);
	protected int bwg;
	/// <summary>
	/// Paces the castle healing in E(AC, float): healing runs when bwh.cnd reports true for the
	/// period TO.PB.
	/// </summary>
	protected global::A.US bwh = new global::A.US(0f);
	/// <summary>
	/// Debug stability testing: allows the spawn burst to fire once, then stays false until the day
	/// time moves on.
	/// </summary>
	protected bool bwi = true;
	/// <summary>
	/// The soul whose building shows its related buttons (V), and the soul of the warrior levelled
	/// for the tutorial.
	/// </summary>
	protected global::A.LJ buf;
	protected global::A.OJ buv;
	/// <summary>
	/// CompareSpots delegate, created on first use in Z and reused afterwards.
	/// </summary>
	private static Comparison<GameObject> s_spotComparison;
	
	
	/// <summary>
	/// Only IV.F is used here; cast to int it is 5, the state compared in E(float).
	/// </summary>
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
	

	public global::A.FastFont FontResources 
	{
		get {	return bsw;								}
	}
	public global::A.FastFont FontMain 
	{
		get {	return bsx;								}
	}
	public global::A.FastFont FontSmall 
	{
		get {	return bsy;								}
		set {	bsy = value;							}
	}
	public global::A.PG FrequentSoundsManager 
	{
		get {	return bta;								}
		set {	bta = value;							}
	}
	public global::A.QG GameplayMusic 
	{
		get {	return btb;								}
		set {	btb = value;							}
	}
	public global::A.CT BattleType 
	{
		get {	return bte;								}
		set {	bte = value;							}
	}
	public global::A.StoryManager StoryManager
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
	public YI TargetingManager 
	{
		get {	return btn;								}
	}
	public global::A.BV NetworkManager
	{
		get {	return bto;								}
	}
	public global::A.ScreenMaskOverlay Overlay
	{
		get {	return btp;								}
	}
	public global::A.FF RelatedButtons
	{
		get {	return btq;								}
		set {	btq = value;							}
	}
	public global::A.DG GameResourcesCurrent
	{
		get {	return btr;								}
	}
	public global::A.BattleInput BattleInput
	{
		get {	return bts;								}
	}
	public global::A.SG God
	{
		get {	return btt;								}
	}
	public global::A.ItemManager ItemManager
	{
		get {	return btu;								}
	}
	public global::A.GT GameState
	{
		get {	return btv;								}
		set {	btv = value;							}
	}
	public global::A.KJ CameraSoul
	{
		get {	return btw;								}
	}
	public global::A.R Helper
	{
		get	{	return btx;								}
	}
	public global::A.HG BattleTime 
	{
		get {	return bty;								}
	}
	public global::A.LC AI
	{
		get {	return btz;								}
	}
	public global::A.EH Lights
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
	/// <summary>
	/// Reads the loaded level's name only on the first call; later calls return the cached answer
	/// in buk.
	/// </summary>
	public bool E()
	{
		//Sprawdzenie czy jesteśmy w którymś z parkourów
		if (buj)
		{
			buk = Application.loadedLevelName.StartsWith("BattleStartDominationParkour");
			buj = false;
		}
		return buk;
	}
	public bool HasBattleIntro = false;
	/// <summary>
	/// True on the parkour levels when the player's side is numbered 1, the side that E(ESide,
	/// bool) treats as Order.
	/// </summary>
	public bool F()
	{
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
	public global::A.JI ProjectilesManager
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
	public global::A.OJ LeveledWarriorSoul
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
	public global::A.GG BattleStatistics
	{
		get	{	return buw;								}
	}
	public global::A.UH MissionStatus
	{
		get	{	return bux;								}
	}
	public global::A.OG Fade
	{
		get	{	return buy;								}
		set {	buy = value;							}
	}
	public global::A.MenuDrawer BattleGUI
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
	
	/// <summary>
	/// Adds the item to the available list only if it is missing, so this method never adds a
	/// duplicate.
	/// </summary>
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
	
	/// <summary>
	/// Called each frame only for battle type 1, with the scaled delta. In state 5 with more than
	/// 0.1 s left and bva.get_J() true, it shows the whole seconds left and counts down. Example:
	/// 12.7 s shows 12; a 0.25 s step leaves 12.45. Any other case hides the counter through
	/// set_F(false).
	/// </summary>
	public void E(float a)
	{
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
	
	/// <summary>
	/// Sets the item's use count, replacing any earlier value; coi reads it and F(EMarketplaceItem)
	/// spends it.
	/// </summary>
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
		int b = !bwc.ContainsKey(a) ? 0 : bwc[a];
		return b;
	}
	
	/// <summary>
	/// Spends one use of the item. Example: a count of 2 becomes 1, and each marketplace button for
	/// the item runs D(). A count of 1 becomes 0: the entry and the item in the marketplace's
	/// get_A() list are removed, and its buttons are discarded. Items without a count are ignored.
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
				((Marketplace)bva.Marketplace).get_A().Remove(a);
				foreach (global::A.MarketplaceItem button in ((Marketplace)bva.Marketplace).Items)
				{
					if (button.Item == a)
					{
						button.Discard();
					}
				}
			}
			else
			{
				foreach (global::A.MarketplaceItem button in ((Marketplace)bva.Marketplace).Items)
				{
					if (button.Item == a)
					{
						button.D();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Applies the enchantment to each building of its side whose soul accepts it (C) and whose
	/// centre lies within range plus its own radius. Example: range 3 and radius 1.5 reach 4.5
	/// units from the point. Repair and PatchUp also count in PB. In multiplayer the cast goes to
	/// the network instead of the soul. Returns whether any building was hit.
	/// </summary>
	public bool E(Vector3 a, EEnchantment b)
	{
		bool applied = false;
		ESide side = global::A.ItemManager.ckf(b);
		float range = btu.B(b);
		foreach (global::A.W building in this.Game.World.get_A().A(side))
		{
			global::A.LJ soul = building.get_B();
			if (soul.C(b))
			{
				if ((((global::A.M)building).Position - a).magnitude <= range + ((global::A.Z)building).Radius)
				{
					applied = true;
					
					if (b == EEnchantment.Repair || b == EEnchantment.PatchUp)
					{
						BattleStatistics.PB += 1;
					}
					if ((int)building.ObjectType == 1)
					{
						E(global::A.UU.B);
					}
					
					if (Multiplayer)
					{
						NetworkManager.A(b, ((global::A.M)building).Position);
					}
					else
					{
						soul.E(b);
					}
				}
			}
		}
		return applied;
	}
	
	public void Start()
	{
		// Creates the frequent-sounds manager, then starts the scroll sound; CB later overrides
		// its 0.19 volume.
		bta = new global::A.PG(base.gameObject, 51);
		btc = gameObject.AddComponent<AudioSource>();
		btc.clip = m_musicMarketplaceScrollLoop;
		btc.loop = true;
		btc.volume = 0.19f;
		btc.Play();
	}
	
	/// <summary>
	/// Fills the available item list. It stops early if the scene has no ValidMarketplaceItems. The
	/// parkour levels get a fixed set of five items. Other levels take the player side's item list,
	/// keeping items that Marketplace.B marks as non-zero, items whose ckt matches the side (1 for
	/// Order, 0 for Chaos), and spells chosen in SelectedSpells.
	/// </summary>
	protected void cof()
	{
		GameObject validItemsObject = GameObject.Find("ValidMarketplaceItems");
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
					bool available = (int)Marketplace.B(item) != 0 || (int)Marketplace.ckt(item) == 1;
					if (available || this.Game.SharedState.SelectedSpells.Contains(item))
					{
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
	
	/// <summary>
	/// The player's own items are checked against the available list, the other side's items
	/// against the scene's valid array.
	/// </summary>
	public bool G(EMarketplaceItem a)
	{
		ESide b = Marketplace.A(a);
		bool g = b != this.Game.SharedState.Side ? cok(a) : coj(a);
		return g;
	}
	
	/// <summary>
	/// Only textures wider than the screen are replaced. The new texture is exactly screen-sized,
	/// even if the aspect ratio differs, and each pixel samples the old one bilinearly at its
	/// relative position. Example: on a 1280×720 screen, pixel (640, 360) samples (0.5, 0.5).
	/// </summary>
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
					newTextureAfterChange.SetPixel(y, x, a.GetPixelBilinear(((float)y) / ((float)newTextureWidth), ((float)x) / ((float)newTextureHeight)));
				}
			}
	
			newTextureAfterChange.Apply(false, false);
	
			a = newTextureAfterChange;
		}
	}
	/// <summary>
	/// Runs A on every battle texture; the screenshot frame is skipped on the parkour levels.
	/// </summary>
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
			m_texScreenshotFrame.A();
		}
		m_texBigResourceFood.A();
		m_texBigResourceSpell.A();
		m_texBattleTowersLogo.A();
	}

	/// <summary>
	/// Enters the battle. Order matters: the fonts and panel elements come first; F installs the
	/// battle's systems in the context before Z turns the level's spots into buildings; the
	/// initial settings (E) need the castles; the GUI, the input and the story manager must exist
	/// before the intro or the tutorial, whose constructors read them. The battle then waits,
	/// paused (N), for the GUI's play button (P).
	/// </summary>
	public override void A(global::A.AC a)
	{
		base.A(a);
		H();
		G();
		ESide side = this.Game.SharedState.Side;
		bsw = new global::A.FastFont();
		bsw.A(m_fontResourcesAsset);
		bsx = new global::A.FastFont();
		bsx.A(m_fontMainAsset);
		bsx.B(m_fontMainAssetRU, m_texFontMain, m_texFontMainRU);
		bsy = new global::A.FastFont();
		bsy.A(m_fontSmallAsset);
		bsy.B(m_fontSmallAssetRU, m_texFontSmall, m_texFontSmallRU);
		// The panel elements are looked up by the names the other stages use for them. Nothing in
		// the code names the tutorial's and the marketplace's elements, so those are the scene's own.
		btk = global::A.JD.A<MissionsPanelElements>(global::A.DW.A(31295), side);
		global::A.JD.A(btk);
		bti = global::A.JD.A<CommonElements>(global::A.DW.A(31375), side);
		global::A.JD.A(bti);
		btl = global::A.JD.A<LoginPanelElements>(global::A.DW.A(31338), side);
		global::A.JD.A(btl);
		btj = global::A.JD.A<SharedPanelsElements>(global::A.DW.A(12065), side);
		global::A.JD.A(btj);
		btm = global::A.JD.A<ShopElements>(global::A.DW.A(12106), side);
		global::A.JD.A(btm);
		btg = FindObjectOfType<TutorialElements>();
		global::A.ElementLoader.InitTextures(btg);
		bth = FindObjectOfType<MarketplaceElements>();
		global::A.ElementLoader.InitTextures(bth);
		btu = this.Game.SharedState.ItemManager;
		btt = new global::A.SG(this.Game, this, a);
		F(a);
		btr = new global::A.DG();
		bux = new global::A.UH(this);
		btw = btt.A().Focus;
		btn.Init(this);
		bsz = new global::A.ShipTrailRenderer(m_texProjectileTails);
		btq = new global::A.FF(this.Game.Stylus, this.Game.SoundPlayer);
		// The related buttons and, below, the fade are both subscribed to this stage's E event.
		this.add_E(btq.A);
		btx = new global::A.R(a, this, bti.m_texContextHelp, m_sndContextHelpPopup, bsy, m_texFontSmall, 0);
		btb = new global::A.QG(this, base.gameObject, base.gameObject.AddComponent<AudioSource>(), m_musicMorning, m_musicDay, m_musicEvening, m_musicNight, m_musicPause);
		cof();
		Z();
		E(a);
		global::A.NB fadeQuad = a.A.A();
		fadeQuad.H();
		buy = new global::A.OG(fadeQuad);
		// The fade's A event runs E(object, EventArgs), which picks the next scene from the battle
		// state.
		buy.add_A(new EventHandler(this.E));
		this.add_E(buy.A);
		// The overlay dims the battle over its lights, with the tutorial's highlights as its masks.
		btp.LoadMasks(btg.m_tex2DTutorialHighlights);
		btp.Initialize(a, Lights, true, 0);
		bva = new global::A.MenuDrawer(this.Game, this, m_sndMenuClick, btr, btq);
		bva.Initialize(a);
		bts = new global::A.BattleInput(this, a, btq, this.Game.Stylus, bva.Marketplace);
		btf = new global::A.StoryManager(this, new global::A.NarratorMessage(a, this, btq, m_sndContextHelpPopup, side, 0));
		btz.Initialize(this, this.Game);
		bvr = new AutoSpawn();
		bvr.A(this);
		// In multiplayer the loading sprites cover the screen until C sees the network ready.
		if (bul)
		{
			E(side);
		}
		// The parkour levels are the tutorial; a level flagged HasBattleIntro runs the intro of
		// its map. Nothing in the code gives their sprites' layers, so both take 0.
		if (this.E())
		{
			bvl = new Tutorial(this);
			bvl.Setup(this.Game.World, 0, 0);
		}
		else if (HasBattleIntro)
		{
			bvm = new BattleIntro(this);
			bvm.SetupMarketplace(this.Game.World, 0, 0);
		}
		btb.A(bty.DayTime, bty.Timer.get_A());
		I();
		N();
	}

	/// <summary>
	/// The narrator calls this with an empty text whenever a message appears: the context help is
	/// hidden so that it does not cover the message.
	/// </summary>
	public void H(string a)
	{
		if (string.IsNullOrEmpty(a))
		{
			btx.A();
		}
	}

	/// <summary>
	/// The world's sprite pools and battle systems, which the HUD parts take their sprites from.
	/// </summary>
	public global::A.AC.Parts get_A()
	{
		return this.Game.World.A;
	}

	/// <summary>
	/// Q and R under the names the intro calls, as the tutorial uses them to hold and release the
	/// battle around its dialogues; IsPaused is coo, which the tutorial saves at the same place.
	/// </summary>
	public void Pause()
	{
		Q();
	}

	public void Resume()
	{
		R();
	}

	public bool IsPaused()
	{
		return coo();
	}

	/// <summary>
	/// True once the battle has ended (E(FastTexture, AudioClip) chose its end picture).
	/// </summary>
	public bool IsFinished()
	{
		return bvd != null;
	}

	public bool IsBattleOver()
	{
		return IsFinished();
	}

	/// <summary>
	/// Called when the game goes to the background during a battle. The battle records no
	/// achievements of its own (E(UU) and E(UU, int) keep nothing), so there is none to add.
	/// </summary>
	public void AddRelevantAchievements()
	{
	}

	/// <summary>
	/// Whether the GUI shows the opponent's resources beside the player's: only in multiplayer.
	/// </summary>
	protected bool cot()
	{
		return bul;
	}

	/// <summary>
	/// The GUI receives B before the base stage.
	/// </summary>
	public override void B(global::A.AC a)
	{
		bva.B(a);
		base.B(a);
	}
	
	/// <summary>
	/// Passes the player castle's level (cop) to the marketplace. It is called again after each
	/// build, upgrade, loss or removal that can change that level.
	/// </summary>
	protected void I()
	{
		int a = cop(this.Game.SharedState.Side);
		bva.Marketplace.ckn(a);
	}
	
	/// <summary>
	/// Builds the multiplayer loading screen. A sprite chosen by side is centred on screen, then
	/// come the text label, the logo and the loading picture, also centred. The two centred sprites
	/// get C 1.50001 and F 0.001.
	/// </summary>
	protected void E(ESide a)
	{
		bvs = this.Game.World.get_A().A();
		bvs.H();
		bvs.set_B((int)a != 1 ? global::A.TS.SS.CQ.AQ.B : global::A.TS.SS.CQ.AQ.C);
		bvs.set_B(new Vector2((float)(Stage.ScreenWidth / 2), (float)(Stage.ScreenHeight / 2)));
		bvs.set_C(1.50001f);
		bvs.set_F(0.001f);
		bvt = global::A.TS.XJ.A(this.Game.World, this.Game.SharedState.Texts, bsy, m_texFontSmall, this.Game.SharedState.Side, 0.3f, 1);
		m_logoSprite = global::A.TS.XJ.A(this.Game.World, m_texBattleTowersLogo, this.Game.SharedState.Side, 60f, 2);
		bvu = this.Game.World.get_A().A();
		bvu.set_B(m_texLoading);
		bvu.H();
		((global::A.L)bvu).set_B(new Vector2((float)(Stage.ScreenWidth / 2), (float)(Stage.ScreenHeight / 2)));
		bvu.set_C(1.50001f);
		bvu.set_F(0.001f);
	}
	/// <summary>
	/// Applies the scene's InitialSettings for game types 5 and 7 (one component) or 6 (two
	/// components); other counts or types change nothing. Single-setting levels take time, survival
	/// time, battle type, difficulty by map, starting resources, troops and start-type bonuses.
	/// Two-setting levels blend resources and troops between both by the current difficulty.
	/// </summary>
	protected void E(global::A.AC a)
	{
		GameObject settingsObject = GameObject.Find("InitialSettings");
		if (settingsObject != null)
		{
			InitialSettings[] settings = settingsObject.GetComponents<InitialSettings>();
			global::A.ET gameType = this.Game.SharedState.GameType;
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
							bwd = settings[0].m_fTimeToSurvive * global::A.TS.SS.VP.WO.bpt * global::A.TS.SS.VP.WO.bpu;
						}
						bte = settings[0].m_eBattleType;
						// Runs from 1 at map KL.A to 0 at map KL.B, so each Lerp below gives its
						// first bound on map KL.B. Example: with KL.A 1, KL.B 9 and map 5,
						// progress is (9 − 5) / (9 − 1) = 0.5.
						float mapProgress = (float)(global::A.TS.SS.VL.KL.B - this.Game.SharedState.MapNumber) / (float)(global::A.TS.SS.VL.KL.B - global::A.TS.SS.VL.KL.A);
						if ((int)this.Game.SharedState.Side == 1)
						{
							switch (this.Game.SharedState.LastDifficulty)
							{
								case EDifficulty.Easy:
									this.Game.SharedState.Difficulty = Mathf.Lerp(global::A.TS.SS.VP.GM.A, global::A.TS.SS.VP.GM.D, mapProgress);
									break;
								case EDifficulty.Hard:
									this.Game.SharedState.Difficulty = Mathf.Lerp(global::A.TS.SS.VP.GM.B, global::A.TS.SS.VP.GM.E, mapProgress);
									break;
								case EDifficulty.Unfair:
								case EDifficulty.Impossible:
									this.Game.SharedState.Difficulty = Mathf.Lerp(global::A.TS.SS.VP.GM.C, global::A.TS.SS.VP.GM.F, mapProgress);
									break;
							}
						}
						else
						{
							switch (this.Game.SharedState.LastDifficulty)
							{
								case EDifficulty.Easy:
									this.Game.SharedState.Difficulty = Mathf.Lerp(global::A.TS.SS.VP.GM.G, global::A.TS.SS.VP.GM.J, mapProgress);
									break;
								case EDifficulty.Hard:
									this.Game.SharedState.Difficulty = Mathf.Lerp(global::A.TS.SS.VP.GM.H, global::A.TS.SS.VP.GM.K, mapProgress);
									break;
								case EDifficulty.Unfair:
								case EDifficulty.Impossible:
									this.Game.SharedState.Difficulty = Mathf.Lerp(global::A.TS.SS.VP.GM.I, global::A.TS.SS.VP.GM.L, mapProgress);
									break;
							}
						}
						// Maps 1, 5, 9 and so on get the extra GM.M. Both bonuses are clamped into
						// 0..1.
						bool bonusMap = this.Game.SharedState.MapNumber % 4 == 1;
						if (bonusMap)
						{
							this.Game.SharedState.Difficulty = Mathf.Clamp01(this.Game.SharedState.Difficulty + global::A.TS.SS.VP.GM.M);
						}
						if ((int)this.Game.SharedState.LastDifficulty == 1)
						{
							this.Game.SharedState.Difficulty = Mathf.Clamp01(this.Game.SharedState.Difficulty + global::A.TS.SS.VP.GM.N);
						}
						btr.B(EBattleResource.OrderFood, settings[0].m_nOrderFood);
						btr.B(EBattleResource.Faith, settings[0].m_nFaith);
						btr.B(EBattleResource.ChaosFood, settings[0].m_nChaosFood);
						btr.B(EBattleResource.Rage, settings[0].m_nBlood);
						// Starting troops are spawned only at castles that exist. The bonus goblin
						// and mercenary spawns for LastDifficulty 1 below have no such check.
						global::A.W orderCastle = a.get_A().chj(ELevelObj.Castle);
						if (orderCastle != null)
						{
							E(orderCastle, EWarrior.Mercenary, settings[0].m_nMercenaries);
							E(orderCastle, EWarrior.Knight, settings[0].m_nKnights);
							E(orderCastle, EWarrior.Paladin, settings[0].m_nPaladins);
						}
						global::A.W chaosCastle = a.get_A().chj(ELevelObj.MainCamp);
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
								btr.D(EBattleResource.OrderFood, global::A.TS.SS.VP.KM.HM.B);
								btr.D(EBattleResource.Faith, global::A.TS.SS.VP.KM.HM.C);
							}
							else if ((int)this.Game.SharedState.BattleStartType == 1)
							{
								btr.D(EBattleResource.OrderFood, global::A.TS.SS.VP.KM.IM.B);
								btr.D(EBattleResource.Faith, global::A.TS.SS.VP.KM.IM.C);
								if (orderCastle != null)
								{
									E(orderCastle, EWarrior.Mercenary, global::A.TS.SS.VP.KM.IM.D);
								}
							}
							if ((int)this.Game.SharedState.LastDifficulty == 1)
							{
								E(chaosCastle, EWarrior.Goblin, global::A.TS.SS.VP.KM.JM.A);
								int enemyFood = global::A.TS.SS.VP.KM.JM.G + (global::A.TS.SS.VP.KM.JM.H * this.Game.SharedState.MapNumber);
								int enemyBlood = global::A.TS.SS.VP.KM.JM.I + (global::A.TS.SS.VP.KM.JM.J * this.Game.SharedState.MapNumber);
								btr.D(EBattleResource.ChaosFood, enemyFood);
								btr.D(EBattleResource.Rage, enemyBlood);
							}
						}
						else
						{
							if ((int)this.Game.SharedState.BattleStartType == 0)
							{
								btr.D(EBattleResource.ChaosFood, global::A.TS.SS.VP.KM.HM.D);
								btr.D(EBattleResource.Rage, global::A.TS.SS.VP.KM.HM.E);
							}
							else if ((int)this.Game.SharedState.BattleStartType == 1)
							{
								btr.D(EBattleResource.ChaosFood, global::A.TS.SS.VP.KM.IM.E);
								btr.D(EBattleResource.Rage, global::A.TS.SS.VP.KM.IM.F);
								if (chaosCastle != null)
								{
									E(chaosCastle, EWarrior.Goblin, global::A.TS.SS.VP.KM.IM.G);
								}
							}
							if ((int)this.Game.SharedState.LastDifficulty == 1)
							{
								E(orderCastle, EWarrior.Mercenary, global::A.TS.SS.VP.KM.JM.B);
								int enemyFood = global::A.TS.SS.VP.KM.JM.C + (global::A.TS.SS.VP.KM.JM.D * this.Game.SharedState.MapNumber);
								int enemyFaith = global::A.TS.SS.VP.KM.JM.E + (global::A.TS.SS.VP.KM.JM.F * this.Game.SharedState.MapNumber);
								btr.D(EBattleResource.OrderFood, enemyFood);
								btr.D(EBattleResource.Faith, enemyFaith);
							}
						}
					}
					break;
				case 1:
					if (settings.Length == 2)
					{
						// t picks the setting whose difficulty is nearer. Below both difficulties
						// it chooses the lower one, above both the higher one, and between them it
						// blends linearly. Example: difficulties 0.2 and 0.8 with current 0.5 give
						// t 0.5, so food 100 and 200 become 150.
						float t = 0f;
						float firstDifficulty = settings[0].m_difficulty;
						float secondDifficulty = settings[1].m_difficulty;
						float minDifficulty = Mathf.Min(firstDifficulty, secondDifficulty);
						float maxDifficulty = Mathf.Max(firstDifficulty, secondDifficulty);
						float difficulty = this.Game.SharedState.Difficulty;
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
						global::A.W orderCastle = a.get_A().chj(ELevelObj.Castle);
						if (orderCastle != null)
						{
							int mercenaries = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nMercenaries, settings[1].m_nMercenaries, t));
							E(orderCastle, EWarrior.Mercenary, mercenaries);
							int knights = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nKnights, settings[1].m_nKnights, t));
							E(orderCastle, EWarrior.Knight, knights);
							int paladins = Mathf.RoundToInt(Mathf.Lerp(settings[0].m_nPaladins, settings[1].m_nPaladins, t));
							E(orderCastle, EWarrior.Paladin, paladins);
						}
						global::A.W chaosCastle = a.get_A().chj(ELevelObj.MainCamp);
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
	
	/// <summary>
	/// Side numbered 1 switches Order's spawning flag; any other side switches Chaos's.
	/// </summary>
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
		foreach (global::A.W first in this.Game.World.A.Buildings.All)
		{
			foreach (global::A.W second in this.Game.World.A.Buildings.All)
			{
				if (first != second && (int)first.ObjectType != 0 && (int)second.ObjectType != 0)
				{
					float firstRadius = global::A.ItemManager.B(first.ObjectType, ((global::A.Z)first).get_B(), ((global::A.Z)first).Radius);
					float secondRadius = global::A.ItemManager.B(second.ObjectType, ((global::A.Z)second).get_B(), ((global::A.Z)second).Radius);
					float radiusSum = firstRadius + secondRadius;
					float distance = (((global::A.M)first).Position - ((global::A.M)second).Position).magnitude;
					if (distance <= radiusSum)
					{
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Only in state 4 and outside the parkour levels. It zeroes the marketplace's slide values and
	/// the panel timer, then sets the marketplace's B flag.
	/// </summary>
	public void K()
	{
		if ((int)btv == 4 && !this.E())
		{
			O();
			bva.Marketplace.set_A(0.0f);
			((Marketplace)bva.Marketplace).Transition.set_A(0.0f);
			bva.PanelSlideTimer.set_A(0f);
			bva.Marketplace.set_B(true);
			((Marketplace)bva.Marketplace).Transition.set_A(0.0f);
		}
	}
	
	/// <summary>
	/// Moves the battle clock to the given day time and timer, then tells the music through B.
	/// </summary>
	public void E(EDayTime a, float b)
	{
		bty.set_A(a);
		bty.Timer.set_A(b);
		btb.B(a, b);
	}
	
	/// <summary>
	/// Only in state 9. The marketplace's transition is reset except on Order parkour levels, then
	/// its B runs.
	/// </summary>
	public void L()
	{
		if ((int)btv == 9)
		{
			O();
			if (!F())
			{
				((Marketplace)bva.Marketplace).Transition.set_A(0.0f);
			}
			bva.Marketplace.B();
		}
	}
	
	/// <summary>
	/// Switches one side's spawning flag; the new value is stored last. Turning it on calls P on
	/// that side's castle soul, and living warriors not Forced drop their target and run T. Turning
	/// it off zeroes the side's G(ESide) value and clears targeting marks on the enemy's buildings.
	/// Setting the same value again does nothing except the final store.
	/// </summary>
	protected void E(ref bool a, bool b, ESide g)
	{
		if (b && !a)
		{
			ELevelObj castleType = (ELevelObj)((int)g != 1 ? 2 : 1);
			if (this.Game.World.get_A().A(castleType).Count > 0)
			{
				global::A.W castle = this.Game.World.get_A().A(castleType).First.Value;
				castle.get_B().P();
			}
			foreach (global::A.YB warrior in this.Game.World.A.Warriors.GetWarriors(g))
			{
				if (((global::A.Z)warrior).get_C() > 0 && !warrior.get_B().Forced)
				{
					global::A.OJ soul = warrior.get_B();
					soul.Target = null;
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
				ESide enemySide = global::A.ItemManager.A(g);
				foreach (global::A.W building in this.Game.World.get_A().A(enemySide))
				{
					if (btn.A((global::A.Z)building))
					{
						btn.A((global::A.Z)building, false);
						btn.A((global::A.Z)building, enemySide, false);
					}
				}
			}
		}
		a = b;
	}
	
	/// <summary>
	/// Decides whether to offer an item. Only outside the parkour levels, on a side's early maps,
	/// with diamonds below BK.C and a roll of at least BK.bny. The pick from cog goes to
	/// bva.OfferItem; item 12 means nothing qualified, and the answer is false.
	/// </summary>
	public bool col()
	{
		bool orderEarlyMap = (int)this.Game.SharedState.Side == 1 && this.Game.SharedState.MapNumber < global::A.TS.SS.BK.A;
		bool chaosEarlyMap = (int)this.Game.SharedState.Side == 0 && this.Game.SharedState.MapNumber < global::A.TS.SS.BK.B;
		float roll = UnityEngine.Random.value;
		bool lowOnDiamonds = this.Game.SharedState.PlayerDiamonds.cpm() < global::A.TS.SS.BK.C;
		if (orderEarlyMap || chaosEarlyMap)
		{
			if (!this.E())
			{
				if (lowOnDiamonds && roll >= global::A.TS.SS.BK.bny)
				{
					bva.OfferItem = cog();
					if ((int)bva.OfferItem == 12)
					{
						return false;
					}
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Picks uniformly among available items that pass H; returns item 12 when none pass.
	/// </summary>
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
			int index = UnityEngine.Random.Range(0, candidates.Count);
			return candidates[index];
		}
		return (EMarketplaceItem)12;
	}
	
	/// <summary>
	/// Only item types 6 and 3 qualify, and only while ShopItemCalls.C of the item is below 10.
	/// </summary>
	protected bool H(EMarketplaceItem a)
	{
		global::A.EMarketplaceItemType itemType = Marketplace.ckq(a);
		if ((int)itemType == 6 || (int)itemType == 3)
		{
			global::A.ShopItem item = this.Game.SharedState.ItemManager.A(a) as global::A.ShopItem;
			if (global::A.ShopItemCalls.C(item) < 10)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Shows the loading screen for the side, clears NextSide to 2 and loads the first marketplace
	/// scene.
	/// </summary>
	protected void F(ESide a)
	{
		E(a);
		this.Game.SharedState.NextSide = (ESide)2;
		this.Game.SharedState.NextStageName = "MarketplaceScene1";
		this.Game.F();
		this.Game.A("MarketplaceScene1");
	}
	
	/// <summary>
	/// The state when the fade ends chooses the scene. 13: Order goes to the how-did-it-go scene, a
	/// parkour level to the marketplace, anything else to the map. 12: the level reloads. 11: Order
	/// goes to new missions, Chaos to the marketplace. Other states load nothing.
	/// </summary>
	private void E(object a, EventArgs b)
	{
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
	
	/// <summary>
	/// Whether the level object may go on building a. False for null, for a building of another
	/// side than the object's, or for a built building of another type. For the same type, the soul
	/// must exist, its State must be 1 or 2, and its level must be below WM.A. An empty spot (type
	/// 0) of the right side passes.
	/// </summary>
	public bool E(global::A.W a, ELevelObj b)
	{
		if (a == null)
		{
			return false;
		}
		ESide side = global::A.ItemManager.cjz(b);
		if (((global::A.Z)a).get_B() != side)
		{
			return false;
		}
		if ((int)a.ObjectType != 0 && a.ObjectType != b)
		{
			return false;
		}
		if (a.ObjectType == b)
		{
			if (a.get_B() == null || ((int)a.get_B().State != 1 && (int)a.get_B().State != 2 || ((global::A.MJ)a.get_B()).get_E() >= global::A.TS.SS.VP.RN.WM.A))
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Accumulates the amount into bvq; the resource argument is not read.
	/// </summary>
	public void E(EBattleResource a, float b)
	{
		bvq += b;
	}
	/// <summary>
	/// Searches the side's level-object prefabs for a matching LevelObjData; returns null if none
	/// matches. Each prefab must carry LevelObjData.
	/// </summary>
	public GameObject E(ELevelObj a)
	{
		ESide side = global::A.ItemManager.cjz(a);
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
	
	/// <summary>
	/// Builds on an empty spot or upgrades a building of the same type; returns false if E(W,
	/// ELevelObj) refuses. A new building counts in the statistics and LastBattleMarketItemUses
	/// only for the player's side, then God creates it from the prefab. An upgrade caps the soul's
	/// F value, sets State 1 and raises the level by one. Example: BuildTime 10 with XM.D 5 caps it
	/// at 1.5.
	/// </summary>
	public bool E(GameObject a, global::A.W b)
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
		if ((int)b.ObjectType == 0)
		{
			if (((global::A.Z)b).get_B() == this.Game.SharedState.Side)
			{
				BattleStatistics.K += 1;
				this.Game.SharedState.LastBattleMarketItemUses[(int)Marketplace.A(levelObj)] += 1;
			}
			global::A.W building = btt.A(b, a);
			building.get_B().F();
			F(building);
			return true;
		}
		else if (b.ObjectType == levelObj)
		{
			b.get_B().get_F().set_A(Mathf.Min(b.get_B().get_F().get_A(), 2f - global::A.TS.SS.VP.RN.XM.D / b.get_B().BuildTime));
			b.get_B().State = (global::A.XT)1;
			global::A.LJ soul = b.get_B();
			((global::A.MJ)soul).set_E(((global::A.MJ)soul).get_E() + 1);
			if (((global::A.MJ)b.get_B()).get_E() == global::A.TS.SS.VP.RN.WM.A)
			{
				ELevelObj upgradedType = b.ObjectType;
				// Reaching the top level counts by type: 3 and 4 in E and F; 5, 6, 10 and 11 in G;
				// 8 in H; 9 in I. Type 7 counts nothing. Lower upgrades count in J.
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
			((global::A.Z)b).set_C(((global::A.Z)b).get_C() + ((int)b.get_B().State != 2 ? ((global::A.Z)b).get_C() * global::A.TS.SS.VP.RN.WM.bpf : ((global::A.Z)b).get_D() * (global::A.TS.SS.VP.RN.WM.bpf - 1f)));
			btt.A(b);
			I();
			if (((global::A.Z)b).get_B() == this.Game.SharedState.Side)
			{
				b.get_B().D();
			}
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Places a building from the prefab at a free position; prefabs without LevelObjData are
	/// ignored.
	/// </summary>
	public void E(Vector3 a, GameObject b)
	{
		LevelObjData levelObjData = b.GetComponent<LevelObjData>();
		if (levelObjData == null)
		{
			return;
		}
		global::A.W building = btt.A(a, b);
		building.get_B().F();
	}
	
	/// <summary>
	/// The player's spawn button. It counts the press, then flips the player side's spawning flag,
	/// or sends "w"/"b" with the side to the network in multiplayer, where "w" is sent while
	/// spawning is on.
	/// </summary>
	public void M()
	{
		BattleStatistics.O += 1;
		bvz = 0f;
		E(global::A.UU.C, 1);
		BattleStatistics.RB += 2;
		bool spawning = coq(this.Game.SharedState.Side);
		bwa = spawning;
		if (this.Multiplayer)
		{
			NetworkManager.A(this.Game.SharedState.Side + (!spawning ? "b" : "w"));
		}
		else
		{
			E(this.Game.SharedState.Side, !spawning);
		}
	}
	
	/// <summary>
	/// Level of the side's castle (type 1 for Order, 2 otherwise); 0 when there is none.
	/// </summary>
	public int cop(ESide a)
	{
		int level = 0;
		ELevelObj castleType = (ELevelObj)((int)a != 1 ? 2 : 1);
		if (this.Game.World.get_A().A(castleType).Count > 0)
		{
			global::A.W castle = this.Game.World.get_A().A(castleType).First.Value;
			level = ((global::A.MJ)castle.get_B()).get_E();
		}
		return level;
	}
	
	/// <summary>
	/// Counts living buildings of the type and side still below their maximum level. Types 5 and 6
	/// cap at WM.A, the others at the castle's level. Example: castle level 2 and towers at 1, 2
	/// and 1 give 2.
	/// </summary>
	public int E(ELevelObj a, ESide b)
	{
		int count = 0;
		int maxLevel = (int)a != 5 && (int)a != 6 ? cop(b) : global::A.TS.SS.VP.RN.WM.A;
		foreach (global::A.W building in this.Game.World.get_A().A(a))
		{
			if (((global::A.Z)building).get_B() == b && ((global::A.Z)building).get_C() > 0 && ((global::A.MJ)building.get_B()).get_E() < maxLevel)
			{
				count += 1;
			}
		}
		return count;
	}
	
	/// <summary>
	/// Counts every building of the type on that side, including those with C at 0 or below.
	/// </summary>
	public int F(ELevelObj a, ESide b)
	{
		int count = 0;
		foreach (global::A.W building in this.Game.World.get_A().A(a))
		{
			if (((global::A.Z)building).get_B() == b)
			{
				count += 1;
			}
		}
		return count;
	}
	
	public int E(EEnchantment a)
	{
		int count = 0;
		ESide side = global::A.ItemManager.ckf(a);
		foreach (global::A.W building in this.Game.World.get_A().A(side))
		{
			if (building.get_B().Enchantment == a)
			{
				count += 1;
			}
		}
		return count;
	}
	
	/// <summary>
	/// Uses the side that owns the level object type.
	/// </summary>
	public int E(ELevelObj a, ref float b)
	{
		ESide side = global::A.ItemManager.cjz(a);
		return E(a, side, ref b);
	}
	
	/// <summary>
	/// Returns how many living buildings of the type the side has, and writes into g the share of
	/// its spots that are built. Example: 3 built and 1 empty gives 0.75. A side with no spots
	/// gives 0/0, which is NaN.
	/// </summary>
	public int E(ELevelObj a, ESide b, ref float g)
	{
		int matching = 0;
		int built = 0;
		int emptyPlaces = 0;
		foreach (global::A.W building in this.Game.World.get_A().A(b))
		{
			ELevelObj type = building.ObjectType;
			if ((int)type == 0)
			{
				emptyPlaces += 1;
			}
			else
			{
				built += 1;
			}
			if (type == a && ((global::A.Z)building).get_C() > 0)
			{
				matching += 1;
			}
		}
		g = (float)built / (built + emptyPlaces);
		return matching;
	}
	
	/// <summary>
	/// Spawns at the side's castle only while the castle's C is above 0 and its soul State is 0.
	/// </summary>
	public bool E(EWarrior a)
	{
		ESide side = global::A.ItemManager.ckc(a);
		ELevelObj castleType = (ELevelObj)((int)side != 1 ? 2 : 1);
		global::A.W castle = this.Game.World.get_A().chj(castleType);
		if (((global::A.Z)castle).get_C() > 0 && (int)castle.get_B().State == 0)
		{
			return E(castle, a);
		}
		return false;
	}
	
	/// <summary>
	/// Spawns g warriors and returns false as soon as one spawn reports failure. A g of 0 or less
	/// spawns nothing and returns true.
	/// </summary>
	public bool E(global::A.W a, EWarrior b, int g)
	{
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
	
	/// <summary>
	/// God spawns at the building, told whether the warrior's side is spawning, then runs cjq for
	/// the warrior type.
	/// </summary>
	public bool E(global::A.W a, EWarrior b)
	{
		ESide side = global::A.ItemManager.ckc(b);
		bool spawning = coq(side);
		btt.A(a, b, spawning);
		btt.cjq(b);
		return true;
	}
	
	/// <summary>
	/// Rotates the vector a quarter turn counter-clockwise: (1, 0) becomes (0, 1).
	/// </summary>
	private Vector2 E(Vector2 a)
	{
		return new Vector2(-a.y, a.x);
	}
	
	/// <summary>
	/// State 10 waits for P. The context help hides and the overlay's B flag is raised.
	/// </summary>
	public void N()
	{
		btv = (global::A.GT)10;
		btx.A();
		btp.B = true;
	}
	
	/// <summary>
	/// Picks a target for a unit of side b near a. If r is set, it walks the enemy's marked list.
	/// Buildings other than g count if btn marks them and their soul's State is not 1; warriors
	/// count if they have a soul. Each counted candidate replaces the pick when VJ.B(…, count)
	/// returns 1. Without a pick the world's buildings choose one near a.
	/// </summary>
	public global::A.Z E(Vector3 a, ESide b, global::A.W g, bool r)
	{
		int candidates = 0;
		global::A.Z target = null;
		ESide enemySide = global::A.ItemManager.A(b);
		LinkedList<global::A.SceneObject> targets = (int)enemySide != 1 ? btn.beu : btn.bet;
		if (r)
		{
			foreach (global::A.Z entity in targets)
			{
				if (entity.get_C() > 0 && entity.get_B() != b)
				{
					global::A.W building = entity as global::A.W;
					if (building != null)
					{
						if (building != g && btn.A(building))
						{
							global::A.LJ buildingSoul = building.get_B();
							if (buildingSoul != null && (int)buildingSoul.State != 1)
							{
								candidates += 1;
								bool pick = global::A.TS.VJ.B(0, candidates) == 1;
								if (pick)
								{
									target = building;
								}
							}
						}
					}
					else
					{
						global::A.YB warrior = entity as global::A.YB;
						if (warrior != null)
						{
							global::A.OJ warriorSoul = warrior.get_B();
							if (warriorSoul != null)
							{
								candidates += 1;
								bool pick = global::A.TS.VJ.B(1, candidates) == 1;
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
			target = this.Game.World.A.Buildings.A(a, enemySide, g, r);
		}
		return target;
	}
	
	public void E(global::A.YB a)
	{
		J(a);
	}
	
	/// <summary>
	/// Handles a destroyed building; in state 5 it does nothing. L removes it first. Types numbered
	/// 10 stop there, as does a building whose side is numbered 10. Losses count for the player,
	/// kills for the enemy, and C is added only while MissionStatus.clg holds. Side 2's type 1 or
	/// side 1's type 2 ends the battle: the camera turns to it, and victory or defeat depends on
	/// the player's side.
	/// </summary>
	public void E(global::A.W a)
	{
		ELevelObj type = a.ObjectType;
		ESide side = ((global::A.Z)a).get_B();
		if ((int)btv == 5)
		{
			return;
		}
		L(a);
		if ((int)a.ObjectType == 10 || (int)((global::A.Z)a).get_B() == 10)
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
			bvl.OnLevelObjectTapped(type);
		}
		if ((int)side == 2 && (int)type == 1)
		{
			btw.D((global::A.M)a, global::A.TS.SS.VP.XO.B);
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
			btw.D((global::A.M)a, global::A.TS.SS.VP.XO.B);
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
	
	public void F(global::A.W a)
	{
		I();
	}
	
	/// <summary>
	/// From state 2 it waits in state 10 with the music stopped and every warrior paused through
	/// God. From state 3 it also waits, remembering in bwb to return to 3 after P.
	/// </summary>
	public void O()
	{
		if ((int)btv == 2)
		{
			N();
			btb.E();
			foreach (global::A.YB warrior in this.Game.World.get_A().get_A())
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
	
	/// <summary>
	/// Leaves the waiting state 10 for running state 2: music resumes, every warrior resumes and
	/// the overlay hides. If bwb is set it goes on into state 3.
	/// </summary>
	public void P()
	{
		if ((int)btv == 10)
		{
			btv = (global::A.GT)2;
			btb.C();
			foreach (global::A.YB warrior in this.Game.World.get_A().get_A())
			{
				God.A(warrior);
			}
			btp.B = false;
			if (bwb)
			{
				bwb = false;
				Q();
			}
		}
	}
	
	/// <summary>
	/// From the waiting state 10 it enters state 3. The pause music starts unless it is already
	/// playing, and every warrior is paused.
	/// </summary>
	public void Q()
	{
		if ((int)btv == 10)
		{
			btv = (global::A.GT)3;
			btx.A();
			btb.E();
			if (this.Game.MusicPlayer.clip != m_musicPause || !this.Game.MusicPlayer.isPlaying)
			{
				this.Game.MusicPlayer.clip = m_musicPause;
				this.Game.MusicPlayer.Play();
			}
			foreach (global::A.YB warrior in this.Game.World.get_A().get_A())
			{
				btt.B(warrior);
			}
		}
	}
	
	/// <summary>
	/// From running state 2 it enters state 5: music resumes and every warrior is handed to God.A.
	/// </summary>
	public void R()
	{
		if ((int)btv == 2)
		{
			btv = (global::A.GT)5;
			btb.C();
			foreach (global::A.YB warrior in this.Game.World.get_A().get_A())
			{
				God.A(warrior);
			}
		}
	}
	
	/// <summary>
	/// From state 2 it enters state 11 and starts fade kind 1; the fade's handler then loads the
	/// next scene for state 11.
	/// </summary>
	public void S()
	{
		if ((int)btv == 2)
		{
			btv = (global::A.GT)11;
			buy.A(this.Game.SharedState.Side, (global::A.OG.NG)1);
		}
	}
	
	/// <summary>
	/// From state 11 it enters state 9. It records LastGame 4 and the play time, and starts fade
	/// kind 0.
	/// </summary>
	public void T()
	{
		if ((int)btv == 11)
		{
			btv = (global::A.GT)9;
			this.Game.SharedState.LastGame = (ELastGame)4;
			BB();
			buy.A(this.Game.SharedState.Side, (global::A.OG.NG)0);
		}
	}
	
	/// <summary>
	/// A building has just become a target. The attacking side is the opposite of the building's,
	/// or the player's for side 3. Its living warriors in soul State 3 that have a target may
	/// switch to it, each when VJ.B(0, n) returns 0, n being the defending side's target count.
	/// Warriors under spell T are skipped. If the building's State is 7, only warrior type 2 takes
	/// part.
	/// </summary>
	protected void G(global::A.W a)
	{
		ESide attackerSide = (int)((global::A.Z)a).get_B() != 3 ? global::A.ItemManager.A(((global::A.Z)a).get_B()) : this.Game.SharedState.Side;
		ESide defenderSide = global::A.ItemManager.A(attackerSide);
		int targetCount = btn.A(defenderSide);
		foreach (global::A.YB warrior in this.Game.World.A.Warriors.GetWarriors(attackerSide))
		{
			if ((int)a.get_B().State == 7 && (int)warrior.Warrior != 2)
			{
				continue;
			}
			if (((global::A.Z)warrior).get_C() > 0)
			{
				global::A.OJ soul = warrior.get_B();
				if (soul != null)
				{
					if (soul.get_C().A(ESpell.T) > 0f)
					{
						continue;
					}
					global::A.Z currentTask = soul.Target;
					if ((int)soul.State == 3 && currentTask != null)
					{
						bool retarget = global::A.TS.VJ.B(0, targetCount) == 0;
						if (retarget)
						{
							if (soul.Target == a)
							{
								soul.Target = null;
							}
							soul.G(a);
							soul.S();
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Like G(W) for a warrior that has just become a target: warriors in soul State 4 may switch,
	/// and warriors under spell S are skipped. Here side 2, not 3, maps to the player's side.
	/// </summary>
	protected void F(global::A.YB a)
	{
		ESide attackerSide = (int)((global::A.Z)a).get_B() != 2 ? global::A.ItemManager.A(((global::A.Z)a).get_B()) : this.Game.SharedState.Side;
		ESide defenderSide = global::A.ItemManager.A(attackerSide);
		int targetCount = btn.A(defenderSide);
		foreach (global::A.YB warrior in this.Game.World.A.Warriors.GetWarriors(attackerSide))
		{
			if (((global::A.Z)warrior).get_C() > 0)
			{
				global::A.OJ soul = warrior.get_B();
				if (soul != null)
				{
					if (soul.get_C().A(ESpell.S) > 0f)
					{
						continue;
					}
					global::A.Z currentTask = soul.Target;
					if ((int)soul.State == 4 && currentTask != null)
					{
						bool retarget = global::A.TS.VJ.B(0, targetCount) == 0;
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
	
	protected void E(global::A.Z a)
	{
		if (a is global::A.W)
		{
			H(a as global::A.W);
		}
		else
		{
			G(a as global::A.YB);
		}
	}
	
	/// <summary>
	/// A building's mark was removed. Attacking warriors whose target belongs to it get it back as
	/// their Target. Those in State 3 then search again and restart only when the search returns
	/// the same building. Warriors under spell T are skipped.
	/// </summary>
	protected void H(global::A.W a)
	{
		ESide attackerSide = (int)((global::A.Z)a).get_B() != 3 ? global::A.ItemManager.A(((global::A.Z)a).get_B()) : this.Game.SharedState.Side;
		global::A.LJ buildingSoul = a.get_B();
		if (buildingSoul == null)
		{
			return;
		}
		foreach (global::A.YB warrior in this.Game.World.A.Warriors.GetWarriors(attackerSide))
		{
			if (((global::A.Z)warrior).get_C() > 0)
			{
				global::A.OJ soul = warrior.get_B();
				if (soul != null)
				{
					if (soul.get_C().A(ESpell.T) > 0f)
					{
						continue;
					}
					global::A.Z currentTask = soul.Target;
					if (currentTask != null)
					{
						global::A.LJ taskTarget = currentTask is global::A.W ? ((global::A.W)currentTask).get_B() : null;
						if (taskTarget == buildingSoul)
						{
							soul.Target = a;
							if ((int)soul.State == 3)
							{
								bool canTargetAll = soul.get_C().A(ESpell.T) == 0f;
								global::A.Z newTarget = E(((global::A.M)warrior).Position, ((global::A.Z)warrior).get_B(), soul.Home, canTargetAll);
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
	
	/// <summary>
	/// A warrior's mark was removed. Attackers targeting it drop it. Those in State 4 whose target
	/// shares its soul take a new target from E(Vector3, ESide, W, bool). Warriors under spell S
	/// are skipped.
	/// </summary>
	protected void G(global::A.YB a)
	{
		ESide attackerSide = (int)((global::A.Z)a).get_B() != 2 ? global::A.ItemManager.A(((global::A.Z)a).get_B()) : this.Game.SharedState.Side;
		global::A.OJ targetSoul = a.get_B();
		if (targetSoul == null)
		{
			return;
		}
		foreach (global::A.YB warrior in this.Game.World.A.Warriors.GetWarriors(attackerSide))
		{
			if (((global::A.Z)warrior).get_C() > 0)
			{
				global::A.OJ soul = warrior.get_B();
				if (soul != null)
				{
					if (soul.get_C().A(ESpell.S) > 0f)
					{
						continue;
					}
					if (soul.Target == a)
					{
						soul.Target = null;
					}
					global::A.Z currentTask = soul.Target;
					if (currentTask != null)
					{
						global::A.OJ taskTarget = currentTask is global::A.YB ? ((global::A.YB)currentTask).get_B() : null;
						if (taskTarget == targetSoul && (int)soul.State == 4)
						{
							bool canTargetAll = soul.get_C().A(ESpell.S) == 0f;
							global::A.Z newTarget = E(((global::A.M)warrior).Position, ((global::A.Z)warrior).get_B(), soul.Home, canTargetAll);
							soul.D(newTarget);
							soul.S();
							soul.N();
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Runs the new-target reactions; null entities and entities without a soul are skipped by I(W)
	/// and H(YB).
	/// </summary>
	public void F(global::A.Z a)
	{
		if (a is global::A.W)
		{
			I(a as global::A.W);
		}
		else
		{
			H(a as global::A.YB);
		}
	}
	
	public void I(global::A.W a)
	{
		if (a != null)
		{
			global::A.LJ soul = a.get_B();
			if (soul != null)
			{
				G(a);
			}
		}
	}
	
	public void H(global::A.YB a)
	{
		if (a != null)
		{
			global::A.OJ soul = a.get_B();
			if (soul != null)
			{
				F(a);
			}
		}
	}
	
	/// <summary>
	/// Runs the removed-target reactions, with the same null and soul checks in J(W) and I(YB).
	/// </summary>
	public void G(global::A.Z a)
	{
		if (a is global::A.W)
		{
			J(a as global::A.W);
		}
		else
		{
			I(a as global::A.YB);
		}
	}
	
	public void J(global::A.W a)
	{
		if (a != null)
		{
			global::A.LJ soul = a.get_B();
			if (soul != null)
			{
				H(a);
			}
		}
	}
	
	public void I(global::A.YB a)
	{
		if (a != null)
		{
			global::A.OJ soul = a.get_B();
			if (soul != null)
			{
				G(a);
			}
		}
	}
	
	/// <summary>
	/// The player taps an enemy to toggle its targeting mark. Own entities and entities btn.B
	/// refuses are ignored. In multiplayer the change goes to the network; otherwise it is recorded
	/// for the enemy side and warriors react through F or G.
	/// </summary>
	public void H(global::A.Z a)
	{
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
		if (this.Multiplayer)
		{
			bto.A(newTargeted, ((global::A.M)a).Position);
		}
		else
		{
			ESide enemySide = global::A.ItemManager.A(this.Game.SharedState.Side);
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
	/// <summary>
	/// End sequence, run every frame. Once the end picture exists and bve completes its ES.A run,
	/// the picture sprite appears at 35% of the screen height, the music stops and the end sound
	/// plays. bvb then animates its alpha (full at ES.C) and its D position. A rise, a sine wobble
	/// and an exit term squared after ES.D make up that position. bvf starts the closing fade XP.A
	/// before ES.B ends.
	/// </summary>
	protected void F(float a)
	{
		if (bvd != null && !bve.B())
		{
			bve.C(a, global::A.TS.SS.QS.ES.A);
		}
		if (bve.B() && btd == null)
		{
			btd = this.Game.World.get_A().A();
			btd.set_B(bvd);
			btd.D();
			((global::A.L)btd).set_B(new Vector2((float)(Stage.ScreenWidth / 2), Stage.ScreenHeight * 0.35f));
			btd.set_C(1.50001f);
			btd.set_F(0.001f);
			btb.D();
			this.Game.SoundPlayer.PlayOneShot(bvc);
		}
		if (btd != null)
		{
			if (!bvb.B())
			{
				bvb.C(a, global::A.TS.SS.QS.ES.B);
				float elapsed = bvb.get_A() * global::A.TS.SS.QS.ES.B;
				btd.set_F(Mathf.Min(1f, elapsed / global::A.TS.SS.QS.ES.C));
				global::A.US progress = new global::A.US(Mathf.Min(1f, elapsed / global::A.TS.SS.QS.ES.D));
				// Rises to 1 at progress ES.I, then falls to 0 at 0.85. Example: with ES.I 0.5,
				// progress 0.25 gives 0.5 and a wobble of ES.H × sin(π/2) = ES.H.
				global::A.US bounce = new global::A.US((progress.get_A() <= global::A.TS.SS.QS.ES.I) ? (progress.get_A() / global::A.TS.SS.QS.ES.I) : ((0.85f - progress.get_A()) / (0.85f - global::A.TS.SS.QS.ES.I)));
				float wobble = global::A.TS.SS.QS.ES.H * Mathf.Sin(bounce.get_A() * 3.14159274f * 1f);
				global::A.US exit = new global::A.US((elapsed <= global::A.TS.SS.QS.ES.D) ? 0f : ((elapsed - global::A.TS.SS.QS.ES.D) / (global::A.TS.SS.QS.ES.B - global::A.TS.SS.QS.ES.D)));
				exit.set_A(exit.get_A() * exit.get_A());
				btd.set_D(global::A.TS.SS.QS.ES.E * progress.get_B() + global::A.TS.SS.QS.ES.F * progress.get_A() + (global::A.TS.SS.QS.ES.G - global::A.TS.SS.QS.ES.F) * exit.get_A() + wobble);
			}
			if (!bvf.B())
			{
				float fadeDelay = global::A.TS.SS.QS.ES.B - global::A.TS.SS.CQ.XP.A;
				bvf.C(a, fadeDelay);
				if (bvf.B())
				{
					// A NextSide numbered 0 falls back to the player's side.
					ESide fadeSide = (int)this.Game.SharedState.NextSide == 0 ? this.Game.SharedState.Side : this.Game.SharedState.NextSide;
					buy.A(fadeSide, (global::A.OG.NG)2);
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
	
	/// <summary>
	/// Advances bvh by the step with period 5 and lets AutoSpawn run.
	/// </summary>
	protected void G(float a)
	{
		bvh.cnd(a, 5f);
		bvr.A(a);
	}
	
	/// <summary>
	/// Changes the time multiplier. Warriors are handed to God.A again unless the battle is in
	/// state 4, and an equal value changes nothing.
	/// </summary>
	public void H(float a)
	{
		if (but != a)
		{
			but = a;
			if (!coo())
			{
				foreach (global::A.YB warrior in this.Game.World.get_A().get_A())
				{
					btt.A(warrior);
				}
			}
		}
	}
	
	/// <summary>
	/// Heals each entry by HealAtHome of its maximum without passing it. Example: 40 + 0.1 × 100 =
	/// 50 of 100.
	/// </summary>
	protected void E(List<global::A.EJ> a)
	{
		foreach (global::A.EJ entry in a)
		{
			entry.Health = Mathf.Min(entry.Health + entry.HealAtHome * entry.MaxHealth, entry.MaxHealth);
		}
	}
	
	protected void K(global::A.W a)
	{
		E(a.get_B().get_C().get_A());
		E(a.get_B().get_D().get_A());
	}
	
	/// <summary>
	/// When bwh reports true for period TO.PB, heals both castles' two entry lists; missing castles
	/// are skipped.
	/// </summary>
	protected void E(global::A.AC a, float b)
	{
		if (bwh.cnd(b, global::A.TS.SS.VP.TO.PB))
		{
			global::A.W orderCastle = a.get_A().chj(ELevelObj.Castle);
			if (orderCastle != null)
			{
				K(orderCastle);
			}
			global::A.W chaosCastle = a.get_A().chj(ELevelObj.MainCamp);
			if (chaosCastle != null)
			{
				K(chaosCastle);
			}
		}
	}
	
	/// <summary>
	/// Turns the player's spawning off once God.B reports nothing left to spawn for the side.
	/// </summary>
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
	
	public override void C(global::A.AC a, float b)
	{
		base.C(a, b);
		// Multiplayer: the network gets the raw delta, and nothing else runs until bto.A reports
		// ready. The first ready frame returns the loading sprites.
		if (bul)
		{
			bto.A(b);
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
		b *= but;
		btb.B(bty);
		btw.A(b);
		I(b);
		if (bts != null)
		{
			CB();
		}
		// State 3 skips the input, the simulation and the animations, but the GUI, the countdown
		// and the end sequence below still run.
		if (!con())
		{
			if ((int)btv != 7 && bts != null)
			{
				bts.Update(b);
				btw.A(0.1f);
			}
			if (!coo())
			{
				// Splits the delta into steps of at most OM.F. Example: 0.25 with OM.F 0.1 gives
				// 0.1, 0.1 and 0.05. RefreshTargets runs before and after the souls and God in
				// each step, and the AI waits while the state is 0.
				for (float remaining = b; remaining > 0.0f; )
				{
					float step = Mathf.Min(remaining, global::A.TS.SS.VP.OM.F);
					remaining -= step;
					bty.Update(step);
					G(step);
					a.A.Warriors.RefreshTargets();
					foreach (global::A.W building in this.Game.World.A.Buildings.All)
					{
						building.get_B().A(step);
					}
					foreach (global::A.YB warrior in this.Game.World.get_A().get_A())
					{
						warrior.get_B().A(step);
					}
					if (bul)
					{
						bto.coe();
					}
					btt.B(step);
					a.A.Warriors.RefreshTargets();
					if ((int)btv != 0)
					{
						btz.A(step);
					}
					E(a, step);
					btt.cjp();
					bus.Update(step);
				}
			}
			// The story manager runs for the intro; for the tutorial only while the building
			// view's tween reports cna.
			if (bvm != null)
			{
				StoryManager.A(b, this.Game.Stylus);
			}
			if (bvl != null)
			{
				if (bvl.BuildingView.Tween.cna())
				{
					StoryManager.A(b, this.Game.Stylus);
				}
				bvl.Update(b);
			}
			Lights.A();
			// State 6 advances the scene animations by a fixed 10 per frame.
			float animationDelta = (int)btv == 6 ? 10f : b * but;
			a.get_A().A(animationDelta);
			foreach (global::A.W building in a.A.Buildings.All)
			{
				global::A.LJ buildingSoul = building.get_B();
				buildingSoul.F(b * but);
			}
			foreach (global::A.YB warrior in a.get_A().get_A())
			{
				global::A.OJ warriorSoul = warrior.get_B();
				warriorSoul.P(b * but);
			}
			btn.A(b * but);
		}
		bva.A(btr, buz, b, cot());
		if (bvm != null)
		{
			bvm.Execute(b);
		}
		if ((int)bte == 1)
		{
			E(b);
		}
		U();
		F(b);
		btx.A(b);
		btp.cli();
		// Debug stability testing, every 10 seconds of level time. State 2 calls Game.Q. State 3
		// points the camera at a random building and, once per day-time cycle, spawns a burst for
		// the player's side and turns its spawning on.
		if (this.Game.SharedState.DebugStabilityTesting && Time.timeSinceLevelLoad > this.Game.SharedState.DebugStabilityTimer + 10f)
		{
			if ((int)btv == 2)
			{
				this.Game.Q();
			}
			else if ((int)btv == 3)
			{
				global::A.W randomBuilding = null;
				foreach (global::A.W building in this.Game.World.A.Buildings.All)
				{
					// The first building is taken, then each later one replaces it with chance 3 /
					// count.
					if (randomBuilding == null || (UnityEngine.Random.value * this.Game.World.A.Buildings.All.Count < 3f))
					{
						randomBuilding = building;
					}
				}
				if (randomBuilding != null)
				{
					btw.D((global::A.M)randomBuilding, 10f);
				}
				if ((int)this.Game.SharedState.Side == 1)
				{
					if ((int)bty.DayTime == 0 && bwi)
					{
						global::A.W orderCastle = this.Game.World.get_A().chj(ELevelObj.Castle);
						if (orderCastle != null)
						{
							// The burst grows with real time since start. Example: 42 s gives
							// ceil(8.4) = 9 mercenaries.
							int count = Mathf.CeilToInt(Time.realtimeSinceStartup / 5f);
							E(orderCastle, EWarrior.Mercenary, count);
						}
						bwi = false;
						E(ESide.Order, true);
					}
					else if ((int)bty.DayTime == 1)
					{
						bwi = true;
					}
				}
				else if ((int)bty.DayTime == 1 && bwi)
				{
					global::A.W chaosCastle = this.Game.World.get_A().chj(ELevelObj.MainCamp);
					if (chaosCastle != null)
					{
						int count = Mathf.CeilToInt(Time.realtimeSinceStartup / 5f);
						E(chaosCastle, EWarrior.Goblin, count);
					}
					bwi = false;
					E(ESide.Chaos, true);
				}
				else if ((int)bty.DayTime == 0)
				{
					bwi = true;
				}
			}
			this.Game.SharedState.DebugStabilityTimer += 10f;
		}
	}
	
	/// <summary>
	/// Removes a warrior. Enemy souls forget it, and enemy buildings targeting it clear their
	/// target. Its marks and projectiles go, and the marketplace refreshes.
	/// </summary>
	public void J(global::A.YB a)
	{
		global::A.OJ soul = a.get_B();
		ESide side = ((global::A.Z)a).get_B();
		ESide enemySide = global::A.ItemManager.A(side);
		if (soul != null)
		{
			foreach (global::A.YB enemy in this.Game.World.A.Warriors.GetWarriors(enemySide))
			{
				global::A.OJ enemySoul = enemy.get_B();
				enemySoul.F(a);
			}
		}
		foreach (global::A.W building in this.Game.World.get_A().A(enemySide))
		{
			if (building.get_B().Target == a)
			{
				building.get_B().Target = null;
			}
		}
		TargetingManager.A((global::A.Z)a, false);
		TargetingManager.A((global::A.Z)a, ((global::A.Z)a).get_B(), false);
		bus.Remove((global::A.Z)a);
		bva.Marketplace.E();
	}
	
	/// <summary>
	/// Removes a building. Every warrior soul forgets it, and warriors of the freed side get
	/// Healthy false and B with their position and C. Queue entries it owns lose their owner, and
	/// God.cjs gets their warrior. Its marks, its place in the building list and its projectiles
	/// go.
	/// </summary>
	public void L(global::A.W a)
	{
		// Type 10 frees warriors of its own side; otherwise ESide.Order is used.
		ESide freedSide = (int)a.ObjectType == 10 || (int)a.ObjectType == 10 ? ((global::A.Z)a).get_B() : ESide.Order;
		foreach (global::A.YB warrior in this.Game.World.get_A().get_A())
		{
			global::A.OJ soul = warrior.get_B();
			soul.F(a);
			if (((global::A.Z)warrior).get_B() == freedSide)
			{
				soul.Healthy = false;
				soul.B(((global::A.M)warrior).Position, ((global::A.Z)warrior).get_C());
			}
		}
		foreach (global::A.W building in this.Game.World.A.Buildings.All)
		{
			global::A.LJ buildingSoul = building.get_B();
			buildingSoul.D(a);
			foreach (global::A.EJ entry in building.get_B().get_C().get_A())
			{
				if (entry.Owner == a)
				{
					entry.Owner = null;
					God.cjs(entry.Warrior);
				}
			}
			foreach (global::A.EJ entry in building.get_B().get_D().get_A())
			{
				if (entry.Owner == a)
				{
					entry.Owner = null;
					God.cjs(entry.Warrior);
				}
			}
		}
		if (((global::A.Z)a).get_B() != this.Game.SharedState.Side)
		{
			TargetingManager.A((global::A.Z)a, false);
		}
		TargetingManager.A((global::A.Z)a, false);
		TargetingManager.A((global::A.Z)a, ((global::A.Z)a).get_B(), false);
		this.Game.World.A.Buildings.D(a);
		bus.Remove((global::A.Z)a);
	}
	
	public void K(global::A.YB a)
	{
		J(a);
	}
	
	public void M(global::A.W a)
	{
		I();
	}
	
	/// <summary>
	/// Scales order food by VO.A and rounds before adding it. Example: 7 × 1.5 gives 11.
	/// </summary>
	public void E(int a)
	{
		a = Mathf.RoundToInt(a * global::A.TS.SS.VP.VO.A);
		GameResourcesCurrent.cja(EBattleResource.OrderFood, a);
	}
	
	/// <summary>
	/// Adds faith and passes the amount cja returns on to J(float).
	/// </summary>
	public void F(int a)
	{
		int added = GameResourcesCurrent.cja(EBattleResource.Faith, a);
		J((float)added);
	}
	
	public void G(int a)
	{
		GameResourcesCurrent.cja(EBattleResource.ChaosFood, a);
	}
	
	/// <summary>
	/// Counts a warrior of the player's side in L and an enemy warrior in M.
	/// </summary>
	public void cox(EWarrior a)
	{
		if (global::A.ItemManager.ckc(a) == this.Game.SharedState.Side)
		{
			BattleStatistics.L += 1;
		}
		else
		{
			BattleStatistics.M += 1;
			E(global::A.UU.D, 1);
		}
	}
	
	public void L(global::A.YB a)
	{
		if (((global::A.Z)a).get_B() == this.Game.SharedState.Side)
		{
			BattleStatistics.L += 1;
		}
		else
		{
			BattleStatistics.M += 1;
			E(global::A.UU.D, 1);
		}
		J(a);
	}
	
	/// <summary>
	/// Re-applies the item's building type to each building of that type, then restores C from the
	/// ratio taken before.
	/// </summary>
	public void com(EMarketplaceItem a)
	{
		ELevelObj type = Marketplace.ckv(a);
		foreach (global::A.W building in this.Game.World.get_A().A(type))
		{
			float healthRatio = ((global::A.Z)building).get_D() / ((global::A.Z)building).get_C();
			building.get_B().E(building);
			((global::A.Z)building).set_C(((global::A.Z)building).get_D() * healthRatio);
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
	
	/// <summary>
	/// If the removed building was selected, the selection clears and V hides its markers while
	/// selecting is enabled.
	/// </summary>
	public void N(global::A.W a)
	{
		if (bts.SelectedObject == a)
		{
			bts.SelectedObject = null;
			if (this.SelectingEnabled)
			{
				V();
			}
		}
	}
	
	/// <summary>
	/// Refreshes the selection markers, sized by the object's radius and placed at its x and y. A
	/// building in State 1 stretches its range by enchantment 7's factor. The sell button goes to a
	/// building only when cou is true, so with cou returning false this branch only hides buttons.
	/// The camera follows the selection except for warrior type 16 or input states 2 and 3. With
	/// nothing selected, all markers and the sell button are cleared.
	/// </summary>
	public void V()
	{
		if (bts != null && bts.SelectedObject != null)
		{
			global::A.W selectedBuilding = bts.SelectedObject as global::A.W;
			global::A.LJ buildingSoul = selectedBuilding == null ? null : selectedBuilding.get_B();
			if (bts.SelectedObject != bue)
			{
				bue = bts.SelectedObject;
				this.Game.SoundPlayer.PlayOneShot(m_sndSelected);
			}
			BattleStatistics.RB += 1;
			if (buc == null)
			{
				buc = this.Game.World.get_A().A(m_prfbSelectedEntity);
			}
			buc.Position = (new Vector3(((global::A.M)bts.SelectedObject).Position.x, ((global::A.M)bts.SelectedObject).Position.y, global::A.TS.SS.VP.UM.QM.B));
			buc.Scale = bts.SelectedObject.Radius * global::A.TS.SS.VP.UM.QM.A;
			float range = buildingSoul == null ? 0f : btu.G(selectedBuilding.ObjectType);
			if (buildingSoul != null && (int)buildingSoul.State == 1)
			{
				range *= this.Game.SharedState.ItemManager.A((EEnchantment)7, global::A.TS.SS.VP.EP.DP.E);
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
				bud.Position = (new Vector3(((global::A.M)bts.SelectedObject).Position.x, ((global::A.M)bts.SelectedObject).Position.y, global::A.TS.SS.VP.UM.SM.B));
				bud.Scale = range * global::A.TS.SS.VP.UM.SM.A;
			}
			if (buf != buildingSoul)
			{
				if (buf != null)
				{
					if (buf.Hud != null)
					{
						buf.Hud.SellButton.Hide();
					}
					buf = null;
				}
				if (buildingSoul != null && (int)buildingSoul.State == 2 && buildingSoul.Hud != null)
				{
					ESide selectedSide = bts.SelectedObject.get_B();
					ELevelObj selectedType = selectedBuilding == null ? (ELevelObj)10 : selectedBuilding.ObjectType;
					bool showRelatedButtons = cou();
					if (selectedSide == this.Game.SharedState.Side && (int)selectedType != 5 && (int)selectedType != 6 && (int)selectedType != 0 && (int)selectedType != 9)
					{
						if (showRelatedButtons && !buildingSoul.Hud.SellButton.IsShown())
						{
							buf = buildingSoul;
							buildingSoul.Hud.SellButton.Show(btq);
						}
					}
				}
			}
			global::A.YB selectedWarrior = bts.SelectedObject as global::A.YB;
			EWarrior warriorType = selectedWarrior == null ? (EWarrior)8 : selectedWarrior.Warrior;
			if ((int)warriorType != 16 && (int)bts.State != 2 && (int)bts.State != 3)
			{
				btw.C((global::A.M)bts.SelectedObject);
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
				if (buf.Hud != null)
				{
					buf.Hud.SellButton.Hide();
				}
				buf = null;
			}
		}
	}
	
	/// <summary>
	/// Sells the selected building if coy allows it.
	/// </summary>
	public void W()
	{
		global::A.W selectedBuilding = bts.SelectedObject as global::A.W;
		if (coy(selectedBuilding))
		{
			O(selectedBuilding);
		}
	}
	
	/// <summary>
	/// Sells the building. Example: refund = max(1, round(0.5 factor × level 2 × RN.B 10 × C/D
	/// 0.8)) = 8. Resource 2 goes to a player side not numbered 0, resource 3 otherwise. The
	/// floating text shows only for the player's own building. The souls run G and I, C drops to 1,
	/// and L removes the building.
	/// </summary>
	public void O(global::A.W a)
	{
		if (buq)
		{
			bur = true;
		}
		float sellFactor = this.Game.SharedState.ItemManager.cjy(a.ObjectType);
		float healthRatio = ((global::A.Z)a).get_C() / ((global::A.Z)a).get_D();
		int refund = Math.Max(1, Mathf.RoundToInt(sellFactor * ((global::A.MJ)a.get_B()).get_E() * global::A.TS.SS.VP.RN.B * healthRatio));
		EBattleResource resource = (EBattleResource)((int)this.Game.SharedState.Side != 0 ? 2 : 3);
		btr.cja(resource, refund);
		if (this.Game.SharedState.Side == ((global::A.Z)a).get_B())
		{
			global::A.N floatingText = this.Game.World.get_A().cgz();
			Vector3 textPosition = ((global::A.M)a).Position + new Vector3(0f, 2f, a.get_E());
			floatingText.A(textPosition, resource, Mathf.FloorToInt((float)refund));
		}
		a.get_B().G();
		a.get_B().I();
		((global::A.Z)a).set_C(1f);
		L(a);
	}
	
	/// <summary>
	/// The sign depends on whether a is below 0, not below 0.4. Example: 0.6 gives 1.13 −
	/// (10^1.05)/42 ≈ 0.86.
	/// </summary>
	protected float coz(float a)
	{
		float sign = (a < 0f) ? 1f : -1f;
		a = Mathf.Pow(Mathf.Abs(a - 0.4f) * 50f, 1.05f) / 42f * sign + 1.13f;
		return a;
	}
	
	/// <summary>
	/// Speed multiplier by day time; b set forces 0.25. Day times 1 to 4 blend between the WO
	/// bounds by the clock's timer, and daytimes 2 and 4 shape it through cpa. Side 1 follows its
	/// own curve and the other side the mirrored one. Other day times give 1.
	/// </summary>
	public float cos(ESide a, bool b)
	{
		float multiplier = 1f;
		if (b)
		{
			return 0.25f;
		}
		EDayTime dayTime;
		if ((int)a == 1)
		{
			dayTime = this.BattleTime.DayTime;
			switch ((int)dayTime - 1)
			{
				case 0:
					multiplier = Mathf.Lerp(global::A.TS.SS.VP.WO.D, global::A.TS.SS.VP.WO.E, this.BattleTime.Timer.get_A());
					break;
				case 1:
					multiplier = Mathf.Lerp(global::A.TS.SS.VP.WO.E, global::A.TS.SS.VP.WO.B, cpa(this.BattleTime.Timer.get_A()));
					break;
				case 2:
					multiplier = Mathf.Lerp(global::A.TS.SS.VP.WO.E, global::A.TS.SS.VP.WO.D, this.BattleTime.Timer.get_A());
					break;
				case 3:
					multiplier = Mathf.Lerp(global::A.TS.SS.VP.WO.D, global::A.TS.SS.VP.WO.C, cpa(this.BattleTime.Timer.get_A()));
					break;
			}
		}
		else
		{
			dayTime = this.BattleTime.DayTime;
			switch ((int)dayTime - 1)
			{
				case 0:
					multiplier = Mathf.Lerp(global::A.TS.SS.VP.WO.E, global::A.TS.SS.VP.WO.D, this.BattleTime.Timer.get_A());
					break;
				case 1:
					multiplier = Mathf.Lerp(global::A.TS.SS.VP.WO.D, global::A.TS.SS.VP.WO.D, cpa(this.BattleTime.Timer.get_A()));
					break;
				case 2:
					multiplier = Mathf.Lerp(global::A.TS.SS.VP.WO.D, global::A.TS.SS.VP.WO.E, this.BattleTime.Timer.get_A());
					break;
				case 3:
					multiplier = Mathf.Lerp(global::A.TS.SS.VP.WO.E, global::A.TS.SS.VP.WO.E, cpa(this.BattleTime.Timer.get_A()));
					break;
			}
		}
		return multiplier;
	}
	
	/// <summary>
	/// Difficulty as seen by side a: the player's side gets 1 − Difficulty, the other side
	/// Difficulty. Example: 0.3 gives 0.7 and 0.3.
	/// </summary>
	public float cor(ESide a)
	{
		float difficulty = this.Game.SharedState.Side != a ? this.Game.SharedState.Difficulty : 1f - this.Game.SharedState.Difficulty;
		return difficulty;
	}
	
	public float cow(ESide a)
	{
		float difficulty = cor(a);
		float scaled = Mathf.Lerp(global::A.TS.SS.VP.NP.A, global::A.TS.SS.VP.NP.B, difficulty);
		return scaled;
	}
	
	/// <summary>
	/// 0 while the side is spawning, otherwise its stored value.
	/// </summary>
	public float G(ESide a)
	{
		bool spawning = (int)a != 1 ? this.bui : this.buh;
		if (spawning)
		{
			return 0f;
		}
		return (int)a != 1 ? this.bub.get_A() : this.bua.get_A();
	}
	
	/// <summary>
	/// Parabola peaking at 1 when a is 0.4 and reaching 0 at 0 and 0.8. Example: a 1 gives 1 − 2.25
	/// = −1.25.
	/// </summary>
	protected float cpa(float a)
	{
		a = 1f - Mathf.Pow((a - 0.4f) * 2.5f, 2f);
		return a;
	}
	
	protected bool cou()
	{
		return false;
	}
	
	/// <summary>
	/// A building may be sold only if C and D are non-zero and its type is not 0, 5, 6 or 7. Its
	/// soul must exist with State 1, and both of the soul's queues must be empty.
	/// </summary>
	public bool coy(global::A.W a)
	{
		if (a == null)
		{
			return false;
		}
		if (((global::A.Z)a).get_C() == 0.0f || ((global::A.Z)a).get_D() == 0.0f)
		{
			return false;
		}
		ELevelObj type = a.ObjectType;
		if ((int)type == 5 || (int)type == 6 || (int)type == 7 || (int)type == 0)
		{
			return false;
		}
		global::A.LJ soul = a.get_B();
		if (soul == null)
		{
			return false;
		}
		if ((int)soul.State != 1)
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
	
	/// <summary>
	/// Turns each WarriorSpot-tagged object with LevelObjData into a building, in the order
	/// CompareSpots gives. Position (x, y, z) becomes (x, z, y), and the yaw becomes the rotation.
	/// C is scaled by the spot's m_health and kept at least 1. Example: 500 × 0.33 gives 165. Each
	/// spot object is destroyed after use, and single-player finishes with Buildings.A.
	/// </summary>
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
		spots.Sort(s_spotComparison);
		foreach (GameObject spot in spots)
		{
			LevelObjData levelObjData = spot.GetComponent<LevelObjData>();
			if (levelObjData == null)
			{
				continue;
			}
			Vector3 spotPosition = spot.transform.position;
			Vector3 worldPosition = new Vector3(spotPosition.x, spot.transform.position.z, spotPosition.y);
			float rotation = spot.transform.rotation.eulerAngles.y;
			global::A.W building = btt.A(spot.gameObject, levelObjData.m_level, worldPosition, rotation);
			((global::A.Z)building).set_C(Mathf.Max(1f, Mathf.Round(((global::A.Z)building).get_C() * levelObjData.m_health)));
			if ((int)building.ObjectType != 0)
			{
				building.get_B().F();
			}
			if ((int)((global::A.Z)building).get_B() == 3)
			{
				((global::A.M)building).E = global::A.TS.VJ.B(0f, 0f);
			}
			building.get_B().get_E().set_A(global::A.TS.VJ.Value);
			UnityEngine.Object.Destroy(spot);
		}
		if (!bul)
		{
			this.Game.World.A.Buildings.A();
		}
	}
	/// <summary>
	/// Installs the stage's systems into the context, with pools of 3 for the selection, range and
	/// spell markers and RN.bpe target markers, in the order the later constructors use them.
	/// </summary>
	protected void F(global::A.AC a)
	{
		a.set_A(new global::A.GC(this));
		a.set_A(new global::A.KC(this));
		a.set_A(new global::A.HC(a));
		a.get_A().A(this.m_prfbSelectedEntity, 3);
		a.get_A().A(this.m_prfbSelectedTowerRange, 3);
		a.get_A().A(m_prfbSpellRange, 3);
		a.get_A().A(m_prfbTargetBuilding, global::A.TS.SS.VP.RN.bpe);
		a.get_A().A();
		a.set_A(new global::A.O(this, 3, 3));
		a.get_A().B();
		a.set_A(new global::A.SB(this));
	}
	
	/// <summary>
	/// Passes the amount on to E(UU, int), which keeps nothing.
	/// </summary>
	public void J(float a)
	{
		E(global::A.UU.E, (int)a);
	}
	/// <summary>
	/// Adds to CompletedMissionsList each mission index whose status is 0 or 1 and whose entry in
	/// this map's list for the side does not report get_A.
	/// </summary>
	protected void AB()
	{
		SharedState sharedState = this.Game.SharedState;
		int mapNumber = sharedState.MapNumber;
		global::A.LH missionList = (int)sharedState.Side != 1 ? sharedState.ChaosMissionLists[mapNumber] : sharedState.OrderMissionLists[mapNumber];
		int missionCount = MissionStatus.A();
		for (int i = 0; i < missionCount; i += 1)
		{
			global::A.UH.TH missionState = MissionStatus.clf(i);
			if ((int)missionState == 1 || (int)missionState == 0)
			{
				if (!missionList.get_A()[i].get_A())
				{
					sharedState.CompletedMissionsList.Add(i);
				}
			}
		}
	}
	
	public void E(global::A.UU a, int b)
	{
		
	}
	
	public void E(global::A.UU a)
	{
		
	}
	/// <summary>
	/// Ends the battle once: a later call only clears the completed missions again. It stores the
	/// picture and sound, records missions on a victory outside parkour, and enters state 6. It
	/// updates input once with the stylus lifted, stops the tutorial story and drops the time
	/// multiplier to 0.1. The overlay then dims to 0.75 through bvf.
	/// </summary>
	public void E(FastTexture a, AudioClip b)
	{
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
			btv = (global::A.GT)6;
			BB();
			if (this.Game.Stylus.B)
			{
				this.Game.Stylus.set_B(false);
				bts.Update(0.1f);
				this.Game.Stylus.set_B(true);
			}
			H(0.1f);
			if (bvl != null)
			{
				bvl.Story.set_A(false);
				bvl.Story.set_B(false);
			}
			btp.Transition = bvf;
			btp.Alpha = 0.75f;
			btp.B = true;
		}
	}
	
	/// <summary>
	/// Stores the battle clock's seconds played. At VP.A seconds or more it also stamps the current
	/// time in LastTimePlayedSeriousy.
	/// </summary>
	public void BB()
	{
		float secondsPlayed = this.bty.B();
		this.Game.SharedState.TotalSecondsPlayed = secondsPlayed;
		if (secondsPlayed >= global::A.TS.SS.VP.A)
		{
			this.Game.SharedState.LastTimePlayedSeriousy = DateTime.Now.ToBinary();
		}
	}
	
	/// <summary>
	/// Draws the projectile trails from the camera view's position, when the camera and its view
	/// exist.
	/// </summary>
	public override void D(global::A.AC a)
	{
		if (btw != null && btw.View != null)
		{
			bsz.Render(bus, btw.View.Position, Lights.get_A());
		}
	}
	
	/// <summary>
	/// Scroll sound volume from scroll speed. Example: 3.5 above the threshold gives 0.5, and the
	/// volume is at most 1 and at least 0.01 before the sound setting scales it. It drops to 0.01
	/// in state 3, in state 10 or while the input is in state 6.
	/// </summary>
	protected void CB()
	{
		float threshold = global::A.TS.SS.QS.HR.L;
		float volume = Mathf.Min(1f, Mathf.Max(0.01f, Mathf.Abs(bts.ScrollVelocity) - threshold) / 7f);
		volume *= !this.Game.SharedState.SoundEnabled ? 0.0f : global::A.TS.SS.bnt;
		btc.volume = !con() && (int)bts.State != 6 && (int)btv != 10 ? volume : 0.01f;
	}
	
	public bool cov()
	{
		return false;
	}
	
	/// <summary>
	/// Orders spots by the WJ.A key of their ground position (x, z), smallest key first.
	/// </summary>
	private static int CompareSpots(GameObject a, GameObject b)
	{
		Vector3 firstPosition = a.transform.position;
		Vector3 first = new Vector3(firstPosition.x, a.transform.position.z, 0f);
		Vector3 secondPosition = b.transform.position;
		Vector3 second = new Vector3(secondPosition.x, b.transform.position.z, 0f);
		int firstKey = global::A.TS.WJ.A(first);
		int secondKey = global::A.TS.WJ.A(second);
		return firstKey - secondKey;
	}
}
