/*
 * Holds the game's tuning values as public static fields grouped in nested static classes under
 * TS.SS, which contain no behaviour beyond setting those values and a few read-only property
 * aliases. Int fields are filled from EW.A and float fields from EW.cgr, each called with an
 * integer key. A few fields are literals, a few are computed from fields declared above them, and
 * some have no initializer and start at their default until other code assigns them. Each nested
 * class initializes on its own, so reading one group does not initialize its parent or its
 * siblings. NK, RL, SL and LM fill arrays in explicit static constructors, which run after their
 * field initializers.
 */
using UnityEngine;

namespace A
{
	public static partial class TS
	{
		/// <summary>
		/// The fields are public and not readonly, so any code can overwrite a tuning value at run
		/// time, and every later reader sees the new value. SS has no explicit static constructor,
		/// so the runtime may run its initializers at any point before the first read of one of its
		/// own fields. Nested classes are not covered by that.
		/// </summary>
		public static class SS
		{
			/// <summary>
			/// D has no initializer, so it holds 0f until some code assigns it; unlike most fields
			/// here it is not read through EW.
			/// </summary>
			public static float D;
			/// <summary>
			/// A is a string literal kept exactly as written; no code in this file reads or parses
			/// it.
			/// </summary>
			public static string A = "AnyData24b-Last";
			/// <summary>
			/// If any EW call here throws, the exception surfaces as a TypeInitializationException,
			/// and every later access to SS's own fields fails the same way. EW must therefore be
			/// usable before SS is first touched.
			/// </summary>
			public static int bnr = EW.A(45901);
			public static int B = EW.A(45905);
			public static int C = EW.A(45909);
			/// <summary>
			/// Int fields get their values from EW.A and float fields from EW.cgr; this split holds
			/// through the whole file, including the ints cast to enums and bytes further down.
			/// </summary>
			public static float bns = EW.cgr(45913);
			public static float bnt = EW.cgr(45917);
			public static float bnu = EW.cgr(45921);
			
			/// <summary>
			/// YJ is a separate type with its own initializer, so its eight fields are set no later
			/// than the first read of one of them, independently of SS's own fields.
			/// </summary>
			public static class YJ
			{
				public static float A = EW.cgr(45925);
				public static float B = EW.cgr(45929);
				public static float C = EW.cgr(45933);
				/// <summary>
				/// bnv is a one-character string literal placed among the floats; nothing here
				/// reads it, so its position inside YJ has no effect on any value.
				/// </summary>
				public static string bnv = "和";
				public static float D = EW.cgr(45937);
				public static float E = EW.cgr(45941);
				public static float F = EW.cgr(45945);
				public static float G = EW.cgr(45949);
			}
			
			/// <summary>
			/// ZJ holds seven ints and nothing else; none is derived from another, so reordering or
			/// adding entries cannot change the others.
			/// </summary>
			public static class ZJ
			{
				public static int A = EW.A(45953);
				public static int B = EW.A(45957);
				public static int C = EW.A(45961);
				public static int D = EW.A(45965);
				public static int E = EW.A(45969);
				public static int F = EW.A(45973);
				public static int G = EW.A(45977);
			}
			
			/// <summary>
			/// AK mixes six ints with two floats (bnw, bnx); the lower-case names sit at the end
			/// but are set in the same top-to-bottom pass as A to F.
			/// </summary>
			public static class AK
			{
				public static int A = EW.A(45981);
				public static int B = EW.A(45985);
				public static int C = EW.A(45989);
				public static int D = EW.A(45993);
				public static int E = EW.A(45997);
				public static int F = EW.A(46001);
				public static float bnw = EW.cgr(46005);
				public static float bnx = EW.cgr(46009);
			}
			
			/// <summary>
			/// BK has three ints and one float; like its siblings, touching BK initializes neither
			/// SS nor any other nested class.
			/// </summary>
			public static class BK
			{
				public static int A = EW.A(46013);
				public static int B = EW.A(46017);
				public static int C = EW.A(46021);
				public static float bny = EW.cgr(46025);
			}
			
			/// <summary>
			/// NK declares an explicit static constructor, so it is initialized exactly when one of
			/// its members is first used. All field initializers from bnz through O run top to
			/// bottom, and then the constructor body builds arrays A and B.
			/// </summary>
			public static class NK
			{
				/// <summary>
				/// A and B have no initializer; they are null while the field initializers run and
				/// hold their arrays once NK's static constructor finishes, which happens before
				/// any outside read returns.
				/// </summary>
				public static float[] A;
				public static float[] B;
				public static float bnz = EW.cgr(46061);
				public static int boa = EW.A(46065);
				public static float bob = EW.cgr(46069);
				public static float C = EW.cgr(46073);
				public static float D = EW.cgr(46077);
				public static float E = EW.cgr(46081);
				public static float F = EW.cgr(46085);
				public static float G = EW.cgr(46089);
				public static float H = EW.cgr(46093);
				public static float I = EW.cgr(46097);
				public static float J = EW.cgr(46101);
				public static float K = EW.cgr(46105);
				public static float L = EW.cgr(46109);
				public static float M = EW.cgr(46113);
				public static float N = EW.cgr(46117);
				/// <summary>
				/// boc is a Vector3 struct stored in a static field, so NK.boc.x = ... changes the
				/// stored value in place, while copying boc to a local and editing the copy leaves
				/// NK untouched.
				/// </summary>
				public static Vector3 boc = new Vector3(EW.cgr(46121), EW.cgr(46125), EW.cgr(46129));
				public static float O = EW.cgr(46133);
				
				static NK()
				{
					// The array length comes from EW.A: a length of 0 yields an empty array, while
					// a negative length throws OverflowException and leaves NK unusable for the
					// rest of the run.
					A = new float[EW.A(46029)];
					// Only two slots of A are written, and any other slot keeps 0f. An index key
					// outside the array throws IndexOutOfRangeException inside the static
					// constructor, after which every use of NK throws TypeInitializationException.
					// Two equal index keys would let the second write replace the first and leave
					// the other slot at 0f.
					A[EW.A(46033)] = EW.cgr(46037);
					A[EW.A(46041)] = EW.cgr(46045);
					// B gets a single written slot; if its length is greater than one, the
					// remaining elements read as 0f.
					B = new float[EW.A(46049)];
					B[EW.A(46053)] = EW.cgr(46057);
				}
				
				/// <summary>
				/// CK and the classes that follow inside NK initialize separately from NK, so NK's
				/// static constructor does not run just because one of them is read.
				/// </summary>
				public static class CK
				{
					public static float A = EW.cgr(46137);
					public static float B = EW.cgr(46141);
				}
				
				public static class DK
				{
					public static float A = EW.cgr(46145);
					public static float B = EW.cgr(46149);
					public static float C = EW.cgr(46153);
					public static float D = EW.cgr(46157);
					public static float E = EW.cgr(46161);
				}
				
				public static class EK
				{
					public static float A = EW.cgr(46165);
					public static float B = EW.cgr(46169);
					public static float C = EW.cgr(46173);
					public static float D = EW.cgr(46177);
					public static float E = EW.cgr(46181);
				}
				
				public static class FK
				{
					public static int A = EW.A(46185);
					public static int B = EW.A(46189);
					public static float bod = EW.cgr(46193);
					public static float boe = EW.cgr(46197);
				}
				
				public static class HK
				{
					/// <summary>
					/// Each Vector2 here is a struct, so a caller reading HK.A gets a copy, and
					/// changing that copy does not change HK.A.
					/// </summary>
					public static Vector2 A = new Vector2(EW.cgr(46201), EW.cgr(46205));
					public static Vector2 B = new Vector2(EW.cgr(46209), EW.cgr(46213));
					public static Vector2 C = new Vector2(EW.cgr(46217), EW.cgr(46221));
					public static Vector2 D = new Vector2(EW.cgr(46225), EW.cgr(46229));
					public static Vector2 E = new Vector2(EW.cgr(46233), EW.cgr(46237));
				}
				
				/// <summary>
				/// JK holds two floats and a nested IK with four more; reading JK.A does not
				/// initialize IK.
				/// </summary>
				public static class JK
				{
					public static float A = EW.cgr(46241);
					public static float B = EW.cgr(46245);
					
					public static class IK
					{
						public static float A = EW.cgr(46249);
						public static float B = EW.cgr(46253);
						public static float C = EW.cgr(46257);
						public static float D = EW.cgr(46261);
					}
				}
				
				/// <summary>
				/// LK holds two floats; its nested KK contains the one derived value in this group.
				/// </summary>
				public static class LK
				{
					public static float A = EW.cgr(46265);
					public static float B = EW.cgr(46269);
					
					public static class KK
					{
						public static float A = EW.cgr(46273);
						public static float B = EW.cgr(46277);
						public static float C = EW.cgr(46281);
						/// <summary>
						/// D is computed once as C / B when KK initializes. This works only because
						/// B and C are declared above it: moved above them, D would read 0f / 0f
						/// and become NaN. Later changes to B or C do not update D. With B = 2 and
						/// C = 3, D is 1.5. With B = 0, float division gives infinity or NaN
						/// instead of throwing.
						/// </summary>
						public static float D = C / B;
					}
				}
				
				public static class MK
				{
					/// <summary>
					/// A, B and D have no initializer and start at 0f among values read from EW;
					/// they are public and mutable, so any code can set them.
					/// </summary>
					public static float A;
					public static float B;
					public static float C = EW.cgr(46285);
					public static float D;
					public static float E = EW.cgr(46289);
					public static float F = EW.cgr(46293);
					public static float G = EW.cgr(46297);
					public static float H = EW.cgr(46301);
					public static float I = EW.cgr(46305);
					/// <summary>
					/// bof is MK's only int and is set after all the floats above it.
					/// </summary>
					public static int bof = EW.A(46309);
				}
				
				/// <summary>
				/// GK holds a single int with no initializer, so GK.A is 0 until assigned; nothing
				/// in this file writes it.
				/// </summary>
				public static class GK
				{
					public static int A;
				}
			}
			
