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
	/// records are separated by KillChars, received gifts by KillChar.
	/// </summary>
	public static string PurchaseRecordDelim = "|";
	public static int PurchaseRecordCurrencyIndex = 0;
	public static int PurchaseRecordCountIndex = 1;
	public static char KillChar;
	public static string KillChars = KillChar.ToString();
	public static char[] GiftMessageDelimSplitsOn = new char[] { KillChar };
	public static char PurchaseFlagPlat;
	public static char PurchaseFlagPlatLower;
	public static string OfferFailMsg;
	public static int GiftMessageCurrencyCharIndex;
	public static char GiftMessageCurrencyPlatCharMatch;
	public static int GiftMessageSizeRelIndex;

	public static int CDTickDurationInSecs;
	public static int AllDeadDefaultTimerSecs;
	public static int MinNotificationSec;
	public static int MinSidePerNotify;

	public static int DeviceNameMinLen;
	public static int DeviceNameDetectIndex;
	public static int DeviceNameDetectFirstChar;
	public static int DeviceNameDetectResult;

	public static bool Music_AutoLooping;
	public static float Music_NoVolume;
	public static float Sound_NoVolume;
	public static int NormalScreenSleepTime;
	public static float GracefulQuit_WaitTime;

	public static string IxrotorUrl;
	public static string BlingUrl;
	public static string Payment_Amazon;
	public static string QUABEREX;
	public static string AmazonTweet;
	public static string QuabeRexTweet;
	public static string AppTweet_Public;
	public static string AppTweet_Internal;
	public static string TweetKey_msg;
	public static string TweetKey_openEditor;
	public static string TwitterEditorFlag;
	public static string TweetOpMethod;
	public static string TweetWebRequestUrl;

	/// <summary>
	/// The static method that Game.callSharedState looks up and invokes.
	/// </summary>
	public static string APKClassName;
	public static string APKInitIdent;
	public static BindingFlags APKInitFlags;
}
