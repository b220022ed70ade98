/*
 * Builds, for one marketplace item, a table of display text, unlock and price scalars, and four
 * upgradeable stats that each have per-level costs in three currencies. The constructor creates
 * empty lists and then calls A(EMarketplaceItem). That method's switch sets the scalars and
 * appends one entry per stat to every per-stat list, so position i means the same stat in all of
 * them. The cost lookups A, B and C and the index lookup A(EStatType) scan the stat type list for
 * the first match and read the parallel list at that position. Text comes from passing DW.A keys
 * to the asu object given at construction; numbers come from EW.A, EW.cgr and TS.SS.VP fields.
 */
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Has no logic beyond filling its lists and reading them back. Every list field is public and
	/// writable, so any code holding an instance can replace or change a list and thereby change
	/// what the lookups return.
	/// </summary>
	public sealed class BH
	{
		/// <summary>
		/// Title and description text, set only inside a matched case of A(EMarketplaceItem); for
		/// an item that no case handles they keep the default null.
		/// </summary>
		public string asf;
		public string asg;
	
		/// <summary>
		/// Per-stat name, description and max-level description strings, one entry per stat, kept
		/// in the same order as ask.
		/// </summary>
		public List<string> ash;
		public List<string> asi;
		public List<string> asj;
	
		/// <summary>
		/// Per-stat upgrade title: the stat name fetched with the same key as the matching ash
		/// entry, followed by one suffix that every stat of every item shares.
		/// </summary>
		public List<string> D;
		/// <summary>
		/// Stat types in insertion order. Every lookup scans this list and uses the found position
		/// to index the other per-stat lists, so all eleven lists must be appended together and
		/// never reordered on their own.
		/// </summary>
		public List<EStatType> ask;
		
		/// <summary>
		/// Per-stat cost arrays for stars, gold and diamonds, read by A, B and C respectively; each
		/// array is indexed by the level or rarity value the caller passes.
		/// </summary>
		public List<int[]> asl;
		public List<int[]> asm;
		public List<int[]> asn;
		/// <summary>
		/// Per-stat base, factor and increment values; this class only stores and exposes them and
		/// never combines them.
		/// </summary>
		public List<float> aso;
		public List<float> asp;
		public List<float> asq;
		
		/// <summary>
		/// Stars required, gold price and diamond price for the item itself; they stay at the int
		/// default of 0 when no case matches.
		/// </summary>
		public int asr;
		public int ass;
		public int ast;
		
		/// <summary>
		/// Source of every localized string. It has to be set before A(EMarketplaceItem) runs, and
		/// the constructor assigns it first.
		/// </summary>
		protected XS asu;
		
		/// <summary>
		/// The item this definition was filled for.
		/// </summary>
		public EMarketplaceItem Item;

		// The names the shop reads these by. The three scalars and the three cost lookups are
		// taken in the same order: stars, gold, diamonds.
		public string title { get { return this.asf; } }
		public string description { get { return this.asg; } }
		/// <summary>
		/// These properties return the class's own list objects, not copies, so anything added or
		/// changed through them is seen by the cost and index lookups.
		/// </summary>
		public List<string> statNames { get { return this.ash; } }
		public List<string> statDescriptions { get { return this.asi; } }
		public List<string> statMaxDescriptions { get { return this.asj; } }
		public List<string> upgradeTitles { get { return this.D; } }
		public List<EStatType> statTypes { get { return this.ask; } }
		public List<float> statBase { get { return this.aso; } }
		public List<float> statFactor { get { return this.asp; } }
		public List<float> statIncrement { get { return this.asq; } }
		public int starsRequired { get { return this.asr; } }
		public int goldPrice { get { return this.ass; } }
		public int diamondsPrice { get { return this.ast; } }
		/// <summary>
		/// GetStarsCost, GetGoldCost and GetDiamondsCost pass level straight through as the rarity
		/// argument of A, B and C, with no range check on the way.
		/// </summary>
		public int GetStarsCost(EStatType statType, int level) { return this.A(statType, level); }
		public int GetGoldCost(EStatType statType, int level) { return this.B(statType, level); }
		public int GetDiamondsCost(EStatType statType, int level) { return this.C(statType, level); }
		
		/// <summary>
		/// Allocates every per-stat list before calling A(item), because each case appends to them
		/// and would throw NullReferenceException on a list that was still null.
		/// </summary>
		public BH(XS localization, EMarketplaceItem item)
		{
			// Assigned before anything else because every case in A(item) calls asu.A for its
			// strings.
			this.asu = localization;
			this.Item = item;
			this.ask = new List<EStatType>();
			this.ash = new List<string>();
			this.asi = new List<string>();
			this.asj = new List<string>();
			this.D = new List<string>();
			this.asl = new List<int[]>();
			this.asm = new List<int[]>();
			this.asn = new List<int[]>();
			this.aso = new List<float>();
			this.asp = new List<float>();
			this.asq = new List<float>();
			// Fills the definition at once, so a caller gets either a populated instance or, for
			// an item with no case, one with empty lists, null texts and zero scalars.
			A(item);
		}
		
		/// <summary>
		/// Star cost of one stat at one rarity. Scans ask for the first entry equal to statType and
		/// returns asl at that position and index rarity. Example: if the match is the third stat
		/// added, at list position 2, the result is asl[2][rarity]. A rarity outside that array's
		/// bounds throws IndexOutOfRangeException; a stat type not in the list yields the
		/// EW.A(22793) value.
		/// </summary>
		public int A(EStatType statType, int rarity)
		{
			// Loop start, step and the not-found result all come from EW.A. With duplicate stat
			// types the first match wins and later entries are never reached.
			for(int i = EW.A(22785); i < this.ask.Count; i += EW.A(22789))
			{
				if(this.ask[i] == statType)
				{
					// Reads asl at the same position that matched in ask, which gives the right
					// stat only while both lists were appended together.
					return this.asl[i][rarity];
				}
			}
			return EW.A(22793);
		}
		
		/// <summary>
		/// Gold counterpart of A: the same scan over ask, with the result read from asm and its own
		/// EW.A fallback.
		/// </summary>
		public int B(EStatType statType, int rarity)
		{
			for(int i = EW.A(22797); i < this.ask.Count; i += EW.A(22801))
			{
				if(this.ask[i] == statType)
				{
					// A rarity past the end of this stat's gold array throws here rather than
					// returning the fallback.
					return this.asm[i][rarity];
				}
			}
			return EW.A(22805);
		}
		
		/// <summary>
		/// Diamond counterpart: the same scan over ask, with the result read from asn.
		/// </summary>
		public int C(EStatType statType, int rarity)
		{
			for(int i = EW.A(22809); i < this.ask.Count; i += EW.A(22813))
			{
				if(this.ask[i] == statType)
				{
					// As in A and B, the fallback below applies only to an unknown stat type, not
					// to an out-of-range rarity.
					return this.asn[i][rarity];
				}
			}
			return EW.A(22817);
		}
		
		/// <summary>
		/// Position of a stat type in the per-stat lists, so the same stat's name, descriptions,
		/// base, factor and increment can be read by that position. Returns the first matching
		/// position, or the EW.A(22829) value when the type is absent.
		/// </summary>
		public int A(EStatType statType)
		{
			for(int i = EW.A(22821); i < this.ask.Count; i += EW.A(22825))
			{
				if(this.ask[i] == statType)
				{
					return i;
				}
			}
			return EW.A(22829);
		}
		
		/// <summary>
		/// Creates one per-rarity cost array. Its length comes from EW.A(lengthKey), and it is
		/// passed with dataKey to the EW.A overload that takes an array before it is returned, so
		/// its entries are whatever that call leaves in it. Each call allocates a new array, so no
		/// two stats share cost storage.
		/// </summary>
		private static int[] Values(int lengthKey, int dataKey)
		{
			int[] values = new int[EW.A(lengthKey)];
			EW.A(values, dataKey);
			return values;
		}
		
		/// <summary>
		/// Fills the definition for one item. Each case sets the two texts and three scalars, then
		/// appends four stats, each adding exactly one entry to all eleven per-stat lists. Calling
		/// this again on the same instance overwrites the scalars but appends four more entries per
		/// list, and the lookups still return the first, older matches.
		/// </summary>
		public void A(EMarketplaceItem item)
		{
			switch(item)
			{
			// Castle uses the general building layout, which Cottage, MainCamp and Butchery share:
			// four stats whose name keys appear in the same order. Temple and Trap differ from it
			// only in their second stat's name and description.
			case EMarketplaceItem.Building_Castle:
				
				// Item title and description. The stored strings are whatever asu.A returns for
				// these keys at this moment; later changes inside asu do not update them.
				this.asf = this.asu.A(DW.A(13292));
				this.asg = this.asu.A(DW.A(13305));
				// Unlock and price scalars, read back through starsRequired, goldPrice and
				// diamondsPrice.
				this.asr = EW.A(22833);
				this.ass = EW.A(22837);
				this.ast = EW.A(22841);
				// 1
				this.ask.Add((EStatType)EW.A(22845));
				// Name, description and max description keys for the stat just added to ask; that
				// ask entry fixes which stat type this position answers to.
				this.ash.Add(this.asu.A(DW.A(13340)));
				this.asi.Add(this.asu.A(DW.A(13357)));
				this.asj.Add(this.asu.A(DW.A(13388)));
				// The upgrade title reuses the name key from the ash line and appends the suffix
				// shared by all stats.
				this.D.Add(this.asu.A(DW.A(13340)) + DW.A(13441));
				// Star, gold and diamond cost arrays for this stat, each built separately by
				// Values from its own pair of keys.
				this.asl.Add(Values(22849, 22853));
				this.asm.Add(Values(22874, 22878));
				this.asn.Add(Values(22899, 22903));
				// The base comes from a TS.SS.VP field, and the factor and increment come from
				// EW.cgr; these three are stored without being combined.
				this.aso.Add(TS.SS.VP.RN.CN.A);
				this.asp.Add(EW.cgr(22924));
				this.asq.Add(EW.cgr(22928));
				// 2
				this.ask.Add((EStatType)EW.A(22932));
				this.ash.Add(this.asu.A(DW.A(13452)));
				this.asi.Add(this.asu.A(DW.A(13461)));
				this.asj.Add(this.asu.A(DW.A(13484)));
				this.D.Add(this.asu.A(DW.A(13452)) + DW.A(13441));
				this.asl.Add(Values(22936, 22940));
				this.asm.Add(Values(22961, 22965));
				this.asn.Add(Values(22986, 22990));
				// The explicit cast converts this source to float. Sources added without a cast,
				// like the first stat's, already compile as float arguments.
				this.aso.Add((float)TS.SS.VP.RN.LN.HN.A);
				this.asp.Add(EW.cgr(23011));
				this.asq.Add(EW.cgr(23015));
				// 3
				this.ask.Add((EStatType)EW.A(23019));
				this.ash.Add(this.asu.A(DW.A(13529)));
				this.asi.Add(this.asu.A(DW.A(13550)));
				this.asj.Add(this.asu.A(DW.A(13585)));
				this.D.Add(this.asu.A(DW.A(13529)) + DW.A(13441));
				this.asl.Add(Values(23023, 23027));
				this.asm.Add(Values(23048, 23052));
				this.asn.Add(Values(23073, 23077));
				// The third building stat takes its base from the LN.FN group; each building case
				// uses its own member of that group.
				this.aso.Add(TS.SS.VP.RN.LN.FN.D);
				this.asp.Add(EW.cgr(23098));
				this.asq.Add(EW.cgr(23102));
				// 4
				this.ask.Add((EStatType)EW.A(23106));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(23110, 23114));
				this.asm.Add(Values(23135, 23139));
				this.asn.Add(Values(23160, 23164));
				// The fourth stat uses the same name, description and max description keys in
				// every case of the switch. Buildings, towers included, take its base from the
				// RN.DN group, and warriors take it from TO.GO.
				this.aso.Add((float)TS.SS.VP.RN.DN.A);
				this.asp.Add(EW.cgr(23185));
				this.asq.Add(EW.cgr(23189));
				// Ends the Castle case; control leaves the switch once its four stats are
				// appended.
				break;
				
			// Cottage repeats Castle's keys and stat order; only the title, description, scalars,
			// cost keys, stat type values and TS members differ.
			case EMarketplaceItem.Building_Cottage:
				
				this.asf = this.asu.A(DW.A(13725));
				this.asg = this.asu.A(DW.A(13742));
				this.asr = EW.A(23193);
				this.ass = EW.A(23197);
				this.ast = EW.A(23201);
				// 1
				this.ask.Add((EStatType)EW.A(23205));
				this.ash.Add(this.asu.A(DW.A(13340)));
				this.asi.Add(this.asu.A(DW.A(13357)));
				this.asj.Add(this.asu.A(DW.A(13388)));
				this.D.Add(this.asu.A(DW.A(13340)) + DW.A(13441));
				this.asl.Add(Values(23209, 23213));
				this.asm.Add(Values(23234, 23238));
				this.asn.Add(Values(23259, 23263));
				// The base comes from another member of the same CN group that Castle reads, so
				// the two items can differ in base while sharing the stat text.
				this.aso.Add(TS.SS.VP.RN.CN.B);
				this.asp.Add(EW.cgr(23284));
				this.asq.Add(EW.cgr(23288));
				// 2
				this.ask.Add((EStatType)EW.A(23292));
				this.ash.Add(this.asu.A(DW.A(13452)));
				this.asi.Add(this.asu.A(DW.A(13461)));
				this.asj.Add(this.asu.A(DW.A(13484)));
				this.D.Add(this.asu.A(DW.A(13452)) + DW.A(13441));
				this.asl.Add(Values(23296, 23300));
				this.asm.Add(Values(23321, 23325));
				this.asn.Add(Values(23346, 23350));
				this.aso.Add((float)TS.SS.VP.RN.LN.HN.B);
				this.asp.Add(EW.cgr(23371));
				this.asq.Add(EW.cgr(23375));
				// 3
				this.ask.Add((EStatType)EW.A(23379));
				this.ash.Add(this.asu.A(DW.A(13529)));
				this.asi.Add(this.asu.A(DW.A(13550)));
				this.asj.Add(this.asu.A(DW.A(13585)));
				this.D.Add(this.asu.A(DW.A(13529)) + DW.A(13441));
				this.asl.Add(Values(23383, 23387));
				this.asm.Add(Values(23408, 23412));
				this.asn.Add(Values(23433, 23437));
				this.aso.Add(TS.SS.VP.RN.LN.FN.E);
				this.asp.Add(EW.cgr(23458));
				this.asq.Add(EW.cgr(23462));
				// 4
				this.ask.Add((EStatType)EW.A(23466));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(23470, 23474));
				this.asm.Add(Values(23495, 23499));
				this.asn.Add(Values(23520, 23524));
				this.aso.Add((float)TS.SS.VP.RN.DN.B);
				this.asp.Add(EW.cgr(23545));
				this.asq.Add(EW.cgr(23549));
				break;
		
			// Temple follows the building layout, but its second stat has its own name and
			// description keys and takes its base from the LN.IN group.
			case EMarketplaceItem.Building_Temple:
				
				this.asf = this.asu.A(DW.A(13781));
				this.asg = this.asu.A(DW.A(13796));
				this.asr = EW.A(23553);
				this.ass = EW.A(23557);
				this.ast = EW.A(23561);
				// 1
				this.ask.Add((EStatType)EW.A(23565));
				this.ash.Add(this.asu.A(DW.A(13340)));
				this.asi.Add(this.asu.A(DW.A(13357)));
				this.asj.Add(this.asu.A(DW.A(13388)));
				this.D.Add(this.asu.A(DW.A(13340)) + DW.A(13441));
				this.asl.Add(Values(23569, 23573));
				this.asm.Add(Values(23594, 23598));
				this.asn.Add(Values(23619, 23623));
				this.aso.Add(TS.SS.VP.RN.CN.C);
				this.asp.Add(EW.cgr(23644));
				this.asq.Add(EW.cgr(23648));
				// 2
				this.ask.Add((EStatType)EW.A(23652));
				// The name and description keys here are Temple's own, while the max description
				// line below reuses key 13484, the one the other buildings use for their second
				// stat.
				this.ash.Add(this.asu.A(DW.A(13833)));
				this.asi.Add(this.asu.A(DW.A(13844)));
				this.asj.Add(this.asu.A(DW.A(13484)));
				this.D.Add(this.asu.A(DW.A(13833)) + DW.A(13441));
				this.asl.Add(Values(23656, 23660));
				this.asm.Add(Values(23681, 23685));
				this.asn.Add(Values(23706, 23710));
				// The cast is needed for this LN.IN source, as for the other cast second-stat
				// bases.
				this.aso.Add((float)TS.SS.VP.RN.LN.IN.A);
				this.asp.Add(EW.cgr(23731));
				this.asq.Add(EW.cgr(23735));
				// 3
				this.ask.Add((EStatType)EW.A(23739));
				this.ash.Add(this.asu.A(DW.A(13529)));
				this.asi.Add(this.asu.A(DW.A(13550)));
				this.asj.Add(this.asu.A(DW.A(13585)));
				this.D.Add(this.asu.A(DW.A(13529)) + DW.A(13441));
				this.asl.Add(Values(23743, 23747));
				this.asm.Add(Values(23768, 23772));
				this.asn.Add(Values(23793, 23797));
				this.aso.Add(TS.SS.VP.RN.LN.FN.F);
				this.asp.Add(EW.cgr(23818));
				this.asq.Add(EW.cgr(23822));
				// 4
				this.ask.Add((EStatType)EW.A(23826));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(23830, 23834));
				this.asm.Add(Values(23855, 23859));
				this.asn.Add(Values(23880, 23884));
				this.aso.Add((float)TS.SS.VP.RN.DN.C);
				this.asp.Add(EW.cgr(23905));
				this.asq.Add(EW.cgr(23909));
				break;
			
			// Mercenary opens the warrior layout. Its first three stats use name keys 13937, 14026
			// and 14115, with bases from the TO.FO, TO.OO.HO and TO.YN groups. Knight, Paladin,
			// ChiefPaladin, Goblin, Orc, Mutant and SuperMutant repeat that layout with their own
			// members.
			case EMarketplaceItem.Warrior_Mercenary:
				
				this.asf = this.asu.A(DW.A(13869));
				this.asg = this.asu.A(DW.A(13892));
				this.asr = EW.A(23913);
				this.ass = EW.A(23917);
				this.ast = EW.A(23921);
				// 1
				this.ask.Add((EStatType)EW.A(23925));
				this.ash.Add(this.asu.A(DW.A(13937)));
				this.asi.Add(this.asu.A(DW.A(13950)));
				this.asj.Add(this.asu.A(DW.A(13977)));
				this.D.Add(this.asu.A(DW.A(13937)) + DW.A(13441));
				this.asl.Add(Values(23929, 23933));
				this.asm.Add(Values(23954, 23958));
				this.asn.Add(Values(23979, 23983));
				// Warrior first-stat bases come from TO.FO without a cast.
				this.aso.Add(TS.SS.VP.TO.FO.A);
				this.asp.Add(EW.cgr(24004));
				this.asq.Add(EW.cgr(24008));
				// 2
				this.ask.Add((EStatType)EW.A(24012));
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(24016, 24020));
				this.asm.Add(Values(24041, 24045));
				this.asn.Add(Values(24066, 24070));
				this.aso.Add(TS.SS.VP.TO.OO.HO.B);
				this.asp.Add(EW.cgr(24091));
				this.asq.Add(EW.cgr(24095));
				// 3
				this.ask.Add((EStatType)EW.A(24099));
				// The third warrior stat's text keys are shared by every warrior case, so changing
				// those strings affects all warriors at once.
				this.ash.Add(this.asu.A(DW.A(14115)));
				this.asi.Add(this.asu.A(DW.A(14126)));
				this.asj.Add(this.asu.A(DW.A(14151)));
				this.D.Add(this.asu.A(DW.A(14115)) + DW.A(13441));
				this.asl.Add(Values(24103, 24107));
				this.asm.Add(Values(24128, 24132));
				this.asn.Add(Values(24153, 24157));
				this.aso.Add(TS.SS.VP.TO.YN.A);
				this.asp.Add(EW.cgr(24178));
				this.asq.Add(EW.cgr(24182));
				// 4
				this.ask.Add((EStatType)EW.A(24186));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(24190, 24194));
				this.asm.Add(Values(24215, 24219));
				this.asn.Add(Values(24240, 24244));
				// The fourth stat's text matches the buildings', but its base is cast from the
				// warrior TO.GO group.
				this.aso.Add((float)TS.SS.VP.TO.GO.A);
				this.asp.Add(EW.cgr(24265));
				this.asq.Add(EW.cgr(24269));
				break;
			
			// Knight uses the warrior layout, with its own scalars, cost keys and stat type values
			// and the next members of each TO group.
			case EMarketplaceItem.Warrior_Knight:
				
				this.asf = this.asu.A(DW.A(14198));
				this.asg = this.asu.A(DW.A(14213));
				this.asr = EW.A(24273);
				this.ass = EW.A(24277);
				this.ast = EW.A(24281);
				// 1
				this.ask.Add((EStatType)EW.A(24285));
				this.ash.Add(this.asu.A(DW.A(13937)));
				this.asi.Add(this.asu.A(DW.A(13950)));
				this.asj.Add(this.asu.A(DW.A(13977)));
				this.D.Add(this.asu.A(DW.A(13937)) + DW.A(13441));
				this.asl.Add(Values(24289, 24293));
				this.asm.Add(Values(24314, 24318));
				this.asn.Add(Values(24339, 24343));
				this.aso.Add(TS.SS.VP.TO.FO.B);
				this.asp.Add(EW.cgr(24364));
				this.asq.Add(EW.cgr(24368));
				// 2
				this.ask.Add((EStatType)EW.A(24372));
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(24376, 24380));
				this.asm.Add(Values(24401, 24405));
				this.asn.Add(Values(24426, 24430));
				// Each warrior's second-stat base is a distinct member of TO.OO.HO.
				this.aso.Add(TS.SS.VP.TO.OO.HO.D);
				this.asp.Add(EW.cgr(24451));
				this.asq.Add(EW.cgr(24455));
				// 3
				this.ask.Add((EStatType)EW.A(24459));
				this.ash.Add(this.asu.A(DW.A(14115)));
				this.asi.Add(this.asu.A(DW.A(14126)));
				this.asj.Add(this.asu.A(DW.A(14151)));
				this.D.Add(this.asu.A(DW.A(14115)) + DW.A(13441));
				this.asl.Add(Values(24463, 24467));
				this.asm.Add(Values(24488, 24492));
				this.asn.Add(Values(24513, 24517));
				this.aso.Add(TS.SS.VP.TO.YN.B);
				this.asp.Add(EW.cgr(24538));
				this.asq.Add(EW.cgr(24542));
				// 4
				this.ask.Add((EStatType)EW.A(24546));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(24550, 24554));
				this.asm.Add(Values(24575, 24579));
				this.asn.Add(Values(24600, 24604));
				this.aso.Add((float)TS.SS.VP.TO.GO.B);
				this.asp.Add(EW.cgr(24625));
				this.asq.Add(EW.cgr(24629));
				break;
			
			// Paladin uses the warrior layout, reading its bases from its own TO group members.
			case EMarketplaceItem.Warrior_Paladin:
				
				this.asf = this.asu.A(DW.A(14250));
				this.asg = this.asu.A(DW.A(14267));
				this.asr = EW.A(24633);
				this.ass = EW.A(24637);
				this.ast = EW.A(24641);
				// 1
				this.ask.Add((EStatType)EW.A(24645));
				this.ash.Add(this.asu.A(DW.A(13937)));
				this.asi.Add(this.asu.A(DW.A(13950)));
				this.asj.Add(this.asu.A(DW.A(13977)));
				this.D.Add(this.asu.A(DW.A(13937)) + DW.A(13441));
				this.asl.Add(Values(24649, 24653));
				this.asm.Add(Values(24674, 24678));
				this.asn.Add(Values(24699, 24703));
				this.aso.Add(TS.SS.VP.TO.FO.C);
				this.asp.Add(EW.cgr(24724));
				this.asq.Add(EW.cgr(24728));
				// 2
				this.ask.Add((EStatType)EW.A(24732));
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(24736, 24740));
				this.asm.Add(Values(24761, 24765));
				this.asn.Add(Values(24786, 24790));
				this.aso.Add(TS.SS.VP.TO.OO.HO.F);
				this.asp.Add(EW.cgr(24811));
				this.asq.Add(EW.cgr(24815));
				// 3
				this.ask.Add((EStatType)EW.A(24819));
				this.ash.Add(this.asu.A(DW.A(14115)));
				this.asi.Add(this.asu.A(DW.A(14126)));
				this.asj.Add(this.asu.A(DW.A(14151)));
				this.D.Add(this.asu.A(DW.A(14115)) + DW.A(13441));
				this.asl.Add(Values(24823, 24827));
				this.asm.Add(Values(24848, 24852));
				this.asn.Add(Values(24873, 24877));
				this.aso.Add(TS.SS.VP.TO.YN.C);
				this.asp.Add(EW.cgr(24898));
				this.asq.Add(EW.cgr(24902));
				// 4
				this.ask.Add((EStatType)EW.A(24906));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(24910, 24914));
				this.asm.Add(Values(24935, 24939));
				this.asn.Add(Values(24960, 24964));
				this.aso.Add((float)TS.SS.VP.TO.GO.C);
				this.asp.Add(EW.cgr(24985));
				this.asq.Add(EW.cgr(24989));
				break;
			
			// ChiefPaladin uses the warrior layout with its own keys for title, description,
			// scalars and costs.
			case EMarketplaceItem.Warrior_ChiefPaladin:
				
				this.asf = this.asu.A(DW.A(14306));
				this.asg = this.asu.A(DW.A(14333));
				this.asr = EW.A(24993);
				this.ass = EW.A(24997);
				this.ast = EW.A(25001);
				// 1
				this.ask.Add((EStatType)EW.A(25005));
				this.ash.Add(this.asu.A(DW.A(13937)));
				this.asi.Add(this.asu.A(DW.A(13950)));
				this.asj.Add(this.asu.A(DW.A(13977)));
				this.D.Add(this.asu.A(DW.A(13937)) + DW.A(13441));
				this.asl.Add(Values(25009, 25013));
				this.asm.Add(Values(25034, 25038));
				this.asn.Add(Values(25059, 25063));
				this.aso.Add(TS.SS.VP.TO.FO.D);
				this.asp.Add(EW.cgr(25084));
				this.asq.Add(EW.cgr(25088));
				// 2
				this.ask.Add((EStatType)EW.A(25092));
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(25096, 25100));
				this.asm.Add(Values(25121, 25125));
				this.asn.Add(Values(25146, 25150));
				// Uses the last HO member read by the warriors before Goblin's.
				this.aso.Add(TS.SS.VP.TO.OO.HO.H);
				this.asp.Add(EW.cgr(25171));
				this.asq.Add(EW.cgr(25175));
				// 3
				this.ask.Add((EStatType)EW.A(25179));
				this.ash.Add(this.asu.A(DW.A(14115)));
				this.asi.Add(this.asu.A(DW.A(14126)));
				this.asj.Add(this.asu.A(DW.A(14151)));
				this.D.Add(this.asu.A(DW.A(14115)) + DW.A(13441));
				this.asl.Add(Values(25183, 25187));
				this.asm.Add(Values(25208, 25212));
				this.asn.Add(Values(25233, 25237));
				this.aso.Add(TS.SS.VP.TO.YN.D);
				this.asp.Add(EW.cgr(25258));
				this.asq.Add(EW.cgr(25262));
				// 4
				this.ask.Add((EStatType)EW.A(25266));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(25270, 25274));
				this.asm.Add(Values(25295, 25299));
				this.asn.Add(Values(25320, 25324));
				this.aso.Add((float)TS.SS.VP.TO.GO.D);
				this.asp.Add(EW.cgr(25345));
				this.asq.Add(EW.cgr(25349));
				break;
			
			// GuardTower opens the tower layout. The first and fourth stats match the other
			// buildings, the second uses the warriors' 14026 text keys, and the third uses its own
			// 14450 keys. Bases come from the RN.QN.MN and RN.QN.NN groups; CannonTower,
			// ScoutTower and PoisonTower follow the same layout.
			case EMarketplaceItem.Building_GuardTower:
				
				this.asf = this.asu.A(DW.A(14382));
				this.asg = this.asu.A(DW.A(14405));
				this.asr = EW.A(25353);
				this.ass = EW.A(25357);
				this.ast = EW.A(25361);
				// 1
				this.ask.Add((EStatType)EW.A(25365));
				this.ash.Add(this.asu.A(DW.A(13340)));
				this.asi.Add(this.asu.A(DW.A(13357)));
				this.asj.Add(this.asu.A(DW.A(13388)));
				this.D.Add(this.asu.A(DW.A(13340)) + DW.A(13441));
				this.asl.Add(Values(25369, 25373));
				this.asm.Add(Values(25394, 25398));
				this.asn.Add(Values(25419, 25423));
				this.aso.Add(TS.SS.VP.RN.CN.D);
				this.asp.Add(EW.cgr(25444));
				this.asq.Add(EW.cgr(25448));
				// 2
				this.ask.Add((EStatType)EW.A(25452));
				// The second stat's text is fetched with the same keys as a warrior's second stat,
				// so any change to those strings also shows on towers.
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(25456, 25460));
				this.asm.Add(Values(25481, 25485));
				this.asn.Add(Values(25506, 25510));
				this.aso.Add(TS.SS.VP.RN.QN.MN.D);
				this.asp.Add(EW.cgr(25531));
				this.asq.Add(EW.cgr(25535));
				// 3
				this.ask.Add((EStatType)EW.A(25539));
				// Third-stat text keys that only the tower cases use.
				this.ash.Add(this.asu.A(DW.A(14450)));
				this.asi.Add(this.asu.A(DW.A(14461)));
				this.asj.Add(this.asu.A(DW.A(14486)));
				this.D.Add(this.asu.A(DW.A(14450)) + DW.A(13441));
				this.asl.Add(Values(25543, 25547));
				this.asm.Add(Values(25568, 25572));
				this.asn.Add(Values(25593, 25597));
				this.aso.Add(TS.SS.VP.RN.QN.NN.B);
				this.asp.Add(EW.cgr(25618));
				this.asq.Add(EW.cgr(25622));
				// 4
				this.ask.Add((EStatType)EW.A(25626));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(25630, 25634));
				this.asm.Add(Values(25655, 25659));
				this.asn.Add(Values(25680, 25684));
				this.aso.Add((float)TS.SS.VP.RN.DN.D);
				this.asp.Add(EW.cgr(25705));
				this.asq.Add(EW.cgr(25709));
				break;
			
			// CannonTower uses the tower layout with its own scalars, cost keys and RN.QN members.
			case EMarketplaceItem.Building_CannonTower:
				
				this.asf = this.asu.A(DW.A(14533));
				this.asg = this.asu.A(DW.A(14558));
				this.asr = EW.A(25713);
				this.ass = EW.A(25717);
				this.ast = EW.A(25721);
				// 1
				this.ask.Add((EStatType)EW.A(25725));
				this.ash.Add(this.asu.A(DW.A(13340)));
				this.asi.Add(this.asu.A(DW.A(13357)));
				this.asj.Add(this.asu.A(DW.A(13388)));
				this.D.Add(this.asu.A(DW.A(13340)) + DW.A(13441));
				this.asl.Add(Values(25729, 25733));
				this.asm.Add(Values(25754, 25758));
				this.asn.Add(Values(25779, 25783));
				this.aso.Add(TS.SS.VP.RN.CN.E);
				this.asp.Add(EW.cgr(25804));
				this.asq.Add(EW.cgr(25808));
				// 2
				this.ask.Add((EStatType)EW.A(25812));
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(25816, 25820));
				this.asm.Add(Values(25841, 25845));
				this.asn.Add(Values(25866, 25870));
				this.aso.Add(TS.SS.VP.RN.QN.MN.F);
				this.asp.Add(EW.cgr(25891));
				this.asq.Add(EW.cgr(25895));
				// 3
				this.ask.Add((EStatType)EW.A(25899));
				this.ash.Add(this.asu.A(DW.A(14450)));
				this.asi.Add(this.asu.A(DW.A(14461)));
				this.asj.Add(this.asu.A(DW.A(14486)));
				this.D.Add(this.asu.A(DW.A(14450)) + DW.A(13441));
				this.asl.Add(Values(25903, 25907));
				this.asm.Add(Values(25928, 25932));
				this.asn.Add(Values(25953, 25957));
				this.aso.Add(TS.SS.VP.RN.QN.NN.C);
				this.asp.Add(EW.cgr(25978));
				this.asq.Add(EW.cgr(25982));
				// 4
				this.ask.Add((EStatType)EW.A(25986));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(25990, 25994));
				this.asm.Add(Values(26015, 26019));
				this.asn.Add(Values(26040, 26044));
				this.aso.Add((float)TS.SS.VP.RN.DN.E);
				this.asp.Add(EW.cgr(26065));
				this.asq.Add(EW.cgr(26069));
				break;
			
			// MainCamp uses the general building layout; its second-stat base comes from the LN.JN
			// group, which Butchery also reads.
			case EMarketplaceItem.Building_MainCamp:
				
				this.asf = this.asu.A(DW.A(14605));
				this.asg = this.asu.A(DW.A(14622));
				this.asr = EW.A(26073);
				this.ass = EW.A(26077);
				this.ast = EW.A(26081);
				// 1
				this.ask.Add((EStatType)EW.A(26085));
				this.ash.Add(this.asu.A(DW.A(13340)));
				this.asi.Add(this.asu.A(DW.A(13357)));
				this.asj.Add(this.asu.A(DW.A(13388)));
				this.D.Add(this.asu.A(DW.A(13340)) + DW.A(13441));
				this.asl.Add(Values(26089, 26093));
				this.asm.Add(Values(26114, 26118));
				this.asn.Add(Values(26139, 26143));
				this.aso.Add(TS.SS.VP.RN.CN.F);
				this.asp.Add(EW.cgr(26164));
				this.asq.Add(EW.cgr(26168));
				// 2
				this.ask.Add((EStatType)EW.A(26172));
				this.ash.Add(this.asu.A(DW.A(13452)));
				this.asi.Add(this.asu.A(DW.A(13461)));
				this.asj.Add(this.asu.A(DW.A(13484)));
				this.D.Add(this.asu.A(DW.A(13452)) + DW.A(13441));
				this.asl.Add(Values(26176, 26180));
				this.asm.Add(Values(26201, 26205));
				this.asn.Add(Values(26226, 26230));
				// Cast to float like the other LN-group second-stat bases.
				this.aso.Add((float)TS.SS.VP.RN.LN.JN.A);
				this.asp.Add(EW.cgr(26251));
				this.asq.Add(EW.cgr(26255));
				// 3
				this.ask.Add((EStatType)EW.A(26259));
				this.ash.Add(this.asu.A(DW.A(13529)));
				this.asi.Add(this.asu.A(DW.A(13550)));
				this.asj.Add(this.asu.A(DW.A(13585)));
				this.D.Add(this.asu.A(DW.A(13529)) + DW.A(13441));
				this.asl.Add(Values(26263, 26267));
				this.asm.Add(Values(26288, 26292));
				this.asn.Add(Values(26313, 26317));
				this.aso.Add(TS.SS.VP.RN.LN.FN.A);
				this.asp.Add(EW.cgr(26338));
				this.asq.Add(EW.cgr(26342));
				// 4
				this.ask.Add((EStatType)EW.A(26346));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(26350, 26354));
				this.asm.Add(Values(26375, 26379));
				this.asn.Add(Values(26400, 26404));
				this.aso.Add((float)TS.SS.VP.RN.DN.F);
				this.asp.Add(EW.cgr(26425));
				this.asq.Add(EW.cgr(26429));
				break;
			
			// Butchery mirrors MainCamp's layout, using the next members of the same TS groups.
			case EMarketplaceItem.Building_Butchery:
				
				this.asf = this.asu.A(DW.A(14661));
				this.asg = this.asu.A(DW.A(14682));
				this.asr = EW.A(26433);
				this.ass = EW.A(26437);
				this.ast = EW.A(26441);
				// 1
				this.ask.Add((EStatType)EW.A(26445));
				this.ash.Add(this.asu.A(DW.A(13340)));
				this.asi.Add(this.asu.A(DW.A(13357)));
				this.asj.Add(this.asu.A(DW.A(13388)));
				this.D.Add(this.asu.A(DW.A(13340)) + DW.A(13441));
				this.asl.Add(Values(26449, 26453));
				this.asm.Add(Values(26474, 26478));
				this.asn.Add(Values(26499, 26503));
				this.aso.Add(TS.SS.VP.RN.CN.H);
				this.asp.Add(EW.cgr(26524));
				this.asq.Add(EW.cgr(26528));
				// 2
				this.ask.Add((EStatType)EW.A(26532));
				this.ash.Add(this.asu.A(DW.A(13452)));
				this.asi.Add(this.asu.A(DW.A(13461)));
				this.asj.Add(this.asu.A(DW.A(13484)));
				this.D.Add(this.asu.A(DW.A(13452)) + DW.A(13441));
				this.asl.Add(Values(26536, 26540));
				this.asm.Add(Values(26561, 26565));
				this.asn.Add(Values(26586, 26590));
				this.aso.Add((float)TS.SS.VP.RN.LN.JN.B);
				this.asp.Add(EW.cgr(26611));
				this.asq.Add(EW.cgr(26615));
				// 3
				this.ask.Add((EStatType)EW.A(26619));
				this.ash.Add(this.asu.A(DW.A(13529)));
				this.asi.Add(this.asu.A(DW.A(13550)));
				this.asj.Add(this.asu.A(DW.A(13585)));
				this.D.Add(this.asu.A(DW.A(13529)) + DW.A(13441));
				this.asl.Add(Values(26623, 26627));
				this.asm.Add(Values(26648, 26652));
				this.asn.Add(Values(26673, 26677));
				this.aso.Add(TS.SS.VP.RN.LN.FN.B);
				this.asp.Add(EW.cgr(26698));
				this.asq.Add(EW.cgr(26702));
				// 4
				this.ask.Add((EStatType)EW.A(26706));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(26710, 26714));
				this.asm.Add(Values(26735, 26739));
				this.asn.Add(Values(26760, 26764));
				this.aso.Add((float)TS.SS.VP.RN.DN.H);
				this.asp.Add(EW.cgr(26785));
				this.asq.Add(EW.cgr(26789));
				break;
			
			// Trap follows the building layout, but its second stat has its own name and
			// description keys and takes its base from the LN.KN group.
			case EMarketplaceItem.Building_Trap:
				
				this.asf = this.asu.A(DW.A(14725));
				this.asg = this.asu.A(DW.A(14736));
				this.asr = EW.A(26793);
				this.ass = EW.A(26797);
				this.ast = EW.A(26801);
				// 1
				this.ask.Add((EStatType)EW.A(26805));
				this.ash.Add(this.asu.A(DW.A(13340)));
				this.asi.Add(this.asu.A(DW.A(13357)));
				this.asj.Add(this.asu.A(DW.A(13388)));
				this.D.Add(this.asu.A(DW.A(13340)) + DW.A(13441));
				this.asl.Add(Values(26809, 26813));
				this.asm.Add(Values(26834, 26838));
				this.asn.Add(Values(26859, 26863));
				this.aso.Add(TS.SS.VP.RN.CN.G);
				this.asp.Add(EW.cgr(26884));
				this.asq.Add(EW.cgr(26888));
				// 2
				this.ask.Add((EStatType)EW.A(26892));
				// As with Temple, only the name and description keys are specific here; the max
				// description key is the one shared with the other buildings' second stat.
				this.ash.Add(this.asu.A(DW.A(14769)));
				this.asi.Add(this.asu.A(DW.A(14778)));
				this.asj.Add(this.asu.A(DW.A(13484)));
				this.D.Add(this.asu.A(DW.A(14769)) + DW.A(13441));
				this.asl.Add(Values(26896, 26900));
				this.asm.Add(Values(26921, 26925));
				this.asn.Add(Values(26946, 26950));
				this.aso.Add((float)TS.SS.VP.RN.LN.KN.A);
				this.asp.Add(EW.cgr(26971));
				this.asq.Add(EW.cgr(26975));
				// 3
				this.ask.Add((EStatType)EW.A(26979));
				this.ash.Add(this.asu.A(DW.A(13529)));
				this.asi.Add(this.asu.A(DW.A(13550)));
				this.asj.Add(this.asu.A(DW.A(13585)));
				this.D.Add(this.asu.A(DW.A(13529)) + DW.A(13441));
				this.asl.Add(Values(26983, 26987));
				this.asm.Add(Values(27008, 27012));
				this.asn.Add(Values(27033, 27037));
				this.aso.Add(TS.SS.VP.RN.LN.FN.C);
				this.asp.Add(EW.cgr(27058));
				this.asq.Add(EW.cgr(27062));
				// 4
				this.ask.Add((EStatType)EW.A(27066));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(27070, 27074));
				this.asm.Add(Values(27095, 27099));
				this.asn.Add(Values(27120, 27124));
				this.aso.Add((float)TS.SS.VP.RN.DN.G);
				this.asp.Add(EW.cgr(27145));
				this.asq.Add(EW.cgr(27149));
				break;
			
			// Goblin uses the warrior layout with its own keys and TO group members.
			case EMarketplaceItem.Warrior_Goblin:
				
				this.asf = this.asu.A(DW.A(14801));
				this.asg = this.asu.A(DW.A(14816));
				this.asr = EW.A(27153);
				this.ass = EW.A(27157);
				this.ast = EW.A(27161);
				// 1
				this.ask.Add((EStatType)EW.A(27165));
				this.ash.Add(this.asu.A(DW.A(13937)));
				this.asi.Add(this.asu.A(DW.A(13950)));
				this.asj.Add(this.asu.A(DW.A(13977)));
				this.D.Add(this.asu.A(DW.A(13937)) + DW.A(13441));
				this.asl.Add(Values(27169, 27173));
				this.asm.Add(Values(27194, 27198));
				this.asn.Add(Values(27219, 27223));
				this.aso.Add(TS.SS.VP.TO.FO.E);
				this.asp.Add(EW.cgr(27244));
				this.asq.Add(EW.cgr(27248));
				// 2
				this.ask.Add((EStatType)EW.A(27252));
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(27256, 27260));
				this.asm.Add(Values(27281, 27285));
				this.asn.Add(Values(27306, 27310));
				this.aso.Add(TS.SS.VP.TO.OO.HO.J);
				this.asp.Add(EW.cgr(27331));
				this.asq.Add(EW.cgr(27335));
				// 3
				this.ask.Add((EStatType)EW.A(27339));
				this.ash.Add(this.asu.A(DW.A(14115)));
				this.asi.Add(this.asu.A(DW.A(14126)));
				this.asj.Add(this.asu.A(DW.A(14151)));
				this.D.Add(this.asu.A(DW.A(14115)) + DW.A(13441));
				this.asl.Add(Values(27343, 27347));
				this.asm.Add(Values(27368, 27372));
				this.asn.Add(Values(27393, 27397));
				this.aso.Add(TS.SS.VP.TO.YN.E);
				this.asp.Add(EW.cgr(27418));
				this.asq.Add(EW.cgr(27422));
				// 4
				this.ask.Add((EStatType)EW.A(27426));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(27430, 27434));
				this.asm.Add(Values(27455, 27459));
				this.asn.Add(Values(27480, 27484));
				this.aso.Add((float)TS.SS.VP.TO.GO.E);
				this.asp.Add(EW.cgr(27505));
				this.asq.Add(EW.cgr(27509));
				break;
			
			// Orc uses the warrior layout with its own keys and TO group members.
			case EMarketplaceItem.Warrior_Orc:
				
				this.asf = this.asu.A(DW.A(14853));
				this.asg = this.asu.A(DW.A(14862));
				this.asr = EW.A(27513);
				this.ass = EW.A(27517);
				this.ast = EW.A(27521);
				// 1
				this.ask.Add((EStatType)EW.A(27525));
				this.ash.Add(this.asu.A(DW.A(13937)));
				this.asi.Add(this.asu.A(DW.A(13950)));
				this.asj.Add(this.asu.A(DW.A(13977)));
				this.D.Add(this.asu.A(DW.A(13937)) + DW.A(13441));
				this.asl.Add(Values(27529, 27533));
				this.asm.Add(Values(27554, 27558));
				this.asn.Add(Values(27579, 27583));
				this.aso.Add(TS.SS.VP.TO.FO.F);
				this.asp.Add(EW.cgr(27604));
				this.asq.Add(EW.cgr(27608));
				// 2
				this.ask.Add((EStatType)EW.A(27612));
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(27616, 27620));
				this.asm.Add(Values(27641, 27645));
				this.asn.Add(Values(27666, 27670));
				this.aso.Add(TS.SS.VP.TO.OO.HO.L);
				this.asp.Add(EW.cgr(27691));
				this.asq.Add(EW.cgr(27695));
				// 3
				this.ask.Add((EStatType)EW.A(27699));
				this.ash.Add(this.asu.A(DW.A(14115)));
				this.asi.Add(this.asu.A(DW.A(14126)));
				this.asj.Add(this.asu.A(DW.A(14151)));
				this.D.Add(this.asu.A(DW.A(14115)) + DW.A(13441));
				this.asl.Add(Values(27703, 27707));
				this.asm.Add(Values(27728, 27732));
				this.asn.Add(Values(27753, 27757));
				this.aso.Add(TS.SS.VP.TO.YN.F);
				this.asp.Add(EW.cgr(27778));
				this.asq.Add(EW.cgr(27782));
				// 4
				this.ask.Add((EStatType)EW.A(27786));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(27790, 27794));
				this.asm.Add(Values(27815, 27819));
				this.asn.Add(Values(27840, 27844));
				this.aso.Add((float)TS.SS.VP.TO.GO.F);
				this.asp.Add(EW.cgr(27865));
				this.asq.Add(EW.cgr(27869));
				break;
			
			// Mutant uses the warrior layout with its own keys and TO group members.
			case EMarketplaceItem.Warrior_Mutant:
				
				this.asf = this.asu.A(DW.A(14893));
				this.asg = this.asu.A(DW.A(14908));
				this.asr = EW.A(27873);
				this.ass = EW.A(27877);
				this.ast = EW.A(27881);
				// 1
				this.ask.Add((EStatType)EW.A(27885));
				this.ash.Add(this.asu.A(DW.A(13937)));
				this.asi.Add(this.asu.A(DW.A(13950)));
				this.asj.Add(this.asu.A(DW.A(13977)));
				this.D.Add(this.asu.A(DW.A(13937)) + DW.A(13441));
				this.asl.Add(Values(27889, 27893));
				this.asm.Add(Values(27914, 27918));
				this.asn.Add(Values(27939, 27943));
				this.aso.Add(TS.SS.VP.TO.FO.G);
				this.asp.Add(EW.cgr(27964));
				this.asq.Add(EW.cgr(27968));
				// 2
				this.ask.Add((EStatType)EW.A(27972));
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(27976, 27980));
				this.asm.Add(Values(28001, 28005));
				this.asn.Add(Values(28026, 28030));
				this.aso.Add(TS.SS.VP.TO.OO.HO.N);
				this.asp.Add(EW.cgr(28051));
				this.asq.Add(EW.cgr(28055));
				// 3
				this.ask.Add((EStatType)EW.A(28059));
				this.ash.Add(this.asu.A(DW.A(14115)));
				this.asi.Add(this.asu.A(DW.A(14126)));
				this.asj.Add(this.asu.A(DW.A(14151)));
				this.D.Add(this.asu.A(DW.A(14115)) + DW.A(13441));
				this.asl.Add(Values(28063, 28067));
				this.asm.Add(Values(28088, 28092));
				this.asn.Add(Values(28113, 28117));
				this.aso.Add(TS.SS.VP.TO.YN.G);
				this.asp.Add(EW.cgr(28138));
				this.asq.Add(EW.cgr(28142));
				// 4
				this.ask.Add((EStatType)EW.A(28146));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(28150, 28154));
				this.asm.Add(Values(28175, 28179));
				this.asn.Add(Values(28200, 28204));
				this.aso.Add((float)TS.SS.VP.TO.GO.G);
				this.asp.Add(EW.cgr(28225));
				this.asq.Add(EW.cgr(28229));
				break;
			
			// SuperMutant uses the warrior layout and reads the last warrior members of each TO
			// group used in the switch.
			case EMarketplaceItem.Warrior_SuperMutant:
				
				this.asf = this.asu.A(DW.A(14945));
				this.asg = this.asu.A(DW.A(14970));
				this.asr = EW.A(28233);
				this.ass = EW.A(28237);
				this.ast = EW.A(28241);
				// 1
				this.ask.Add((EStatType)EW.A(28245));
				this.ash.Add(this.asu.A(DW.A(13937)));
				this.asi.Add(this.asu.A(DW.A(13950)));
				this.asj.Add(this.asu.A(DW.A(13977)));
				this.D.Add(this.asu.A(DW.A(13937)) + DW.A(13441));
				this.asl.Add(Values(28249, 28253));
				this.asm.Add(Values(28274, 28278));
				this.asn.Add(Values(28299, 28303));
				this.aso.Add(TS.SS.VP.TO.FO.H);
				this.asp.Add(EW.cgr(28324));
				this.asq.Add(EW.cgr(28328));
				// 2
				this.ask.Add((EStatType)EW.A(28332));
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(28336, 28340));
				this.asm.Add(Values(28361, 28365));
				this.asn.Add(Values(28386, 28390));
				this.aso.Add(TS.SS.VP.TO.OO.HO.P);
				this.asp.Add(EW.cgr(28411));
				this.asq.Add(EW.cgr(28415));
				// 3
				this.ask.Add((EStatType)EW.A(28419));
				this.ash.Add(this.asu.A(DW.A(14115)));
				this.asi.Add(this.asu.A(DW.A(14126)));
				this.asj.Add(this.asu.A(DW.A(14151)));
				this.D.Add(this.asu.A(DW.A(14115)) + DW.A(13441));
				this.asl.Add(Values(28423, 28427));
				this.asm.Add(Values(28448, 28452));
				this.asn.Add(Values(28473, 28477));
				this.aso.Add(TS.SS.VP.TO.YN.H);
				this.asp.Add(EW.cgr(28498));
				this.asq.Add(EW.cgr(28502));
				// 4
				this.ask.Add((EStatType)EW.A(28506));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(28510, 28514));
				this.asm.Add(Values(28535, 28539));
				this.asn.Add(Values(28560, 28564));
				this.aso.Add((float)TS.SS.VP.TO.GO.H);
				this.asp.Add(EW.cgr(28585));
				this.asq.Add(EW.cgr(28589));
				break;
			
			// ScoutTower uses the tower layout with its own scalars, cost keys and RN.QN members.
			case EMarketplaceItem.Building_ScoutTower:
				
				this.asf = this.asu.A(DW.A(15017));
				this.asg = this.asu.A(DW.A(15040));
				this.asr = EW.A(28593);
				this.ass = EW.A(28597);
				this.ast = EW.A(28601);
				// 1
				this.ask.Add((EStatType)EW.A(28605));
				this.ash.Add(this.asu.A(DW.A(13340)));
				this.asi.Add(this.asu.A(DW.A(13357)));
				this.asj.Add(this.asu.A(DW.A(13388)));
				this.D.Add(this.asu.A(DW.A(13340)) + DW.A(13441));
				this.asl.Add(Values(28609, 28613));
				this.asm.Add(Values(28634, 28638));
				this.asn.Add(Values(28659, 28663));
				this.aso.Add(TS.SS.VP.RN.CN.I);
				this.asp.Add(EW.cgr(28684));
				this.asq.Add(EW.cgr(28688));
				// 2
				this.ask.Add((EStatType)EW.A(28692));
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(28696, 28700));
				this.asm.Add(Values(28721, 28725));
				this.asn.Add(Values(28746, 28750));
				this.aso.Add(TS.SS.VP.RN.QN.MN.J);
				this.asp.Add(EW.cgr(28771));
				this.asq.Add(EW.cgr(28775));
				// 3
				this.ask.Add((EStatType)EW.A(28779));
				this.ash.Add(this.asu.A(DW.A(14450)));
				this.asi.Add(this.asu.A(DW.A(14461)));
				this.asj.Add(this.asu.A(DW.A(14486)));
				this.D.Add(this.asu.A(DW.A(14450)) + DW.A(13441));
				this.asl.Add(Values(28783, 28787));
				this.asm.Add(Values(28808, 28812));
				this.asn.Add(Values(28833, 28837));
				this.aso.Add(TS.SS.VP.RN.QN.NN.E);
				this.asp.Add(EW.cgr(28858));
				this.asq.Add(EW.cgr(28862));
				// 4
				this.ask.Add((EStatType)EW.A(28866));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(28870, 28874));
				this.asm.Add(Values(28895, 28899));
				this.asn.Add(Values(28920, 28924));
				this.aso.Add((float)TS.SS.VP.RN.DN.I);
				this.asp.Add(EW.cgr(28945));
				this.asq.Add(EW.cgr(28949));
				break;
			
			// PoisonTower is the last tower and the last case of the switch.
			case EMarketplaceItem.Building_PoisonTower:
				
				this.asf = this.asu.A(DW.A(15085));
				this.asg = this.asu.A(DW.A(15110));
				this.asr = EW.A(28953);
				this.ass = EW.A(28957);
				this.ast = EW.A(28961);
				// 1
				this.ask.Add((EStatType)EW.A(28965));
				this.ash.Add(this.asu.A(DW.A(13340)));
				this.asi.Add(this.asu.A(DW.A(13357)));
				this.asj.Add(this.asu.A(DW.A(13388)));
				this.D.Add(this.asu.A(DW.A(13340)) + DW.A(13441));
				this.asl.Add(Values(28969, 28973));
				this.asm.Add(Values(28994, 28998));
				this.asn.Add(Values(29019, 29023));
				this.aso.Add(TS.SS.VP.RN.CN.J);
				this.asp.Add(EW.cgr(29044));
				this.asq.Add(EW.cgr(29048));
				// 2
				this.ask.Add((EStatType)EW.A(29052));
				this.ash.Add(this.asu.A(DW.A(14026)));
				this.asi.Add(this.asu.A(DW.A(14039)));
				this.asj.Add(this.asu.A(DW.A(14066)));
				this.D.Add(this.asu.A(DW.A(14026)) + DW.A(13441));
				this.asl.Add(Values(29056, 29060));
				this.asm.Add(Values(29081, 29085));
				this.asn.Add(Values(29106, 29110));
				this.aso.Add(TS.SS.VP.RN.QN.MN.L);
				this.asp.Add(EW.cgr(29131));
				this.asq.Add(EW.cgr(29135));
				// 3
				this.ask.Add((EStatType)EW.A(29139));
				this.ash.Add(this.asu.A(DW.A(14450)));
				this.asi.Add(this.asu.A(DW.A(14461)));
				this.asj.Add(this.asu.A(DW.A(14486)));
				this.D.Add(this.asu.A(DW.A(14450)) + DW.A(13441));
				this.asl.Add(Values(29143, 29147));
				this.asm.Add(Values(29168, 29172));
				this.asn.Add(Values(29193, 29197));
				this.aso.Add(TS.SS.VP.RN.QN.NN.F);
				this.asp.Add(EW.cgr(29218));
				this.asq.Add(EW.cgr(29222));
				// 4
				this.ask.Add((EStatType)EW.A(29226));
				this.ash.Add(this.asu.A(DW.A(13642)));
				this.asi.Add(this.asu.A(DW.A(13653)));
				this.asj.Add(this.asu.A(DW.A(13678)));
				this.D.Add(this.asu.A(DW.A(13642)) + DW.A(13441));
				this.asl.Add(Values(29230, 29234));
				this.asm.Add(Values(29255, 29259));
				this.asn.Add(Values(29280, 29284));
				this.aso.Add((float)TS.SS.VP.RN.DN.J);
				this.asp.Add(EW.cgr(29305));
				this.asq.Add(EW.cgr(29309));
				// No default case follows, so an item value not listed above skips every
				// assignment, leaving the lists empty, the texts null and the scalars at 0.
				break;
			}
		}
	}
}