			/// <summary>
			/// BL declares no fields, only nested classes, so it has nothing of its own to
			/// initialize; each inner class is initialized separately when first used.
			/// </summary>
			public static class BL
			{
				/// <summary>
				/// TK groups five small classes: four holding a pair of floats and SK holding a
				/// single int.
				/// </summary>
				public static class TK
				{
					public static class OK
					{
						public static float A = EW.cgr(46313);
						public static float B = EW.cgr(46317);
					}
					
					public static class PK
					{
						public static float A = EW.cgr(46321);
						public static float B = EW.cgr(46325);
					}
					
					public static class QK
					{
						public static float A = EW.cgr(46329);
						public static float B = EW.cgr(46333);
					}
					
					public static class RK
					{
						public static float A = EW.cgr(46337);
						public static float B = EW.cgr(46341);
					}
					
					public static class SK
					{
						public static int A = EW.A(46345);
					}
				}
				
				/// <summary>
				/// AL groups six classes; five carry a single float named A, and ZK carries five
				/// floats.
				/// </summary>
				public static class AL
				{
					public static class UK
					{
						public static float A = EW.cgr(46349);
					}
					
					public static class VK
					{
						public static float A = EW.cgr(46353);
					}
					
					public static class WK
					{
						public static float A = EW.cgr(46357);
					}
					
					public static class XK
					{
						public static float A = EW.cgr(46361);
					}
					
					public static class YK
					{
						public static float A = EW.cgr(46365);
					}
					
					public static class ZK
					{
						public static float A = EW.cgr(46369);
						public static float B = EW.cgr(46373);
						public static float C = EW.cgr(46377);
						public static float D = EW.cgr(46381);
						public static float E = EW.cgr(46385);
					}
				}
				
			}
			
			
			/// <summary>
			/// VL starts with E, which has no initializer and reads 0 until assigned, followed by
			/// four ints from EW. Its nested classes are independent of VL and of each other,
			/// except that QS.DS.BS reads VL.OL.A directly.
			/// </summary>
			public static class VL
			{
				public static int E;
				public static int A = EW.A(46389);
				public static int B = EW.A(46393);
				public static int C = EW.A(46397);
				public static int D = EW.A(46401);
				
				/// <summary>
				/// EL holds one int and four floats, plus DL, whose only content is the nested CL
				/// with two floats.
				/// </summary>
				public static class EL
				{
					public static int A = EW.A(46405);
					public static float bog = EW.cgr(46409);
					public static float B = EW.cgr(46413);
					public static float C = EW.cgr(46417);
					public static float D = EW.cgr(46421);
					
					public static class DL
					{
						public static class CL
						{
							public static float A = EW.cgr(46425);
							public static float B = EW.cgr(46429);
						}
					}
				}
				
				/// <summary>
				/// GL has no fields of its own; its only member FL holds four floats.
				/// </summary>
				public static class GL
				{
					public static class FL
					{
						public static float A = EW.cgr(46433);
						public static float B = EW.cgr(46437);
						public static float C = EW.cgr(46441);
						public static float D = EW.cgr(46445);
					}
				}
				
				/// <summary>
				/// KL mixes ints, floats, a Vector2 and two colours; C is derived from A and B, so
				/// those two must stay declared above it.
				/// </summary>
				public static class KL
				{
					public static int A = EW.A(46449);
					public static int B = EW.A(46453);
					/// <summary>
					/// C = A - B + EW.A(key), evaluated once in int arithmetic when KL initializes.
					/// With A = 10, B = 4 and the key giving 1, C is 7. If A or B is changed later,
					/// C keeps its first value.
					/// </summary>
					public static int C = A - B + EW.A(46457);
					public static float boh = EW.cgr(46461);
					public static float boi = EW.cgr(46465);
					public static Vector2 boj = new Vector2(EW.cgr(46469), EW.cgr(46473));
					public static float bok = EW.cgr(46477);
					public static float D = EW.cgr(46481);
					/// <summary>
					/// bol and bom use the three-argument Color constructor, which sets alpha to 1.
					/// </summary>
					public static Color bol = new Color(EW.cgr(46485), EW.cgr(46489), EW.cgr(46493));
					public static Color bom = new Color(EW.cgr(46497), EW.cgr(46501), EW.cgr(46505));
					
					public static class HL
					{
						public static float A = EW.cgr(46509);
						public static float B = EW.cgr(46513);
						public static float C = EW.cgr(46517);
					}
					
					public static class IL
					{
						/// <summary>
						/// IL.A and IL.B are also three-argument colours with alpha fixed at 1;
						/// Color is a struct, so readers receive copies.
						/// </summary>
						public static Color A = new Color(EW.cgr(46521), EW.cgr(46525), EW.cgr(46529));
						public static Color B = new Color(EW.cgr(46533), EW.cgr(46537), EW.cgr(46541));
					}
					
					/// <summary>
					/// JL holds one int and two floats, with the lower-case bon read between A and
					/// B.
					/// </summary>
					public static class JL
					{
						public static int A = EW.A(46545);
						public static float bon = EW.cgr(46549);
						public static float B = EW.cgr(46553);
					}
					
				}
				
				/// <summary>
				/// LL.B has no initializer and stays 0f until assigned, while the other five fields
				/// come from EW; PL.B and QL.B below follow the same pattern.
				/// </summary>
				public static class LL
				{
					public static float A = EW.cgr(46557);
					public static float B;
					public static float C = EW.cgr(46561);
					public static float D = EW.cgr(46565);
					public static float E = EW.cgr(46569);
					public static float F = EW.cgr(46573);
				}
				
				public static class ML
				{
					public static float A = EW.cgr(46577);
					public static float B = EW.cgr(46581);
					public static float C = EW.cgr(46585);
				}
				
				public static class NL
				{
					public static float A = EW.cgr(46589);
					public static float B = EW.cgr(46593);
				}
				
				/// <summary>
				/// QS.DS.BS.B also reads OL.A. Reading BS therefore initializes OL if it is not yet
				/// initialized, and BS.B keeps the value OL.A had at that moment.
				/// </summary>
				public static class OL
				{
					public static float A = EW.cgr(46597);
					public static float B = EW.cgr(46601);
					public static float C = EW.cgr(46605);
				}
				
				public static class PL
				{
					public static float A = EW.cgr(46609);
					public static float B;
					public static float C = EW.cgr(46613);
					public static float D = EW.cgr(46617);
					public static float E = EW.cgr(46621);
					public static float F = EW.cgr(46625);
				}
				
				public static class QL
				{
					public static float A = EW.cgr(46629);
					public static float B;
					public static float C = EW.cgr(46633);
				}
				
				/// <summary>
				/// RL has an explicit static constructor: its seven float initializers run first,
				/// and then the constructor fills the Vector2 table boo.
				/// </summary>
				public static class RL
				{
					public static float A = EW.cgr(46637);
					public static float B = EW.cgr(46641);
					public static float C = EW.cgr(46645);
					public static float D = EW.cgr(46649);
					public static float E = EW.cgr(46653);
					public static float F = EW.cgr(46657);
					public static float G = EW.cgr(46661);
					/// <summary>
					/// boo is null until RL's static constructor runs; outside code never sees it
					/// null, because the constructor finishes before RL's first use returns.
					/// </summary>
					public static Vector2[] boo;
					
					static RL()
					{
						// Eight slots are written by index keys, and any further slot of a longer
						// array stays Vector2.zero. An index outside the array throws and leaves
						// RL unusable through TypeInitializationException. Duplicate index keys
						// would let the later write win and leave a slot at zero.
						boo = new Vector2[EW.A(46665)];
						boo[EW.A(46669)] = new Vector2(EW.cgr(46673), EW.cgr(46677));
						boo[EW.A(46681)] = new Vector2(EW.cgr(46685), EW.cgr(46689));
						boo[EW.A(46693)] = new Vector2(EW.cgr(46697), EW.cgr(46701));
						boo[EW.A(46705)] = new Vector2(EW.cgr(46709), EW.cgr(46713));
						boo[EW.A(46717)] = new Vector2(EW.cgr(46721), EW.cgr(46725));
						boo[EW.A(46729)] = new Vector2(EW.cgr(46733), EW.cgr(46737));
						boo[EW.A(46741)] = new Vector2(EW.cgr(46745), EW.cgr(46749));
						boo[EW.A(46753)] = new Vector2(EW.cgr(46757), EW.cgr(46761));
					}
				}
				
				/// <summary>
				/// None of SL's eight fields has an initializer; all of them are set inside the
				/// static constructor, which completes before the first access to SL returns.
				/// </summary>
				public static class SL
				{
					public static int[] A;
					public static string[] bop;
					public static int[] B;
					public static string[] boq;
					public static float[] bor;
					public static float[] bos;
					/// <summary>
					/// bot and bou are plain floats assigned at the end of the constructor, after
					/// all four tables are built.
					/// </summary>
					public static float bot;
					public static float bou;
					/// <summary>
					/// The names PurchasePanel reads this table by (as PriceTable), matched by type
					/// and order: gold packs A and bop, cash packs B and boq, prices bor, bonuses bos.
					/// </summary>
					public static int[] GoldAmounts { get { return A; } }
					public static string[] GoldLabels { get { return bop; } }
					public static int[] CashAmounts { get { return B; } }
					public static string[] CashLabels { get { return boq; } }
					public static float[] Prices { get { return bor; } }
					public static float[] Bonuses { get { return bos; } }
					
