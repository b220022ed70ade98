using System;
using A;
using static A.TS.SS.QS.ER;
using UnityEngine;

namespace A
{
	/// ## Some marketplace item extended for stats storage
	/// <summary>
	/// 	Some marketplace item extended for stats storage.
	/// </summary>
	public sealed class SI : SerialItemManagerEntry
	{
		protected int currentValue;
		protected int nextValue;
		protected int price;
		/// <summary>
		/// The TimeSpan arguments are days, hours, minutes and seconds, so a new item starts with a
		/// purchase date in the past.
		/// </summary>
		protected DateTime purchaseDate = DateTime.Now - new TimeSpan(EW.A(37845), EW.A(37849), EW.A(37853), EW.A(37857));

		/// <summary>
		/// 	Initializes a new instance of the <see cref="A.SI"/> class.
		/// </summary>
		/// <param name="item">
		/// 	The type of the item to provide.
		/// </param>
		public SI(EMarketplaceItem item)
		: base(item)
		{
			// Runs after the base constructor, which provides arz.
			Configure();
		}

		/// <summary>
		/// 	Gets or sets the timestamp indicating when item was purchased.
		/// </summary>
		/// <value>
		/// 	The timestamp indicating when item was purchased.
		/// </value>
		public DateTime PurchaseDate
		{
			get
			{
				return purchaseDate;
			}
			set
			{
				purchaseDate = value;
			}
		}

		/// <summary>
		/// 	Serializes the purchase date.
		/// </summary>
		/// <returns>
		/// 	String representation of the purchase date.
		/// </returns>
		public override string A()
		{
			// Ticks round-trip exactly through B. The Kind is lost, though: DateTime.Now is Local,
			// while new DateTime(long) is Unspecified.
			return purchaseDate.Ticks.ToString();
		}

		/// <summary>
		/// 	Deserializes the purchase date.
		/// </summary>
		/// <param name="serialized">
		/// 	String representation of the purchase date.
		/// </param>
		public override void B(string serialized)
		{
			// long.Parse throws on null, empty, non-numeric or out-of-range text.
			purchaseDate = new DateTime(long.Parse(serialized));
		}

		/// <summary>
		/// 	Gets the current value of the stored item.
		/// </summary>
		/// <value>
		/// 	The current value.
		/// </value>
		public int CurrentValue
		{
			get
			{
				return currentValue;
			}
		}

		/// <summary>
		/// 	Gets the next value of the stored item.
		/// </summary>
		/// <value>
		/// 	The next value.
		/// </value>
		[global::System.Runtime.CompilerServices.SpecialName]
		public int get_D()
		{
			return nextValue;
		}

		/// <summary>
		/// 	Gets the price of the next item value.
		/// </summary>
		/// <value>
		/// 	The price.
		/// </value>
		public int E
		{
			get
			{
				return price;
			}
		}

		/// <summary>
		/// 	Configures price, item value and current item value.
		/// </summary>
		protected void Configure()
		{
			EMarketplaceItem item = arz;
			// Items without a case keep 0 for price, nextValue and currentValue.
			switch ((int)item - EW.A(37585))
			{
				case 5:
					price = EW.A(37589);
					nextValue = EW.A(37593);
					// currentValue is nextValue times two factors, rounded to an int.
					// Mathf.RoundToInt sends .5 to the even number, so 10 * 0.5 * 0.5 = 2.5
					// becomes 2.
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37597) * EW.cgr(37601));
					break;
				case 6:
					price = EW.A(37605);
					nextValue = EW.A(37609);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37613) * EW.cgr(37617));
					break;
				case 4:
					price = EW.A(37621);
					nextValue = EW.A(37625);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37629) * EW.cgr(37633));
					break;
				case 7:
					price = EW.A(37637);
					nextValue = EW.A(37641);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37645) * EW.cgr(37649));
					break;
				case 20:
					price = EW.A(37653);
					nextValue = EW.A(37657);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37661) * EW.cgr(37665));
					break;
				case 21:
					price = EW.A(37669);
					nextValue = EW.A(37673);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37677) * EW.cgr(37681));
					break;
				case 23:
					price = EW.A(37685);
					nextValue = EW.A(37689);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37693) * EW.cgr(37697));
					break;
				case 22:
					price = EW.A(37701);
					nextValue = EW.A(37705);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37709) * EW.cgr(37713));
					break;
				case 1:
					price = EW.A(37717);
					nextValue = EW.A(37721);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37725) * EW.cgr(37729));
					break;
				case 3:
					price = EW.A(37733);
					nextValue = EW.A(37737);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37741) * EW.cgr(37745));
					break;
				case 0:
					price = EW.A(37749);
					nextValue = EW.A(37753);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37757) * EW.cgr(37761));
					break;
				case 2:
					price = EW.A(37765);
					nextValue = EW.A(37769);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37773) * EW.cgr(37777));
					break;
				case 16:
					price = EW.A(37781);
					nextValue = EW.A(37785);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37789) * EW.cgr(37793));
					break;
				case 17:
					price = EW.A(37797);
					nextValue = EW.A(37801);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37805) * EW.cgr(37809));
					break;
				case 19:
					price = EW.A(37813);
					nextValue = EW.A(37817);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37821) * EW.cgr(37825));
					break;
				case 18:
					price = EW.A(37829);
					nextValue = EW.A(37833);
					currentValue = Mathf.RoundToInt(nextValue * EW.cgr(37837) * EW.cgr(37841));
					break;
			}
		}
	}
}
