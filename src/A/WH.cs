/*
 * Builds Facebook Open Graph posts, queues them and sends them through the Prime31 Facebook
 * plugin. Static tables map each action key to a request path, and each marketplace item or level
 * to an object string. Every builder appends a locale suffix chosen by TS.XJ.A(). The builders
 * only append a VH, which pairs an action key with its parameter dictionary, to
 * SharedState.UnsentOpenGraphMessages. A(AT, Dictionary) is the call that issues one request and
 * routes its reply to A(string, object). Stat values in posts come from a growth formula over
 * per-stat arrays.
 */
namespace A
{
	using System;
	using System.Collections.Generic;
	using static TS.SS;
	using static TS.SS.QS;
	using UnityEngine;
	
	public sealed class WH
	{
		/// <summary>
		/// Holds one queued post: an action key and a parameter dictionary, the same two inputs
		/// that A(AT, Dictionary) takes.
		/// </summary>
		public sealed class VH
		{
			public AT A;
			
			public Dictionary<string, object> ayj;
			
			public VH(AT a, Dictionary<string, object> b)
			{
				this.A = a;
				this.ayj = b;
			}
		}
		
		/// <summary>
		/// Keyed by the TS.XJ.A() result and holding only two keys, so any other result makes every
		/// builder throw KeyNotFoundException. Collection initializers call Add, so duplicate keys
		/// in any of these tables would throw while the type initializes.
		/// </summary>
		protected static Dictionary<ZS, string> localeSuffixes = new Dictionary<ZS, string>
		{
			{
				(ZS) EW.A(34681),
				DW.A(15648)
			},
			{
				(ZS) EW.A(34685),
				DW.A(15681)
			}
		};
		
		/// <summary>
		/// A(AT, Dictionary) looks up its path here, so an action key missing from this table
		/// throws KeyNotFoundException before any request is made.
		/// </summary>
		protected static Dictionary<AT, string> actionPaths = new Dictionary<AT, string>
		{
			{
				(AT) EW.A(34689),
				DW.A(15714)
			},
			{
				(AT) EW.A(34693),
				DW.A(15753)
			},
			{
				(AT) EW.A(34697),
				DW.A(15800)
			},
			{
				(AT) EW.A(34701),
				DW.A(15851)
			},
			{
				(AT) EW.A(34705),
				DW.A(15896)
			},
			{
				(AT) EW.A(34709),
				DW.A(15943)
			}
		};
		
		protected static string levelObject = DW.A(15990);
		
		/// <summary>
		/// Used by A(EMarketplaceItem, SharedState) and by the stat post. objectsA, objectsB and
		/// objectsC serve builders A, B and C and can each hold a different set of items, so an
		/// item must be a key in the table its builder uses.
		/// </summary>
		protected static Dictionary<EMarketplaceItem, string> itemObjects = new Dictionary<EMarketplaceItem, string>
		{
			{
				(EMarketplaceItem) EW.A(34713),
				DW.A(16081)
			},
			{
				(EMarketplaceItem) EW.A(34717),
				DW.A(16186)
			},
			{
				(EMarketplaceItem) EW.A(34721),
				DW.A(16295)
			},
			{
				(EMarketplaceItem) EW.A(34725),
				DW.A(16402)
			},
			{
				(EMarketplaceItem) EW.A(34729),
				DW.A(16517)
			},
			{
				(EMarketplaceItem) EW.A(34733),
				DW.A(16634)
			},
			{
				(EMarketplaceItem) EW.A(34737),
				DW.A(16749)
			},
			{
				(EMarketplaceItem) EW.A(34741),
				DW.A(16856)
			},
			{
				(EMarketplaceItem) EW.A(34745),
				DW.A(16965)
			},
			{
				(EMarketplaceItem) EW.A(34749),
				DW.A(17068)
			},
			{
				(EMarketplaceItem) EW.A(34753),
				DW.A(17173)
			},
			{
				(EMarketplaceItem) EW.A(34757),
				DW.A(17286)
			},
			{
				(EMarketplaceItem) EW.A(34761),
				DW.A(17403)
			},
			{
				(EMarketplaceItem) EW.A(34765),
				DW.A(17504)
			},
			{
				(EMarketplaceItem) EW.A(34769),
				DW.A(17609)
			},
			{
				(EMarketplaceItem) EW.A(34773),
				DW.A(17712)
			},
			{
				(EMarketplaceItem) EW.A(34777),
				DW.A(17823)
			},
			{
				(EMarketplaceItem) EW.A(34781),
				DW.A(17932)
			},
			{
				(EMarketplaceItem) EW.A(34785),
				DW.A(18045)
			},
			{
				(EMarketplaceItem) EW.A(34789),
				DW.A(18148)
			},
			{
				(EMarketplaceItem) EW.A(34793),
				DW.A(18263)
			},
			{
				(EMarketplaceItem) EW.A(34797),
				DW.A(18380)
			},
			{
				(EMarketplaceItem) EW.A(34801),
				DW.A(18487)
			},
			{
				(EMarketplaceItem) EW.A(34805),
				DW.A(18588)
			},
			{
				(EMarketplaceItem) EW.A(34809),
				DW.A(18695)
			},
			{
				(EMarketplaceItem) EW.A(34813),
				DW.A(18802)
			},
			{
				(EMarketplaceItem) EW.A(34817),
				DW.A(18903)
			},
			{
				(EMarketplaceItem) EW.A(34821),
				DW.A(19012)
			},
			{
				(EMarketplaceItem) EW.A(34825),
				DW.A(19117)
			},
			{
				(EMarketplaceItem) EW.A(34829),
				DW.A(19224)
			},
			{
				(EMarketplaceItem) EW.A(34833),
				DW.A(19335)
			},
			{
				(EMarketplaceItem) EW.A(34837),
				DW.A(19446)
			},
			{
				(EMarketplaceItem) EW.A(34841),
				DW.A(19563)
			},
			{
				(EMarketplaceItem) EW.A(34845),
				DW.A(19682)
			}
		};
		
