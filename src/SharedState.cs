/*
 * A MonoBehaviour that holds game, progress and settings data as public fields with starting
 * values and no methods. It covers the side, game type and map, play statistics, currencies
 * wrapped in A.XV, and mission lists. It also holds social login rewards, daily reward and rating
 * timers, queued server messages, shop offers and one-shot UI hint flags. Other code reads and
 * writes these fields directly.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SharedState : MonoBehaviour
{
	public ESide NextSide = ESide.Order;
	public ELastGame LastGame = ELastGame.Multiplayer;
	public A.ET GameType = A.ET.Multiplayer;
	
	/// <summary>
	/// Starts at -1, outside any non-negative map index, until another component assigns a map.
	/// </summary>
	public int MapNumber = -1;
	public float Difficulty = 0f;
	public float TotalSecondsPlayed = 0f;
	public float TotalSecondsMainMenu = 0f;
	public float TotalSecondsStory = 0f;
	public int BuildingsLost = 0;
	public float DamageDoneByPlayerWarriors = 0f;
	public float DamageDoneByPlayerBuildings = 0f;
	public int ResourcesSpent = 0;
	public string NextStageName = "";
	public string ReturnStageName = "";
	public List<A.UU> EndGameAchievements = new List<A.UU>();
	public int BattlesWithoutLosingUnits = 0;
	public List<int> CompletedMissionsList = new List<int>();
	public A.XV RewardGold = new A.XV();
	public A.XV RewardDiamonds = new A.XV();
	public List<EMarketplaceItem> SelectedSpells = new List<EMarketplaceItem>();
	public int OrderUpgradesItemIndex = 0;
	public int ChaosUpgradesItemIndex = 0;
	/// <summary>
	/// new DateTime() equals DateTime.MinValue until a pause time is written.
	/// </summary>
	public DateTime TimeOnPause = new DateTime();
	/// <summary>
	/// (1 == 1) is simply true, so this starts enabled.
	/// </summary>
	public bool CheckForRewardsAndUpdates = (1 == 1);

    /// <summary>
    /// Holds one counter per EMarketplaceItem value below COUNT. Indexing with (int)item stays in
    /// range, and the array grows when members are added before COUNT.
    /// </summary>
    public int[] LastBattleMarketItemUses = new int[(int)EMarketplaceItem.COUNT];

	
	public A.XS Texts;
	
	public float SecondsBeforeSplashScreen = 0.5f;
	public bool DebugStabilityTesting = false;
	public float DebugStabilityTimer = 0f;
	public LinkedList<string> UnsentServerMessagesList = new LinkedList<string>();
	public List<A.WH.VH> UnsentOpenGraphMessages = new List<A.WH.VH>();
	public bool CompletedTutorial = false;
	public int CohortEventNum = 0;
	
	public int WonOrderMaps = 0;
	public int WonChaosMaps = 0;
	
	public bool CompletedLastOrderBattle = false;
	public bool CompletedLastChaosBattle = false;
	
	public EDifficulty LastDifficulty = EDifficulty.Easy;
	
	/// <summary>
	/// Balances start at zero through the A.XV int constructor. RewardGold and RewardDiamonds
	/// instead use the parameterless one.
	/// </summary>
	public A.XV PlayerGold = new A.XV(0);
	public A.XV PlayerStars = new A.XV(0);
	public A.XV PlayerDiamonds = new A.XV(0);
	
	/// <summary>
	/// Left null until assigned, so readers must check for null before iterating, unlike the lists
	/// above that start empty.
	/// </summary>
	public List<A.LH> OrderMissionLists = null;
	public List<A.LH> ChaosMissionLists = null;
	
	public EBattleStartType BattleStartType = EBattleStartType.Unknown;
	public	int GoldSpentOnPowerups = 0;
	
	public ESide Side = ESide.Order;
	public A.ItemManager ItemManager = null;
	
	/// <summary>
	/// (1 == 1) makes the chaos side start locked.
	/// </summary>
	public bool ChaosLocked = (1 == 1);
	public bool FacebookLoginRewarded = false;
	public bool TwitterLoginRewarded = false;
	public bool LastFacebookBoxChecked = false;
	public bool LastTwitterBoxChecked = false;
	public long LastVersionCheckTime = 0;
	
	/// <summary>
	/// The four per-map flag arrays share the length A.TS.SS.VL.KL.C, read when the component is
	/// created. Each one starts all false.
	/// </summary>
	public bool[] OrderFacebookRewardedMapsArray = new bool[A.TS.SS.VL.KL.C];
	public bool[] ChaosFacebookRewardedMapsArray = new bool[A.TS.SS.VL.KL.C];
    public bool[] OrderTwitterRewardedMapsArray = new bool[A.TS.SS.VL.KL.C];
    public bool[] ChaosTwitterRewardedMapsArray = new bool[A.TS.SS.VL.KL.C];
	
	public long DailyRewardStartLocalTime = 0;
	public long DailyRewardStartServerTime = 0;
	public long LastTimePlayedSeriousy = 0;
	public int DailyRewardDayNum = 0;
	
	public long LastAskedToRateTime = 0;
	public bool DontAskToRateAgain = false;

	/// <summary>
	/// String fields start as string.Empty rather than null, so string methods can be called on
	/// them without a null check.
	/// </summary>
	public string SpecialOfferAppUrl = string.Empty;
	public int SpecialOfferShowCount = 0;
	
	public int NextSendMessageID = 0;
	public int ServerReceivedMessagesCount = 0;
	public string UnsentServerMessages = string.Empty;
	public string FacebookID = string.Empty;
	public string FacebookEmail = string.Empty;
	public string PlayerID = string.Empty;
	public bool NotificationsEnabled = false;
	public bool MusicEnabled = true;
	public bool SoundEnabled = true;
    public int[] TotalMarketplaceItemUses = new int[(int)EMarketplaceItem.COUNT];
	public long LastSpecialOfferTime = 0;
	public string PendingPurchaseNotifications = string.Empty;
	public string ReceivedGifts = string.Empty;
	public string LastPrices = string.Empty;
	public long TrippleOfferValidUntil = 0;
	
	public bool ShowShareWithFriends = true;
	public bool ShowSelectDifficulty = true;
	public bool ShowClickOnShopFirstTime = true;
	public bool ShowClickOnShopOffer = false;
	public bool ChaosTrialActive = false;
	public bool ChaosFreeTrialUsed = false;
	public bool ShowClickOnChaos = false;
	public bool ShowTryChaosMap = false;

    public bool CompletedStory = false;
	
	public A.MI ShopOffers = new A.MI();
}
