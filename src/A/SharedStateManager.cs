/*
 * Saves and restores the game's SharedState as one string of key/value pairs, kept either in
 * PlayerPrefs or passed in and out by callers. Each public entry point sets data and runs the
 * master Serialize, which visits the SharedState fields in a fixed order and calls a typed
 * overload with a fixed string key and the current mode. On save each overload appends
 * "key;value", with the value passed through TS.XJ.cmz, and the finished string is passed through
 * TS.XJ.E. On load the master method first fills loadedValues from the input, and each overload
 * reads its key back through TS.XJ.D, using a default when the key is absent or parsing throws.
 * Arrays, mission lists and offers go through Encode/Decode pairs, which write comma-separated
 * entries followed by a TS.XJ.cmy value of that text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace A
{
	public sealed class SharedStateManager
	{
		protected Game game;
		/// <summary>
		/// Copied from SharedState.Texts at the start of every master Serialize pass; it is null
		/// until the first pass runs.
		/// </summary>
		protected XS texts;
		/// <summary>
		/// On save this is the string being built pair by pair; on load it holds the raw input that
		/// the master Serialize splits.
		/// </summary>
		protected string data;
		/// <summary>
		/// Key to stored-text map used by every load overload. It is never cleared, so a key
		/// missing from a later input still returns the value from an earlier load.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, string> loadedValues = new Dictionary<string, string>();
		protected enum SerializeMode
		{
			Save,
			Load
		}
		/// <summary>
		/// Separates keys from values and pairs from each other, so the saved form is
		/// key;value;key;value with no way to tell the two roles apart except position.
		/// </summary>
		protected static string Separator = ";";
		public SharedStateManager(Game a)
		{
			this.game = a;
		}
		/// <summary>
		/// Saving appends the separator only when data already holds a pair, so the string never
		/// starts with ';'; for example, after key 127 is saved, saving key 128 adds ";128;" plus
		/// the cmz text. Loading parses the TS.XJ.D result with int.Parse, and a missing key or any
		/// throw sets defaultValue.
		/// </summary>
		protected void Serialize(ref int value, string key, int defaultValue, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(value.ToString());
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				try
				{
					if (this.loadedValues.ContainsKey(key))
					{
						value = int.Parse(TS.XJ.D(this.loadedValues[key]));
					}
					else
					{
						value = defaultValue;
					}
				}
				catch (System.Exception)
				{
					value = defaultValue;
				}
			}
		}
		/// <summary>
		/// The object in value is kept: saving writes the int from cpm(), and loading hands the
		/// parsed number or defaultValue to B on that same object. The master pass supplies the
		/// current cpm() as the default, so an absent key re-applies the current number.
		/// </summary>
		protected void Serialize(ref XV value, string key, int defaultValue, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(value.cpm().ToString());
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				try
				{
					if (this.loadedValues.ContainsKey(key))
					{
						value.B(int.Parse(TS.XJ.D(this.loadedValues[key])));
					}
					else
					{
						value.B(defaultValue);
					}
				}
				catch (System.Exception)
				{
					value.B(defaultValue);
				}
			}
		}
		/// <summary>
		/// Like the int overload but parsed with Convert.ToInt64, so numbers beyond the int range
		/// round-trip.
		/// </summary>
		protected void Serialize(ref long value, string key, long defaultValue, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(value.ToString());
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				try
				{
					if (this.loadedValues.ContainsKey(key))
					{
						value = System.Convert.ToInt64(TS.XJ.D(this.loadedValues[key]));
					}
					else
					{
						value = defaultValue;
					}
				}
				catch (System.Exception)
				{
					value = defaultValue;
				}
			}
		}
		/// <summary>
		/// No parsing happens here, so the default is used only when the key is missing or TS.XJ.D
		/// throws.
		/// </summary>
		protected void Serialize(ref string value, string key, string defaultValue, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(value);
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				try
				{
					if (this.loadedValues.ContainsKey(key))
					{
						value = TS.XJ.D(this.loadedValues[key]);
					}
					else
					{
						value = defaultValue;
					}
				}
				catch (System.Exception)
				{
					value = defaultValue;
				}
			}
		}
		/// <summary>
		/// Stored as "T" or "F"; on load any decoded text other than exactly "T" yields false even
		/// when the key exists, and the default applies only to a missing key or a throw.
		/// </summary>
		protected void Serialize(ref bool value, string key, bool defaultValue, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz((!value) ? "F" : "T");
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				try
				{
					if (this.loadedValues.ContainsKey(key))
					{
						value = (TS.XJ.D(this.loadedValues[key]) == "T");
					}
					else
					{
						value = defaultValue;
					}
				}
				catch (System.Exception)
				{
					value = defaultValue;
				}
			}
		}
		/// <summary>
		/// Load starts from the default, parses the stored number and accepts it only if it equals
		/// a defined EDifficulty value; for example, a stored number that matches no member leaves
		/// the default in place.
		/// </summary>
		protected void Serialize(ref EDifficulty value, string key, EDifficulty defaultValue, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(((int)value).ToString());
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				value = defaultValue;
				try
				{
					int num = (int)defaultValue;
					if (this.loadedValues.ContainsKey(key))
					{
						num = int.Parse(TS.XJ.D(this.loadedValues[key]));
					}
					System.Array values = System.Enum.GetValues(typeof(EDifficulty));
					foreach (EDifficulty eDifficulty in values)
					{
						if ((int)eDifficulty == num)
						{
							value = eDifficulty;
							break;
						}
					}
				}
				catch (System.Exception)
				{
					value = defaultValue;
				}
			}
		}
		/// <summary>
		/// Same validate-against-defined-values scheme as the EDifficulty overload, applied to
		/// EBattleStartType.
		/// </summary>
		protected void Serialize(ref EBattleStartType value, string key, EBattleStartType defaultValue, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(((int)value).ToString());
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				value = defaultValue;
				try
				{
					int num = (int)defaultValue;
					if (this.loadedValues.ContainsKey(key))
					{
						num = int.Parse(TS.XJ.D(this.loadedValues[key]));
					}
					System.Array values = System.Enum.GetValues(typeof(EBattleStartType));
					foreach (EBattleStartType eBattleStartType in values)
					{
						if ((int)eBattleStartType == num)
						{
							value = eBattleStartType;
							break;
						}
					}
				}
				catch (System.Exception)
				{
					value = defaultValue;
				}
			}
		}
		/// <summary>
		/// Same scheme again for ESide; value is set to the default before the try, so a throw
		/// still leaves the default.
		/// </summary>
		protected void Serialize(ref ESide value, string key, ESide defaultValue, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(((int)value).ToString());
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				value = defaultValue;
				try
				{
					int num = (int)defaultValue;
					if (this.loadedValues.ContainsKey(key))
					{
						num = int.Parse(TS.XJ.D(this.loadedValues[key]));
					}
					System.Array values = System.Enum.GetValues(typeof(ESide));
					foreach (ESide eSide in values)
					{
						if ((int)eSide == num)
						{
							value = eSide;
							break;
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
		/// <summary>
		/// The side argument is used only on load, where it is passed to MH.A to build each fresh
		/// list.
		/// </summary>
		protected void Serialize(ref System.Collections.Generic.List<LH> value, string key, ESide side, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(this.Encode(value));
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				// Load always replaces the list with a newly built one of TS.SS.VL.KL.C entries;
				// stored completion marks are then applied on top, and a missing key or a failed
				// decode leaves the fresh lists unmarked.
				int count = TS.SS.VL.KL.C;
				value = new List<LH>(count);
				for (int i = 0; i < count; i++)
				{
					value.Add(MH.A(this.texts, side, i));
				}
				try
				{
					if (this.loadedValues.ContainsKey(key))
					{
						this.Decode(value, TS.XJ.D(this.loadedValues[key]));
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
		protected void Serialize(ref MI value, string key, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				// On save A() is called before encoding, so the encoded offers are the ones left
				// after that call.
				value.A();
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				// value.A is passed as a method group, which selects the Func overload of Encode;
				// that overload invokes it once to get the list.
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(this.Encode(value.A));
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				try
				{
					if (this.loadedValues.ContainsKey(key))
					{
						// Decoded offers are appended to the list that value.A returns, and A() is
						// then called again; with no stored key nothing is added.
						this.Decode(value.A, TS.XJ.D(this.loadedValues[key]));
						value.A();
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
		protected void Serialize(ref ItemManager value, string key, SharedStateManager.SerializeMode mode)
		{
			// Load always swaps in a new ItemManager; save turns a null into an empty one so encoding never
			// sees null.
			if (value == null || mode == SharedStateManager.SerializeMode.Load)
			{
				value = new ItemManager(this.texts);
			}
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(value.cjx());
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				try
				{
					if (this.loadedValues.ContainsKey(key))
					{
						// A throw while loading is logged with the key appended, and the new
						// ItemManager created above stays in the field.
						value.A(TS.XJ.D(this.loadedValues[key]));
					}
				}
				catch (System.Exception ex)
				{
					UnityEngine.Debug.LogError(ex.ToString() + SharedStateManager.Separator + key);
				}
			}
		}
		/// <summary>
		/// Load keeps the current array length and resets every flag to false before decoding, so
		/// the owner must size the array beforehand; stored indexes beyond that length are skipped
		/// by Decode's per-entry catch.
		/// </summary>
		protected void Serialize(ref bool[] value, string key, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(this.Encode(value));
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				try
				{
					value = new bool[value.Length];
					if (this.loadedValues.ContainsKey(key))
					{
						this.Decode(value, TS.XJ.D(this.loadedValues[key]));
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
		/// <summary>
		/// Load keeps the current length and zeroes every element, so positions the stored text
		/// does not reach stay 0, and extra stored numbers are dropped.
		/// </summary>
		protected void Serialize(ref int[] value, string key, SharedStateManager.SerializeMode mode)
		{
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				this.data += ((!(this.data == string.Empty)) ? SharedStateManager.Separator : string.Empty);
				this.data = this.data + key + SharedStateManager.Separator + TS.XJ.cmz(this.Encode(value));
			}
			else if (mode == SharedStateManager.SerializeMode.Load)
			{
				try
				{
					value = new int[value.Length];
					if (this.loadedValues.ContainsKey(key))
					{
						this.Decode(value, TS.XJ.D(this.loadedValues[key]));
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
		/// <summary>
		/// includeUnsentMessages decides whether key 181 and the unsent message list take part in
		/// this pass.
		/// </summary>
		protected void Serialize(SharedStateManager.SerializeMode mode, bool includeUnsentMessages)
		{
			if (mode == SharedStateManager.SerializeMode.Load)
			{
				string text;
				// Pairs are read only when TS.XJ.A returns false; otherwise loadedValues keeps
				// whatever it held, and fields take their defaults or earlier values.
				if (!TS.XJ.A(this.data, out text))
				{
					string[] array = text.Split(new string[]
					{
						SharedStateManager.Separator
					}, System.StringSplitOptions.RemoveEmptyEntries);
					// An odd count means a key without a value, so the whole input is discarded
					// rather than pairing keys with the wrong values.
					if (array.Length % 2 != 0)
					{
						array = new string[0];
					}
					for (int i = 0; i < array.Length; i += 2)
					{
						string key = array[i];
						string value = array[i + 1];
						// A key that occurs twice keeps its last value.
						this.loadedValues[key] = value;
					}
				}
			}
			// Texts must exist before the mission lists and ItemManager are serialized, because both are
			// built from this.texts.
			SharedState state = this.game.SharedState;
			if (state.Texts == null)
			{
				state.Texts = Game.LoadFileSystemResources();
			}
			this.texts = state.Texts;
			// The keys are fixed strings, and changing one makes earlier saves unreadable for that
			// field. Most scalar fields pass their own current value as the default, so a missing
			// key leaves the field unchanged.
			this.Serialize(ref state.WonOrderMaps, "127", state.WonOrderMaps, mode);
			this.Serialize(ref state.WonChaosMaps, "128", state.WonChaosMaps, mode);
			this.Serialize(ref state.CompletedLastOrderBattle, "135", state.CompletedLastOrderBattle, mode);
			this.Serialize(ref state.CompletedLastChaosBattle, "136", state.CompletedLastChaosBattle, mode);
			this.Serialize(ref state.LastDifficulty, "137", state.LastDifficulty, mode);
			this.Serialize(ref state.PlayerGold, "138", state.PlayerGold.cpm(), mode);
			this.Serialize(ref state.PlayerStars, "139", state.PlayerStars.cpm(), mode);
			this.Serialize(ref state.PlayerDiamonds, "140", state.PlayerDiamonds.cpm(), mode);
			this.Serialize(ref state.OrderMissionLists, "51", ESide.Order, mode);
			this.Serialize(ref state.ChaosMissionLists, "52", ESide.Chaos, mode);
			this.Serialize(ref state.CompletedTutorial, "151", state.CompletedTutorial, mode);
			this.Serialize(ref state.ChaosLocked, "157", state.ChaosLocked, mode);
			this.Serialize(ref state.BattleStartType, "158", state.BattleStartType, mode);
			this.Serialize(ref state.GoldSpentOnPowerups, "159", state.GoldSpentOnPowerups, mode);
			this.Serialize(ref state.Side, "160", state.Side, mode);
			this.Serialize(ref state.ItemManager, "161", mode);
			this.Serialize(ref state.FacebookLoginRewarded, "162", state.FacebookLoginRewarded, mode);
			this.Serialize(ref state.TwitterLoginRewarded, "163", state.TwitterLoginRewarded, mode);
			this.Serialize(ref state.LastFacebookBoxChecked, "164", state.LastFacebookBoxChecked, mode);
			this.Serialize(ref state.LastTwitterBoxChecked, "165", state.LastTwitterBoxChecked, mode);
			this.Serialize(ref state.OrderFacebookRewardedMapsArray, "166", mode);
			this.Serialize(ref state.ChaosFacebookRewardedMapsArray, "167", mode);
			this.Serialize(ref state.OrderTwitterRewardedMapsArray, "168", mode);
			this.Serialize(ref state.ChaosTwitterRewardedMapsArray, "169", mode);
			// Defaults from here on come from EW.A calls; bool fields treat any non-zero result as
			// true.
			this.Serialize(ref state.LastVersionCheckTime, "170", EW.A(51433), mode);
			this.Serialize(ref state.DailyRewardStartLocalTime, "171", EW.A(51437), mode);
			this.Serialize(ref state.DailyRewardStartServerTime, "172", EW.A(51441), mode);
			this.Serialize(ref state.LastTimePlayedSeriousy, "173", EW.A(51445), mode);
			this.Serialize(ref state.DailyRewardDayNum, "174", EW.A(51449), mode);
			this.Serialize(ref state.DontAskToRateAgain, "175", EW.A(51453) != 0, mode);
			this.Serialize(ref state.LastAskedToRateTime, "176", EW.A(51457), mode);
			this.Serialize(ref state.SpecialOfferAppUrl, "177", string.Empty, mode);
			this.Serialize(ref state.SpecialOfferShowCount, "178", EW.A(51461), mode);
			this.Serialize(ref state.NextSendMessageID, "179", EW.A(51465), mode);
			this.Serialize(ref state.ServerReceivedMessagesCount, "180", EW.A(51469), mode);
			if (includeUnsentMessages)
			{
				// Saved as a single string; on load the list form is then rebuilt from it.
				this.Serialize(ref state.UnsentServerMessages, "181", string.Empty, mode);
				if (mode == SharedStateManager.SerializeMode.Load)
				{
					// The list is cleared and refilled from the string split on TS.SS.YJ.bnv, with
					// empty pieces dropped, so list and string match after a load.
					state.UnsentServerMessagesList.Clear();
					string[] array2 = state.UnsentServerMessages.Split(new string[]
					{
						TS.SS.YJ.bnv
					}, System.StringSplitOptions.RemoveEmptyEntries);
					string[] array3 = array2;
					for (int j = 0; j < array3.Length; j++)
					{
						string item = array3[j];
						state.UnsentServerMessagesList.AddLast(item);
					}
				}
			}
			this.Serialize(ref state.FacebookID, "fb", string.Empty, mode);
			this.Serialize(ref state.FacebookEmail, "182", string.Empty, mode);
			this.Serialize(ref state.PlayerID, "183", string.Empty, mode);
			this.Serialize(ref state.NotificationsEnabled, "184", EW.A(51497) != 0, mode);
			this.Serialize(ref state.MusicEnabled, "185", EW.A(51501) != 0, mode);
			this.Serialize(ref state.SoundEnabled, "186", EW.A(51505) != 0, mode);
			this.Serialize(ref state.TotalMarketplaceItemUses, "187", mode);
			this.Serialize(ref state.LastSpecialOfferTime, "188", EW.A(51509), mode);
			this.Serialize(ref state.PendingPurchaseNotifications, "189", string.Empty, mode);
			this.Serialize(ref state.ReceivedGifts, "190", string.Empty, mode);
			this.Serialize(ref state.LastPrices, "191", string.Empty, mode);
			this.Serialize(ref state.TrippleOfferValidUntil, "192", EW.A(51513), mode);
			this.Serialize(ref state.ShowShareWithFriends, "193", EW.A(51517) != 0, mode);
			this.Serialize(ref state.ShowSelectDifficulty, "194", EW.A(51521) != 0, mode);
			this.Serialize(ref state.ShowClickOnShopFirstTime, "195", EW.A(51525) != 0, mode);
			this.Serialize(ref state.ShowClickOnShopOffer, "196", EW.A(51529) != 0, mode);
			this.Serialize(ref state.ChaosTrialActive, "197", EW.A(51533) != 0, mode);
			this.Serialize(ref state.ChaosFreeTrialUsed, "198", EW.A(51537) != 0, mode);
			this.Serialize(ref state.ShowClickOnChaos, "199", EW.A(51541) != 0, mode);
			this.Serialize(ref state.ShowTryChaosMap, "200", EW.A(51545) != 0, mode);
			this.Serialize(ref state.ShopOffers, "201", mode);
			if (mode == SharedStateManager.SerializeMode.Save)
			{
				// Only the save path applies TS.XJ.E to the finished string; the load path passes
				// its input through TS.XJ.A at the start instead.
				this.data = TS.XJ.E(this.data);
			}
		}
		/// <summary>
		/// Builds the complete save string, unsent messages included, and returns it without
		/// writing PlayerPrefs.
		/// </summary>
		public string A()
		{
			this.data = string.Empty;
			this.Serialize(SharedStateManager.SerializeMode.Save, true);
			return this.data;
		}
		/// <summary>
		/// Stores the save string under PlayerPrefs key "202"; the PlayerPrefs.Save call writes it
		/// to disk at once rather than at application exit.
		/// </summary>
		public void cnh()
		{
			this.data = string.Empty;
			this.Serialize(SharedStateManager.SerializeMode.Save, true);
			UnityEngine.PlayerPrefs.SetString("202", this.data);
			UnityEngine.PlayerPrefs.Save();
		}
		/// <summary>
		/// Reads PlayerPrefs key "202", which gives an empty string when nothing has been stored
		/// yet, and loads every field from it, unsent messages included.
		/// </summary>
		public void B()
		{
			this.data = UnityEngine.PlayerPrefs.GetString("202");
			this.Serialize(SharedStateManager.SerializeMode.Load, true);
		}
		/// <summary>
		/// Loads from a string the caller supplies, skipping key 181, and then empties both forms
		/// of the unsent messages, so any local queue is dropped after this load.
		/// </summary>
		public void A(string a)
		{
			this.data = a;
			this.Serialize(SharedStateManager.SerializeMode.Load, false);
			this.game.SharedState.UnsentServerMessages = string.Empty;
			this.game.SharedState.UnsentServerMessagesList.Clear();
		}
		/// <summary>
		/// Writes the indexes of the true flags, not the flags themselves; for example, {true,
		/// false, true} becomes "0,2", and the result is "0,2," followed by TS.XJ.cmy("0,2").
		/// </summary>
		protected string Encode(bool[] flags)
		{
			string text = string.Empty;
			int num = 0;
			bool[] array = flags;
			for (int i = 0; i < array.Length; i++)
			{
				bool flag = array[i];
				if (flag)
				{
					if (text.Length > 0)
					{
						text += ",";
					}
					text += num.ToString();
				}
				num++;
			}
			text = text + "," + TS.XJ.cmy(text);
			return text;
		}
		/// <summary>
		/// Only sets flags to true and never clears them, which is why the caller passes a freshly
		/// cleared array; an entry that is not a number or is out of range is skipped by its own
		/// catch.
		/// </summary>
		protected void Decode(bool[] flags, string encoded)
		{
			string text;
			if (TS.XJ.A(encoded, out text))
			{
				return;
			}
			string[] array = text.Split(new char[]
			{
				','
			});
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				string value = array2[i];
				try
				{
					flags[System.Convert.ToInt32(value)] = true;
				}
				catch (System.Exception)
				{
				}
			}
		}
		/// <summary>
		/// Writes every element in order; for example, {5, 0, 7} becomes "5,0,7," followed by
		/// TS.XJ.cmy("5,0,7").
		/// </summary>
		protected string Encode(int[] numbers)
		{
			string text = string.Empty;
			int[] array = numbers;
			for (int i = 0; i < array.Length; i++)
			{
				int num2 = array[i];
				if (text.Length > 0)
				{
					text += ",";
				}
				text += num2.ToString();
			}
			text = text + "," + TS.XJ.cmy(text);
			return text;
		}
		/// <summary>
		/// The i-th piece of the text goes to position i; unparsable pieces leave that position as
		/// it was, and pieces beyond the array length throw and are skipped.
		/// </summary>
		protected void Decode(int[] numbers, string encoded)
		{
			string text;
			if (TS.XJ.A(encoded, out text))
			{
				return;
			}
			string[] array = text.Split(new char[]
			{
				','
			});
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				string value = array2[i];
				try
				{
					numbers[i] = System.Convert.ToInt32(value);
				}
				catch (System.Exception)
				{
				}
			}
		}
		/// <summary>
		/// Records only the marked missions, as "list+mission" index pairs; for example, mission 3
		/// of list 0 and mission 0 of list 2 give "0+3,2+0" before the TS.XJ.cmy value is appended.
		/// </summary>
		protected string Encode(System.Collections.Generic.List<LH> missionLists)
		{
			string text = string.Empty;
			int num = 0;
			foreach (LH current in missionLists)
			{
				int num2 = 0;
				foreach (QH current2 in current.A)
				{
					if (current2.A)
					{
						if (text.Length > 0)
						{
							text += ",";
						}
						text = text + num.ToString() + "+" + num2.ToString();
					}
					num2++;
				}
				num++;
			}
			text = text + "," + TS.XJ.cmy(text);
			return text;
		}
		/// <summary>
		/// Five '+'-separated fields per offer; the time is stored with DateTime.ToBinary so that
		/// the DateTimeKind survives.
		/// </summary>
		/// <summary>
		/// The offers as MI gives them (MI.A() drops the ones that ran out and gives the list).
		/// </summary>
		protected string Encode(System.Func<System.Collections.Generic.List<MarketplaceOffer>> offers)
		{
			return this.Encode(offers());
		}
		/// <summary>
		/// Invokes the delegate once and appends decoded offers to whatever list it returns at that
		/// moment.
		/// </summary>
		protected void Decode(System.Func<System.Collections.Generic.List<MarketplaceOffer>> offers, string encoded)
		{
			this.Decode(offers(), encoded);
		}
		/// <summary>
		/// Each offer is written as five '+'-joined fields in the order DiscountPercent,
		/// ExpiresAt.ToBinary(), item number, currency number, and 1 or 0 for IsViewed, with commas
		/// between offers.
		/// </summary>
		protected string Encode(System.Collections.Generic.List<MarketplaceOffer> offers)
		{
			string text = string.Empty;
			foreach (MarketplaceOffer current in offers)
			{
				if (text.Length > 0)
				{
					text += ",";
				}
				text = text + current.DiscountPercent.ToString() + "+";
				text = text + current.ExpiresAt.ToBinary() + "+";
				text = text + ((int)current.Item).ToString() + "+";
				text = text + ((int)current.Currency).ToString() + "+";
				text += ((!current.IsViewed) ? 0 : 1).ToString();
			}
			text = text + "," + TS.XJ.cmy(text);
			return text;
		}
		/// <summary>
		/// Only sets marks to true; a pair is applied only when both indexes fall inside the list
		/// count and the TS.SS.VP.FM.A mission count, so pieces that are not pairs, such as the
		/// trailing cmy value, and out-of-range pairs are ignored.
		/// </summary>
		protected void Decode(System.Collections.Generic.List<LH> missionLists, string encoded)
		{
			string text;
			if (TS.XJ.A(encoded, out text))
			{
				return;
			}
			int count = missionLists.Count;
			int missionCount = TS.SS.VP.FM.A;
			string[] array = text.Split(new char[]
			{
				','
			});
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				string text2 = array2[i];
				try
				{
					string[] array3 = text2.Split(new char[]
					{
						'+'
					});
					if (array3.Length == 2)
					{
						int num = int.Parse(array3[0]);
						int num2 = int.Parse(array3[1]);
						if (num >= 0 && num < count && num2 >= 0 && num2 < missionCount)
						{
							missionLists[num].A[num2].A = true;
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
		/// <summary>
		/// Rebuilds offers from five-field pieces written by the list Encode overload; pieces with
		/// a different field count, including the trailing cmy value, are skipped, and a parse
		/// failure skips only that piece.
		/// </summary>
		protected void Decode(System.Collections.Generic.List<MarketplaceOffer> offers, string encoded)
		{
			string text;
			if (TS.XJ.A(encoded, out text))
			{
				return;
			}
			string[] array = text.Split(new char[]
			{
				','
			});
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				string text2 = array2[i];
				try
				{
					string[] array3 = text2.Split(new char[]
					{
						'+'
					});
					if (array3.Length == 5)
					{
						int shopOfferId = int.Parse(array3[0]);
						long value = long.Parse(array3[1]);
						System.DateTime time = System.DateTime.FromBinary(value);
						EMarketplaceItem item = (EMarketplaceItem)int.Parse(array3[2]);
						int index = int.Parse(array3[3]);
						// If the stored currency number matches no defined EShopOfferCurrency
						// value, Gold is used.
						EShopOfferCurrency currency = EShopOfferCurrency.Gold;
						System.Array values = System.Enum.GetValues(typeof(EShopOfferCurrency));
						foreach (EShopOfferCurrency currency2 in values)
						{
							if ((int)currency2 == index)
							{
								currency = currency2;
								break;
							}
						}
						bool isSpecialOffer = int.Parse(array3[4]) == 1;
						// Only offers whose stored time is still later than the local DateTime.Now
						// are added, so expired offers disappear on load.
						if (time > System.DateTime.Now)
						{
							offers.Add(new MarketplaceOffer(shopOfferId, time, item, currency));
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
	}
}
