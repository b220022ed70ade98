using System;
using System.Reflection;

/// <summary>
/// The game's fixed settings, under the names Game reads. A value that nothing in the code gives
/// stays at its type's default; the values set here are the ones the code itself shows (the
/// comments beside the readers, or a name that must match in two places).
/// </summary>
public static class Settings
{
	/// <summary>
	/// The clock the cold start seeds the random generator from.
	/// </summary>
	public static class Clock
	{
		public static long Now()
		{
			return DateTime.Now.Ticks;
		}
	}

	/// <summary>
	/// Recorded once, when Game starts.
	/// </summary>
	public static class ColdStart
	{
		public static int TimeOnColdStart;
	}

	/// <summary>
	/// Tag of the objects that carry a Stage.
	/// </summary>
	public static string Tags_Stage = "Stage";

	/// <summary>
	/// Prefix of the battle stages' names: EndGame returns to "StoryGame" + side.
	/// </summary>
	public static string LevelName_BattleBase = "StoryGame";

	/// <summary>
	/// Prefix of the campaign map's scene: EndGame returns to the map stage "MainMenu" + side.
	/// </summary>
	public static string LevelName_CampaignMap = "MainMenu";

	public static float FPS;

	public static int ZeroIndex = 0;

	/// <summary>
	/// Step of a loop over records; starting at it skips the first record.
	/// </summary>
	public static int OneIndex = 1;

	/// <summary>
	/// A length above this means the text holds something.
	/// </summary>
	public static int GenErrorValue = 0;

	/// <summary>
	/// Seconds away from the game after which rewards and updates are checked again.
	/// </summary>
	public static double RewardRefreshInterval = 3600;

	/// <summary>
	/// A purchase record is the offer character, PurchaseRecordDelim, then the amount ("C|250");
	/// records are separated by KillChars, received gifts by KillChar. The offer character is
	/// PurchaseFlagCoin for coins and PurchaseFlagPlat for diamonds; the store's special offer
	/// message and a gift are the flag, then the amount, and an empty message is no offer.
	/// </summary>
	public static string PurchaseRecordDelim = "|";
	public static int PurchaseRecordCurrencyIndex = 0;
	public static int PurchaseRecordCountIndex = 1;
	public static char KillChar = ';';
	public static string KillChars = KillChar.ToString();
	public static char[] GiftMessageDelimSplitsOn = new char[] { KillChar };
	public static char PurchaseFlagCoin = 'C';
	public static char PurchaseFlagPlat = 'P';
	public static char PurchaseFlagPlatLower = 'p';
	public static string OfferFailMsg = string.Empty;
	public static int GiftMessageCurrencyCharIndex;
	public static char GiftMessageCurrencyPlatCharMatch = PurchaseFlagPlat;
	public static int GiftMessageSizeRelIndex = 1;

	public static int AllDeadDefaultTimerSecs;
	public static int MinNotificationSec;
	/// <summary>
	/// A side needs at least this many items in cooldown for a reminder.
	/// </summary>
	public static int MinSidePerNotify = 1;

	public static int DeviceNameMinLen;
	public static int DeviceNameDetectIndex;
	public static int DeviceNameDetectFirstChar;
	public static int DeviceNameDetectResult;

	/// <summary>
	/// The map starts each clip once, so the music loops. Off, music and sound play at the
	/// volumes the map's options give them (pool values); the screen's sleep goes back to the
	/// system setting.
	/// </summary>
	public static bool Music_AutoLooping = true;
	public static float Music_NoVolume { get { return global::A.EW.cgr(56177); } }
	public static float Sound_NoVolume { get { return global::A.EW.cgr(56189); } }
	public static int NormalScreenSleepTime = UnityEngine.SleepTimeout.SystemSetting;
	public static float GracefulQuit_WaitTime;

	public static string IxrotorUrl;
	public static string BlingUrl;
	/// <summary>
	/// The promo tweet: the store names it is picked by, its texts (none in the code), and the
	/// request the Twitter plugin is handed, posted as EndGame posts its feed.
	/// </summary>
	public static string Payment_Amazon = "Amazon";
	public static string QUABEREX = "QUABEREX";
	public static string AmazonTweet = string.Empty;
	public static string QuabeRexTweet = string.Empty;
	public static string AppTweet_Public = string.Empty;
	public static string AppTweet_Internal = string.Empty;
	public static string TweetKey_msg = "msg";
	public static string TweetKey_openEditor = "openEditor";
	public static string TwitterEditorFlag = "true";
	public static string TweetOpMethod = "POST";
	public static string TweetWebRequestUrl = string.Empty;

	/// <summary>
	/// The static method that Game.callSharedState looks up and invokes.
	/// </summary>
	public static string APKClassName;
	public static string APKInitIdent;
	public static BindingFlags APKInitFlags;
}