					static SL()
					{
						// A is allocated with a length from EW.A and then passed to EW.A together
						// with a key; no other line in this constructor writes its elements.
						A = new int[EW.A(46765)];
						EW.A(A, 46769);
						// bop is a string array, so any slot not named by the six index writes
						// below stays null, and readers of a longer array get null entries.
						bop = new string[EW.A(46794)];
						// Each label lands at the index its key yields; two keys yielding the same
						// index would make the later write replace the earlier one.
						bop[EW.A(46798)] = "GameManager";
						bop[EW.A(46802)] = "StageManager";
						bop[EW.A(46806)] = "StageObjectManager";
						bop[EW.A(46810)] = "SoundManager";
						bop[EW.A(46814)] = "EffectManager";
						bop[EW.A(46818)] = "Stage";
						// B and boq repeat the A/bop pattern for the second table: the int array
						// is passed to EW.A with a key, and the string array receives six literal
						// writes.
						B = new int[EW.A(46822)];
						EW.A(B, 46826);
						boq = new string[EW.A(46851)];
						boq[EW.A(46855)] = "Bullet";
						boq[EW.A(46859)] = "FishBullet";
						boq[EW.A(46863)] = "Character";
						boq[EW.A(46867)] = "Trap";
						boq[EW.A(46871)] = "Effect";
						boq[EW.A(46875)] = "Bubble";
						// bor and bos are float arrays passed to EW.A with a key in the same way
						// as A and B; nothing else in this constructor sets their elements.
						bor = new float[EW.A(46879)];
						EW.A(bor, 46883);
						bos = new float[EW.A(46908)];
						EW.A(bos, 46912);
						bot = EW.cgr(46937);
						bou = EW.cgr(46941);
					}
				}
				
				/// <summary>
				/// TL.A has no initializer and starts at 0f; TL.B comes from EW.
				/// </summary>
				public static class TL
				{
					public static float A;
					public static float B = EW.cgr(46945);
				}
				
				/// <summary>
				/// UL holds one int and then three floats, with the lower-case bov read between A
				/// and B.
				/// </summary>
				public static class UL
				{
					public static int A = EW.A(46949);
					public static float bov = EW.cgr(46953);
					public static float B = EW.cgr(46957);
					public static float C = EW.cgr(46961);
				}
				
			}

			/// <summary>
			/// XL's four ints A to D have no initializer and start at 0; only the three lower-case
			/// floats come from EW.
			/// </summary>
			public static class XL
			{
				public static int A;
				public static int B;
				public static int C;
				public static int D;
				public static float bow = EW.cgr(46965);
				public static float box = EW.cgr(46969);
				public static float boy = EW.cgr(46973);
				
				/// <summary>
				/// In WL, A and E start at 0f, while the other four fields come from EW.
				/// </summary>
				public static class WL
				{
					public static float A;
					public static float B = EW.cgr(46977);
					public static float C = EW.cgr(46981);
					public static float D = EW.cgr(46985);
					public static float E;
					public static float F = EW.cgr(46989);
				}
			}
			
			/// <summary>
			/// VP holds two floats and a large set of nested groups; reading VP.A initializes only
			/// VP's own two fields.
			/// </summary>
			public static class VP
			{
				public static float A = EW.cgr(46993);
				public static float B = EW.cgr(46997);

				public static class YL
				{
					public static int A = EW.A(47001);
				}

				/// <summary>
				/// DM holds two ints and a float, plus four nested classes (ZL, AM, BM, CM) that
				/// each hold exactly four ints named A to D.
				/// </summary>
				public static class DM
				{
					public static int A = EW.A(47005);
					public static int B = EW.A(47009);
					public static float boz = EW.cgr(47013);
					
					public static class ZL
					{
						public static int A = EW.A(47017);
						public static int B = EW.A(47021);
						public static int C = EW.A(47025);
						public static int D = EW.A(47029);
					}
					
					public static class AM
					{
						public static int A = EW.A(47033);
						public static int B = EW.A(47037);
						public static int C = EW.A(47041);
						public static int D = EW.A(47045);
					}
					
					public static class BM
					{
						public static int A = EW.A(47049);
						public static int B = EW.A(47053);
						public static int C = EW.A(47057);
						public static int D = EW.A(47061);
					}
					
					public static class CM
					{
						public static int A = EW.A(47065);
						public static int B = EW.A(47069);
						public static int C = EW.A(47073);
						public static int D = EW.A(47077);
					}
				}
				
				public static class EM
				{
					public static int A = EW.A(47081);
					public static int B = EW.A(47085);
				}

				public static class FM
				{
					public static int A = EW.A(47089);
					public static int B = EW.A(47093);
					public static int C = EW.A(47097);
					public static int D = EW.A(47101);
					public static int E = EW.A(47105);
				}

				/// <summary>
				/// GM.A has no initializer and starts at 0f; the thirteen floats B to N come from
				/// EW.
				/// </summary>
				public static class GM
				{
					public static float A;
					public static float B = EW.cgr(47109);
					public static float C = EW.cgr(47113);
					public static float D = EW.cgr(47117);
					public static float E = EW.cgr(47121);
					public static float F = EW.cgr(47125);
					public static float G = EW.cgr(47129);
					public static float H = EW.cgr(47133);
					public static float I = EW.cgr(47137);
					public static float J = EW.cgr(47141);
					public static float K = EW.cgr(47145);
					public static float L = EW.cgr(47149);
					public static float M = EW.cgr(47153);
					public static float N = EW.cgr(47157);
				}

				/// <summary>
				/// KM has no fields; its nested HM, IM and JM hold five, seven and ten ints.
				/// </summary>
				public static class KM
				{
					public static class HM
					{
						public static int A = EW.A(47161);
						public static int B = EW.A(47165);
						public static int C = EW.A(47169);
						public static int D = EW.A(47173);
						public static int E = EW.A(47177);
					}
					
					/// <summary>
					/// IM.C and IM.F have no initializer and start at 0, between fields read from
					/// EW.
					/// </summary>
					public static class IM
					{
						public static int A = EW.A(47181);
						public static int B = EW.A(47185);
						public static int C;
						public static int D = EW.A(47189);
						public static int E = EW.A(47193);
						public static int F;
						public static int G = EW.A(47197);
					}
					
					public static class JM
					{
						public static int A = EW.A(47201);
						public static int B = EW.A(47205);
						public static int C = EW.A(47209);
						public static int D = EW.A(47213);
						public static int E = EW.A(47217);
						public static int F = EW.A(47221);
						public static int G = EW.A(47225);
						public static int H = EW.A(47229);
						public static int I = EW.A(47233);
						public static int J = EW.A(47237);
					}
				}

				/// <summary>
				/// LM has an explicit static constructor: its five float initializers run first,
				/// and then it builds two EMarketplaceItem arrays.
				/// </summary>
				public static class LM
				{
					public static float A = EW.cgr(47241);
					public static float B = EW.cgr(47245);
					public static float C = EW.cgr(47249);
					public static float D = EW.cgr(47253);
					public static float E = EW.cgr(47257);
					/// <summary>
					/// bpa and bpb are null until LM's static constructor has run.
					/// </summary>
					public static EMarketplaceItem[] bpa;
					public static EMarketplaceItem[] bpb;
					
					static LM()
					{
						bpa = new EMarketplaceItem[EW.A(47261)];
						// Each item is an int from EW.A cast to EMarketplaceItem. The cast does
						// not check that the value names a defined member, so an undefined number
						// is stored as is. Slots that are not written keep the enum's zero value.
						bpa[EW.A(47265)] = (EMarketplaceItem)EW.A(47269);
						bpa[EW.A(47273)] = (EMarketplaceItem)EW.A(47277);
						bpa[EW.A(47281)] = (EMarketplaceItem)EW.A(47285);
						bpa[EW.A(47289)] = (EMarketplaceItem)EW.A(47293);
						bpa[EW.A(47297)] = (EMarketplaceItem)EW.A(47301);
						// bpb gets three written slots under the same rules as bpa's five.
						bpb = new EMarketplaceItem[EW.A(47305)];
						bpb[EW.A(47309)] = (EMarketplaceItem)EW.A(47313);
						bpb[EW.A(47317)] = (EMarketplaceItem)EW.A(47321);
						bpb[EW.A(47325)] = (EMarketplaceItem)EW.A(47329);
					}
				}

				/// <summary>
				/// OM holds six floats and two nested classes, MM and NM.
				/// </summary>
				public static class OM
				{
					public static float A = EW.cgr(47333);
					public static float B = EW.cgr(47337);
					public static float C = EW.cgr(47341);
					public static float D = EW.cgr(47345);
					public static float E = EW.cgr(47349);
					public static float F = EW.cgr(47353);

					public static class MM
					{
						public static float A = EW.cgr(47357);
						public static float B = EW.cgr(47361);
					}
					
					public static class NM
					{
						public static float A = EW.cgr(47365);
						public static float B = EW.cgr(47369);
						public static float C = EW.cgr(47373);
					}
				}

				public static class UM
				{
					public static class PM
					{
						/// <summary>
						/// PM.B is declared before A and has no initializer, so it starts at 0f.
						/// </summary>
						public static float B;
						public static float A = EW.cgr(47377);
					}
					
					public static class QM
					{
						public static float A = EW.cgr(47381);
						public static float B = EW.cgr(47385);
					}
					
					public static class RM
					{
						public static float A = EW.cgr(47389);
						public static float B = EW.cgr(47393);
						public static float C = EW.cgr(47397);
						public static float D = EW.cgr(47401);
						public static float E = EW.cgr(47405);
					}
					
					public static class SM
					{
						public static float A = EW.cgr(47409);
						public static float B = EW.cgr(47413);
					}
					
					public static class TM
					{
						public static float A = EW.cgr(47417);
						public static float B = EW.cgr(47421);
						public static float C = EW.cgr(47425);
						/// <summary>
						/// bpc and bpd use the four-argument Color constructor, so their alpha also
						/// comes from EW instead of defaulting to 1.
						/// </summary>
						public static Color bpc = new Color(EW.cgr(47429), EW.cgr(47433), EW.cgr(47437), EW.cgr(47441));
						public static Color bpd = new Color(EW.cgr(47445), EW.cgr(47449), EW.cgr(47453), EW.cgr(47457));
					}
				}
				/// <summary>
				/// RN.F is declared first but has no initializer, so it starts at 0f. The other
				/// fields are read in order from A to O, with the int bpe between E and G.
				/// </summary>
				public static class RN
				{
					public static float F;
					public static float A = EW.cgr(47461);
					public static float B = EW.cgr(47465);
					public static float C = EW.cgr(47469);
					public static float D = EW.cgr(47473);
					public static float E = EW.cgr(47477);
					public static int bpe = EW.A(47481);
					public static float G = EW.cgr(47485);
					public static float H = EW.cgr(47489);
					public static float I = EW.cgr(47493);
					public static float J = EW.cgr(47497);
					public static float K = EW.cgr(47501);
					public static float L = EW.cgr(47505);
					public static float M = EW.cgr(47509);
					public static float N = EW.cgr(47513);
					public static float O = EW.cgr(47517);

