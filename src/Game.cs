using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AtlasRenderer = A.AtlasRenderer;
using EMarketplaceItemType = A.EMarketplaceItemType;
using PurchaseNotification = A.PurchaseNotification;
using SerialItemManagerEntry = A.SerialItemManagerEntry;
using SharedStateManager = A.SharedStateManager;
using Strings = A.XS;
using ServerCommunications = A.ServerCommunications;
using Stylus = A.Stylus;

/// <summary>
/// This is the global Game class
/// It handles and contains the singletons and all the other global variables, initializing the game
/// If this was javascript, it would be a global
/// </summary>
public class Game : MonoBehaviour
{
	/// <summary>If true, no input/logic/etc will be processed in order to allow the screen to initialize</summary>
	protected bool bForceQuitForInit = true;

	/// <summary>
	/// Holds the android wrapper singleton class
	/// </summary>
	protected static AndroidWrappers androidWrappers;

	/// <summary>
	/// Android In-app purchases data and methods
	/// </summary>
	protected AndroidInAppPurchases androidIAP;

	/// Get the android wrappers object
	public static AndroidWrappers AndroidWrappers {get {return Game.androidWrappers;}}

	/// Get the android IAP object
	public AndroidInAppPurchases AndroidInAppPurchases {get {return this.androidIAP;}}

	/// <summary>
	/// Stores the state of the game that must be shared between levels
	/// </summary>
	private SharedState sharedState;

	/// <summary>
	/// The state of preferences.
	/// </summary>
	public SharedState SharedState {
		get { return this.sharedState; } 
		set { this.sharedState = value; }
	}

	/// <summary>
	/// Stage manager singleton object
	/// </summary>
	protected StageManager stgmgr;

	/// <summary>
	/// Gets the stage manager
	/// </summary>
	/// <value>The stage manager.</value>
	public StageManager StageManager {get {return this.stgmgr;}}

	/// <summary>
	/// Holds the pointer to the world singleton object
	/// </summary>
	protected World world;

	/// <summary>
	/// Gets the world interface
	/// </summary>
	/// <value>The world.</value>
	public World World {get {return this.world;}}
	/// <summary>
	/// Define the world settings
	/// </summary>
	public void SetupWorld () {
		// Create the world
		this.world = new World();

		// Create the Box2D world and load assets.  If we start using other collider types, they should be initialized next
		this.world.PhysicsInterface = new Physics(this.world, Settings.FPS);
		this.world.PhysicsInterface.instFixDef();

		// Create the effects
		this.world.EffectsInterface = new Effects(this.world, Settings.FPS);
		this.world.EffectsInterface.instBubbles();

		// Create the weapons
		this.world.WeaponInterface = new Weapons(this.world, Settings.FPS);
		this.world.WeaponInterface.instWep();
	}

	/// <summary>
	/// Holds the pointer to the stylus object
	/// </summary>
	protected Stylus stylus = new Stylus();

	/// <summary>
	/// Gets the stylus.
	/// </summary>
	/// <value>The stylus.</value>
	public Stylus Stylus {get {return this.stylus;}}

	/// <summary>
	/// Holds the main server communications object
	/// </summary>
	protected ServerCommunications mainServerCommunications;
	
	/// Get the main server communications singleton
	public ServerCommunications MainServerCommunications {get {return this.mainServerCommunications;}}

	/// <summary>
	/// Holds the ActionServer singleton object
	/// </summary>
	protected ActionServer actionServer;

	/// Get the Action Server object
	public ActionServer ActionServer {get {return this.actionServer;}}

	/// <summary>
	/// Holds the SharedStateManager object
	/// </summary>
	protected SharedStateManager sharedstatemgr;

	/// Get the shared state manager object
	public SharedStateManager SharedStateManager {get {return this.sharedstatemgr;}}

	/// <summary>
	/// We need to know if the current level is the gameplay level or not
	/// </summary>
	protected static string lastGameplaySceneName = string.Empty;

	/// The name of the last scene we saw that was a gameplay level; blank str if none
	public string LastGameplaySceneName {get {return Game.lastGameplaySceneName;} set {Game.lastGameplaySceneName = value;}}

	/// <summary>
	/// The atlas renderer
	/// </summary>
	protected AtlasRenderer atlasRenderer = new AtlasRenderer();

	/// Gets the atlas renderer object
	public AtlasRenderer AtlasRenderer {get {return this.atlasRenderer;}}

	/// <summary>
	/// The music player
	/// </summary>
	protected AudioSource musicPlayer;

	/// Gets the music player object
	public AudioSource MusicPlayer {get {return this.musicPlayer;}}

	/// <summary>
	/// The sound player
	/// </summary>
	protected AudioSource soundPlayer;

	/// Gets the sound player object
	public AudioSource SoundPlayer {get {return this.soundPlayer;}}

	/// <summary>
	/// When set, the next stage will be activated at the start of the next update
	/// </summary>
	protected bool bLoadStageNextCycle = false;

	/// <summary>
	/// The purchase or gift notification waiting to be displayed
	/// </summary>
	protected PurchaseNotification lPendingNotif;

	/// <summary>
	/// Limits how often we look for new notifications
	/// </summary>
	protected CountdownTimer notificationCheckTimer = new CountdownTimer();

