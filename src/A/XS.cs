using System.Collections.Generic;
using UnityEngine;
namespace A
{
	/// <summary>
	/// Localized texts for two languages, keyed by string.
	/// </summary>
	public sealed class XS
	{
		protected System.Collections.Generic.Dictionary<string, string> primaryTexts = new Dictionary<string, string>();
		protected System.Collections.Generic.Dictionary<string, string> secondaryTexts = new Dictionary<string, string>();
		public XS(TextAsset a)
		{
			System.Collections.Generic.List<string> list = TS.XJ.A(a);
			// Reads the list as triples of key, primary text and secondary text; a trailing
			// incomplete triple is ignored and a repeated key keeps its first entry.
			for (int i = 0; i < list.Count - 2; i += 3)
			{
				if (!this.primaryTexts.ContainsKey(list[i]) && !this.secondaryTexts.ContainsKey(list[i]))
				{
					this.primaryTexts.Add(list[i], list[i + 1]);
					this.secondaryTexts.Add(list[i], list[i + 2]);
				}
			}
		}
		public string A(string a)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = (TS.XJ.A() != TS.XJ.SJ.A) ? this.secondaryTexts : this.primaryTexts;
			if (dictionary.ContainsKey(a))
			{
				return dictionary[a];
			}
			// A missing key gives an empty string, never an exception.
			return string.Empty;
		}
		/// <summary>
		/// The same text under the key that the string pool holds at a (2218 is DW.A(2218) both
		/// where CampaignMap and PurchasePanel show one message).
		/// </summary>
		public string A(int a)
		{
			return this.A(DW.A(a));
		}
		public string Get(int a)
		{
			return this.A(DW.A(a));
		}
		public string Get(string a)
		{
			return this.A(a);
		}
		/// <summary>
		/// Key of the text shown with a received gift. Nothing in the code gives its value.
		/// </summary>
		public static string ID_GIFT_RECEIVED_MSG;
	}
}