					public static class VM
					{
						/// <summary>
						/// VM's two colours also take their alpha from EW.
						/// </summary>
						public static Color A = new Color(EW.cgr(47521), EW.cgr(47525), EW.cgr(47529), EW.cgr(47533));
						public static Color B = new Color(EW.cgr(47537), EW.cgr(47541), EW.cgr(47545), EW.cgr(47549));
					}

					/// <summary>
					/// WM holds one int followed by five floats.
					/// </summary>
					public static class WM
					{
						public static int A = EW.A(47553);
						public static float bpf = EW.cgr(47557);
						public static float B = EW.cgr(47561);
						public static float C = EW.cgr(47565);
						public static float D = EW.cgr(47569);
						public static float E = EW.cgr(47573);
					}
					
					public static class XM
					{
						public static float A = EW.cgr(47577);
						public static float B = EW.cgr(47581);
						public static float C = EW.cgr(47585);
						public static float D = EW.cgr(47589);
						public static float E = EW.cgr(47593);
						public static float F = EW.cgr(47597);
					}
					
					/// <summary>
					/// ZM has no fields; it only wraps YM, whose single float is reached as
					/// RN.ZM.YM.A.
					/// </summary>
					public static class ZM
					{
						public static class YM
						{
							public static float A = EW.cgr(47601);
						}
					}
					
					public static class AN
					{
						public static float A = EW.cgr(47605);
						public static float B = EW.cgr(47609);
						public static float C = EW.cgr(47613);
						public static float D = EW.cgr(47617);
						public static float E = EW.cgr(47621);
						public static float F = EW.cgr(47625);
						public static float G = EW.cgr(47629);
						public static float H = EW.cgr(47633);
						public static float I = EW.cgr(47637);
					}
					
					/// <summary>
					/// BN.B has no initializer and starts at 0f; the other eleven floats come from
					/// EW.
					/// </summary>
					public static class BN
					{
						public static float A = EW.cgr(47641);
						public static float B;
						public static float C = EW.cgr(47645);
						public static float D = EW.cgr(47649);
						public static float E = EW.cgr(47653);
						public static float F = EW.cgr(47657);
						public static float G = EW.cgr(47661);
						public static float H = EW.cgr(47665);
						public static float I = EW.cgr(47669);
						public static float J = EW.cgr(47673);
						public static float K = EW.cgr(47677);
						public static float L = EW.cgr(47681);
					}
					
					/// <summary>
					/// CN.L, declared last, is the only field in CN without an initializer and
					/// starts at 0f.
					/// </summary>
					public static class CN
					{
						public static float A = EW.cgr(47685);
						public static float B = EW.cgr(47689);
						public static float C = EW.cgr(47693);
						public static float D = EW.cgr(47697);
						public static float E = EW.cgr(47701);
						public static float F = EW.cgr(47705);
						public static float G = EW.cgr(47709);
						public static float H = EW.cgr(47713);
						public static float I = EW.cgr(47717);
						public static float J = EW.cgr(47721);
						public static float K = EW.cgr(47725);
						public static float L;
					}
					
					/// <summary>
					/// DN holds ten ints, A through J, with no derived values.
					/// </summary>
					public static class DN
					{
						public static int A = EW.A(47729);
						public static int B = EW.A(47733);
						public static int C = EW.A(47737);
						public static int D = EW.A(47741);
						public static int E = EW.A(47745);
						public static int F = EW.A(47749);
						public static int G = EW.A(47753);
						public static int H = EW.A(47757);
						public static int I = EW.A(47761);
						public static int J = EW.A(47765);
					}
					
					/// <summary>
					/// LN holds one int and two floats, plus FN with six floats and HN, IN, JN and
					/// KN with one or two ints each; KN also carries one float, bph.
					/// </summary>
					public static class LN
					{
						public static int A = EW.A(47769);
						public static float bpg = EW.cgr(47773);
						public static float B = EW.cgr(47777);
						
						public static class FN
						{
							public static float A = EW.cgr(47781);
							public static float B = EW.cgr(47785);
							public static float C = EW.cgr(47789);
							public static float D = EW.cgr(47793);
							public static float E = EW.cgr(47797);
							public static float F = EW.cgr(47801);
						}

						public static class HN
						{
							public static int A = EW.A(47805);
							public static int B = EW.A(47809);
						}
						
						public static class IN
						{
							public static int A = EW.A(47813);
						}
						
						public static class JN
						{
							public static int A = EW.A(47817);
							public static int B = EW.A(47821);
						}
						
						public static class KN
						{
							public static int A = EW.A(47825);
							public static float bph = EW.cgr(47829);
						}
					}
					
					/// <summary>
					/// QN holds three floats and four nested tables: MN with fourteen floats and
					/// NN, ON and PN with six floats each.
					/// </summary>
					public static class QN
					{
						public static float A = EW.cgr(47833);
						public static float B = EW.cgr(47837);
						public static float C = EW.cgr(47841);
						
						public static class MN
						{
							public static float A = EW.cgr(47845);
							public static float B = EW.cgr(47849);
							public static float C = EW.cgr(47853);
							public static float D = EW.cgr(47857);
							public static float E = EW.cgr(47861);
							public static float F = EW.cgr(47865);
							public static float G = EW.cgr(47869);
							public static float H = EW.cgr(47873);
							public static float I = EW.cgr(47877);
							public static float J = EW.cgr(47881);
							public static float K = EW.cgr(47885);
							public static float L = EW.cgr(47889);
							public static float M = EW.cgr(47893);
							public static float N = EW.cgr(47897);
						}
						
						public static class NN
						{
							public static float A = EW.cgr(47901);
							public static float B = EW.cgr(47905);
							public static float C = EW.cgr(47909);
							public static float D = EW.cgr(47913);
							public static float E = EW.cgr(47917);
							public static float F = EW.cgr(47921);
						}
						
						public static class ON
						{
							public static float A = EW.cgr(47925);
							public static float B = EW.cgr(47929);
							public static float C = EW.cgr(47933);
							public static float D = EW.cgr(47937);
							public static float E = EW.cgr(47941);
							public static float F = EW.cgr(47945);
						}
						
						public static class PN
						{
							public static float A = EW.cgr(47949);
							public static float B = EW.cgr(47953);
							public static float C = EW.cgr(47957);
							public static float D = EW.cgr(47961);
							public static float E = EW.cgr(47965);
							public static float F = EW.cgr(47969);
						}
					}
				}

				/// <summary>
				/// TO is the largest flat class here; its fields are set top to bottom in one pass,
				/// which matters only for bpo, the one field that reads another.
				/// </summary>
				public static class TO
				{
					public static float A = EW.cgr(47973);
					public static float B = EW.cgr(47977);
					public static float C = EW.cgr(47981);
					public static float D = EW.cgr(47985);
					public static float E = EW.cgr(47989);
					public static float F = EW.cgr(47993);
					public static float G = EW.cgr(47997);
					public static float H = EW.cgr(48001);
					public static float I = EW.cgr(48005);
					public static float J = EW.cgr(48009);
					public static float K = EW.cgr(48013);
					public static float L = EW.cgr(48017);
					public static float M = EW.cgr(48021);
					public static float N = EW.cgr(48025);
					public static float O = EW.cgr(48029);
					/// <summary>
					/// The five colours bpi to bpm use the three-argument Color constructor, so
					/// each has alpha 1.
					/// </summary>
					public static Color bpi = new Color(EW.cgr(48033), EW.cgr(48037), EW.cgr(48041));
					public static Color bpj = new Color(EW.cgr(48045), EW.cgr(48049), EW.cgr(48053));
					public static Color bpk = new Color(EW.cgr(48057), EW.cgr(48061), EW.cgr(48065));
					public static Color bpl = new Color(EW.cgr(48069), EW.cgr(48073), EW.cgr(48077));
					public static Color bpm = new Color(EW.cgr(48081), EW.cgr(48085), EW.cgr(48089));
					public static float P = EW.cgr(48093);
					public static float Q = EW.cgr(48097);
					public static int bpn = EW.A(48101);
					/// <summary>
					/// bpo = bpn * EW.A(key), computed once after bpn. With bpn = 3 and the key
					/// giving 4, bpo is 12. Unless the project compiles with overflow checking, a
					/// product beyond the int range wraps around instead of throwing. Changing bpn
					/// later does not change bpo.
					/// </summary>
					public static int bpo = bpn * EW.A(48105);
					public static float R = EW.cgr(48109);
					public static float S = EW.cgr(48113);
					public static float T = EW.cgr(48117);
					public static float U = EW.cgr(48121);
					public static float V = EW.cgr(48125);
					public static int bpp = EW.A(48129);
					public static float W = EW.cgr(48133);
					public static float Z = EW.cgr(48137);
					public static float AB = EW.cgr(48141);
					public static float BB = EW.cgr(48145);
					public static float CB = EW.cgr(48149);
					public static float DB = EW.cgr(48153);
					public static float EB = EW.cgr(48157);
					public static int bpq = EW.A(48161);
					public static float FB = EW.cgr(48165);
					public static float GB = EW.cgr(48169);
					public static float HB = EW.cgr(48173);
					public static float IB = EW.cgr(48177);
					public static float JB = EW.cgr(48181);
					public static float KB = EW.cgr(48185);
					public static float LB = EW.cgr(48189);
					public static float MB = EW.cgr(48193);
					public static float NB = EW.cgr(48197);
					public static float OB = EW.cgr(48201);
					public static float PB = EW.cgr(48205);
					public static float QB = EW.cgr(48209);
					public static float RB = EW.cgr(48213);
					public static float SB = EW.cgr(48217);
					