		protected static Dictionary<EMarketplaceItem, string> objectsC = new Dictionary<EMarketplaceItem, string>
		{
			{
				(EMarketplaceItem) EW.A(34849),
				DW.A(19799)
			},
			{
				(EMarketplaceItem) EW.A(34853),
				DW.A(19914)
			},
			{
				(EMarketplaceItem) EW.A(34857),
				DW.A(20033)
			},
			{
				(EMarketplaceItem) EW.A(34861),
				DW.A(20150)
			},
			{
				(EMarketplaceItem) EW.A(34865),
				DW.A(20275)
			},
			{
				(EMarketplaceItem) EW.A(34869),
				DW.A(20402)
			},
			{
				(EMarketplaceItem) EW.A(34873),
				DW.A(20521)
			},
			{
				(EMarketplaceItem) EW.A(34877),
				DW.A(20644)
			},
			{
				(EMarketplaceItem) EW.A(34881),
				DW.A(20757)
			},
			{
				(EMarketplaceItem) EW.A(34885),
				DW.A(20882)
			}
		};
		
		protected static Dictionary<EMarketplaceItem, string> objectsB = new Dictionary<EMarketplaceItem, string>
		{
			{
				(EMarketplaceItem) EW.A(34889),
				DW.A(21009)
			},
			{
				(EMarketplaceItem) EW.A(34893),
				DW.A(21132)
			},
			{
				(EMarketplaceItem) EW.A(34897),
				DW.A(21247)
			},
			{
				(EMarketplaceItem) EW.A(34901),
				DW.A(21364)
			},
			{
				(EMarketplaceItem) EW.A(34905),
				DW.A(21491)
			},
			{
				(EMarketplaceItem) EW.A(34909),
				DW.A(21606)
			},
			{
				(EMarketplaceItem) EW.A(34913),
				DW.A(21715)
			},
			{
				(EMarketplaceItem) EW.A(34917),
				DW.A(21830)
			}
		};
		
		protected static Dictionary<EMarketplaceItem, string> objectsA = new Dictionary<EMarketplaceItem, string>
		{
			{
				(EMarketplaceItem) EW.A(34921),
				DW.A(21955)
			},
			{
				(EMarketplaceItem) EW.A(34925),
				DW.A(22060)
			},
			{
				(EMarketplaceItem) EW.A(34929),
				DW.A(22169)
			},
			{
				(EMarketplaceItem) EW.A(34933),
				DW.A(22276)
			},
			{
				(EMarketplaceItem) EW.A(34937),
				DW.A(22391)
			},
			{
				(EMarketplaceItem) EW.A(34941),
				DW.A(22498)
			},
			{
				(EMarketplaceItem) EW.A(34945),
				DW.A(22607)
			},
			{
				(EMarketplaceItem) EW.A(34949),
				DW.A(22724)
			},
			{
				(EMarketplaceItem) EW.A(34953),
				DW.A(22845)
			},
			{
				(EMarketplaceItem) EW.A(34957),
				DW.A(22956)
			},
			{
				(EMarketplaceItem) EW.A(34961),
				DW.A(23061)
			},
			{
				(EMarketplaceItem) EW.A(34965),
				DW.A(23174)
			},
			{
				(EMarketplaceItem) EW.A(34969),
				DW.A(23283)
			},
			{
				(EMarketplaceItem) EW.A(34973),
				DW.A(23394)
			},
			{
				(EMarketplaceItem) EW.A(34977),
				DW.A(23509)
			},
			{
				(EMarketplaceItem) EW.A(34981),
				DW.A(23624)
			}
		};
		