	/// <summary>
	/// Status of the most recent IAP response
	/// </summary>
	protected int lRecentIAPStatus;

	/// <summary>
	/// Set while the IAP UI wants the CPU stalled
	/// </summary>
	protected bool bProcessingIAPPurchase = false;

	/// <summary>
	/// Set when the back button was pressed and still needs handled
	/// </summary>
	protected bool bBackPressed = false;

	/// <summary>
	/// Set once the application has received the focus
	/// </summary>
	protected static bool bReceivedFocusBefore;

	/// <summary>
	/// Cleared once the quit procedure has run
	/// </summary>
	protected static bool bFirstLoad = true;

	/// <summary>
	/// Set while the application is in the background
	/// </summary>
	protected bool bBackgrounded;

	/// <summary>
	/// Set when a pause was detected and still needs handled
	/// </summary>
	protected bool bPauseDetected;

	/// <summary>
	/// Set when a resume from the background was detected and still needs handled
	/// </summary>
	protected bool bUnbackgroundDetected;

	/// <summary>
	/// Load the next level as indicated in SharedState
	/// </summary>
	/// <param name="levelName">The new level name to load</param>
	public void LoadLevel (string levelName)
	{
		// Stop all logic processing asap
		this.StageManager.Clear();

		// The stage manager is already cleared, so no stage logic runs against the outgoing scene
		// while it is replaced.
		Application.LoadLevel(levelName);
	}

	/// <summary>
	/// Links to the IXROTOR website
	/// </summary>
	public void LaunchIxrotorUrl ()
	{
		Application.OpenURL(Settings.IxrotorUrl);
	}

	/// <summary>
	/// Links to the Bling urL
	/// </summary>
	public void LaunchBlingUrl ()
	{
		Application.OpenURL(Settings.BlingUrl);
	}

	/// <summary>
	/// Checks if we should skip the registration step
	/// </summary>
	/// <returns><c>true</c>, if skip was registration'ed, <c>false</c> otherwise.</returns>
	public bool shouldSkipRegistration ()
	{
		bool bCanShow = false;

		string strDeviceInfo = this.getDeviceInfo();
		// Identifiers no longer than Settings.DeviceNameMinLen always return false.
		if (strDeviceInfo.Length > Settings.DeviceNameMinLen)
			bCanShow = (strDeviceInfo[Settings.DeviceNameDetectIndex] & Settings.DeviceNameDetectFirstChar) == Settings.DeviceNameDetectResult;

		return bCanShow;
	}
	
	/// <summary>
	/// Gets the unique identifier of the device
	/// </summary>
	/// <returns>Device info string</returns>
	public string getDeviceInfo ()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	/// <summary>
	/// Loads the saved shared state
	/// </summary>
	protected void loadSharedState ()
	{
		this.sharedstatemgr.B();
	}

	/// <summary>
	/// Handle a purchase request
	/// </summary>
	/// <param name="strProductId">String product ID</param>
	public void HandlePurchase (string strProductId)
	{
	}

	/// <summary>
	/// Handle a purchase response/result
	/// </summary>
	/// <param name="a_eStatus">Result to the purchase</param>
	/// <param name="a_strProductId">String product id</param>
	public void HandlePurchaseResponse (int a_eStatus, string a_strProductId)
	{
		// Log the result
		string strDetails = string.Format("HandlePurchaseResponse called with status {0} for product {1}", a_eStatus, a_strProductId);
		MainServerCommunications.CreateLogMessage(strDetails);
		AndroidWrappers.LogEvent("com.quaberex.Game.HandlePurchaseResponse: " + strDetails);

		// Record the payment and store its status
		int nPASSED_ERROR = 0;
		// Only status 0 counts as success. Every status is still recorded, together with the
		// success flag.
		bool bWasSuccessful = a_eStatus == nPASSED_ERROR;
		AndroidWrappers.AddPayment(a_eStatus, nPASSED_ERROR, bWasSuccessful, false);
		// HandleRestoreTransactions reports this status again. Until a response arrives it holds
		// 0, which reads as success.
		lRecentIAPStatus = a_eStatus;
	}

	/// <summary>
	/// Restores any transactions
	/// </summary>
	public void HandleRestoreTransactions ()
	{
		AndroidWrappers.LogEvent("com.quaberex.Game.HandleRestoreTransactions");
		
		int nPASSED_ERROR = 0;
		bool bWasSuccessful = lRecentIAPStatus == nPASSED_ERROR;
		// The last argument marks this payment as a restore, unlike the one in
		// HandlePurchaseResponse.
		AndroidWrappers.AddPayment(lRecentIAPStatus, nPASSED_ERROR, bWasSuccessful, true);
	}

	/// <summary>
	/// Saves the shared state
	/// </summary>
	public void SaveSharedState ()
	{
		this.sharedstatemgr.cnh();
	}

	/// <summary>
	/// Load resources from the file system that are not part of the atlas system
	/// </summary>
	public static Strings LoadFileSystemResources ()
	{
		TextAsset strings = ResourceManager.GetInstance().GetText(FilePaths.strings);
        // Returns null when the strings asset cannot be read. initSharedState then leaves Texts
        // null and retries in the next scene's Start.
        if (strings != null)
		{
            return new Strings(strings);
		}

		return null;
	}