					/// <summary>
					/// TN holds seventeen floats, A to Q, and a nested SN with four more.
					/// </summary>
					public static class TN
					{
						public static float A = EW.cgr(48221);
						public static float B = EW.cgr(48225);
						public static float C = EW.cgr(48229);
						public static float D = EW.cgr(48233);
						public static float E = EW.cgr(48237);
						public static float F = EW.cgr(48241);
						public static float G = EW.cgr(48245);
						public static float H = EW.cgr(48249);
						public static float I = EW.cgr(48253);
						public static float J = EW.cgr(48257);
						public static float K = EW.cgr(48261);
						public static float L = EW.cgr(48265);
						public static float M = EW.cgr(48269);
						public static float N = EW.cgr(48273);
						public static float O = EW.cgr(48277);
						public static float P = EW.cgr(48281);
						public static float Q = EW.cgr(48285);
						
						public static class SN
						{
							public static float A = EW.cgr(48289);
							public static float B = EW.cgr(48293);
							public static float C = EW.cgr(48297);
							public static float D = EW.cgr(48301);
						}
					}
					
					public static class UN
					{
						public static float A = EW.cgr(48305);
						public static float B = EW.cgr(48309);
					}
					
					public static class VN
					{
						public static float A = EW.cgr(48313);
						public static float B = EW.cgr(48317);
						public static float C = EW.cgr(48321);
						public static float D = EW.cgr(48325);
						public static float E = EW.cgr(48329);
						public static float F = EW.cgr(48333);
					}
					
					/// <summary>
					/// WN.D has no initializer and starts at 0f; the rest come from EW.
					/// </summary>
					public static class WN
					{
						public static float A = EW.cgr(48337);
						public static float B = EW.cgr(48341);
						public static float C = EW.cgr(48345);
						public static float D;
						public static float E = EW.cgr(48349);
						public static float F = EW.cgr(48353);
						public static float G = EW.cgr(48357);
						public static float H = EW.cgr(48361);
						public static float I = EW.cgr(48365);
					}
					
					public static class XN
					{
						public static float A = EW.cgr(48369);
						public static float B = EW.cgr(48373);
						public static float C = EW.cgr(48377);
						public static float D = EW.cgr(48381);
						public static float E = EW.cgr(48385);
						public static float F = EW.cgr(48389);
						public static float G = EW.cgr(48393);
						public static float H = EW.cgr(48397);
					}
					
					public static class YN
					{
						public static float A = EW.cgr(48401);
						public static float B = EW.cgr(48405);
						public static float C = EW.cgr(48409);
						public static float D = EW.cgr(48413);
						public static float E = EW.cgr(48417);
						public static float F = EW.cgr(48421);
						public static float G = EW.cgr(48425);
						public static float H = EW.cgr(48429);
						public static float I = EW.cgr(48433);
					}
					
					public static class ZN
					{
						public static float A = EW.cgr(48437);
						public static float B = EW.cgr(48441);
						public static float C = EW.cgr(48445);
						public static float D = EW.cgr(48449);
						public static float E = EW.cgr(48453);
						public static float F = EW.cgr(48457);
						public static float G = EW.cgr(48461);
						public static float H = EW.cgr(48465);
					}
					
					public static class AO
					{
						public static float A = EW.cgr(48469);
						public static float B = EW.cgr(48473);
						public static float C = EW.cgr(48477);
						public static float D = EW.cgr(48481);
						public static float E = EW.cgr(48485);
						public static float F = EW.cgr(48489);
						public static float G = EW.cgr(48493);
						public static float H = EW.cgr(48497);
						public static float I = EW.cgr(48501);
					}
					
					public static class BO
					{
						public static float A = EW.cgr(48505);
						public static float B = EW.cgr(48509);
						public static float C = EW.cgr(48513);
						public static float D = EW.cgr(48517);
						public static float E = EW.cgr(48521);
						public static float F = EW.cgr(48525);
						public static float G = EW.cgr(48529);
						public static float H = EW.cgr(48533);
					}
					
					/// <summary>
					/// In CO, D and H have no initializer and start at 0f.
					/// </summary>
					public static class CO
					{
						public static float A = EW.cgr(48537);
						public static float B = EW.cgr(48541);
						public static float C = EW.cgr(48545);
						public static float D;
						public static float E = EW.cgr(48549);
						public static float F = EW.cgr(48553);
						public static float G = EW.cgr(48557);
						public static float H;
					}
					
					/// <summary>
					/// DO and GO hold seven and eight ints read from EW; PO, QO and RO below hold
					/// ints too.
					/// </summary>
					public static class DO
					{
						public static int A = EW.A(48561);
						public static int B = EW.A(48565);
						public static int C = EW.A(48569);
						public static int D = EW.A(48573);
						public static int E = EW.A(48577);
						public static int F = EW.A(48581);
						public static int G = EW.A(48585);
					}
					
					/// <summary>
					/// EO.D has no initializer and starts at 0f.
					/// </summary>
					public static class EO
					{
						public static float A = EW.cgr(48589);
						public static float B = EW.cgr(48593);
						public static float C = EW.cgr(48597);
						public static float D;
					}
					
					public static class FO
					{
						public static float A = EW.cgr(48601);
						public static float B = EW.cgr(48605);
						public static float C = EW.cgr(48609);
						public static float D = EW.cgr(48613);
						public static float E = EW.cgr(48617);
						public static float F = EW.cgr(48621);
						public static float G = EW.cgr(48625);
						public static float H = EW.cgr(48629);
					}
					
					public static class GO
					{
						public static int A = EW.A(48633);
						public static int B = EW.A(48637);
						public static int C = EW.A(48641);
						public static int D = EW.A(48645);
						public static int E = EW.A(48649);
						public static int F = EW.A(48653);
						public static int G = EW.A(48657);
						public static int H = EW.A(48661);
					}
					
					/// <summary>
					/// OO holds four floats and seven nested tables, HO to NO, all of floats; none
					/// reads another, so their order carries no meaning.
					/// </summary>
					public static class OO
					{
						public static float A = EW.cgr(48665);
						public static float B = EW.cgr(48669);
						public static float C = EW.cgr(48673);
						public static float D = EW.cgr(48677);
						
						public static class HO
						{
							public static float A = EW.cgr(48681);
							public static float B = EW.cgr(48685);
							public static float C = EW.cgr(48689);
							public static float D = EW.cgr(48693);
							public static float E = EW.cgr(48697);
							public static float F = EW.cgr(48701);
							public static float G = EW.cgr(48705);
							public static float H = EW.cgr(48709);
							public static float I = EW.cgr(48713);
							public static float J = EW.cgr(48717);
							public static float K = EW.cgr(48721);
							public static float L = EW.cgr(48725);
							public static float M = EW.cgr(48729);
							public static float N = EW.cgr(48733);
							public static float O = EW.cgr(48737);
							public static float P = EW.cgr(48741);
						}
						
						public static class IO
						{
							public static float A = EW.cgr(48745);
							public static float B = EW.cgr(48749);
							public static float C = EW.cgr(48753);
							public static float D = EW.cgr(48757);
							public static float E = EW.cgr(48761);
							public static float F = EW.cgr(48765);
							public static float G = EW.cgr(48769);
							public static float H = EW.cgr(48773);
						}
						
						public static class JO
						{
							public static float A = EW.cgr(48777);
							public static float B = EW.cgr(48781);
							public static float C = EW.cgr(48785);
							public static float D = EW.cgr(48789);
							public static float E = EW.cgr(48793);
							public static float F = EW.cgr(48797);
							public static float G = EW.cgr(48801);
							public static float H = EW.cgr(48805);
						}
						
						public static class KO
						{
							public static float A = EW.cgr(48809);
							public static float B = EW.cgr(48813);
							public static float C = EW.cgr(48817);
							public static float D = EW.cgr(48821);
							public static float E = EW.cgr(48825);
							public static float F = EW.cgr(48829);
							public static float G = EW.cgr(48833);
							public static float H = EW.cgr(48837);
						}
						
						public static class LO
						{
							public static float A = EW.cgr(48841);
							public static float B = EW.cgr(48845);
							public static float C = EW.cgr(48849);
							public static float D = EW.cgr(48853);
							public static float E = EW.cgr(48857);
							public static float F = EW.cgr(48861);
							public static float G = EW.cgr(48865);
							public static float H = EW.cgr(48869);
							public static float I = EW.cgr(48873);
							public static float J = EW.cgr(48877);
							public static float K = EW.cgr(48881);
						}
						
						public static class MO
						{
							public static float A = EW.cgr(48885);
							public static float B = EW.cgr(48889);
							public static float C = EW.cgr(48893);
							public static float D = EW.cgr(48897);
							public static float E = EW.cgr(48901);
							public static float F = EW.cgr(48905);
							public static float G = EW.cgr(48909);
							public static float H = EW.cgr(48913);
							public static float I = EW.cgr(48917);
						}
						
						public static class NO
						{
							public static float A = EW.cgr(48921);
							public static float B = EW.cgr(48925);
							public static float C = EW.cgr(48929);
							public static float D = EW.cgr(48933);
							public static float E = EW.cgr(48937);
							public static float F = EW.cgr(48941);
							public static float G = EW.cgr(48945);
							public static float H = EW.cgr(48949);
							public static float I = EW.cgr(48953);
						}
					}
					
					/// <summary>
					/// PO.D is declared first but has no initializer, so it starts at 0, while A, B
					/// and C come from EW; QO below has the same layout.
					/// </summary>
					public static class PO
					{
						public static int D;
						public static int A = EW.A(48957);
						public static int B = EW.A(48961);
						public static int C = EW.A(48965);
					}
					
					public static class QO
					{
						public static int D;
						public static int A = EW.A(48969);
						public static int B = EW.A(48973);
						public static int C = EW.A(48977);
					}
					
					/// <summary>
					/// RO's four ints have no initializer and start at 0; nothing in this file
					/// assigns them.
					/// </summary>
					public static class RO
					{
						public static int A;
						public static int B;
						public static int C;
						public static int D;
					}
					
					public static class SO
					{
						public static float A = EW.cgr(48981);
						public static float B = EW.cgr(48985);
						public static float C = EW.cgr(48989);
						public static float D = EW.cgr(48993);
						public static float E = EW.cgr(48997);
						public static float F = EW.cgr(49001);
					}
				}
				
				/// <summary>
				/// VO holds one float and the nested UO; reading UO does not initialize VO, and the
				/// reverse is also true.
				/// </summary>
				public static class VO
				{
					public static float A = EW.cgr(49005);
					