		/// <summary>
		/// Returns a * b^r + g * r, which is compound growth of the base plus a linear term per
		/// step. For example, a = 10, b = 1.5, g = 2 and r = 2 give 10 * 2.25 + 4 = 26.5; r = 0
		/// returns a unchanged.
		/// </summary>
		protected static float A(float a, float b, float g, int r)
		{
			float growth = Mathf.Pow(b, (float) r);
			float linear = g * (float) r;
			return a * growth + linear;
		}
		
		protected static float A(BH a, EStatType b, int g)
		{
			// One index reads the matching entries of all three BH arrays, so the arrays must stay
			// aligned per stat.
			int index = a.A(b);
			float baseValue = a.aso[index];
			float factor = a.asp[index];
			float increment = a.asq[index];
			return WH.A(baseValue, factor, increment, g);
		}
		
		public static void A(AT a, Dictionary<string, object> b)
		{
			// The path comes from actionPaths and the HTTP verb from an EW value; the reply,
			// success or error, goes to A(string, object).
			Prime31.Facebook.instance.graphRequest(WH.actionPaths[a], (Prime31.HTTPVerb) EW.A(34649), b, new Action<string, object>(WH.A));
		}
		
		public static void A(string a, object b)
		{
			// Both the response and the error argument are ignored. The only effect is setting
			// ServerCommunications.brt.
			ServerCommunications.brt = (EW.A(34653) != 0);
		}
		
		public static void A(EMarketplaceItem a, int b, SharedState g)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			// The object value joins the item's string from objectsA with the locale suffix; the
			// count b is sent as text.
			parameters.Add(DW.A(15383), WH.objectsA[a] + WH.localeSuffixes[TS.XJ.A()]);
			parameters.Add(DW.A(15394), b.ToString());
			// Only appends to the queue; this method makes no request.
			g.UnsentOpenGraphMessages.Add(new WH.VH((AT) EW.A(34657), parameters));
		}
		
		public static void B(EMarketplaceItem a, int b, SharedState g)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add(DW.A(15417), WH.objectsB[a] + WH.localeSuffixes[TS.XJ.A()]);
			parameters.Add(DW.A(15432), b.ToString());
			g.UnsentOpenGraphMessages.Add(new WH.VH((AT) EW.A(34661), parameters));
		}
		
		public static void C(EMarketplaceItem a, int b, SharedState g)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add(DW.A(15459), WH.objectsC[a] + WH.localeSuffixes[TS.XJ.A()]);
			parameters.Add(DW.A(15476), b.ToString());
			g.UnsentOpenGraphMessages.Add(new WH.VH((AT) EW.A(34665), parameters));
		}
		
		public static void A(EMarketplaceItem a, SharedState b)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add(DW.A(15505), WH.itemObjects[a] + WH.localeSuffixes[TS.XJ.A()]);
			b.UnsentOpenGraphMessages.Add(new WH.VH((AT) EW.A(34669), parameters));
		}
		
		public static void A(EMarketplaceItem a, EStatType b, int g, int r, bool w, ShopItem x, SharedState y)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			string outcomeText;
			if (w)
			{
				// w chooses which of two localized texts fills the outcome parameter.
				outcomeText = y.Texts.A(DW.A(2185));
			}
			else
			{
				outcomeText = y.Texts.A(DW.A(2194));
			}
			// The score comes from the ShopItem and the stat value from the growth formula at
			// level g. The stat label is read from stats.ash at the same index that the formula
			// used.
			int score = x.C();
			BH stats = new BH(y.Texts, a);
			int statIndex = stats.A(b);
			float statValue = WH.A(stats, b, g);
			parameters.Add(DW.A(15505), WH.itemObjects[a] + WH.localeSuffixes[TS.XJ.A()]);
			parameters.Add(DW.A(15514), r.ToString());
			parameters.Add(DW.A(15525), outcomeText);
			parameters.Add(DW.A(15542), stats.ash[statIndex]);
			parameters.Add(DW.A(15553), g.ToString());
			// float.ToString() formats with the current culture, so the decimal separator in the
			// sent value follows the device settings.
			parameters.Add(DW.A(15568), statValue.ToString());
			parameters.Add(DW.A(15589), score.ToString());
			y.UnsentOpenGraphMessages.Add(new WH.VH((AT) EW.A(34673), parameters));
		}
		
		public static void A(int a, SharedState b)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			// All level posts share one object string, so apart from the locale suffix only the
			// number a varies between them.
			parameters.Add(DW.A(15616), WH.levelObject + WH.localeSuffixes[TS.XJ.A()]);
			parameters.Add(DW.A(15627), a.ToString());
			b.UnsentOpenGraphMessages.Add(new WH.VH((AT) EW.A(34677), parameters));
		}
	}
}