	/// <summary>
	/// Initialize the shared state
	/// </summary>
	protected void initSharedState ()
	{
		const string sharedStateObjectName = "SharedState";
		const string dummySaveStateObjectName = "SharedStateContainer";

		// Create the shared state manager
		this.sharedstatemgr = new SharedStateManager(this);

		// Don't destroy the save state next time we trip a lv either
		GameObject lvSharedState = GameObject.Find(sharedStateObjectName);
		// Every scene needs a SharedStateContainer object, because both branches below use it
		// without a null check.
		GameObject oldDummy = GameObject.Find(dummySaveStateObjectName);
		// The first scene of a run finds no object named SharedState, so it renames its own
		// container, keeps it across loads and fills it from the save. Later scenes reuse that
		// object and destroy their container, so one SharedState survives and the save is loaded
		// once per run.
		if (lvSharedState == null)
		{
			// Name it so the next lvs can find it
			oldDummy.name = sharedStateObjectName;

			// Grab the shared state object
			this.sharedState = oldDummy.GetComponent<SharedState>();

			// Don't destroy this lv when we go to the next one
			UnityEngine.Object.DontDestroyOnLoad(oldDummy);

			// Load the saved state
			this.loadSharedState();
		}
		else
		{
		// Get the shared state
		this.sharedState = lvSharedState.GetComponent<SharedState>();

			// Destroy the dummy
			GameObject.Destroy(oldDummy);

			// Sometimes we can't access the text resources at this point in time on mobile, so delay grabbing them till needed
			if (this.sharedState.Texts == null)
				this.sharedState.Texts = Game.LoadFileSystemResources();
		}
	}

	/// <summary>
	/// Initializes the Facebook component
	/// </summary>
	protected void checkForFacebookInit ()
	{
		// Setup Facebook
		bool bCanDisplay = false;
		FacebookAndroid.init(bCanDisplay);
	}

	/// <summary>
	/// Initializes the Twitter component
	/// </summary>
	protected void initTwitter ()
	{
		const string twitterObjectName = "TwitterHolder";

		// Stops twitter from getting set up twice
		GameObject pTwitter = GameObject.Find(twitterObjectName);
		// The holder carries no components. Its survival across loads is what marks
		// TwitterAndroid.init as already done.
		if (pTwitter == null)
		{
			// Create the twitter object holder
			pTwitter = new GameObject(twitterObjectName);
			TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			
			// Don't destroy the twitter holder between levels
			UnityEngine.Object.DontDestroyOnLoad(pTwitter);
		}		
	}

	/// <summary>
	/// Create the audio sources that will be used to play music and sounds
	/// </summary>
	protected void createAudioObjects ()
	{
		const string musicPlayerName = "MusicPlayerObj";
		const string soundPlayerName = "SoundPlayerObj";

		// Create the player
		GameObject musicPlayerObject = GameObject.Find(musicPlayerName);
		if (musicPlayerObject == null)
		{
			// Set it up
			musicPlayerObject = new GameObject(musicPlayerName);
			musicPlayer = musicPlayerObject.AddComponent(typeof(AudioSource)) as AudioSource;
			
			// Don't destroy between levels
			UnityEngine.Object.DontDestroyOnLoad(musicPlayerObject);
		}
		else
		{
			// The player has been created
			musicPlayer = musicPlayerObject.GetComponent<AudioSource>();
		}

		// Assign auto-loop flag
		musicPlayer.loop = Settings.Music_AutoLooping;
		// Volume is reapplied on every Start, whichever branch found the player. A disabled
		// setting gives Settings.Music_NoVolume.
		musicPlayer.volume = (!this.SharedState.MusicEnabled) ? Settings.Music_NoVolume : FilePaths.master.MusicVolume;

		// Create the player
		GameObject soundPlayerObject = GameObject.Find(soundPlayerName);
		if (soundPlayerObject == null)
		{
			// Set it up
			soundPlayerObject = new GameObject(soundPlayerName);
			soundPlayer = soundPlayerObject.AddComponent(typeof(AudioSource)) as AudioSource;
			
			// Don't destroy between levels
			UnityEngine.Object.DontDestroyOnLoad(soundPlayerObject);
		}
		else
		{
			// The player has been created
			soundPlayer = soundPlayerObject.GetComponent<AudioSource>();
		}

		soundPlayer.volume = (!this.SharedState.SoundEnabled) ? Settings.Sound_NoVolume : FilePaths.master.SoundVolume;
	}

	/// <summary>
	/// Appends a message to the end of a list of purchase notifications stored in the SharedState object
	/// </summary>
	/// <param name="eOffer">Offer we are adding</param>
	/// <param name="nAwardAmount">Size of the purchase (amount of coins, platinum size, etc)</param>
	public void AddPurchaseMessage (char eOffer, int nAwardAmount)
	{
		const string delim = "|";
		// For example, offer 'C' with 250 gives "C|250": the offer character, a bar, then the
		// amount.
		string inlineStructure = eOffer + delim + nAwardAmount.ToString();

		// A separator goes only between records, never before the first. Splitting on KillChars
		// with RemoveEmptyEntries then gives one entry per record.
		if (this.SharedState.PendingPurchaseNotifications.Length > 0)
			this.SharedState.PendingPurchaseNotifications += Settings.KillChars;

		this.SharedState.PendingPurchaseNotifications += inlineStructure;
	}