					public static class UO
					{
						public static int A = EW.A(49009);
						public static int B = EW.A(49013);
						public static float bpr = EW.cgr(49017);
						public static float bps = EW.cgr(49021);
						/// <summary>
						/// PurchasePanel's names (as PulseSettings): its timer pulse passes bpr to the
						/// tween and lerps alpha up from bps, as CounterLabel does with these two.
						/// </summary>
						public static float Mode { get { return bpr; } }
						public static float MinAlpha { get { return bps; } }
					}
				}
				
				public static class WO
				{
					/// <summary>
					/// A is an int from EW.A cast to EDayTime; the cast accepts any int, whether or
					/// not it is a defined member.
					/// </summary>
					public static EDayTime A = (EDayTime)EW.A(49025);
					public static float bpt = EW.cgr(49029);
					public static int bpu = EW.A(49033);
					public static float B = EW.cgr(49037);
					public static float C = EW.cgr(49041);
					public static float D = EW.cgr(49045);
					public static float E = EW.cgr(49049);
				}
				
				/// <summary>
				/// XO holds two Rects and twenty-two floats.
				/// </summary>
				public static class XO
				{
					public static float A = EW.cgr(49053);
					public static float B = EW.cgr(49057);
					/// <summary>
					/// Rect.MinMaxRect takes xMin, yMin, xMax and yMax in that order and stores
					/// position and size: MinMaxRect(1, 2, 4, 6) gives x 1, y 2, width 3, height 4.
					/// A max smaller than its min gives a negative width or height instead of a
					/// swap.
					/// </summary>
					public static Rect bpv = Rect.MinMaxRect(EW.cgr(49061), EW.cgr(49065), EW.cgr(49069), EW.cgr(49073));
					public static Rect bpw = Rect.MinMaxRect(EW.cgr(49077), EW.cgr(49081), EW.cgr(49085), EW.cgr(49089));
					public static float C = EW.cgr(49093);
					public static float D = EW.cgr(49097);
					public static float E = EW.cgr(49101);
					public static float F = EW.cgr(49105);
					public static float G = EW.cgr(49109);
					public static float H = EW.cgr(49113);
					public static float I = EW.cgr(49117);
					public static float J = EW.cgr(49121);
					public static float K = EW.cgr(49125);
					public static float L = EW.cgr(49129);
					public static float M = EW.cgr(49133);
					public static float N = EW.cgr(49137);
					public static float O = EW.cgr(49141);
					public static float P = EW.cgr(49145);
					public static float Q = EW.cgr(49149);
					public static float R = EW.cgr(49153);
					public static float S = EW.cgr(49157);
					public static float T = EW.cgr(49161);
					public static float U = EW.cgr(49165);
					public static float V = EW.cgr(49169);
				}
				
				/// <summary>
				/// ZO only wraps YO, whose five colours take all four channels, including alpha,
				/// from EW.
				/// </summary>
				public static class ZO
				{
					public static class YO
					{
						public static Color A = new Color(EW.cgr(49173), EW.cgr(49177), EW.cgr(49181), EW.cgr(49185));
						public static Color B = new Color(EW.cgr(49189), EW.cgr(49193), EW.cgr(49197), EW.cgr(49201));
						public static Color C = new Color(EW.cgr(49205), EW.cgr(49209), EW.cgr(49213), EW.cgr(49217));
						public static Color D = new Color(EW.cgr(49221), EW.cgr(49225), EW.cgr(49229), EW.cgr(49233));
						public static Color E = new Color(EW.cgr(49237), EW.cgr(49241), EW.cgr(49245), EW.cgr(49249));
					}
				}

				/// <summary>
				/// EP groups four tables: CP holds eight ints, and AP, BP and DP hold floats.
				/// </summary>
				public static class EP
				{
					public static class AP
					{
						public static float A = EW.cgr(49253);
						public static float B = EW.cgr(49257);
						public static float C = EW.cgr(49261);
						public static float D = EW.cgr(49265);
						public static float E = EW.cgr(49269);
						public static float F = EW.cgr(49273);
						public static float G = EW.cgr(49277);
						public static float H = EW.cgr(49281);
					}
					
					public static class BP
					{
						public static float A = EW.cgr(49285);
						public static float B = EW.cgr(49289);
						public static float C = EW.cgr(49293);
						public static float D = EW.cgr(49297);
						public static float E = EW.cgr(49301);
						public static float F = EW.cgr(49305);
						public static float G = EW.cgr(49309);
						public static float H = EW.cgr(49313);
					}
					
					public static class CP
					{
						public static int A = EW.A(49317);
						public static int B = EW.A(49321);
						public static int C = EW.A(49325);
						public static int D = EW.A(49329);
						public static int E = EW.A(49333);
						public static int F = EW.A(49337);
						public static int G = EW.A(49341);
						public static int H = EW.A(49345);
					}
					
					public static class DP
					{
						public static float A = EW.cgr(49349);
						public static float B = EW.cgr(49353);
						public static float C = EW.cgr(49357);
						public static float D = EW.cgr(49361);
						public static float E = EW.cgr(49365);
						public static float F = EW.cgr(49369);
						public static float G = EW.cgr(49373);
						public static float H = EW.cgr(49377);
						public static float I = EW.cgr(49381);
						public static float J = EW.cgr(49385);
						public static float K = EW.cgr(49389);
						public static float L = EW.cgr(49393);
						public static float M = EW.cgr(49397);
						public static float N = EW.cgr(49401);
						public static float O = EW.cgr(49405);
						/// <summary>
						/// P is set to O once, when DP initializes, which needs O declared above
						/// it; a later change to O does not reach P.
						/// </summary>
						public static float P = O;
						public static float Q = EW.cgr(49409);
					}
				}
				
				/// <summary>
				/// LP holds one float and five nested tables; FP mixes Color32 values with floats.
				/// </summary>
				public static class LP
				{
					public static float A = EW.cgr(49413);
					
					public static class FP
					{
						public static float A = EW.cgr(49417);
						/// <summary>
						/// Color32 takes bytes, so each EW.A int is cast to byte. In the default
						/// unchecked context the cast keeps only the low eight bits: 255 stays 255,
						/// 256 becomes 0 and 300 becomes 44.
						/// </summary>
						public static Color32 bpx = new Color32((byte)EW.A(49421), (byte)EW.A(49425), (byte)EW.A(49429), (byte)EW.A(49433));
						public static Color32 B = new Color32((byte)EW.A(49437), (byte)EW.A(49441), (byte)EW.A(49445), (byte)EW.A(49449));
						public static float bpy = EW.cgr(49453);
						public static float C = EW.cgr(49457);
						public static float D = EW.cgr(49461);
						public static float E = EW.cgr(49465);
						public static float F = EW.cgr(49469);
						public static float G = EW.cgr(49473);
						public static float H = EW.cgr(49477);
						public static float I = EW.cgr(49481);
						public static float J = EW.cgr(49485);
						public static float K = EW.cgr(49489);
						public static float L = EW.cgr(49493);
					}
					
					public static class GP
					{
						public static float A = EW.cgr(49497);
						public static float B = EW.cgr(49501);
						public static float C = EW.cgr(49505);
						public static float D = EW.cgr(49509);
						public static float E = EW.cgr(49513);
						public static float F = EW.cgr(49517);
						public static float G = EW.cgr(49521);
						public static float H = EW.cgr(49525);
					}
					
					public static class IP
					{
						public static float A = EW.cgr(49529);
						public static float B = EW.cgr(49533);
						public static float C = EW.cgr(49537);
						public static float D = EW.cgr(49541);
						public static float E = EW.cgr(49545);
						public static float F = EW.cgr(49549);
						public static float G = EW.cgr(49553);
						public static float H = EW.cgr(49557);
					}
					
					/// <summary>
					/// JP holds eight ints; KP below holds twenty-three floats, A to W.
					/// </summary>
					public static class JP
					{
						public static int A = EW.A(49561);
						public static int B = EW.A(49565);
						public static int C = EW.A(49569);
						public static int D = EW.A(49573);
						public static int E = EW.A(49577);
						public static int F = EW.A(49581);
						public static int G = EW.A(49585);
						public static int H = EW.A(49589);
					}
					
					public static class KP
					{
						public static float A = EW.cgr(49593);
						public static float B = EW.cgr(49597);
						public static float C = EW.cgr(49601);
						public static float D = EW.cgr(49605);
						public static float E = EW.cgr(49609);
						public static float F = EW.cgr(49613);
						public static float G = EW.cgr(49617);
						public static float H = EW.cgr(49621);
						public static float I = EW.cgr(49625);
						public static float J = EW.cgr(49629);
						public static float K = EW.cgr(49633);
						public static float L = EW.cgr(49637);
						public static float M = EW.cgr(49641);
						public static float N = EW.cgr(49645);
						public static float O = EW.cgr(49649);
						public static float P = EW.cgr(49653);
						public static float Q = EW.cgr(49657);
						public static float R = EW.cgr(49661);
						public static float S = EW.cgr(49665);
						public static float T = EW.cgr(49669);
						public static float U = EW.cgr(49673);
						public static float V = EW.cgr(49677);
						public static float W = EW.cgr(49681);
					}
				}

				/// <summary>
				/// MP and NP each hold two floats.
				/// </summary>
				public static class MP
				{
					public static float A = EW.cgr(49685);
					public static float B = EW.cgr(49689);
				}
				
				public static class NP
				{
					public static float A = EW.cgr(49693);
					public static float B = EW.cgr(49697);
				}
				
				/// <summary>
				/// PP has no fields; its nested OP holds two ints.
				/// </summary>
				public static class PP
				{
					public static class OP
					{
						public static int A = EW.A(49701);
						public static int B = EW.A(49705);
					}
				}
				
