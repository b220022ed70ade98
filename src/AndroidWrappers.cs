using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's wrapper around the device: messages, the device log and the analytics events sent
/// through it, notifications, payments, store and country data, and the screenshot gallery. On
/// Android it reaches the device through NativeBridge.NativeCommunicator; anywhere else there is
/// no device, so messages and events go to Debug.Log and the gallery is the app's data folder.
/// </summary>
public sealed class AndroidWrappers
{
	/// <summary>PlayerPrefs key of the message the store leaves after a special-offer purchase.</summary>
	private const string PostPurchaseMessageKey = "PostPurchaseMessage";

	/// <summary>The region given for a currency that no single region uses.</summary>
	private const string UnknownRegion = "Unknown";

	/// <summary>The device, from Init on Android; null anywhere else.</summary>
	private NativeBridge.NativeCommunicator device;

	/// <summary>
	/// Special offers, in order. They would come from the store app on the device, and nothing in
	/// the device bridge delivers them, so the list stays empty.
	/// </summary>
	private readonly List<global::A.D> specialOffers = new List<global::A.D>();

	/// <summary>The world's regions, one per country code, sorted by code; built on first use.</summary>
	private static List<RegionInfo> regions;

	public void Init()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			device = new NativeBridge.NativeCommunicator();
			device.SetAppActive(true);
		}
	}

	public void Shutdown()
	{
		if (device != null)
		{
			device.SetAppActive(false);
		}
	}

	/// <summary>Shows a message to the player: the device's alert, or the log.</summary>
	public void E(string message)
	{
		if (device != null)
		{
			device.ShowAlert(message);
		}
		else
		{
			Debug.Log(message);
		}
	}

	public void ShowMessage(string message)
	{
		E(message);
	}

	/// <summary>Writes a line to the device log, or to Debug.Log with no device.</summary>
	public void LogEvent(string text)
	{
		if (device != null)
		{
			device.SendDebugMessage(text);
		}
		else
		{
			Debug.Log(text);
		}
	}

	public void ap(string message)
	{
		LogEvent(message);
	}

	/// <summary>Analytics events go to the device log as "Name: values".</summary>
	private void Record(string name, params object[] values)
	{
		LogEvent(values.Length == 0 ? name : name + ": " + string.Join(", ", values));
	}

	/// <summary>Records an event the callers name in full (e.g. "MapNumber: 3").</summary>
	public void A(string text)
	{
		LogEvent(text);
	}

	/// <summary>Currency received (rewards, refunds); the flag is the caller's.</summary>
	public void A(int amount, bool flag)
	{
		Record("Earn", amount, flag);
	}

	/// <summary>Currency spent; the flag is the caller's.</summary>
	public void ReportSpend(int amount, bool flag)
	{
		Record("Spend", amount, flag);
	}

	public void B(int amount, bool flag)
	{
		ReportSpend(amount, flag);
	}

	/// <summary>A map won for the first time; the number of maps won on both sides.</summary>
	public void A(int wonMaps)
	{
		Record("MapWon", wonMaps);
	}

	/// <summary>A battle ended; the number of maps won on both sides.</summary>
	public void B(int wonMaps)
	{
		Record("BattleEnd", wonMaps);
	}

	/// <summary>The player's progress: the number of maps won on both sides.</summary>
	public void ap(int wonMaps)
	{
		Record("Progress", wonMaps);
	}

	/// <summary>The screen the player enters.</summary>
	public void B(string screen)
	{
		Record("Screen", screen);
	}

	/// <summary>Sent on entering a battle or a screen, with the caller's flag (EndGame passes false).</summary>
	public void A(bool flag)
	{
		Record("Enter", flag);
	}

	/// <summary>The tutorial was completed.</summary>
	public void G()
	{
		Record("TutorialComplete");
	}

	/// <summary>The first map was won.</summary>
	public void H()
	{
		Record("FirstWin");
	}

	/// <summary>Facebook was connected.</summary>
	public void K()
	{
		Record("FacebookConnected");
	}

	/// <summary>Twitter was connected.</summary>
	public void L()
	{
		Record("TwitterConnected");
	}

	/// <summary>A result was posted to Twitter.</summary>
	public void M()
	{
		Record("TwitterPost");
	}

	/// <summary>A result was posted to Facebook.</summary>
	public void N()
	{
		Record("FacebookPost");
	}

	/// <summary>The free offers were asked for (with the network reachable).</summary>
	public void Q()
	{
		Record("FreeOffers");
	}

	/// <summary>Notifications were turned on.</summary>
	public void E()
	{
		Record("NotificationsOn");
	}

	/// <summary>Notifications were turned off.</summary>
	public void F()
	{
		Record("NotificationsOff");
	}

	/// <summary>The player's server ID, as shown on the campaign map.</summary>
	public void F(string playerId)
	{
		Record("PlayerId", playerId);
	}

	/// <summary>
	/// A store purchase or restore and its status; successful is true only for the passed-error
	/// status.
	/// </summary>
	public void AddPayment(int status, int passedError, bool successful, bool restore)
	{
		Record("Payment", status, passedError, successful, restore);
	}

	/// <summary>A cooldown reminder due in the given number of seconds.</summary>
	public void ShowNotification(Game game, int seconds)
	{
		Record("Notification", seconds);
	}

	/// <summary>Takes down the notification on show, if any.</summary>
	public void HideNotification()
	{
		Record("HideNotification");
	}

	/// <summary>The device's unique ID, or this machine's with no device.</summary>
	public string cgj()
	{
		return device != null ? device.GetUniqueIdentifier() : SystemInfo.deviceUniqueIdentifier;
	}

	/// <summary>
	/// Extra data for the server's session message, which sends it only when not empty. Nothing
	/// in the device bridge supplies any.
	/// </summary>
	public string cgl()
	{
		return string.Empty;
	}

	/// <summary>
	/// The store the game was installed from. Nothing in the device bridge reports it, so none is
	/// known (empty).
	/// </summary>
	public string GetStoreName()
	{
		return string.Empty;
	}

	public int cgh()
	{
		return specialOffers.Count;
	}

	/// <summary>The special offer at index, or null past the last.</summary>
	public global::A.D cgm(int index)
	{
		return index >= 0 && index < specialOffers.Count ? specialOffers[index] : null;
	}

	/// <summary>
	/// The message left by a special-offer purchase: a currency flag and the amount, or empty. It
	/// is kept in PlayerPrefs until consumed, so it survives the session.
	/// </summary>
	public string GetPostPurchaseMessage()
	{
		return PlayerPrefs.GetString(PostPurchaseMessageKey);
	}

	public void ConsumePostPurchaseMessage()
	{
		PlayerPrefs.SetString(PostPurchaseMessageKey, string.Empty);
		PlayerPrefs.Save();
	}

	/// <summary>Saves what was serialized this session (PlayerPrefs) to storage.</summary>
	public void SerializeBattles()
	{
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The path for a screenshot: fileName in folder of the gallery (the device's, or the app's
	/// data folder with no device). The folder is created if missing.
	/// </summary>
	public string E(string folder, string fileName)
	{
		string gallery = device != null ? device.GetGalleryImagePath() : Application.persistentDataPath;
		string directory = Path.Combine(gallery, folder);
		Directory.CreateDirectory(directory);
		return Path.Combine(directory, fileName);
	}

	/// <summary>Tells the device a screenshot was saved at path, so its gallery shows it.</summary>
	public void D(string path)
	{
		if (device != null)
		{
			device.SendPath(path);
		}
		else
		{
			Record("Screenshot", path);
		}
	}

	private static List<RegionInfo> Regions()
	{
		if (regions == null)
		{
			SortedDictionary<string, RegionInfo> byCode = new SortedDictionary<string, RegionInfo>(System.StringComparer.Ordinal);
			foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
			{
				// Areas wider than a country (e.g. "419", Latin America) have numeric codes.
				RegionInfo region = new RegionInfo(culture.Name);
				string code = region.TwoLetterISORegionName;
				if (code.Length == 2 && char.IsLetter(code[0]) && char.IsLetter(code[1]))
				{
					byCode[code] = region;
				}
			}
			regions = new List<RegionInfo>(byCode.Values);
		}
		return regions;
	}

	/// <summary>The country code at index in the list of countries, or empty past the last.</summary>
	public string GetCountryCode(int index)
	{
		List<RegionInfo> list = Regions();
		return index >= 0 && index < list.Count ? list[index].TwoLetterISORegionName : string.Empty;
	}

	/// <summary>The country name at index in the list of countries, or empty past the last.</summary>
	public string GetCountryName(int index)
	{
		List<RegionInfo> list = Regions();
		return index >= 0 && index < list.Count ? list[index].EnglishName : string.Empty;
	}

	/// <summary>
	/// The country whose currency has this symbol or ISO code. A currency that several countries
	/// use, or none, gives "Unknown"; an empty currency gives empty.
	/// </summary>
	public string GetCountryForCurrency(string currency)
	{
		string symbol = currency.Trim();
		if (symbol.Length == 0)
		{
			return string.Empty;
		}

		string country = null;
		foreach (RegionInfo region in Regions())
		{
			if (region.CurrencySymbol == symbol || region.ISOCurrencySymbol == symbol)
			{
				if (country != null)
				{
					return UnknownRegion;
				}
				country = region.EnglishName;
			}
		}
		return country ?? UnknownRegion;
	}
}