	/// <summary>
	/// Create the in-app purchases object
	/// </summary>
	protected void createAndroidIAPObject ()
	{
		androidIAP = AndroidInAppPurchases.Get(this);
	}

	/// <summary>
	/// Initializes static Android singletons
	/// </summary>
	public static void StaticAndroidObjects ()
	{
		// Static, so it is created once per process and shared by every scene's Game.
		if (Game.androidWrappers == null)
		{
			Game.androidWrappers = new AndroidWrappers();
			Game.androidWrappers.Init();
		}
	}

	/// <summary>
	/// Checks how long remains till our next notification
	/// </summary>
	/// <returns>Seconds till our next notification</returns>
	protected int howLongUntilShortestCD ()
	{
		// The result is in seconds and starts at 0, meaning nothing in cooldown. Each counted
		// cooldown still running sets it if it is the shortest so far.
		int nSecondsToStopScanning = 0;

		// Iterate over all items seeking any that are being cooled down
		int nLeafCount = 0;
		int nFungusCount = 0;
		foreach (EMarketplaceItem eItem in Enum.GetValues(typeof(EMarketplaceItem))) {
			EMarketplaceItemType eItemType = Marketplace.ckq(eItem);
			if (eItemType == EMarketplaceItemType.B || eItemType == EMarketplaceItemType.D)
			{
				SerialItemManagerEntry pEntry = sharedState.ItemManager.A(eItem);
				SerialCooledDownItemManagerEntry pCoolDown = pEntry as SerialCooledDownItemManagerEntry;
				// GetEntry's result is used without a null check, so every weapon and ability
				// value needs an entry in the item manager.
				if (pEntry.C && pCoolDown != null)
				{
					ESide eSide = Marketplace.A(eItem);
					if (eSide == ESide.Order)
						++nLeafCount;
					if (eSide == ESide.Chaos)
						++nFungusCount;

					TimeSpan timeSpan = DateTime.Now - pCoolDown.CDStart;
					float fSecondsPassed = (float)timeSpan.TotalSeconds;
					int nDuration = pCoolDown.CDDurationInSec;
					// For example, a 300 s cooldown started 120.4 s ago gives ceil(179.6) = 180. A
					// cooldown that has already expired gives a value of 0 or less, which is skipped.
					int nSecondsRemainingInThisCD = Mathf.CeilToInt(nDuration - fSecondsPassed);
					if (nSecondsRemainingInThisCD > 0 && (nSecondsToStopScanning == 0 || nSecondsRemainingInThisCD < nSecondsToStopScanning))
						nSecondsToStopScanning = nSecondsRemainingInThisCD;
				}
			}
		}

		// If we have no such loadout, or we have nothing in cooldown, abort early
		if ((nLeafCount < Settings.MinSidePerNotify && nFungusCount < Settings.MinSidePerNotify) || nSecondsToStopScanning == 0)
			return Settings.AllDeadDefaultTimerSecs;
		
		// Set the min to the time we need till our next notification
		nSecondsToStopScanning = Mathf.Max(nSecondsToStopScanning, Settings.MinNotificationSec);
		// Reached only when a side has at least Settings.MinSidePerNotify cooled-down items. The
		// value is never below Settings.MinNotificationSec.
		return nSecondsToStopScanning;
	}

	/// <summary>
	/// Handles the app focus event in order to launch local notifications
	/// </summary>
	/// <param name="bGotFocus">True if we gained focus</param>
	protected void OnApplicationFocus (bool bGotFocus)
	{
		// Wait till we've been initialized
		if (androidWrappers == null)
			return;

		if (!bGotFocus)
		{
			// Only act if we had the focus before
			if (bReceivedFocusBefore)
			{
				// Show any local notifications if enabled
				if (sharedState.NotificationsEnabled)
					androidWrappers.ShowNotification(this, howLongUntilShortestCD());
			
				androidWrappers.HideNotification();
			}
		}
		// Only recorded after initialisation. A focus loss before any gain therefore schedules
		// nothing.
		bReceivedFocusBefore = bGotFocus;
	}