				public static class UP
				{
					public static class TP
					{
						/// <summary>
						/// A is the base for the next three ints, so it must stay declared first.
						/// With A = 2 and keys giving 3, 4, 5 and 6: B = 2 + 3 = 5, C = 4 + 2 * 5 =
						/// 14 and D = 2 * 6 = 12. Each is computed once, and later changes to A do
						/// not update them.
						/// </summary>
						public static int A = EW.A(49709);
						public static int B = A + EW.A(49713);
						public static int C = EW.A(49717) + A * EW.A(49721);
						public static int D = A * EW.A(49725);
						public static float bpz = EW.cgr(49729);
						public static float bqa = EW.cgr(49733);
						public static float bqb = EW.cgr(49737);
						public static float bqc = EW.cgr(49741);
						public static float E = EW.cgr(49745);
					}
				}
				
				/// <summary>
				/// SP.A is a uint with no initializer, and QP's eight floats and RP's three have
				/// none either; everything under SP stays zero until something assigns it.
				/// </summary>
				public static class SP
				{
					public static uint A;
					
					public static class QP
					{
						public static float A;
						public static float B;
						public static float C;
						public static float D;
						public static float E;
						public static float F;
						public static float G;
						public static float H;
					}
					
					public static class RP
					{
						public static float A;
						public static float B;
						public static float C;
					}
				}
			}
			
			/// <summary>
			/// CQ groups six small tables of floats and colours; AQ's three colours use the
			/// three-argument constructor and so have alpha 1.
			/// </summary>
			public static class CQ
			{
				public static class WP
				{
					public static float A = EW.cgr(49749);
					public static float B = EW.cgr(49753);
					public static float C = EW.cgr(49757);
					public static float D = EW.cgr(49761);
				}
				
				public static class XP
				{
					public static float A = EW.cgr(49765);
					public static float B = EW.cgr(49769);
					public static float C = EW.cgr(49773);
				}
				
				public static class YP
				{
					public static float A = EW.cgr(49777);
				}
				
				public static class ZP
				{
					public static float A = EW.cgr(49781);
				}
				
				public static class AQ
				{
					public static Color A = new Color(EW.cgr(49785), EW.cgr(49789), EW.cgr(49793));
					public static Color B = new Color(EW.cgr(49797), EW.cgr(49801), EW.cgr(49805));
					public static Color C = new Color(EW.cgr(49809), EW.cgr(49813), EW.cgr(49817));
				}
				
				public static class BQ
				{
					public static float A = EW.cgr(49821);
				}
				
			}
			
			/// <summary>
			/// EQ holds one int and one float, with DQ holding ten floats, A to J.
			/// </summary>
			public static class EQ
			{
				public static int A = EW.A(49825);
				public static float bqd = EW.cgr(49829);
				
				public static class DQ
				{
					public static float A = EW.cgr(49833);
					public static float B = EW.cgr(49837);
					public static float C = EW.cgr(49841);
					public static float D = EW.cgr(49845);
					public static float E = EW.cgr(49849);
					public static float F = EW.cgr(49853);
					public static float G = EW.cgr(49857);
					public static float H = EW.cgr(49861);
					public static float I = EW.cgr(49865);
					public static float J = EW.cgr(49869);
				}
			}
			
			/// <summary>
			/// QS has no fields of its own and is the parent of the remaining groups. These include
			/// the colour table ER and DS, the one class here that reads a field of another class.
			/// </summary>
			public static class QS
			{				
				public static class JQ
				{
					public static float A = EW.cgr(49873);
					public static float B = EW.cgr(49877);
					public static float C = EW.cgr(49881);
					public static float D = EW.cgr(49885);
					/// <summary>
					/// bqe is a Vector2 and bqf an int; JQ's nested HQ and GQ contain many fields
					/// with no initializer.
					/// </summary>
					public static Vector2 bqe = new Vector2(EW.cgr(49889), EW.cgr(49893));
					public static int bqf = EW.A(49897);
					
					public static class FQ
					{
						public static float A = EW.cgr(49901);
						public static float B = EW.cgr(49905);
						public static float C = EW.cgr(49909);
					}
					
					/// <summary>
					/// HQ.A, B and C start at 0f, while D, E and F come from EW.
					/// </summary>
					public static class HQ
					{
						public static float A;
						public static float B;
						public static float C;
						public static float D = EW.cgr(49913);
						public static float E = EW.cgr(49917);
						public static float F = EW.cgr(49921);
					}
					
					public static class IQ
					{
						public static int A = EW.A(49925);
						public static int B = EW.A(49929);
					}
					
					/// <summary>
					/// GQ's thirteen floats have no initializer and all start at 0f.
					/// </summary>
					public static class GQ
					{
						public static float A;
						public static float B;
						public static float C;
						public static float D;
						public static float E;
						public static float F;
						public static float G;
						public static float H;
						public static float I;
						public static float J;
						public static float K;
						public static float L;
						public static float M;
					}
					
				}
				public static class KQ
				{
					public static float A = EW.cgr(49933);
				}
				
				/// <summary>
				/// LQ.A and LQ.E start at 0f; the remaining five floats come from EW.
				/// </summary>
				public static class LQ
				{
					public static float A;
					public static float E;
					public static float B = EW.cgr(49937);
					public static float C = EW.cgr(49941);
					public static float D = EW.cgr(49945);
					public static float F = EW.cgr(49949);
					public static float G = EW.cgr(49953);
				}
				
				public static class MQ
				{
					public static float A = EW.cgr(49957);
					public static float B = EW.cgr(49961);
					public static float C = EW.cgr(49965);
					public static float D = EW.cgr(49969);
					public static float E = EW.cgr(49973);
				}
				
				public static class NQ
				{
					public static float A = EW.cgr(49977);
					public static float B = EW.cgr(49981);
				}
				
				public static class OQ
				{
					public static float A = EW.cgr(49985);
				}
				
				/// <summary>
				/// YQ holds one float and seven nested tables; WQ only wraps UQ and VQ, each of
				/// which holds one float.
				/// </summary>
				public static class YQ
				{
					public static float A = EW.cgr(49989);
					
					public static class PQ
					{
						public static float A = EW.cgr(49993);
						public static float B = EW.cgr(49997);
					}
					
					public static class QQ
					{
						public static float A = EW.cgr(50001);
						public static float B = EW.cgr(50005);
						public static float C = EW.cgr(50009);
					}
					
					public static class RQ
					{
						public static float A = EW.cgr(50013);
						public static float B = EW.cgr(50017);
					}
					
					public static class SQ
					{
						public static float A = EW.cgr(50021);
						public static float B = EW.cgr(50025);
					}
					
					public static class TQ
					{
						public static float A = EW.cgr(50029);
						public static float B = EW.cgr(50033);
					}
					
					public static class WQ
					{
						public static class UQ
						{
							public static float A = EW.cgr(50037);
						}
						
						public static class VQ
						{
							public static float A = EW.cgr(50041);
						}
					}
					
					public static class XQ
					{
						public static float A = EW.cgr(50045);
						public static float B = EW.cgr(50049);
						public static float C = EW.cgr(50053);
						public static float D = EW.cgr(50057);
						public static float E = EW.cgr(50061);
					}
					
				}
				
				public static class AR
				{
					public static class ZQ
					{
						public static float A = EW.cgr(50065);
						public static float B = EW.cgr(50069);
						public static float C = EW.cgr(50073);
					}
				}
				
				public static class DR
				{
					public static class BR
					{
						public static int A = EW.A(50077);
					}
					
					public static class CR
					{
						public static int A = EW.A(50081);
					}
				}
				
				/// <summary>
				/// ER is a colour table. A and U through LB use the three-argument constructor and
				/// have alpha 1, while B through T take their alpha from EW.
				/// </summary>
				public static class ER
				{
					public static Color A = new Color(EW.cgr(50085), EW.cgr(50089), EW.cgr(50093));
					public static Color B = new Color(EW.cgr(50097), EW.cgr(50101), EW.cgr(50105), EW.cgr(50109));
					public static Color C = new Color(EW.cgr(50113), EW.cgr(50117), EW.cgr(50121), EW.cgr(50125));
					public static Color D = new Color(EW.cgr(50129), EW.cgr(50133), EW.cgr(50137), EW.cgr(50141));
					public static Color E = new Color(EW.cgr(50145), EW.cgr(50149), EW.cgr(50153), EW.cgr(50157));
					public static Color F = new Color(EW.cgr(50161), EW.cgr(50165), EW.cgr(50169), EW.cgr(50173));
					public static Color G = new Color(EW.cgr(50177), EW.cgr(50181), EW.cgr(50185), EW.cgr(50189));
					public static Color H = new Color(EW.cgr(50193), EW.cgr(50197), EW.cgr(50201), EW.cgr(50205));
					public static Color I = new Color(EW.cgr(50209), EW.cgr(50213), EW.cgr(50217), EW.cgr(50221));
					public static Color J = new Color(EW.cgr(50225), EW.cgr(50229), EW.cgr(50233), EW.cgr(50237));
					public static Color K = new Color(EW.cgr(50241), EW.cgr(50245), EW.cgr(50249), EW.cgr(50253));
					public static Color L = new Color(EW.cgr(50257), EW.cgr(50261), EW.cgr(50265), EW.cgr(50269));
					public static Color M = new Color(EW.cgr(50273), EW.cgr(50277), EW.cgr(50281), EW.cgr(50285));
					public static Color N = new Color(EW.cgr(50289), EW.cgr(50293), EW.cgr(50297), EW.cgr(50301));
					public static Color O = new Color(EW.cgr(50305), EW.cgr(50309), EW.cgr(50313), EW.cgr(50317));
					public static Color P = new Color(EW.cgr(50321), EW.cgr(50325), EW.cgr(50329), EW.cgr(50333));
					public static Color Q = new Color(EW.cgr(50337), EW.cgr(50341), EW.cgr(50345), EW.cgr(50349));
					public static Color R = new Color(EW.cgr(50353), EW.cgr(50357), EW.cgr(50361), EW.cgr(50365));
					public static Color S = new Color(EW.cgr(50369), EW.cgr(50373), EW.cgr(50377), EW.cgr(50381));
					public static Color T = new Color(EW.cgr(50385), EW.cgr(50389), EW.cgr(50393), EW.cgr(50397));
					public static Color U = new Color(EW.cgr(50401), EW.cgr(50405), EW.cgr(50409));
					public static Color V = new Color(EW.cgr(50413), EW.cgr(50417), EW.cgr(50421));
					public static Color W = new Color(EW.cgr(50425), EW.cgr(50429), EW.cgr(50433));
					public static Color Z = new Color(EW.cgr(50437), EW.cgr(50441), EW.cgr(50445));
					public static Color AB = new Color(EW.cgr(50449), EW.cgr(50453), EW.cgr(50457));
					public static Color BB = new Color(EW.cgr(50461), EW.cgr(50465), EW.cgr(50469));
					public static Color CB = new Color(EW.cgr(50473), EW.cgr(50477), EW.cgr(50481));
					public static Color DB = new Color(EW.cgr(50485), EW.cgr(50489), EW.cgr(50493));
					public static Color EB = new Color(EW.cgr(50497), EW.cgr(50501), EW.cgr(50505));
					public static Color FB = new Color(EW.cgr(50509), EW.cgr(50513), EW.cgr(50517));
					public static Color GB = new Color(EW.cgr(50521), EW.cgr(50525), EW.cgr(50529));
					public static Color HB = new Color(EW.cgr(50533), EW.cgr(50537), EW.cgr(50541));
					public static Color IB = new Color(EW.cgr(50545), EW.cgr(50549), EW.cgr(50553));
					public static Color JB = new Color(EW.cgr(50557), EW.cgr(50561), EW.cgr(50565));
					public static Color KB = new Color(EW.cgr(50569), EW.cgr(50573), EW.cgr(50577));
					public static Color LB = new Color(EW.cgr(50581), EW.cgr(50585), EW.cgr(50589));
				}
				
