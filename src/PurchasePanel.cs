/*
 * Builds a store panel that lists currency packs from a price table and hands a tapped pack to the
 * in-app purchase call. The constructor splits the saved last-prices string into per-row price
 * texts and creates one PurchaseOption per table entry. Each option builds its own sprites and
 * labels and formats its price through a currency-to-region lookup held in static fields that all
 * options share. The panel places the options with GetOptionPosition. While an offer runs, the
 * panel adds a pulsing countdown and shows old and new amounts; EndSpecialOffer puts back the
 * regular labels and moves the rows. Clicks return through Controls.ButtonActivated, where each
 * button's Id is its option's index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using A;
using UnityEngine;
using PriceTable = A.TS.SS.VL.SL;
using PulseSettings = A.TS.SS.VP.VO.UO;
using TextAlign = A.TextAlign;

public class PurchasePanel : AF
{
	/// <summary>
	/// One row of the store. It owns its background, icon, strike, currency icon, badge and three
	/// labels. It is first placed from panel.GetOptionPosition(index), and SetPosition later lays
	/// all its children out around a single point.
	/// </summary>
	public sealed class PurchaseOption
	{
		protected Game mGame;

		/// <summary>
		/// Filled once by the static constructor.
		/// </summary>
		protected static List<string> sRegionNames;

		/// <summary>
		/// Maps a currency prefix or suffix string to a region name, shared by every option.
		/// LoadRegionTable fills it, and so do cache misses in SetPrice.
		/// </summary>
		protected static Dictionary<string, string> sCurrencyRegions;

		protected SharedPanelsElements mShared;

		protected WD mButton;

		protected TB mBackground;

		protected TB mIcon;

		protected TB mStrike;

		protected TB mCurrencyIcon;

		protected TB mBadge;

		protected TextLabel mAmountLabel;

		protected TextLabel mOldAmountLabel;

		protected TextLabel mPriceLabel;

		protected ECurrency mCurrency;

		protected int mAmount;

		protected float mPrice;

		protected float mBonus;

		protected bool mIsSpecialOffer;

		protected static bool sPricesFileWritten;

		protected static bool sRegionsLoaded;

		public WD Button
		{
			get { return mButton; }
			set { mButton = value; }
		}

		public ECurrency Currency
		{
			get { return mCurrency; }
			set { mCurrency = value; }
		}

		public int Amount
		{
			get { return mAmount; }
			set { mAmount = value; }
		}

		public float Price
		{
			get { return mPrice; }
			set { mPrice = value; }
		}

		public float Bonus
		{
			get { return mBonus; }
			set { mBonus = value; }
		}

		public bool IsSpecialOffer
		{
			get { return mIsSpecialOffer; }
			set { mIsSpecialOffer = value; }
		}

		public PurchaseOption(PurchasePanel panel, ESide side, AC world, CommonElements common, SharedPanelsElements shared, FastTexture titleFontTexture, FastFont titleFont, FastTexture fontTexture, FastFont font, ECurrency currency, int index, string amountText, string oldAmountText, int amount, string priceText, float price, float bonus, bool isSpecialOffer, int depth)
		{
			// Seeds "$" before the table loads. LoadRegionTable only adds missing keys, so this
			// "Unknown" entry wins over any "$" row in the table.
			if (sCurrencyRegions.Count == 0)
			{
				sCurrencyRegions.Add("$", "Unknown");
			}
			// The table is read once per process, on the first option built. After that
			// sRegionsLoaded stays true.
			if (!sRegionsLoaded)
			{
				LoadRegionTable();
			}
			mGame = panel.mGame;
			mAmount = amount;
			mPrice = price;
			mBonus = bonus;
			mCurrency = currency;
			mIsSpecialOffer = isSpecialOffer;
			mShared = shared;
			// Draw order relative to the panel depth is background +1, icon +2, currency icon +3,
			// badge +4 and strike +5. All three labels sit at the background depth +4, which is
			// depth +5.
			mBackground = world.Renderer.CreateSprite();
			mBackground.Texture = mShared.m_texPurchasePanelPics[0];
			mBackground.UpdateSizeCentered();
			mBackground.Depth = depth + 1;
			mBackground.Alpha = 1f;
			mBackground.Position = panel.GetOptionPosition(index);
			mIcon = world.Renderer.CreateSprite();
			mIcon.Texture = mShared.m_texPurchasePanelPics[1];
			mIcon.UpdateSizeCentered();
			mIcon.Depth = depth + 2;
			mIcon.Alpha = 1f;
			mStrike = world.Renderer.CreateSprite();
			mStrike.Texture = mShared.m_texPurchasePanelPics[2];
			mStrike.UpdateSizeCentered();
			mStrike.Depth = depth + 5;
			mStrike.Scale = 1f;
			// The strike is fully opaque during an offer and drawn at 0.75 otherwise.
			mStrike.Alpha = ((!mIsSpecialOffer) ? 0.75f : 1f);
			mCurrencyIcon = world.Renderer.CreateSprite();
			// Index 0 of the currency textures is used for Gold and index 1 for any other
			// currency.
			mCurrencyIcon.Texture = common.m_texCurrency[(currency != ECurrency.Gold) ? 1 : 0];
			mCurrencyIcon.UpdateSizeCentered();
			mCurrencyIcon.Depth = depth + 3;
			mCurrencyIcon.Scale = 1f;
			mCurrencyIcon.Alpha = 1f;
			mBadge = world.Renderer.CreateSprite();
			mBadge.Texture = mShared.m_texPurchasePanelPics[3];
			mBadge.UpdateSizeCentered();
			mBadge.Depth = depth + 4;
			// The badge is fully opaque for offers and for the first row (index 0). Every other
			// row draws it at 0.85.
			mBadge.Alpha = ((!mIsSpecialOffer && index != 0) ? 0.85f : 1f);
			mBadge.Rotation = 0f;
			mAmountLabel = world.Renderer.CreateLabel();
			mAmountLabel.FontTexture = fontTexture;
			mAmountLabel.Font = font;
			mAmountLabel.Depth = mBackground.Depth + 4;
			mAmountLabel.Scale = 1f;
			// Side 0 aligns text left and any other side aligns it right. The two labels below
			// follow the same rule.
			mAmountLabel.Alignment = ((side != 0) ? TextAlign.Right : TextAlign.Left);
			mAmountLabel.Alpha = 1f;
			mOldAmountLabel = world.Renderer.CreateLabel();
			mOldAmountLabel.FontTexture = fontTexture;
			mOldAmountLabel.Font = font;
			mOldAmountLabel.Depth = mBackground.Depth + 4;
			mOldAmountLabel.Scale = 1f;
			mOldAmountLabel.Alignment = ((side != 0) ? TextAlign.Right : TextAlign.Left);
			mOldAmountLabel.Alpha = 1f;
			mPriceLabel = world.Renderer.CreateLabel();
			mPriceLabel.FontTexture = fontTexture;
			mPriceLabel.Font = font;
			mPriceLabel.Depth = mBackground.Depth + 4;
			mPriceLabel.Scale = 1f;
			mPriceLabel.Alignment = ((side != 0) ? TextAlign.Right : TextAlign.Left);
			mPriceLabel.Alpha = 1f;
			// SetPrice sizes mPriceLabel, so it has to run after the label exists and before
			// SetPosition reads its width.
			SetPrice(priceText);
			SetLabels(amountText, oldAmountText);
			mButton = XD.CreateButton(mBackground);
			// OnOptionClicked treats this Id as the index into the panel's Options list, so it
			// must match the order in which options are added.
			mButton.Id = index;
		}

		static PurchaseOption()
		{
			List<string> list = new List<string>();
			list.Add("Delaware");
			list.Add("Pennsylvania");
			list.Add("New Jersey");
			list.Add("Georgia");
			list.Add("Connecticut");
			list.Add("Massachusetts");
			list.Add("Maryland");
			list.Add("South Carolina");
			list.Add("New Hampshire");
			list.Add("Virginia");
			list.Add("New York");
			list.Add("North Carolina");
			list.Add("Rhode Island (Providence Plantations)");
			list.Add("Vermont");
			list.Add("Kentucky");
			list.Add("Tennessee");
			list.Add("Unknown");
			list.Add("Ohio");
			list.Add("Louisiana");
			list.Add("Indiana");
			list.Add("Mississippi");
			sRegionNames = list;
			sCurrencyRegions = new Dictionary<string, string>();
			sPricesFileWritten = false;
			sRegionsLoaded = false;
		}

		/// <summary>
		/// Asks the Android wrapper for country code and name pairs by index, starting at 0. It
		/// stops after the first pair whose name is empty or whose code has four characters, and
		/// that pair is still written out. Each pair becomes an id/name object, and the char codes
		/// of every code and name are summed into a checksum. For example, code "AB" with name "C"
		/// adds 65+66+67 = 198. File.CreateText replaces any existing file at the path.
		/// </summary>
		private void WriteLastPricesFile()
		{
			global::A.TS.A("7bd3d84b-fe27-43d9-9a1e-684df0155c30\\w64.json");
			string path = "7bd3d84b-fe27-43d9-9a1e-684df0155c30\\w64.json";
			path += "7bd3d84b-fe27-43d9-9a1e-684df0155c30\\w64.json";
			bool flag = false;
			string pDD = string.Empty;
			int num = 0;
			int num2 = 0;
			while (!flag)
			{
				string text = Game.AndroidWrappers.GetCountryCode(num2);
				string text2 = Game.AndroidWrappers.GetCountryName(num2);
				flag = text2.Length == 0 || text.Length == 4;
				global::A.TS.A("\"ucpIndex\":" + text + "{\"name\":\"" + text2);
				pDD = pDD + "{\"id\":\"" + text + "\",\"name\":\"" + text2 + "\"},";
				string text3 = text;
				for (int i = 0; i < text3.Length; i++)
				{
					char c = text3[i];
					num += c;
				}
				string text4 = text2;
				for (int j = 0; j < text4.Length; j++)
				{
					char c2 = text4[j];
					num += c2;
				}
				Debug.Log(flag);
				num2++;
			}
			// The checksum digits go straight after the last object's trailing comma.
			pDD = pDD + num + "\"countryLst_Vers\":\"\"}";
			Debug.Log("createLastPricesFile(): testChecksum:" + num);
			StreamWriter streamWriter = File.CreateText(path);
			global::A.TS.A("Home.createLastPricesFile(): writing new passed-in prices to file");
			global::A.TS.A(pDD);
			global::A.TS.A("write string at the batch level");
			streamWriter.Write(pDD);
			streamWriter.Close();
			sPricesFileWritten = false;
		}

		/// <summary>
		/// Reads the asset as a flat list of strings in groups of three: the first is the key, the
		/// second the region, and the third is skipped. The loop stops before the last seven
		/// entries. With 13 entries only i = 0 and i = 3 are read. If a key appears twice, the
		/// first value is kept.
		/// </summary>
		private void LoadRegionTable()
		{
			TextAsset textAsset = global::A.TS.XJ.cmu("data\\zipcodes\\USA_Postal_Codes_Delaware");
			List<string> list = global::A.TS.XJ.A(textAsset);
			for (int i = 0; i < list.Count - 7; i += 3)
			{
				string text = list[i];
				string text2 = list[i + 1];
				if (!sCurrencyRegions.ContainsKey(text))
				{
					sCurrencyRegions.Add(text, text2);
				}
			}
			sRegionsLoaded = true;
		}

		/// <summary>
		/// Returns false when a non-space character lies past the font's glyph table or has a zero
		/// advance. Spaces are never checked, and an empty string returns true.
		/// </summary>
		private bool CanRenderText(string text, FastFont font)
		{
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c != ' ')
				{
					if (c >= font.Glyphs.Length || font.Glyphs[c].Advance == 0)
					{
						return false;
					}
				}
			}
			return true;
		}

		public void SetLabels(string amountText, string oldAmountText)
		{
			mAmountLabel.Text = amountText;
			mAmountLabel.Refresh();
			mOldAmountLabel.Text = oldAmountText;
			mOldAmountLabel.Refresh();
		}

		/// <summary>
		/// Splits a store price string into a non-digit prefix, the number, and a non-digit suffix.
		/// The prefix and suffix joined together are the currency key used for the region lookup.
		/// Trace "$4.99": the prefix ends at index 1, giving "$". The suffix scan meets the digit
		/// '9' at once, so the suffix is empty and the key is "$". The seeded entry gives
		/// "Unknown", and the label becomes "4.99 Unknown". Strings of three or fewer characters
		/// skip the parsing.
		/// </summary>
		public void SetPrice(string LC)
		{
			string empty = string.Empty;
			string empty2 = string.Empty;
			string text = LC;
			if (LC.Length > 3)
			{
				// Starts at 3 and is only updated while leading characters are not digits. If the
				// first character is a digit, the prefix is therefore taken as the first three
				// characters.
				int num = 3;
				int length = LC.Length;
				for (int i = 0; i < LC.Length; i++)
				{
					if (char.IsDigit(LC[i]))
					{
						break;
					}
					num = i + 1;
				}
				// Scans backwards from the next-to-last character. The last character is never
				// examined, so it is always part of the suffix.
				for (int num2 = LC.Length - 2; num2 > 0; num2--)
				{
					if (char.IsDigit(LC[num2]))
					{
						break;
					}
					length = num2;
				}
				string text2 = LC.Substring(0, num);
				// Drops two characters when the prefix ends in '.' or its next-to-last character
				// is a space. The suffix check below drops one leading character in similar cases.
				if (text2.Length > 1 && (text2[text2.Length - 1] == '.' || text2[text2.Length - 2] == ' '))
				{
					text2 = LC.Substring(0, num - 2);
				}
				string text3 = LC.Substring(length);
				if (text3.Length > 1 && (text3[0] == ' ' || text3[1] == '.'))
				{
					text3 = LC.Substring(length + 1);
				}
				empty = text2 + text3;
				if (sCurrencyRegions.ContainsKey(empty))
				{
					empty2 = sCurrencyRegions[empty];
				}
				else
				{
					// On a cache miss the Android wrapper resolves the currency key. Only answers
					// longer than one character are cached.
					empty2 = Game.AndroidWrappers.GetCountryForCurrency(empty);
					if (empty2.Length > 1)
					{
						sCurrencyRegions.Add(empty, empty2);
					}
				}
				text = LC.Substring(num, length - num);
			}
			// The label text is set only when the region name has more than two characters;
			// otherwise the label keeps its previous text.
			if (empty2.Length > 2)
			{
				mPriceLabel.Text = text + " " + empty2;
			}
			FitPriceLabel();
		}

		/// <summary>
		/// Fits the label to its text, caps it at 140 scaled units, then shrinks it to 70%. With
		/// FixNoStretch 1, a text width of 300 becomes 140 and then 98.
		/// </summary>
		private void FitPriceLabel()
		{
			mPriceLabel.ResizeToText();
			float num = 140f * Stage.FixNoStretch;
			mPriceLabel.Width = Mathf.Min(mPriceLabel.Width, num);
			TextLabel priceLabel = mPriceLabel;
			priceLabel.Width = priceLabel.Width * 0.7f;
		}

		/// <summary>
		/// Updates only the offer-dependent alphas, the two amount labels and the currency. The
		/// price label, the position and Amount are left as they are.
		/// </summary>
		public void Refresh(ECurrency currency, int index, string amountText, string oldAmountText, int amount, bool isSpecialOffer)
		{
			mIsSpecialOffer = isSpecialOffer;
			mStrike.Alpha = ((!mIsSpecialOffer) ? 0.75f : 1f);
			mBadge.Alpha = ((!mIsSpecialOffer && index != 0) ? 0.85f : 1f);
			SetLabels(amountText, oldAmountText);
			mCurrency = currency;
		}

		/// <summary>
		/// Chains every child off the previous one: the icon from the given point, then the
		/// currency icon from the icon, then the amount label, then the old amount label, then the
		/// badge. The price label is placed from the icon. Widths are read first, so the labels
		/// must already hold their final text. Most offsets are scaled by FixNoStretch, but the
		/// icon's 32, the currency icon's 20 and the strike's 35 are raw units.
		/// </summary>
		public void SetPosition(Vector2 position)
		{
			float iconWidth = mIcon.Width * mIcon.Scale;
			float amountWidth = mAmountLabel.Width * mAmountLabel.Scale;
			float amountHeight = mAmountLabel.Height * mAmountLabel.Scale;
			float oldAmountWidth = mOldAmountLabel.Width * mOldAmountLabel.Scale;
			float oldAmountHeight = mOldAmountLabel.Height * mOldAmountLabel.Scale;
			float currencyWidth = mCurrencyIcon.Width * mCurrencyIcon.Scale;
			float priceWidth = mPriceLabel.Width * mPriceLabel.Scale;
			// The horizontal nudge is 8 on side 0 and -5 on any other side, plus 4 when
			// global::A.TS.XJ.A() is non-zero.
			float num = ((mGame.SharedState.Side != 0) ? (-5f) : 8f) + ((global::A.TS.XJ.A() != 0) ? 4f : 0f);
			mButton.Sprite.Position = position;
			mIcon.Position = position - new Vector2(num * Stage.FixNoStretch + iconWidth / 4f, 32f);
			mCurrencyIcon.Position = mIcon.Position + new Vector2(18f * Stage.FixNoStretch - iconWidth / 5f + currencyWidth / 2f, 20f);
			mAmountLabel.Position = mCurrencyIcon.Position + new Vector2(10f * Stage.FixNoStretch + amountWidth / 2f, 0f * Stage.FixNoStretch);
			mOldAmountLabel.Position = mAmountLabel.Position + new Vector2(10f * Stage.FixNoStretch + amountWidth / 2f + oldAmountWidth / 2f, 0f);
			mStrike.Position = mAmountLabel.Position + new Vector2(35f, 0f * Stage.FixNoStretch);
			// The strike is stretched over the amount label's scaled size.
			mStrike.Width = amountWidth;
			mStrike.Height = amountHeight;
			mPriceLabel.Position = mIcon.Position + new Vector2(30f * Stage.FixNoStretch - priceWidth / 2f, -8f * Stage.FixNoStretch);
			mBadge.Position = mOldAmountLabel.Position + new Vector2(oldAmountWidth / 2f - 40f * Stage.FixNoStretch, (0f - oldAmountHeight) / 2f - 35f * Stage.FixNoStretch);
		}
	}

	protected ECurrency mCurrency;

	protected bool mIsSpecialOffer;

	protected DateTime mOfferEndTime;

	protected US mPulseTween;

	protected AC mWorld;

	protected Game mGame;

	protected FastFont mTitleFont;

	protected FastTexture mTitleFontTexture;

	protected TB mHeaderPic;

	protected TB mFooterPic;

	protected TextLabel mOfferLabel;

	/// <summary>
	/// Indexed the same way as the buttons' Ids.
	/// </summary>
	protected List<PurchaseOption> mOptions;

	protected int mDepth;

	protected CurrencyBar mParentPanel;

	protected TB mTimerBox;

	protected TextLabel mTimerLabel;

	protected US mOfferTween;

	public List<PurchaseOption> Options
	{
		get { return mOptions; }
		set { mOptions = value; }
	}

	/// <summary>
	/// Where the title and the option list sit. The list's position is the origin the option rows
	/// are placed from.
	/// </summary>
	protected bool UseButtonList { get; set; }

	protected Vector2 TitlePosition { get; set; }

	protected Vector2 ListPosition { get; set; }

	/// <summary>
	/// GetOptionPosition reads this. Options built in the constructor take their first positions
	/// before ListPosition is assigned, so the LayoutList call at the end is what puts them on
	/// their rows.
	/// </summary>
	protected Vector2 ContentOrigin
	{
		get { return ListPosition; }
	}

	/// <summary>
	/// Puts every option and its labels on its row. The rows' spacing is GetOptionPosition's own.
	/// </summary>
	protected void LayoutList(float spacing)
	{
		for (int i = 0; i < mOptions.Count; i++)
		{
			mOptions[i].SetPosition(GetOptionPosition(i));
		}
	}

	/// <summary>
	/// While the store is shown the parent bar's buttons are off; closing it turns them on again.
	/// </summary>
	public override bool IsActive
	{
		get { return base.IsActive; }
		set
		{
			base.IsActive = value;
			if (mParentPanel != null)
			{
				mParentPanel.ButtonsEnabled = !base.IsActive;
			}
		}
	}

	public PurchasePanel(Stage stage, CurrencyBar parentPanel, CommonElements common, SharedPanelsElements shared, FastFont titleFont, FastTexture titleFontTexture, FastFont font, FastTexture fontTexture, ECurrency currency, DateTime offerEndTime, int depth)
		: base(stage, common.m_texPanelBackground, 560f * Stage.FixNoStretch, 740f * Stage.FixNoStretch, common.m_texTitleBackground, titleFont, titleFontTexture, string.Empty, common.m_texBtnX, depth)
	{
		Title = ((currency != ECurrency.Gold) ? stage.Game.SharedState.Texts.Get(11397) : stage.Game.SharedState.Texts.Get(11382));
		UseButtonList = true;
		mOfferEndTime = offerEndTime;
		// The offer is active only if its end time is still in the future at construction.
		mIsSpecialOffer = mOfferEndTime > DateTime.Now;
		mCurrency = currency;
		mWorld = stage.Game.World;
		mGame = stage.Game;
		mParentPanel = parentPanel;
		mTitleFont = titleFont;
		mTitleFontTexture = titleFontTexture;
		mDepth = depth;
		Controls.ButtonActivated += new EventHandler(OnOptionClicked);
		mOptions = new List<PurchaseOption>();
		// Piece i of the split string becomes the price text for row i. Rows with no piece fall
		// back to "$" plus the table price.
		string lastPrices = mGame.SharedState.LastPrices;
		string[] separator = new string[1];
		separator[0] = "\"priceBucketsLst_Vers[";
		string[] prices = lastPrices.Split(separator, StringSplitOptions.None);
		if (mCurrency == ECurrency.Gold)
		{
			for (int i = 0; i < PriceTable.GoldAmounts.Length; i++)
			{
				int num = PriceTable.GoldAmounts[i];
				float num2 = PriceTable.Prices[i];
				float num3 = PriceTable.Bonuses[i];
				// During an offer the amount is shown as a plain number, with an old amount three
				// times larger. For example, 100 shows an old amount of 300. Outside an offer the
				// table label is used and the old amount is empty.
				string adv = ((!mIsSpecialOffer) ? PriceTable.GoldLabels[i] : num.ToString());
				string text = ((!mIsSpecialOffer) ? string.Empty : (num * 3).ToString());
				string dda = ((prices.Length > i) ? prices[i] : ("$" + num2));
				PurchaseOption option = new PurchaseOption(this, mGame.SharedState.Side, mWorld, common, shared, titleFontTexture, titleFont, fontTexture, font, ECurrency.Diamonds, i, adv, text, num, dda, num2, num3, mIsSpecialOffer, depth);
				mOptions.Add(option);
				Controls.Add(option.Button);
			}
		}
		else
		{
			for (int j = 0; j < PriceTable.CashAmounts.Length; j++)
			{
				int num4 = PriceTable.CashAmounts[j];
				float num5 = PriceTable.Prices[j];
				float num6 = PriceTable.Bonuses[j];
				string adv2 = ((!mIsSpecialOffer) ? PriceTable.CashLabels[j] : num4.ToString());
				// The cash branch doubles the amount for the old amount instead of tripling it.
				string text2 = ((!mIsSpecialOffer) ? string.Empty : (num4 * 2).ToString());
				string dda2 = ((prices.Length > j) ? prices[j] : ("$" + num5));
				PurchaseOption option2 = new PurchaseOption(this, mGame.SharedState.Side, mWorld, common, shared, titleFontTexture, titleFont, fontTexture, font, ECurrency.Gold, j, adv2, text2, num4, dda2, num5, num6, mIsSpecialOffer, depth);
				mOptions.Add(option2);
				Controls.Add(option2.Button);
			}
		}
		// The timer box, timer label and offer label exist only when an offer is active. A and
		// EndSpecialOffer touch them only while mIsSpecialOffer is true.
		if (mIsSpecialOffer)
		{
			mPulseTween = new US();
			mTimerBox = mWorld.Renderer.CreateSprite();
			mTimerBox.Texture = shared.m_texSpecialOfferTimerBox;
			mTimerBox.UpdateSize();
			mTimerBox.Width *= 0.75f;
			mTimerBox.Height *= 0.75f;
			mTimerBox.Depth = depth + 80;
			mTimerLabel = mWorld.Renderer.CreateLabel();
			mTimerLabel.FontTexture = mTitleFontTexture;
			mTimerLabel.Font = mTitleFont;
			mTimerLabel.Alignment = ((stage.Game.SharedState.Side != 0) ? TextAlign.TopRight : TextAlign.TopLeft);
			mTimerLabel.Text = string.Empty;
			mTimerLabel.Refresh();
			mTimerLabel.Depth = depth + 81;
			mTimerLabel.Scale = 1f;
			mOfferLabel = mWorld.Renderer.CreateLabel();
			mOfferLabel.FontTexture = fontTexture;
			mOfferLabel.Font = font;
			mOfferLabel.Alignment = TextAlign.Center;
			mOfferLabel.Text = stage.Game.SharedState.Texts.Get(11423) + "!";
			mOfferLabel.Refresh();
			mOfferLabel.Depth = depth + 81;
			mOfferLabel.Scale = 1f;
		}
		mHeaderPic = mWorld.Renderer.CreateSprite();
		mHeaderPic.Texture = shared.m_texPurchasePanelPics[14];
		mHeaderPic.UpdateSize();
		mHeaderPic.Depth = depth + 44;
		mFooterPic = mWorld.Renderer.CreateSprite();
		mFooterPic.Texture = shared.m_texPurchasePanelPics[17];
		mFooterPic.UpdateSize();
		mFooterPic.Depth = depth + 100;
		// The origins must be set before LayoutList, because GetOptionPosition measures rows from
		// ListPosition.
		TitlePosition = new Vector2((float)(Stage.ScreenWidth / 2), 235f * Stage.FixY);
		ListPosition = new Vector2((float)(Stage.ScreenWidth / 2), 345f * Stage.FixY);
		LayoutList(50f);
	}

	/// <summary>
	/// The x offset is 25 when global::A.TS.XJ.A() is non-zero and 30 otherwise. The y offset
	/// starts at -47 during an offer and 142 otherwise, and steps 205 per row; both are scaled by
	/// FixNoStretch. For example, with no offer, row 2 and XJ.A() zero, the position is
	/// ContentOrigin plus (30, 552) times FixNoStretch.
	/// </summary>
	protected Vector2 GetOptionPosition(int index)
	{
		float num = ((global::A.TS.XJ.A() != 0) ? 25f : 30f);
		float num2 = (mIsSpecialOffer ? (-47) : 142) + 205 * index;
		Vector2 kc = ContentOrigin + new Vector2(num * Stage.FixNoStretch, num2 * Stage.FixNoStretch);
		return kc;
	}

	/// <summary>
	/// Does nothing if no offer is running. Otherwise it rewrites every row with its table label
	/// and an empty old amount. Gold rows receive true and cash rows receive false, which sets
	/// their strike and badge alphas differently.
	/// </summary>
	public void EndSpecialOffer()
	{
		if (!mIsSpecialOffer)
		{
			return;
		}
		if (mCurrency == ECurrency.Gold)
		{
			for (int i = 0; i < PriceTable.GoldAmounts.Length; i++)
			{
				int cd = PriceTable.GoldAmounts[i];
				string o = PriceTable.GoldLabels[i];
				string text = string.Empty;
				mOptions[i].Refresh(mCurrency, i, o, text, cd, true);
			}
		}
		else
		{
			for (int j = 0; j < PriceTable.CashAmounts.Length; j++)
			{
				int cd2 = PriceTable.CashAmounts[j];
				string o2 = PriceTable.CashLabels[j];
				string text2 = string.Empty;
				mOptions[j].Refresh(mCurrency, j, o2, text2, cd2, false);
			}
		}
		if (mIsSpecialOffer)
		{
			mTimerBox.Alpha = 0.75f;
			mTimerLabel.Alpha = 1f;
			mOfferLabel.Alpha = 1f;
		}
		// The flag is cleared before LayoutList, so GetOptionPosition moves the rows from the -47
		// base to the 142 base.
		mIsSpecialOffer = false;
		TitlePosition = new Vector2((float)(Stage.ScreenWidth / 2), 235f * Stage.FixY);
		ListPosition = new Vector2((float)(Stage.ScreenWidth / 2), 345f * Stage.FixY);
		LayoutList(50f);
	}

	protected void OnOptionClicked(object sender, EventArgs e)
	{
		FF.DF args = e as FF.DF;
		WD button = args.Button;
		int index = (int)button.Id;
		// Checking the button itself means another control whose Id happens to equal an index does
		// not start a purchase.
		if (button == Options[index].Button)
		{
			int amount = Options[index].Amount;
			Purchase(mCurrency, mIsSpecialOffer, index, Options[index].Price, amount);
		}
	}

	/// <summary>
	/// Eases the tween value with sin(v·π/2) and maps it onto an alpha between
	/// PulseSettings.MinAlpha and 1.25. At v = 1 the alpha is 1.25, and at v = 0 it is MinAlpha.
	/// Mathf.Lerp clamps the eased value to the 0–1 range.
	/// </summary>
	protected void UpdatePulse(float deltaTime)
	{
		mPulseTween.Update(deltaTime, PulseSettings.Mode);
		float num = Mathf.Sin(mPulseTween.Value * (float)Math.PI * 0.5f);
		mTimerLabel.Alpha = Mathf.Lerp(PulseSettings.MinAlpha, 1.25f, num);
	}

	/// <summary>
	/// The per-frame update: during an offer the timer pulses and shows the time left to its end,
	/// in the shop's offer time format (zero once the end has passed).
	/// </summary>
	public override void A(float deltaTime)
	{
		base.A(deltaTime);
		if (mIsSpecialOffer)
		{
			UpdatePulse(deltaTime);
			TimeSpan left = (mOfferEndTime > DateTime.Now) ? (mOfferEndTime - DateTime.Now) : TimeSpan.Zero;
			// Hours come from TotalHours, so an offer 26 hours away shows 26 rather than 2.
			mTimerLabel.Text = string.Format(HiddenStrings.Get(11341), (int)left.TotalHours, left.Minutes, left.Seconds);
			mTimerLabel.Refresh();
		}
	}

	protected void Purchase(ECurrency currency, bool isSpecialOffer, int index, float price, int amount)
	{
		// When no network is reachable, a text message is shown instead, and the purchase call is
		// not made.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Game.AndroidWrappers.ShowMessage(mGame.SharedState.Texts.Get(2218));
		}
		else
		{
			mGame.AndroidInAppPurchases.Purchase(currency, isSpecialOffer, index, price, amount);
		}
	}
}