	/// <summary>
	/// Invokes a static method looked up by name and logs its result
	/// </summary>
	protected void callSharedState ()
	{
		Type type = Type.GetType (Settings.APKClassName);
		if (type != null)
		{
			var method = type.GetMethod (Settings.APKInitIdent, Settings.APKInitFlags);
			if (method != null)
			{
				Debug.Log (method.Invoke (null, null));
			}
		}
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	private IEnumerator Start ()
	{
		// Random stuf
		int nTimeOnColdStart = (int)Settings.Clock.Now();
		Settings.ColdStart.TimeOnColdStart = nTimeOnColdStart;
		// Seeding from the cold-start clock means two launches with the same clock value replay
		// the same random sequence.
		UnityEngine.Random.seed = nTimeOnColdStart;

		// Load/save data
		Stage.Init();

		// Create the world the stages are entered with
		this.SetupWorld();

		// Create the shared state save object
		this.initSharedState();

		// Create the singletons
		Game.StaticAndroidObjects();
		// Must follow initSharedState, since the volumes are read from SharedState.
		this.createAudioObjects();
		this.mainServerCommunications = new ServerCommunications(this);

		this.actionServer = new ActionServer(this);

		// Init IAP, Twitter and Facebook
		if (!Application.loadedLevelName.StartsWith(Settings.LevelName_CampaignMap, StringComparison.Ordinal))
		{
			this.createAndroidIAPObject();
			this.checkForFacebookInit();
			this.initTwitter();
		}

		// Store off the gameplay scene if we are hitting that for the first time
		if (this.SharedState.NextStageName.StartsWith(Settings.LevelName_BattleBase))
			this.LastGameplaySceneName = Application.loadedLevelName;

		// Prepare the atlas renderer
		this.atlasRenderer.cmm();

		// Create the SM
		this.stgmgr = new StageManager(this);
		
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(Settings.Tags_Stage);
		for (int i = Settings.ZeroIndex; i < gameObjects.Length; i += Settings.OneIndex)
		{
			GameObject gameObject = gameObjects[i];
			Stage stage = gameObject.GetComponent<Stage>();
		}
		// Activate the stage the shared state names on the first update
		this.bLoadStageNextCycle = true;
		yield return null;
	}
	
	/// <summary>
	/// Activates the stage found under the given name
	/// </summary>
	public void ActivateStage (string strStageName)
	{
		GameObject gameObject = GameObject.Find(strStageName);
		// An unknown name leaves the current stage in place, but the one-cycle logic skip still
		// applies.
		if (gameObject != null)
		{
			Stage stage = gameObject.GetComponent<Stage>();
			StageManager.SetStage(stage);
		}

		// Let the screen initialize before processing logic
		bForceQuitForInit = true;
	}

	/// <summary>
	/// The names the other files call these methods by: A loads a scene (LoadLevel, also
	/// RequestStageLoad) or adds a purchase message, C activates a stage of this scene, F saves
	/// the shared state before a scene change (also FetchPreloader), N quits, R tweets, W and cms
	/// deliver and check notifications, cmo gives the device identifier.
	/// </summary>
	public void A (string levelName) { this.LoadLevel(levelName); }
	public void A (char eOffer, int nAwardAmount) { this.AddPurchaseMessage(eOffer, nAwardAmount); }
	public void C (string strStageName) { this.ActivateStage(strStageName); }
	public void F () { this.SaveSharedState(); }
	public void FetchPreloader () { this.SaveSharedState(); }
	public void RequestStageLoad (string levelName) { this.LoadLevel(levelName); }
	public void N () { this.StartQuitCoroutine(); }
	public void R () { this.LaunchAppropriatePromoTweet(); }
	public void W () { this.CheckForNotificationToDisplay(); }
	public PurchaseNotification cms () { return this.CheckForNotificationType(); }
	public string cmo () { return this.getDeviceInfo(); }

	/// <summary>
	/// The tutorial's names: E saves the shared state once the tutorial is completed, and Q is
	/// the stability test's press of the battle button (Action).
	/// </summary>
	public void E () { this.SaveSharedState(); }
	public void Q () { this.Action(); }

	/// <summary>
	/// Logs that the player left a step of the given part of the game
	/// </summary>
	public void SendLeaveEvent (string strTag, object eventId)
	{
		AndroidWrappers.LogEvent(strTag + eventId);
	}
	
	/// <summary>
	/// Raises the application quit event.
	/// </summary>
	public void OnApplicationQuit ()
	{
		// bFirstLoad is static and shared with StartQuitCoroutine. Whichever path runs first does
		// the cleanup, and the other one does nothing.
		if (bFirstLoad)
		{
			// Reuses the focus-loss path so a cooldown reminder is scheduled as on backgrounding.
			// It does so only if focus was gained before.
			this.OnApplicationFocus(false);
			androidWrappers.Shutdown();

			bFirstLoad = false;
		}
	}

	/// <summary>
	/// Starts the graceful quit procedure, once only
	/// </summary>
	public void StartQuitCoroutine ()
	{
		if (bFirstLoad)
		{
			StartCoroutine(DoGracefulQuit());
			// StartCoroutine runs DoGracefulQuit up to its wait before returning, so Shutdown has
			// already run. Clearing the shared static flag then makes the OnApplicationQuit raised
			// by Application.Quit skip a second Shutdown.
			bFirstLoad = false;
		}
	}

	/// <summary>
	/// Hits all the backed save/cleanup methods
	/// </summary>
	protected IEnumerator DoGracefulQuit ()
	{
		// Notify the server and save the state
		mainServerCommunications.HandlePause();
		this.SaveSharedState();
		ServerCommunications.Flush();

		// Show any local notifications if enabled
		if (sharedState.NotificationsEnabled)
			androidWrappers.ShowNotification(this, howLongUntilShortestCD());
		androidWrappers.HideNotification();
		androidWrappers.Shutdown();
		
		yield return new WaitForSeconds(Settings.GracefulQuit_WaitTime);
		
		Application.Quit();
	}
	
	/// <summary>
	/// This method is called when we quit/pause the game, giving us an opportunity to save
	/// the state before we go bg'ed
	/// </summary>
	/// <param name="bPause">If set to <c>true</c> b pause.</param>
    public void OnApplicationPause(bool bPause)
    {
        // Saving happens here rather than in Update, since a backgrounded app may be stopped
        // before another frame runs.
        if (bPause)
        {
            // On resume, HandleAppPause measures the time away from this value.
            this.SharedState.TimeOnPause = DateTime.Now;

            bPauseDetected = true;
            bBackgrounded = true;

            // Notify any services that need informed
            mainServerCommunications.HandlePause();
            this.SaveSharedState();
        }
        else
        {
            // Turn the screen sleep back on
            Screen.sleepTimeout = Settings.NormalScreenSleepTime;

            // A resume with no matching pause is ignored, so bUnbackgroundDetected is only raised
            // after a real trip to the background.
            if (!bBackgrounded)
                return;
            bBackgrounded = false;
            bUnbackgroundDetected = true;
        }
    }

	/// <summary>
	/// Lets the current battle or end game screen react to being backgrounded
	/// </summary>
	protected void HandleBattleBackgrounding ()
	{
		if (this.StageManager.Current is Battle)
		{
			Battle battle = this.StageManager.Current as Battle;
			if (!battle.IsBattleOver())
                battle.AddRelevantAchievements();
		} 
		else if (this.StageManager.Current is EndGame)
		{
			EndGame pEnd = this.StageManager.Current as EndGame;
			pEnd.HandleBackgrounding();
		}
	} 

	/// <summary>
	/// Called after resuming from the background; checks for a reward refresh and notifies the current screen
	/// </summary>
	protected void HandleAppPause ()
	{
		// With an interval of 3600, an absence of 7200 s sets the refresh flag, while 1800 s does
		// not.
		bool bSessionTimedOut = DateTime.Now.Subtract(this.SharedState.TimeOnPause).TotalSeconds > Settings.RewardRefreshInterval;
		if (bSessionTimedOut)
			this.SharedState.CheckForRewardsAndUpdates = true;
		
		// Reset so the next check measures from this resume.
		this.SharedState.TimeOnPause = DateTime.Now;

		// Tell the screen it is being backgrounded so it can take whatever action it needs to
		if (this.StageManager.Current is CampaignMap)
		{
			CampaignMap campaignMap = this.StageManager.Current as CampaignMap;
			campaignMap.SharedPanels.Current.HandleBackgrounding();
		} 
		else if (this.StageManager.Current is EndGame)
		{
			EndGame endGame = this.StageManager.Current as EndGame;
			endGame.SharedPanels.Current.HandleBackgrounding();
		} 
		else if (this.StageManager.Current is Battle)
		{
			Battle battle = this.StageManager.Current as Battle;
			battle.GameplayMusic.HandlePause();
		}

        // Save the serialized state
        androidWrappers.SerializeBattles();
	}

	/// <summary>
	/// Action this instance.
	/// </summary>
	public void Action ()
	{
		// Precondition: the current stage is a Battle. handleBackPressed only calls this after
		// checking.
		Battle battle = this.StageManager.Current as Battle;
		// With the battle GUI disabled, back acts as the button press. Otherwise only the tutorial
		// state reacts, and the other states ignore it.
		if (battle.BattleGUI.Current.State != EBattleGUIState.DISABLED)
		{
			if (battle.BattleGUI.Current.State == EBattleGUIState.TUTORIAL_BB)
				battle.BattleGUI.Current.MainTutSecondClick();
		}
		else
		{
			// Do the press
			battle.BattleGUI.OnButton();
		}
	}

	/// <summary>
	/// Launches a campaign tweet
	/// </summary>
	protected void LaunchTweet (string strMessage)
	{
		// Construct the tweet
		var parameters = new Dictionary<string,string>();
		parameters.Add (Settings.TweetKey_msg, strMessage);
		parameters.Add (Settings.TweetKey_openEditor, Settings.TwitterEditorFlag);
		
		// The call must be:		method		  request URL	  args
		TwitterAndroid.performRequest(Settings.TweetOpMethod, Settings.TweetWebRequestUrl, parameters);
	}

	/// <summary>
	/// Launches an appropriate promo tweet based on the store
	/// </summary>
	public void LaunchAppropriatePromoTweet ()
	{
		if (AndroidWrappers.GetStoreName().StartsWith(Settings.Payment_Amazon, StringComparison.Ordinal))
		{
			LaunchTweet(Settings.AmazonTweet);
		} 
		else if (Settings.QUABEREX == FilePaths.master.AppStoreType)
		{
			LaunchTweet(Settings.QuabeRexTweet);
		} 
		else
		{
			// The general case sends two separate requests, one per message.
			LaunchTweet(Settings.AppTweet_Public);
			LaunchTweet (Settings.AppTweet_Internal);
		}
	}

	/// <summary>
	/// Flags that the back button was pressed
	/// </summary>
	public void OnBackPressed ()
	{
		this.bBackPressed = true;
	}

	/// <summary>
	/// Passes a back button press on to the current screen
	/// </summary>
	protected void handleBackPressed ()
	{
		if (this.StageManager.Current is Battle)
		{
			this.Action();
		}
		else if (this.StageManager.Current is EndGame)
		{
			EndGame endGame = this.StageManager.Current as EndGame;
			endGame.HandleBack();
		}
		else if (this.StageManager.Current is CampaignMap)
		{
			CampaignMap campaignMap = this.StageManager.Current as CampaignMap;
			campaignMap.HandleBack();
		}
		// Cleared whatever the stage is, so a press on any other stage is dropped rather than
		// kept.
		this.bBackPressed = false;
	}

	/// <summary>
	/// Called from mobile IAP when it wants to pause CPU consumption for ex when it opens new windos
	/// </summary>
	/// <param name="strUnused">String unused.</param>
	public void onICRequestToStallCPU (string strUnused)
	{
		// While set, Update ignores stylus input and new key presses and holds back the
		// back-button handler. Stage processing keeps running.
		this.bProcessingIAPPurchase = true;
	}

	/// <summary>
	/// Called from mobile IAP when it wants to continue CPU consumption for ex when it closes a window
	/// </summary>
	/// <param name="strUnused">String unused.</param>
	public void onICAllowToResumeCPU (string strUnused)
	{
		this.bProcessingIAPPurchase = false;
	}

	/// <summary>
	/// Handles input, rendering as appropriate
	/// </summary>
	public void Update ()
	{
		// Activate the next stage
		if (bLoadStageNextCycle) {
			// ActivateStage sets bForceQuitForInit again, so the frame that activates a stage runs
			// no stage logic.
			ActivateStage (sharedState.NextStageName);
			bLoadStageNextCycle = false;
		}

		if (!bProcessingIAPPurchase)
		{
			stylus.Run();
			
			// On Android the back button arrives as KeyCode.Escape. The menu key is treated the
			// same way.
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
				OnBackPressed();
		}

		// Skip logic processing for one cycle so the screen can initialize
		if (bForceQuitForInit)
		{
			// The field starts true, so the first frame after Start also skips the pause, resume,
			// stage and back-button handling.
			bForceQuitForInit = false;
		}
		else
		{
			// Handle any pause
			if (bPauseDetected)
			{
				bPauseDetected = false;
				// A pause and a resume can both arrive between two frames. Backgrounding is then
				// handled before the resume, in event order.
				HandleBattleBackgrounding();
			}

			// Handle any unpausing
			if (bUnbackgroundDetected)
			{
				bUnbackgroundDetected = false;
				HandleAppPause();
			}

			// Handle the state machines per cycle
			stgmgr.Process();

			// Handle any back button press
			if (bBackPressed && !bProcessingIAPPurchase)
				handleBackPressed();
		}
	}

	/// <summary>
	/// Renders the current stage if there is one
	/// </summary>
	public void RenderStage ()
	{
		Stage pStage = stgmgr.Current;
		if (pStage != null)
		{
			// Event.current is null outside OnGUI, e.g. from OnPostRender. Inside OnGUI, drawing
			// only on Repaint avoids one draw per input event.
			if (Event.current == null || Event.current.type == EventType.Repaint)
			{
				pStage.RenderIfNecessary(world);
			}
		}
	}

	/// <summary>
	/// Trace the specified strMessage and objContents for debug purposes
	/// </summary>
	/// <param name="strMessage">String message</param>
	/// <param name="objContents">Object contents</param>
	private void Trace(string strMessage, object objContents)
	{
		FilePaths.master.Trace("Game.cs");
		
		if (strMessage != null)
			Debug.LogError(strMessage);
		else 
			Prime31.Utils.logObject(objContents);
	}

	/// <summary>
	/// Renders the sprites via the atlas renderer
	/// </summary>
	public void RenderAtlases ()
	{
		if (null != stgmgr.Current)
		{
			// Same Repaint filter as RenderStage.
			if (Event.current == null || Event.current.type == EventType.Repaint)
				atlasRenderer.A(world);
		}
	}

	/// <summary>
	/// This method checks for a notification, and applies it to the save state if found
	/// </summary>
	/// <returns>The notification type.</returns>
	public PurchaseNotification CheckForNotificationType ()
    {
		// Returns the held notification until CheckForNotificationToDisplay clears it. HasElapsed
		// is only evaluated, with Time.deltaTime, while nothing is pending.
		if (lPendingNotif != null || !notificationCheckTimer.HasElapsed(Time.deltaTime))
            return lPendingNotif;
		
		// Check for a IAP purchase to credit
		string strPostPurchaseMessage = AndroidWrappers.GetPostPurchaseMessage();
		// Sources are checked in order: special offer, then stored purchases, then gifts. At most
		// one notification is created per call.
		if (strPostPurchaseMessage.Length > Settings.OfferFailMsg.Length)
		{
			// Create the notification (A# is the format we expect to see it in)
			lPendingNotif = new PurchaseNotification();
			lPendingNotif.A = PurchaseNotification.EReason.SpecialOffer;
            // The first character is the currency flag and the rest is the decimal amount, e.g. a
            // flag followed by "250" gives Amount 250. Int32.Parse throws if the rest is not a
            // number.
            lPendingNotif.arw = Int32.Parse(strPostPurchaseMessage.Substring(1));

			// Both cases of the platinum flag count; any other first character means coins.
			bool bIsPlatinum = strPostPurchaseMessage[0] == Settings.PurchaseFlagPlat || strPostPurchaseMessage[0] == Settings.PurchaseFlagPlatLower;
            lPendingNotif.arx = (bIsPlatinum) ? ECurrency.Diamonds : ECurrency.Gold;
			lPendingNotif.ary = string.Empty;
		}

		// Only the first stored record is shown. It stays in the string until delivery removes it,
		// so the same record is returned until then.
		if (lPendingNotif == null && sharedState.PendingPurchaseNotifications.Length > Settings.GenErrorValue)
		{
			string[] pElements = sharedState.PendingPurchaseNotifications.Split(new string[] { Settings.KillChars }, StringSplitOptions.RemoveEmptyEntries);

			// grab the 1st element
			string data = pElements[0];
			string[] splitData = data.Split(new string[] { Settings.PurchaseRecordDelim }, StringSplitOptions.RemoveEmptyEntries);

			// Create the notification (A|# is the format we expect to see it in)
			lPendingNotif = new PurchaseNotification();
			lPendingNotif.A = PurchaseNotification.EReason.Purchase;
			lPendingNotif.arw = Int32.Parse(splitData[Settings.PurchaseRecordCountIndex]);
			// Only the exact Settings.PurchaseFlagPlat character selects platinum here; anything
			// else is coins.
			lPendingNotif.arx = (splitData[Settings.PurchaseRecordCurrencyIndex] == Settings.PurchaseFlagPlat.ToString()) ? ECurrency.Diamonds : ECurrency.Gold;
			lPendingNotif.ary = string.Empty;
		} 

		// Gifts already shown are kept in order in ReceivedGifts, so the next unseen gift sits at
		// the index equal to their count. For example, with 2 seen and 3 from the server,
		// splits[2] is used.
		if (lPendingNotif == null && mainServerCommunications.GetGiftData().Length > sharedState.ReceivedGifts.Length)
		{
			// The next unread gift follows the ones processed to date
			string[] pSplitsSeen = sharedState.ReceivedGifts.Split(Settings.GiftMessageDelimSplitsOn, StringSplitOptions.RemoveEmptyEntries);
			string[] splits = mainServerCommunications.GetGiftData().Split(Settings.GiftMessageDelimSplitsOn, StringSplitOptions.RemoveEmptyEntries);
			int nCount = pSplitsSeen.Length;
			string strInstructions = splits[nCount];
			ECurrency eCurrency = (strInstructions[Settings.GiftMessageCurrencyCharIndex] == Settings.GiftMessageCurrencyPlatCharMatch) ? ECurrency.Diamonds : ECurrency.Gold;
			int coins = Int32.Parse(strInstructions.Substring(Settings.GiftMessageSizeRelIndex));

			lPendingNotif = new PurchaseNotification();
			lPendingNotif.A = PurchaseNotification.EReason.Gift;
			lPendingNotif.arw = coins;
			lPendingNotif.arx = eCurrency;
			lPendingNotif.ary = sharedState.Texts.A(Strings.ID_GIFT_RECEIVED_MSG);
		}

		return lPendingNotif;
	}

	/// <summary>
	/// Marks the pending notification as delivered
	/// </summary>
	public void CheckForNotificationToDisplay ()
    {
		if (lPendingNotif == null)
			return;
		
		switch (lPendingNotif.A)
        {
			case PurchaseNotification.EReason.SpecialOffer:
                // Clear the post-purchase message so it is not re-delivered next session
                AndroidWrappers.ConsumePostPurchaseMessage();
				break;
			case PurchaseNotification.EReason.Purchase:
				// Drop the delivered struct to prevent the notification from appearing again
				string[] pElements = sharedState.PendingPurchaseNotifications.Split(new string[] { Settings.KillChars }, StringSplitOptions.RemoveEmptyEntries);
				string strNewValue = string.Empty;
				// Starting at OneIndex drops the delivered first record. For example, records r1,
				// r2, r3 are rebuilt as r2 and r3 joined by KillChars, and a single record leaves
				// an empty string.
				for (int i = Settings.OneIndex; i < pElements.Length; i += Settings.OneIndex)
				{
					// Delimit if not first
					if (strNewValue.Length > Settings.GenErrorValue)
						strNewValue += Settings.KillChars;
					strNewValue += pElements[i];
				}
				
				// Save it off so it wipes it
				sharedState.PendingPurchaseNotifications = strNewValue;
				break;
			case PurchaseNotification.EReason.Gift:
				// Record the notification update
				string[] svdGifts = sharedState.ReceivedGifts.Split(Settings.GiftMessageDelimSplitsOn, StringSplitOptions.RemoveEmptyEntries);
                string[] delimSplitGiftMessages = mainServerCommunications.GetGiftData().Split(Settings.GiftMessageDelimSplitsOn, StringSplitOptions.RemoveEmptyEntries);
				int nLastSeenIndex = svdGifts.Length;
				string strVal = delimSplitGiftMessages[nLastSeenIndex];
				// Each delivered gift adds one entry to ReceivedGifts, which moves the index
				// CheckForNotificationType reads next.
				sharedState.ReceivedGifts += strVal + Settings.KillChar;
				break;
		}
			
		// Clear the notification
		lPendingNotif = null;
	}
}