				/// <summary>
				/// HR holds fourteen floats and one int, bqg, read between D and E, plus GR, which
				/// only wraps FR.
				/// </summary>
				public static class HR
				{
					public static float A = EW.cgr(50593);
					public static float B = EW.cgr(50597);
					public static float C = EW.cgr(50601);
					public static float D = EW.cgr(50605);
					public static int bqg = EW.A(50609);
					public static float E = EW.cgr(50613);
					public static float F = EW.cgr(50617);
					public static float G = EW.cgr(50621);
					public static float H = EW.cgr(50625);
					public static float I = EW.cgr(50629);
					public static float J = EW.cgr(50633);
					public static float K = EW.cgr(50637);
					public static float L = EW.cgr(50641);
					public static float M = EW.cgr(50645);
					public static float N = EW.cgr(50649);
					
					public static class GR
					{
						public static class FR
						{
							public static float A = EW.cgr(50653);
							public static float B = EW.cgr(50657);
						}
					}
				}
				
				public static class IR
				{
					public static float A = EW.cgr(50661);
					public static float B = EW.cgr(50665);
					public static float C = EW.cgr(50669);
					public static float D = EW.cgr(50673);
				}
				
				public static class JR
				{
					public static float A = EW.cgr(50677);
					public static float B = EW.cgr(50681);
					public static float C = EW.cgr(50685);
					public static float D = EW.cgr(50689);
					public static float E = EW.cgr(50693);
					public static float F = EW.cgr(50697);
					public static float G = EW.cgr(50701);
				}
				
				public static class KR
				{
					public static float A = EW.cgr(50705);
					public static float B = EW.cgr(50709);
					public static float C = EW.cgr(50713);
				}
				
				public static class LR
				{
					public static float A = EW.cgr(50717);
				}
				
				public static class MR
				{
					public static float A = EW.cgr(50721);
					public static float B = EW.cgr(50725);
				}
				
				public static class NR
				{
					public static float A = EW.cgr(50729);
					public static float B = EW.cgr(50733);
					/// <summary>
					/// bqh, bqi and C use four arguments, so their alpha comes from EW.
					/// </summary>
					public static Color bqh = new Color(EW.cgr(50737), EW.cgr(50741), EW.cgr(50745), EW.cgr(50749));
					public static Color bqi = new Color(EW.cgr(50753), EW.cgr(50757), EW.cgr(50761), EW.cgr(50765));
					public static Color C = new Color(EW.cgr(50769), EW.cgr(50773), EW.cgr(50777), EW.cgr(50781));
					public static float bqj = EW.cgr(50785);
					public static float D = EW.cgr(50789);
					public static float E = EW.cgr(50793);
				}
				
				public static class OR
				{
					public static float A = EW.cgr(50797);
					public static float B = EW.cgr(50801);
					public static float C = EW.cgr(50805);
					public static Color bqk = new Color(EW.cgr(50809), EW.cgr(50813), EW.cgr(50817));
				}
				
				/// <summary>
				/// PR and QR combine floats with three-argument colours, whose alpha is 1.
				/// </summary>
				public static class PR
				{
					public static float A = EW.cgr(50821);
					public static float B = EW.cgr(50825);
					public static Color bql = new Color(EW.cgr(50829), EW.cgr(50833), EW.cgr(50837));
					public static Color bqm = new Color(EW.cgr(50841), EW.cgr(50845), EW.cgr(50849));
					public static Color C = new Color(EW.cgr(50853), EW.cgr(50857), EW.cgr(50861));
				}
				
				public static class QR
				{
					public static float A = EW.cgr(50865);
					public static float B = EW.cgr(50869);
					public static Color bqn = new Color(EW.cgr(50873), EW.cgr(50877), EW.cgr(50881));
					public static float C = EW.cgr(50885);
					public static float D = EW.cgr(50889);
				}
				
				public static class TR
				{
					public static float A = EW.cgr(50893);
					
					public static class RR
					{
						public static float A = EW.cgr(50897);
						public static float B = EW.cgr(50901);
						public static float C = EW.cgr(50905);
					}
					
					public static class SR
					{
						public static float A = EW.cgr(50909);
						public static float B = EW.cgr(50913);
					}
				}
				
				public static class WR
				{
					public static class UR
					{
						public static float A = EW.cgr(50917);
						public static float B = EW.cgr(50921);
						public static float C = EW.cgr(50925);
					}
					
					public static class VR
					{
						public static float A = EW.cgr(50929);
						public static float B = EW.cgr(50933);
					}
				}
				
				public static class YR
				{
					public static class XR
					{
						public static float A = EW.cgr(50937);
						public static float B = EW.cgr(50941);
					}
				}
				
				public static class ZR
				{
					public static float A = EW.cgr(50945);
					public static float B = EW.cgr(50949);
				}
				
				public static class AS
				{
					public static float A = EW.cgr(50953);
					public static float B = EW.cgr(50957);
				}
				
				/// <summary>
				/// DS holds three floats and three ints, with the nested BS and CS.
				/// </summary>
				public static class DS
				{
					public static float A = EW.cgr(50961);
					public static float B = EW.cgr(50965);
					public static float C = EW.cgr(50969);
					public static int bqo = EW.A(50973);
					public static int bqp = EW.A(50977);
					public static int bqq = EW.A(50981);
					
					public static class BS
					{
						public static float A = EW.cgr(50985);
						/// <summary>
						/// B copies TS.SS.VL.OL.A when BS initializes, and reading it forces OL to
						/// initialize first if needed. The copy is not linked, so a later change to
						/// OL.A leaves BS.B with the old value.
						/// </summary>
						public static float B = TS.SS.VL.OL.A;
						public static float C = EW.cgr(50989);
						public static float D = EW.cgr(50993);
						public static float E = EW.cgr(50997);
						public static float F = EW.cgr(51001);
						public static float G = EW.cgr(51005);
					}
					
					public static class CS
					{
						public static float A = EW.cgr(51009);
						public static float B = EW.cgr(51013);
						public static float C = EW.cgr(51017);
					}
				}
				
				public static class ES
				{
					public static float A = EW.cgr(51021);
					public static float B = EW.cgr(51025);
					public static float C = EW.cgr(51029);
					public static float D = EW.cgr(51033);
					public static float E = EW.cgr(51037);
					public static float F = EW.cgr(51041);
					public static float G = EW.cgr(51045);
					public static float H = EW.cgr(51049);
					public static float I = EW.cgr(51053);
				}
				
				public static class FS
				{
					public static float A = EW.cgr(51057);
					public static float B = EW.cgr(51061);
				}
				
				public static class GS
				{
					public static float A = EW.cgr(51065);
					public static float B = EW.cgr(51069);
					public static float C = EW.cgr(51073);
					public static float D = EW.cgr(51077);
					public static float E = EW.cgr(51081);
					public static float F = EW.cgr(51085);
					public static float G = EW.cgr(51089);
				}
				
				public static class HS
				{
					public static float A = EW.cgr(51093);
					public static float B = EW.cgr(51097);
				}
				
				public static class JS
				{
					public static class IS
					{
						public static float A = EW.cgr(51101);
						public static float B = EW.cgr(51105);
					}
				}
				
				public static class KS
				{
					public static float A = EW.cgr(51109);
					public static float B = EW.cgr(51113);
				}
				
				public static class LS
				{
					public static float A = EW.cgr(51117);
					public static float B = EW.cgr(51121);
					public static float C = EW.cgr(51125);
					public static float D = EW.cgr(51129);
				}
				
				public static class NS
				{
					public static float A = EW.cgr(51133);
					
					public static class MS
					{
						public static float A = EW.cgr(51137);
						public static float B = EW.cgr(51141);
					}
				}
				
				public static class OS
				{
					public static float A = EW.cgr(51145);
					public static float B = EW.cgr(51149);
					public static float C = EW.cgr(51153);
					public static float D = EW.cgr(51157);
					public static float E = EW.cgr(51161);
				}
				
				public static class PS
				{
					public static float A = EW.cgr(51165);
					/// <summary>
					/// B is the first key's value plus A times the second key's value, using A
					/// declared just above. With A = 2, a first value of 1 and a second of 0.5, B
					/// is 2. It is computed once and does not follow later changes to A.
					/// </summary>
					public static float B = EW.cgr(51169) + A * EW.cgr(51173);
					public static float C = EW.cgr(51177);
					public static float D = EW.cgr(51181);
					public static float E = EW.cgr(51185);
				}
				
			}
			
			/// <summary>
			/// RS holds two floats and is the last group under SS.
			/// </summary>
			public static class RS
			{
				public static float A = EW.cgr(51189);
				public static float B = EW.cgr(51193);
			}
		}
	}
}
