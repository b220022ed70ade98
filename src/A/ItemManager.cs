/*
 * Holds this manager's marketplace entries and turns values read through TS.SS.VP into the numbers
 * the rest of the game asks for. The XS constructor builds entries for three fixed item ids and
 * sets the C flag on those named in TS.SS.VP.LM.bpa and bpb. cjx writes every entry out as text,
 * and A(string) reads such text back into entries already in the list, matching them by item name.
 * A long run of lookups picks a base value through a switch on a level object, warrior,
 * enchantment, spell or item, and many of them then pass it through A(float, item, stat), which
 * applies the upgrade bought on the matching ShopItem entry. The side and tag helpers and several
 * lookups are static and touch no entry state.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using UnityEngine;

namespace A
{
    public sealed class ItemManager
    {
        /// <summary>
        /// Side whose items use the stat entry's own exponent in A(float, item, stat); items of any
        /// other side use asc instead. Being static, it is shared by every ItemManager instance.
        /// </summary>
        public static ESide asb;

        /// <summary>
        /// Exponent that A(float, item, stat) uses for items whose side is not asb and that are not
        /// asd. A value of 0 gives a multiplier of 1 and an addend of 0, which leaves the value
        /// unchanged; it is static and shared by all instances.
        /// </summary>
        public static int asc;

        /// <summary>
        /// Entries are searched in list order by A(EMarketplaceItem), so the first entry holding an
        /// item wins and a later duplicate is never returned. The order here also fixes the order
        /// in which cjx writes records and the range of pieces A(string) reads.
        /// </summary>
        protected List<SerialItemManagerEntry> items = new List<SerialItemManagerEntry>();

        /// <summary>
        /// The getter returns the list itself, not a copy, so changes made through it act on this
        /// manager's entries. The setter swaps the list that every later lookup, cjx and A(string)
        /// works on.
        /// </summary>
        public List<SerialItemManagerEntry> Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// Item that A(float, item, stat) always raises to exponent 1, whatever asb and asc hold.
        /// </summary>
        public static EMarketplaceItem asd = (EMarketplaceItem)55;

        /// <summary>
        /// No upgrades listed: the balance lookups alone (LevelObjData keeps one).
        /// </summary>
        public ItemManager()
        {
        }

        /// <summary>
        /// Only the entries this constructor adds exist afterwards. Lookups for any other item
        /// return null, and the upgrade math then leaves values unchanged for that item.
        /// </summary>
        public ItemManager(XS xs)
        {
            // Visits i = 10151, 10155 and 10159, so at most three items are built. Kinds A and C
            // get an upgradable ShopItem bound to xs, kinds B and D get an SI, and any other kind
            // adds nothing.
            for(int i = 10151; i < 10163; i += 4)
            {
                EMarketplaceItem type = (EMarketplaceItem)i;
                EMarketplaceItemType kind = Marketplace.ckq(type);
                switch (kind)
                {
                    case EMarketplaceItemType.A:
                    case EMarketplaceItemType.C:
                        items.Add(new ShopItem(xs, type));
                        break;
                    case EMarketplaceItemType.B:
                    case EMarketplaceItemType.D:
                        items.Add(new SI(type));
                        break;
                }
            }
            // Sets the C flag on the entry of each item listed in bpa, then on each item in bpb.
            // Every listed item must be one the loop above built, because A returns null for
            // anything else and the flag is set on the result without a check. An item named in
            // both lists is set twice, with the same result.
            foreach (EMarketplaceItem type in TS.SS.VP.LM.bpa)
            {
                SerialItemManagerEntry obj = A(type);
                obj.C = true;
            }
            foreach (EMarketplaceItem type in TS.SS.VP.LM.bpb)
            {
                SerialItemManagerEntry obj = A(type);
                obj.C = true;
            }
        }

        /// <summary>
        /// Linear search in list order, returning the first entry whose item equals the argument,
        /// or null when none does.
        /// </summary>
        public SerialItemManagerEntry A(EMarketplaceItem item)
        {
            foreach (SerialItemManagerEntry i in items)
            {
                if (i.C == item) return i;
            }
            return null;
        }

        /// <summary>
        /// The entry of the level object's marketplace item, which holds its purchased upgrades;
        /// null when the object maps to no listed item.
        /// </summary>
        public SerialItemManagerEntry GetStats(ELevelObj levelObj)
        {
            return A(Marketplace.A(levelObj));
        }

        /// <summary>
        /// A(item) under the name the shop calls it by.
        /// </summary>
        public SerialItemManagerEntry GetItem(EMarketplaceItem item)
        {
            return A(item);
        }

        /// <summary>
        /// Applies the purchased upgrade for item to one stat of a base value. Items that are not
        /// ShopItem, are missing from the list, or have no entry for stat return value unchanged.
        /// </summary>
        public float A(float value, EMarketplaceItem item, EStatType stat)
        {
            // With no ShopItem entry, or no entry for this stat, these stay at 1 and 0. The return
            // line then gives value * 1 + 0, so the input comes back unchanged.
            float multiplier = 1f;
            float addend = 0f;
            ESide side = Marketplace.A(item);
            ShopItem upgradable = A(item) as ShopItem;
            if(upgradable != null)
            {
                ShopItem.CJ statInfo = upgradable.C(stat);
                // The purchased level for this stat indexes the per-level arrays asp and asq
                // below. It is read before statInfo is checked, but it is used only when statInfo
                // exists.
                int level = upgradable.C.A(stat);
                if(statInfo != null)
                {
                    // Exponent choice: the item asd gives 1; otherwise an item on side asb uses
                    // statInfo.A, and an item on any other side uses the shared asc. For example,
                    // with asp[level] = 1.1, asq[level] = 5 and an exponent of 2, the multiplier
                    // is 1.1^2 = 1.21 and the addend is 5 * 2 = 10.
                    int levelDiff = item == asd ? 1 : side == asb ? statInfo.A : asc;
                    multiplier = Mathf.Pow(upgradable.C.asp[level], levelDiff);
                    addend = upgradable.C.asq[level] * levelDiff;
                }
            }
            // The multiply comes first, then the add. Continuing the example, a base of 100
            // becomes 100 * 1.21 + 10 = 131. A base of 0 returns the addend alone, which several
            // callers below depend on when their switch leaves the base at 0.
            return value * multiplier + addend;
        }

        /// <summary>
        /// Returns the items of entries whose C flag is set and that Marketplace.A puts on the
        /// Order side, in list order. The array is empty when nothing matches.
        /// </summary>
        public EMarketplaceItem[] A()
        {
            List<EMarketplaceItem> result = new List<EMarketplaceItem>();
            foreach (SerialItemManagerEntry i in items)
            {
                if (i.C && Marketplace.A(i.C) == ESide.Order)
                    result.Add(i.C);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Same as A() for the Chaos side. An entry whose item is on neither side appears in
        /// neither array.
        /// </summary>
        public EMarketplaceItem[] B()
        {
            List<EMarketplaceItem> result = new List<EMarketplaceItem>();
            foreach (SerialItemManagerEntry i in items)
            {
                if (i.C && Marketplace.A(i.C) == ESide.Chaos)
                    result.Add(i.C);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Builds one record per entry, in list order: kArmorBegin, the item's enum name,
        /// kArmorSplit, 1 or 0 from the C flag, the entry's own A() text, then kArmorEnd. For item
        /// Sword with the flag set and A() returning "x", the record is
        /// "&lt;Armor&gt;Sword,1x&lt;/Armor&gt;".
        /// </summary>
        public string cjx()
        {
            string full = string.Empty;
            foreach(SerialItemManagerEntry i in items)
            {
                full += kArmorBegin;
                full += i.C;
                full += kArmorSplit;
                // Adding an int to a string appends its digits, so the flag becomes the single
                // character '1' or '0'. A(string) compares exactly that character with
                // kEnabledFlag.
                full += i.C ? 1 : 0;
                full += i.A();
                full += kArmorEnd;
            }
            // Appends the string DW.A returns for 13289, then the value TS.XJ.cmy computes from
            // the whole record text built so far. Any change to the record layout therefore
            // changes this trailer too.
            full = full + DW.A(13289) + TS.XJ.cmy(full);
            return full;
        }

        /// <summary>
        /// Restores the C flag and the stats of entries already in the list from text. It never
        /// adds or removes entries, so the list must be built, as the XS constructor does, before
        /// this is called.
        /// </summary>
        public void A(string data)
        {
            string res;
            // When TS.XJ.A returns true, the method returns and no entry changes. Otherwise res
            // holds the text that is split below.
            if (TS.XJ.A(data, out res)) return;
            // Piece 0 is skipped: records are read from pieces 1 through items.Count. res must
            // therefore split into at least items.Count + 1 pieces, or the indexing below runs
            // past the end of the array.
            string[] ars = res.Split(kRecordSplit);
            for(int i = 0; i < items.Count; i++)
            {
                // Position just after the last comma in the record, where the flag character sits.
                // For a 30-character record whose last comma is at 12, this is 13.
                int indexElement = ars[1 + i].LastIndexOf(kArmorSplit) + 1;
                // The id starts at position 2 and ends four characters before the comma. In the
                // example, Substring(2, 13 - 6 = 7) takes positions 2 to 8, and positions 9 to 11
                // are skipped.
                string id = ars[1 + i].Substring(2, indexElement - 6);
                foreach(SerialItemManagerEntry e in items)
                {
                    // Records are matched to entries by enum name, not by position, so record
                    // order need not follow list order. A record whose id matches no entry is
                    // ignored, and only the first matching entry is updated because of the break.
                    if(e.C.ToString() == id)
                    {
                        // The flag is set only when the character is exactly kEnabledFlag; any
                        // other character clears it.
                        e.C = ars[1 + i][indexElement] == kEnabledFlag;
                        // The stats text starts five characters after the flag position and drops
                        // the record's last character. In the example it takes Substring(18, 30 -
                        // 19 = 11), positions 18 to 28, and hands it to the entry's B to parse.
                        string stats = ars[1 + i].Substring(indexElement + 5, ars[1 + i].Length - (indexElement + 6));
                        e.B(stats);
                        break;
                    }
                }
            }
        }

        // Get current level effect for all objects.

        public float A(ELevelObj levelObj)
        {
            // Base energy per object from TS.SS.VP.RN.CN. Any object not listed, BuildingPlace
            // among them, takes CN.L from the default branch, so the starting value of 1 is always
            // overwritten.
            float le = 1f;

            switch (levelObj)
            {
                case ELevelObj.Cottage:
                    le = TS.SS.VP.RN.CN.F;
                    break;
                case ELevelObj.GuardTower:
                    le = TS.SS.VP.RN.CN.G;
                    break;
                case ELevelObj.Castle:
                    le = TS.SS.VP.RN.CN.H;
                    break;
                case ELevelObj.Temple:
                    le = TS.SS.VP.RN.CN.I;
                    break;
                case ELevelObj.CannonTower:
                    le = TS.SS.VP.RN.CN.J;
                    break;
                case ELevelObj.PoisonTower:
                    le = TS.SS.VP.RN.CN.A;
                    break;
                case ELevelObj.Slaughterhouse:
                    le = TS.SS.VP.RN.CN.B;
                    break;
                case ELevelObj.MainCamp:
                    le = TS.SS.VP.RN.CN.C;
                    break;
                case ELevelObj.SlavesCage:
                    le = TS.SS.VP.RN.CN.D;
                    break;
                case ELevelObj.ScoutTower:
                    le = TS.SS.VP.RN.CN.E;
                    break;
                case ELevelObj.Prop:
                    le = TS.SS.VP.RN.CN.K;
                    break;
                default:
                    le = TS.SS.VP.RN.CN.L;
                    break;
            }

            // An object that Marketplace.A maps to Unknown keeps its raw value. Any other object
            // gets its Energy upgrade, which still changes nothing when the item has no ShopItem
            // entry.
            EMarketplaceItem type = Marketplace.A(levelObj);
            if (type != EMarketplaceItem.Unknown)
                return A(le, type, EStatType.Energy);
            return le;

        }

        public float B(ELevelObj levelObj)
        {
            // SpeedRegen counterpart of A(ELevelObj), with values for six objects read from four
            // RN.LN sub-tables (JN, KN, HN, IN). Every other object starts from 1 before the
            // upgrade step.
            float le = 1f;

            switch (levelObj)
            {
                case ELevelObj.Temple:
                    le = TS.SS.VP.RN.LN.JN.A;
                    break;
                case ELevelObj.CannonTower:
                    le = TS.SS.VP.RN.LN.KN.A;
                    break;
                case ELevelObj.Castle:
                    le = TS.SS.VP.RN.LN.JN.B;
                    break;
                case ELevelObj.PoisonTower:
                    le = TS.SS.VP.RN.LN.HN.A;
                    break;
                case ELevelObj.Slaughterhouse:
                    le = TS.SS.VP.RN.LN.HN.B;
                    break;
                case ELevelObj.MainCamp:
                    le = TS.SS.VP.RN.LN.IN.A;
                    break;
            }

            EMarketplaceItem type = Marketplace.A(levelObj);
            if (type != EMarketplaceItem.Unknown)
                return A(le, type, EStatType.SpeedRegen);
            return le;
        }

        public float C(ELevelObj levelObj)
        {
            // BuildingHealth from RN.LN.FN for the same six objects; any other object starts from
            // 1 before the upgrade step.
            float le = 1f;

            switch (levelObj)
            {
                case ELevelObj.Temple:
                    le = TS.SS.VP.RN.LN.FN.A;
                    break;
                case ELevelObj.PoisonTower:
                    le = TS.SS.VP.RN.LN.FN.D;
                    break;
                case ELevelObj.CannonTower:
                    le = TS.SS.VP.RN.LN.FN.C;
                    break;
                case ELevelObj.Castle:
                    le = TS.SS.VP.RN.LN.FN.B;
                    break;
                case ELevelObj.Slaughterhouse:
                    le = TS.SS.VP.RN.LN.FN.E;
                    break;
                case ELevelObj.MainCamp:
                    le = TS.SS.VP.RN.LN.FN.F;
                    break;
            }

            EMarketplaceItem type = Marketplace.A(levelObj);
            if (type != EMarketplaceItem.Unknown)
                return A(le, type, EStatType.BuildingHealth);
            return le;
        }

        public int cjy(ELevelObj levelObj)
        {
            // Deposit capacity from RN.DN. Objects not listed, such as Prop and BuildingPlace,
            // start at 0, so after the upgrade step only a purchased addend can raise them.
            int capacity = 0;

            switch (levelObj)
            {
                case ELevelObj.Cottage:
                    capacity = TS.SS.VP.RN.DN.F;
                    break;
                case ELevelObj.GuardTower:
                    capacity = TS.SS.VP.RN.DN.G;
                    break;
                case ELevelObj.Castle:
                    capacity = TS.SS.VP.RN.DN.H;
                    break;
                case ELevelObj.Temple:
                    capacity = TS.SS.VP.RN.DN.I;
                    break;
                case ELevelObj.CannonTower:
                    capacity = TS.SS.VP.RN.DN.J;
                    break;
                case ELevelObj.PoisonTower:
                    capacity = TS.SS.VP.RN.DN.A;
                    break;
                case ELevelObj.Slaughterhouse:
                    capacity = TS.SS.VP.RN.DN.B;
                    break;
                case ELevelObj.MainCamp:
                    capacity = TS.SS.VP.RN.DN.C;
                    break;
                case ELevelObj.SlavesCage:
                    capacity = TS.SS.VP.RN.DN.D;
                    break;
                case ELevelObj.ScoutTower:
                    capacity = TS.SS.VP.RN.DN.E;
                    break;
            }

            // The upgrade runs on a float and Mathf.RoundToInt brings it back to an int.
            // RoundToInt sends exact halves to the even neighbour: 12.5 becomes 12 and 13.5
            // becomes 14.
            EMarketplaceItem type = Marketplace.A(levelObj);
            if (type != EMarketplaceItem.Unknown)
                return Mathf.RoundToInt(A((float)capacity, type, EStatType.DepositCapacity));
            return capacity;

        }

        public float D(ELevelObj levelObj)
        {
            // Reads RN.QN.ON for six objects and returns it with no upgrade step. Every other
            // object gets 1.
            float le = 1f;

            switch (levelObj)
            {
                case ELevelObj.PoisonTower:
                    le = TS.SS.VP.RN.QN.ON.A;
                    break;
                case ELevelObj.Castle:
                    le = TS.SS.VP.RN.QN.ON.B;
                    break;
                case ELevelObj.Temple:
                    le = TS.SS.VP.RN.QN.ON.C;
                    break;
                case ELevelObj.CannonTower:
                    le = TS.SS.VP.RN.QN.ON.D;
                    break;
                case ELevelObj.Slaughterhouse:
                    le = TS.SS.VP.RN.QN.ON.E;
                    break;
                case ELevelObj.MainCamp:
                    le = TS.SS.VP.RN.QN.ON.F;
                    break;

            }
            return le;

        }

        public float E(ELevelObj levelObj)
        {
            float le = 1f;

            switch (levelObj)
            {
                case ELevelObj.PoisonTower:
                    le = TS.SS.VP.RN.QN.MN.A;
                    break;
                case ELevelObj.Castle:
                    le = TS.SS.VP.RN.QN.MN.C;
                    break;
                case ELevelObj.Temple:
                    le = TS.SS.VP.RN.QN.MN.E;
                    break;
                case ELevelObj.CannonTower:
                    le = TS.SS.VP.RN.QN.MN.G;
                    break;
                case ELevelObj.Slaughterhouse:
                    le = TS.SS.VP.RN.QN.MN.I;
                    break;
                case ELevelObj.MainCamp:
                    le = TS.SS.VP.RN.QN.MN.K;
                    break;

            }

            EMarketplaceItem type = Marketplace.A(levelObj);
            if (type != EMarketplaceItem.Unknown)
                return A(le, type, EStatType.StaticChargeProtCapacity);
            return le;
        }

        public float F(ELevelObj levelObj)
        {
            // MagneticChargeProtCapacity partner of E(ELevelObj), reading letters B, D, F, H, J
            // and L of RN.QN.MN, then applying the matching upgrade.
            float le = 1f;

            switch (levelObj)
            {
                case ELevelObj.PoisonTower:
                    le = TS.SS.VP.RN.QN.MN.B;
                    break;
                case ELevelObj.Castle:
                    le = TS.SS.VP.RN.QN.MN.D;
                    break;
                case ELevelObj.Temple:
                    le = TS.SS.VP.RN.QN.MN.F;
                    break;
                case ELevelObj.CannonTower:
                    le = TS.SS.VP.RN.QN.MN.H;
                    break;
                case ELevelObj.Slaughterhouse:
                    le = TS.SS.VP.RN.QN.MN.J;
                    break;
                case ELevelObj.MainCamp:
                    le = TS.SS.VP.RN.QN.MN.L;
                    break;

            }

            EMarketplaceItem type = Marketplace.A(levelObj);
            if (type != EMarketplaceItem.Unknown)
                return A(le, type, EStatType.MagneticChargeProtCapacity);
            return le;
        }

        public float G(ELevelObj levelObj)
        {
            // MoveSpeedRegen from RN.QN.NN. Unlike its neighbours, the default here is 0, not 1.
            float le = 1f;

            switch (levelObj)
            {
                case ELevelObj.PoisonTower:
                    le = TS.SS.VP.RN.QN.NN.A;
                    break;
                case ELevelObj.Castle:
                    le = TS.SS.VP.RN.QN.NN.B;
                    break;
                case ELevelObj.Temple:
                    le = TS.SS.VP.RN.QN.NN.C;
                    break;
                case ELevelObj.CannonTower:
                    le = TS.SS.VP.RN.QN.NN.D;
                    break;
                case ELevelObj.Slaughterhouse:
                    le = TS.SS.VP.RN.QN.NN.E;
                    break;
                case ELevelObj.MainCamp:
                    le = TS.SS.VP.RN.QN.NN.F;
                    break;
                // With a base of 0, A(float, item, stat) returns only the addend. An object
                // outside the six therefore gets just its purchased bonus, or 0 when it has none.
                default:
                    le = 0f;
                    break;

            }

            EMarketplaceItem type = Marketplace.A(levelObj);
            if (type != EMarketplaceItem.Unknown)
                return A(le, type, EStatType.MoveSpeedRegen);
            return le;
        }

        /// <summary>
        /// Static, so it reads no entry and applies no upgrade. ChiefPaladin, SuperMutant and any
        /// other unlisted warrior return 1.
        /// </summary>
        public static float A(EWarrior warrior)
        {
            float result = 1f;

            switch (warrior)
            {
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.VN.A;
                    break;
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.VN.B;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.VN.C;
                    break;
                case EWarrior.Goblin:
                    result = TS.SS.VP.TO.VN.D;
                    break;
                case EWarrior.Orc:
                    result = TS.SS.VP.TO.VN.E;
                    break;
                case EWarrior.Mutant:
                    result = TS.SS.VP.TO.VN.F;
                    break;

                default:
                    return 1f;
            }
            return result;
        }

        /// <summary>
        /// Health of a warrior at a level. The base comes from TO.FO, then the WarriorHealth
        /// upgrade is applied, then the value grows by TO.WN.C per level. A warrior outside the
        /// switch starts from 1.
        /// </summary>
        public float A(EWarrior warrior, int level)
        {
            float result = 1f;

            switch (warrior)
            {
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.FO.A;
                    break;
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.FO.B;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.FO.C;
                    break;
                case EWarrior.ChiefPaladin:
                    result = TS.SS.VP.TO.FO.D;
                    break;
                case EWarrior.Goblin:
                    result = TS.SS.VP.TO.FO.E;
                    break;
                case EWarrior.Orc:
                    result = TS.SS.VP.TO.FO.F;
                    break;
                case EWarrior.Mutant:
                    result = TS.SS.VP.TO.FO.G;
                    break;
                case EWarrior.SuperMutant:
                    result = TS.SS.VP.TO.FO.H;
                    break;
            }
            EMarketplaceItem type = Marketplace.A(warrior);
            if (type != EMarketplaceItem.Unknown)
                result = A(result, type, EStatType.WarriorHealth);
            // Growth is applied after the upgrade, so it scales the upgrade's addend as well. With
            // an upgraded base of 100 and WN.C = 1.2, level 2 gives 100 * 1.44 = 144, and level 0
            // returns 100.
            return result * Mathf.Pow(TS.SS.VP.TO.WN.C, level);
        }

        public float B(EWarrior warrior)
        {
            // Move-speed value from TO.OO.HO, reading letters A, C, E and so on to O. C(EWarrior)
            // reads the letters in between. An unlisted warrior returns 1 at once, skipping the
            // upgrade step.
            float result = 1f;

            switch (warrior)
            {
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.OO.HO.A;
                    break;
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.OO.HO.C;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.OO.HO.E;
                    break;
                case EWarrior.ChiefPaladin:
                    result = TS.SS.VP.TO.OO.HO.G;
                    break;
                case EWarrior.Goblin:
                    result = TS.SS.VP.TO.OO.HO.I;
                    break;
                case EWarrior.Orc:
                    result = TS.SS.VP.TO.OO.HO.K;
                    break;
                case EWarrior.Mutant:
                    result = TS.SS.VP.TO.OO.HO.M;
                    break;
                case EWarrior.SuperMutant:
                    result = TS.SS.VP.TO.OO.HO.O;
                    break;
                default:
                    return 1f;
            }

            EMarketplaceItem type = Marketplace.A(warrior);
            if (type != EMarketplaceItem.Unknown)
                return A(result, type, EStatType.MoveSpeedRegen);
            return result;
        }

        public float C(EWarrior warrior)
        {
            // SpeedRegen partner of B(EWarrior), reading HO letters B, D, F and so on to P. An
            // unlisted warrior returns 1 without an upgrade.
            float result = 1f;

            switch (warrior)
            {
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.OO.HO.B;
                    break;
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.OO.HO.D;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.OO.HO.F;
                    break;
                case EWarrior.ChiefPaladin:
                    result = TS.SS.VP.TO.OO.HO.H;
                    break;
                case EWarrior.Goblin:
                    result = TS.SS.VP.TO.OO.HO.J;
                    break;
                case EWarrior.Orc:
                    result = TS.SS.VP.TO.OO.HO.L;
                    break;
                case EWarrior.Mutant:
                    result = TS.SS.VP.TO.OO.HO.N;
                    break;
                case EWarrior.SuperMutant:
                    result = TS.SS.VP.TO.OO.HO.P;
                    break;
                default:
                    return 1f;
            }

            EMarketplaceItem type = Marketplace.A(warrior);
            if (type != EMarketplaceItem.Unknown)
                return A(result, type, EStatType.SpeedRegen);
            return result;
        }

        public float D(EWarrior warrior)
        {
            // Energy from TO.YN with the Energy upgrade. An unlisted warrior starts from 1 and
            // still goes through the upgrade step if Marketplace.A maps it to a known item.
            float result = 1f;

            switch (warrior)
            {
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.YN.B;
                    break;
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.YN.A;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.YN.C;
                    break;
                case EWarrior.ChiefPaladin:
                    result = TS.SS.VP.TO.YN.D;
                    break;
                case EWarrior.Orc:
                    result = TS.SS.VP.TO.YN.F;
                    break;
                case EWarrior.Goblin:
                    result = TS.SS.VP.TO.YN.E;
                    break;
                case EWarrior.Mutant:
                    result = TS.SS.VP.TO.YN.G;
                    break;
                case EWarrior.SuperMutant:
                    result = TS.SS.VP.TO.YN.H;
                    break;
            }

            EMarketplaceItem type = Marketplace.A(warrior);
            if (type != EMarketplaceItem.Unknown)
                return A(result, type, EStatType.Energy);
            return result;
        }

        public int cjv(EMarketplaceItem item)
        {
            // Base price of the eight Warrior_ items from TO.GO; every other item starts at 0.
            int cost = 0;

            switch (item)
            {
                case EMarketplaceItem.Warrior_Mercenary:
                    cost = TS.SS.VP.TO.GO.A;
                    break;
                case EMarketplaceItem.Warrior_Knight:
                    cost = TS.SS.VP.TO.GO.B;
                    break;
                case EMarketplaceItem.Warrior_Paladin:
                    cost = TS.SS.VP.TO.GO.C;
                    break;
                case EMarketplaceItem.Warrior_ChiefPaladin:
                    cost = TS.SS.VP.TO.GO.D;
                    break;
                case EMarketplaceItem.Warrior_Goblin:
                    cost = TS.SS.VP.TO.GO.E;
                    break;
                case EMarketplaceItem.Warrior_Orc:
                    cost = TS.SS.VP.TO.GO.F;
                    break;
                case EMarketplaceItem.Warrior_Mutant:
                    cost = TS.SS.VP.TO.GO.G;
                    break;
                case EMarketplaceItem.Warrior_SuperMutant:
                    cost = TS.SS.VP.TO.GO.H;
                    break;
            }
            // Every known item goes through the Price upgrade, so a non-warrior item returns the
            // rounded addend alone: an addend of 2.6 gives 3. Unknown skips the step and returns
            // 0.
            if (item != EMarketplaceItem.Unknown)
                return Mathf.RoundToInt(A((float)cost, item, EStatType.Price));
            return cost;

        }

        public float A(EEnchantment enchantment)
        {
            // EP.BP value for each of eight enchantments, 1 for any other; no upgrade is applied.
            float result = 1f;

            switch (enchantment)
            {
                case EEnchantment.Armour:
                    result = TS.SS.VP.EP.BP.A;
                    break;
                case EEnchantment.Repair:
                    result = TS.SS.VP.EP.BP.B;
                    break;
                case EEnchantment.Explosives:
                    result = TS.SS.VP.EP.BP.C;
                    break;
                case EEnchantment.DoubleEffort:
                    result = TS.SS.VP.EP.BP.D;
                    break;
                case EEnchantment.PatchUp:
                    result = TS.SS.VP.EP.BP.E;
                    break;
                case EEnchantment.Fear:
                    result = TS.SS.VP.EP.BP.F;
                    break;
                case EEnchantment.Overwork:
                    result = TS.SS.VP.EP.BP.G;
                    break;
                case EEnchantment.Spikes:
                    result = TS.SS.VP.EP.BP.H;
                    break;
            }
            return result;
        }

        public float B(EEnchantment enchantment)
        {
            // Same eight enchantments as A(EEnchantment), read from EP.AP instead, with 1 for any
            // other.
            float result = 1f;

            switch (enchantment)
            {
                case EEnchantment.Armour:
                    result = TS.SS.VP.EP.AP.A;
                    break;
                case EEnchantment.Repair:
                    result = TS.SS.VP.EP.AP.B;
                    break;
                case EEnchantment.Explosives:
                    result = TS.SS.VP.EP.AP.C;
                    break;
                case EEnchantment.DoubleEffort:
                    result = TS.SS.VP.EP.AP.D;
                    break;
                case EEnchantment.PatchUp:
                    result = TS.SS.VP.EP.AP.E;
                    break;
                case EEnchantment.Fear:
                    result = TS.SS.VP.EP.AP.F;
                    break;
                case EEnchantment.Overwork:
                    result = TS.SS.VP.EP.AP.G;
                    break;
                case EEnchantment.Spikes:
                    result = TS.SS.VP.EP.AP.H;
                    break;
            }
            return result;
        }

        public float A(EEnchantment enchantment, float value)
        {
            // Returns value as given; the enchantment argument is not read.
            float result = value;
            return result;
        }

        public int B(EMarketplaceItem item)
        {
            // Int value from EP.CP for the eight Enchantment_ items, 0 for any other item; no
            // upgrade is applied.
            int result = 0;
            switch(item)
            {
                case EMarketplaceItem.Enchantment_Armour:
                    result = TS.SS.VP.EP.CP.A;
                    break;
                case EMarketplaceItem.Enchantment_Repair:
                    result = TS.SS.VP.EP.CP.B;
                    break;
                case EMarketplaceItem.Enchantment_Explosives:
                    result = TS.SS.VP.EP.CP.C;
                    break;
                case EMarketplaceItem.Enchantment_DoubleEffort:
                    result = TS.SS.VP.EP.CP.D;
                    break;
                case EMarketplaceItem.Enchantment_PatchUp:
                    result = TS.SS.VP.EP.CP.E;
                    break;
                case EMarketplaceItem.Enchantment_Fear:
                    result = TS.SS.VP.EP.CP.F;
                    break;
                case EMarketplaceItem.Enchantment_Overwork:
                    result = TS.SS.VP.EP.CP.G;
                    break;
                case EMarketplaceItem.Enchantment_Spikes:
                    result = TS.SS.VP.EP.CP.H;
                    break;
            }
            return result;
        }

        public float A(ESpell spell)
        {
            // LP.GP value for eight spells; any other spell returns 1.
            float result = 1f;

            switch (spell)
            {
                case ESpell.Berserker:
                    result = TS.SS.VP.LP.GP.A;
                    break;
                case ESpell.StoneSkin:
                    result = TS.SS.VP.LP.GP.B;
                    break;
                case ESpell.Invisibility:
                    result = TS.SS.VP.LP.GP.C;
                    break;
                case ESpell.Reanimate:
                    result = TS.SS.VP.LP.GP.D;
                    break;
                case ESpell.Heal:
                    result = TS.SS.VP.LP.GP.E;
                    break;
                case ESpell.Sprint:
                    result = TS.SS.VP.LP.GP.F;
                    break;
                case ESpell.Might:
                    result = TS.SS.VP.LP.GP.G;
                    break;
                case ESpell.Duplicate:
                    result = TS.SS.VP.LP.GP.H;
                    break;
            }
            return result;
        }

        public float B(ESpell spell)
        {
            // Same eight spells as A(ESpell), read from LP.IP, with 1 for any other.
            float result = 1f;

            switch (spell)
            {
                case ESpell.Berserker:
                    result = TS.SS.VP.LP.IP.A;
                    break;
                case ESpell.StoneSkin:
                    result = TS.SS.VP.LP.IP.B;
                    break;
                case ESpell.Invisibility:
                    result = TS.SS.VP.LP.IP.C;
                    break;
                case ESpell.Reanimate:
                    result = TS.SS.VP.LP.IP.D;
                    break;
                case ESpell.Heal:
                    result = TS.SS.VP.LP.IP.E;
                    break;
                case ESpell.Sprint:
                    result = TS.SS.VP.LP.IP.F;
                    break;
                case ESpell.Might:
                    result = TS.SS.VP.LP.IP.G;
                    break;
                case ESpell.Duplicate:
                    result = TS.SS.VP.LP.IP.H;
                    break;
            }
            return result;
        }

        public float C(ESpell spell)
        {
            // Only TeleportTo and Armagedon have values, taken from LP.KP; every other spell
            // returns 1.
            float result = 1f;

            switch (spell)
            {
                case ESpell.TeleportTo:
                    result = TS.SS.VP.LP.KP.A;
                    break;
                case ESpell.Armagedon:
                    result = TS.SS.VP.LP.KP.B;
                    break;
            }
            return result;
        }

        public float cjw(EMarketplaceItem item)
        {
            // LP.JP value for eight marketplace items; any other item returns 1, with no upgrade
            // step.
            float result = 1f;

            switch (item)
            {
                case EMarketplaceItem.Sword:
                    result = TS.SS.VP.LP.JP.A;
                    break;
                case EMarketplaceItem.SpareTime:
                    result = TS.SS.VP.LP.JP.B;
                    break;
                case EMarketplaceItem.Belt:
                    result = TS.SS.VP.LP.JP.C;
                    break;
                case EMarketplaceItem.Fungus:
                    result = TS.SS.VP.LP.JP.D;
                    break;
                case EMarketplaceItem.Helmet:
                    result = TS.SS.VP.LP.JP.E;
                    break;
                case EMarketplaceItem.Merce:
                    result = TS.SS.VP.LP.JP.F;
                    break;
                case EMarketplaceItem.Attraction:
                    result = TS.SS.VP.LP.JP.G;
                    break;
                case EMarketplaceItem.Booth:
                    result = TS.SS.VP.LP.JP.H;
                    break;
            }
            return result;
        }

        public float H(ELevelObj levelObj)
        {
            // Returns straight from RN.AN. Objects not listed, such as GuardTower, ScoutTower,
            // Prop and BuildingPlace, share AN.I.
            switch (levelObj)
            {
                case ELevelObj.Temple: return TS.SS.VP.RN.AN.A;
                case ELevelObj.Castle: return TS.SS.VP.RN.AN.B;
                case ELevelObj.CannonTower: return TS.SS.VP.RN.AN.C;
                case ELevelObj.Cottage: return TS.SS.VP.RN.AN.D;
                case ELevelObj.PoisonTower: return TS.SS.VP.RN.AN.E;
                case ELevelObj.Slaughterhouse: return TS.SS.VP.RN.AN.F;
                case ELevelObj.MainCamp: return TS.SS.VP.RN.AN.G;
                case ELevelObj.SlavesCage: return TS.SS.VP.RN.AN.H;
                default: return TS.SS.VP.RN.AN.I;
            }
        }

        public float I(ELevelObj levelObj)
        {
            // Returns straight from RN.BN. BuildingPlace has its own value, BN.B, and an unlisted
            // object such as Prop falls to BN.A.
            switch (levelObj)
            {
                case ELevelObj.BuildingPlace: return TS.SS.VP.RN.BN.B;
                case ELevelObj.MainCamp: return TS.SS.VP.RN.BN.C;
                case ELevelObj.SlavesCage: return TS.SS.VP.RN.BN.D;
                case ELevelObj.Slaughterhouse: return TS.SS.VP.RN.BN.E;
                case ELevelObj.ScoutTower: return TS.SS.VP.RN.BN.F;
                case ELevelObj.PoisonTower: return TS.SS.VP.RN.BN.G;
                case ELevelObj.Castle: return TS.SS.VP.RN.BN.H;
                case ELevelObj.Cottage: return TS.SS.VP.RN.BN.I;
                case ELevelObj.Temple: return TS.SS.VP.RN.BN.J;
                case ELevelObj.GuardTower: return TS.SS.VP.RN.BN.K;
                case ELevelObj.CannonTower: return TS.SS.VP.RN.BN.L;
                default: return TS.SS.VP.RN.BN.A;
            }
        }

        public int A(ELevelObj levelObj, int amount)
        {
            // Non-zero only for objects cjz puts on the Chaos side: the rounded result of
            // cjy(levelObj) * amount * RN.H. With a capacity of 40, an amount of 3 and RN.H =
            // 0.25, the result is 30. Order-side and Unknown objects return 0; BuildingPlace is
            // already Unknown in cjz, so the early return only skips that call.
            if (levelObj == ELevelObj.BuildingPlace) return 0;
            int result = 0;
            ESide side = cjz(levelObj);
            if (side == ESide.Chaos)
            {
                // capacity * amount is multiplied as ints and only then converted to float for the
                // scaling.
                float capacity = cjy(levelObj) * amount;
                result = Mathf.RoundToInt(capacity * TS.SS.VP.RN.H);
            }
            return result;
        }

        public int B(ELevelObj levelObj, int amount)
        {
            // Same as A(levelObj, amount), scaled by RN.I instead of RN.H; non-Chaos objects
            // return 0.
            if (levelObj == ELevelObj.BuildingPlace) return 0;
            int result = 0;
            ESide side = cjz(levelObj);
            if (side == ESide.Chaos)
            {
                float capacity = cjy(levelObj) * amount;
                result = Mathf.RoundToInt(capacity * TS.SS.VP.RN.I);
            }
            return result;
        }

        public float E(EWarrior warrior)
        {
            // TO.AO value per warrior, 1 for any other.
            switch (warrior)
            {
                case EWarrior.Mercenary: return TS.SS.VP.TO.AO.A;
                case EWarrior.Knight: return TS.SS.VP.TO.AO.B;
                case EWarrior.Paladin: return TS.SS.VP.TO.AO.C;
                case EWarrior.ChiefPaladin: return TS.SS.VP.TO.AO.D;
                case EWarrior.Goblin: return TS.SS.VP.TO.AO.E;
                case EWarrior.Orc: return TS.SS.VP.TO.AO.F;
                case EWarrior.Mutant: return TS.SS.VP.TO.AO.G;
                case EWarrior.SuperMutant: return TS.SS.VP.TO.AO.H;
                default: return 1f;
            }
        }

        public static float J(ELevelObj levelObj)
        {
            // Static lookup from RN.QN.PN for the same six objects D through G cover; any other
            // object returns 1.
            switch (levelObj)
            {
                case ELevelObj.PoisonTower: return TS.SS.VP.RN.QN.PN.A;
                case ELevelObj.Castle: return TS.SS.VP.RN.QN.PN.B;
                case ELevelObj.Temple: return TS.SS.VP.RN.QN.PN.C;
                case ELevelObj.CannonTower: return TS.SS.VP.RN.QN.PN.D;
                case ELevelObj.Slaughterhouse: return TS.SS.VP.RN.QN.PN.E;
                case ELevelObj.MainCamp: return TS.SS.VP.RN.QN.PN.F;
                default: return 1f;
            }
        }

        public static float F(EWarrior warrior)
        {
            // Static TO.BO value per warrior with no upgrade step; an unlisted warrior returns 1.
            float result = 1f;

            switch (warrior)
            {
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.BO.B;
                    break;
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.BO.A;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.BO.C;
                    break;
                case EWarrior.ChiefPaladin:
                    result = TS.SS.VP.TO.BO.D;
                    break;
                case EWarrior.Orc:
                    result = TS.SS.VP.TO.BO.F;
                    break;
                case EWarrior.Goblin:
                    result = TS.SS.VP.TO.BO.E;
                    break;
                case EWarrior.Mutant:
                    result = TS.SS.VP.TO.BO.G;
                    break;
                case EWarrior.SuperMutant:
                    result = TS.SS.VP.TO.BO.H;
                    break;
            }
            return result;
        }

        public float A(EWarrior warrior, DT kind)
        {
            // DT.A reads TO.OO.IO and any other kind reads JO, with the same letter for the same
            // warrior in both tables. An unlisted warrior gives 0.
            float result = 0f;

            switch (warrior)
            {
                case EWarrior.Knight:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.IO.B : TS.SS.VP.TO.OO.JO.B;
                    break;
                case EWarrior.Mercenary:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.IO.A : TS.SS.VP.TO.OO.JO.A;
                    break;
                case EWarrior.Paladin:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.IO.C : TS.SS.VP.TO.OO.JO.C;
                    break;
                case EWarrior.ChiefPaladin:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.IO.D : TS.SS.VP.TO.OO.JO.D;
                    break;
                case EWarrior.Orc:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.IO.F : TS.SS.VP.TO.OO.JO.F;
                    break;
                case EWarrior.Goblin:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.IO.E : TS.SS.VP.TO.OO.JO.E;
                    break;
                case EWarrior.Mutant:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.IO.G : TS.SS.VP.TO.OO.JO.G;
                    break;
                case EWarrior.SuperMutant:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.IO.H : TS.SS.VP.TO.OO.JO.H;
                    break;
            }
            return result;
        }

        public float G(EWarrior warrior)
        {
            // TO.OO.KO value per warrior; an unlisted warrior gives 0.
            float result = 0f;

            switch (warrior)
            {
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.OO.KO.B;
                    break;
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.OO.KO.A;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.OO.KO.C;
                    break;
                case EWarrior.ChiefPaladin:
                    result = TS.SS.VP.TO.OO.KO.D;
                    break;
                case EWarrior.Orc:
                    result = TS.SS.VP.TO.OO.KO.F;
                    break;
                case EWarrior.Goblin:
                    result = TS.SS.VP.TO.OO.KO.E;
                    break;
                case EWarrior.Mutant:
                    result = TS.SS.VP.TO.OO.KO.G;
                    break;
                case EWarrior.SuperMutant:
                    result = TS.SS.VP.TO.OO.KO.H;
                    break;
            }
            return result;
        }

        public float B(EWarrior warrior, DT kind)
        {
            // DT.A reads LO and any other kind reads MO, but the letters do not pair up: Paladin
            // takes LO.C or MO.D, and SuperMutant takes LO.J or MO.I. The letters skipped here
            // (LO.G, LO.I, LO.K and MO.C) are the ones C(EWarrior, DT) reads. An unlisted warrior
            // gives 0.
            float result = 0f;
            switch (warrior)
            {
                case EWarrior.Knight:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.LO.B : TS.SS.VP.TO.OO.MO.B;
                    break;
                case EWarrior.Mercenary:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.LO.A : TS.SS.VP.TO.OO.MO.A;
                    break;
                case EWarrior.Paladin:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.LO.C : TS.SS.VP.TO.OO.MO.D;
                    break;
                case EWarrior.ChiefPaladin:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.LO.D : TS.SS.VP.TO.OO.MO.E;
                    break;
                case EWarrior.Orc:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.LO.F : TS.SS.VP.TO.OO.MO.G;
                    break;
                case EWarrior.Goblin:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.LO.E : TS.SS.VP.TO.OO.MO.F;
                    break;
                case EWarrior.Mutant:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.LO.H : TS.SS.VP.TO.OO.MO.H;
                    break;
                case EWarrior.SuperMutant:
                    result = (kind == DT.A) ? TS.SS.VP.TO.OO.LO.J : TS.SS.VP.TO.OO.MO.I;
                    break;
            }
            return result;
        }

        public float C(EWarrior warrior, DT kind)
        {
            // Only five warrior-and-kind pairs have a value: Knight, Paladin and Orc with DT.A,
            // Mercenary with DT.B, and Mutant with DT.C (from NO.F). Every other pair, including
            // any kind beyond these three, gives 0.
            float result = 0f;
            switch (kind)
            {
                case DT.A:
                    switch (warrior)
                    {
                        case EWarrior.Knight:
                            result = TS.SS.VP.TO.OO.LO.G;
                            break;
                        case EWarrior.Paladin:
                            result = TS.SS.VP.TO.OO.LO.I;
                            break;
                        case EWarrior.Orc:
                            result = TS.SS.VP.TO.OO.LO.K;
                            break;
                    }
                    break;
                case DT.B:
                    switch (warrior)
                    {
                        case EWarrior.Mercenary:
                            result = TS.SS.VP.TO.OO.MO.C;
                            break;
                    }
                    break;
                case DT.C:
                    switch (warrior)
                    {
                        case EWarrior.Mutant:
                            result = TS.SS.VP.TO.OO.NO.F;
                            break;
                    }
                    break;
            }
            return result;
        }

        public int ckh(EWarrior warrior, DT kind)
        {
            // Fixed values, not read through TS.SS.VP. Mercenary, Paladin and ChiefPaladin give 0.
            // Knight, Goblin, Orc, Mutant and SuperMutant all give 150 for DT.A and 300 for any
            // other kind, although the conditions are written in both directions. Any other
            // warrior gets 100000000.
            int result = 100000000;

            switch (warrior)
            {
                case EWarrior.Mercenary:
                case EWarrior.Paladin:
                case EWarrior.ChiefPaladin:
                    result = 0;
                    break;
                case EWarrior.Knight:
                    result = (kind != DT.A) ? 300 : 150;
                    break;
                case EWarrior.Mutant:
                case EWarrior.Orc:
                case EWarrior.SuperMutant:
                    result = (kind == DT.A) ? 150 : 300;
                    break;
                case EWarrior.Goblin:
                    result = (kind != DT.A) ? 300 : 150;
                    break;
            }
            return result;
        }

        public float H(EWarrior warrior)
        {
            // TO.OO.NO value per warrior, skipping NO.F, which C(EWarrior, DT) reads for Mutant.
            // An unlisted warrior returns 1.
            float result = 1f;

            switch (warrior)
            {
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.OO.NO.B;
                    break;
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.OO.NO.A;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.OO.NO.C;
                    break;
                case EWarrior.ChiefPaladin:
                    result = TS.SS.VP.TO.OO.NO.D;
                    break;
                case EWarrior.Orc:
                    result = TS.SS.VP.TO.OO.NO.G;
                    break;
                case EWarrior.Goblin:
                    result = TS.SS.VP.TO.OO.NO.E;
                    break;
                case EWarrior.Mutant:
                    result = TS.SS.VP.TO.OO.NO.H;
                    break;
                case EWarrior.SuperMutant:
                    result = TS.SS.VP.TO.OO.NO.I;
                    break;
            }
            return result;
        }

        public float I(EWarrior warrior)
        {
            // TO.CO value per warrior; an unlisted warrior returns 1.
            float result = 1f;

            switch (warrior)
            {
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.CO.B;
                    break;
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.CO.A;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.CO.C;
                    break;
                case EWarrior.ChiefPaladin:
                    result = TS.SS.VP.TO.CO.D;
                    break;
                case EWarrior.Orc:
                    result = TS.SS.VP.TO.CO.F;
                    break;
                case EWarrior.Goblin:
                    result = TS.SS.VP.TO.CO.E;
                    break;
                case EWarrior.Mutant:
                    result = TS.SS.VP.TO.CO.G;
                    break;
                case EWarrior.SuperMutant:
                    result = TS.SS.VP.TO.CO.H;
                    break;
            }
            return result;
        }

        public float J(EWarrior warrior)
        {
            // Only Mercenary, Knight and Paladin have TO.EO values; every other warrior returns 1.
            float result = 1f;

            switch (warrior)
            {
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.EO.A;
                    break;
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.EO.B;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.EO.C;
                    break;
            }
            return result;
        }

        public static int ckd(EWarrior warrior, int level)
        {
            // Count of a warrior at a level. The base comes from TO.DO, with DO.G covering
            // ChiefPaladin, SuperMutant and any unlisted warrior.
            int result = 1;

            switch (warrior)
            {
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.DO.B;
                    break;
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.DO.A;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.DO.C;
                    break;
                case EWarrior.Orc:
                    result = TS.SS.VP.TO.DO.E;
                    break;
                case EWarrior.Goblin:
                    result = TS.SS.VP.TO.DO.D;
                    break;
                case EWarrior.Mutant:
                    result = TS.SS.VP.TO.DO.F;
                    break;
                default:
                    result = TS.SS.VP.TO.DO.G;
                    break;
            }
            // Grows the base by TO.WN.E per level, then rounds. With a base of 4, WN.E = 1.5 and
            // level 2, this gives 4 * 2.25 = 9; level 0 returns the base unchanged.
            return Mathf.RoundToInt(result * Mathf.Pow(TS.SS.VP.TO.WN.E, level));
        }

        public int ckb(EWarrior warrior)
        {
            // TO.QO value for Mercenary, Knight and Paladin; QO.D for every other warrior.
            int result = 1;

            switch (warrior)
            {
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.QO.A;
                    break;
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.QO.B;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.QO.C;
                    break;
                default:
                    result = TS.SS.VP.TO.QO.D;
                    break;
            }
            return result;
        }

        public int cke(EWarrior warrior)
        {
            // Same shape as ckb, reading TO.PO, with PO.D for every other warrior.
            int result = 1;

            switch (warrior)
            {
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.PO.A;
                    break;
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.PO.B;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.PO.C;
                    break;
                default:
                    result = TS.SS.VP.TO.PO.D;
                    break;
            }
            return result;
        }

        public int B(EWarrior warrior, int level)
        {
            // TO.RO lookup in the shape of ckb, with RO.D as the fallback; the level argument is
            // not read.
            int result = 1;

            switch (warrior)
            {
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.RO.A;
                    break;
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.RO.B;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.RO.C;
                    break;
                default:
                    result = TS.SS.VP.TO.RO.D;
                    break;
            }
            return result;
        }

        public EJ A(EWarrior warrior, W owner)
        {
            // Fresh EJ for a warrior at Level 1. Health starts equal to MaxHealth, and the
            // multipliers and HealAtHome take fixed starting values.
            EJ info = new EJ();
            info.Warrior = warrior;
            info.Level = 1;
            info.Index = 5;
            // Count and MaxHealth are computed at exponent 1, the value stored in Level.
            info.Count = ckd(warrior, info.Level);
            info.MaxHealth = A(warrior, info.Level);
            info.Health = info.MaxHealth;
            info.Owner = owner;
            info.Carried = 1f;
            info.Flag = false;
            info.DamageMult = 25f;
            info.HealthMult = 0f;
            info.ScaleMult = 100f;
            info.HealAtHome = TS.SS.VP.TO.OB;
            return info;
        }

        public EJ A(EWarrior warrior, W owner, int level)
        {
            // Level is stored as given, but Count and MaxHealth use Level - 1, so level 1 yields
            // the unscaled base. For example, a ckd base of 4 stays 4 at level 1 and becomes 6 at
            // level 2 when WN.E is 1.5.
            EJ info = new EJ();
            info.Warrior = warrior;
            info.Level = level;
            info.Index = 5;
            info.Count = ckd(warrior, info.Level - 1);
            info.MaxHealth = A(warrior, info.Level - 1);
            info.Health = info.MaxHealth;
            info.Owner = owner;
            info.Carried = 1f;
            info.Flag = false;
            info.DamageMult = 25f;
            info.HealthMult = 0f;
            info.ScaleMult = 100f;
            info.HealAtHome = TS.SS.VP.TO.OB;
            return info;
        }

        public EJ A(EWarrior warrior, W owner, int level, bool scaled)
        {
            EJ info = new EJ();
            info.Warrior = warrior;
            info.Level = level;
            // When scaled is true, Index is the count minus one (a count of 9 gives 8); otherwise
            // it is 5, as in the other builders.
            info.Index = (scaled) ? ckd(warrior, info.Level - 1) - 1 : 5;
            info.Count = ckd(warrior, info.Level - 1);
            info.MaxHealth = A(warrior, info.Level - 1);
            info.Health = info.MaxHealth;
            info.Owner = owner;
            info.Carried = 1f;
            info.Flag = false;
            info.DamageMult = 25f;
            info.HealthMult = 0f;
            info.ScaleMult = 100f;
            info.HealAtHome = TS.SS.VP.TO.OB;
            return info;
        }

        public EJ A(YB unit)
        {
            // Copies a live unit's state into an EJ. unit must be a Z and unit.B an MJ, because
            // the explicit casts throw InvalidCastException otherwise. Level is taken from the
            // MJ's Order, and Health and MaxHealth from the Z.
            EJ info = new EJ();
            info.Warrior = unit.Warrior;
            info.Level = ((MJ)unit.B).Order;
            info.Index = ((MJ)unit.B).Index;
            info.Count = ((MJ)unit.B).Count;
            info.MaxHealth = ((Z)unit).D;
            info.Health = ((Z)unit).C;
            info.Owner = unit.B.Home;
            info.Carried = unit.B.I;
            info.Flag = unit.Active;
            info.DamageMult = (unit.B == null) ? 1f : unit.B.DamageMult;
            info.HealthMult = (unit.B == null) ? 100f : unit.B.HealthMult;
            info.ScaleMult = (unit.B == null) ? 100f : unit.B.ScaleMult;
            info.HealAtHome = (unit.B == null) ? TS.SS.VP.TO.OB : unit.B.H;
            return info;
        }

        public int A(EMarketplaceItem item, ref EBattleResource resource)
        {
            // Returns the cost of a purchasable item and writes the resource it is paid in. Only
            // listed items write the resource; for any other item the caller's value is left as
            // passed in and the result is 1.
            int result = 1;

            switch (item)
            {
                case EMarketplaceItem.Warrior_Mercenary:
                case EMarketplaceItem.Warrior_Knight:
                case EMarketplaceItem.Warrior_Paladin:
                case EMarketplaceItem.Warrior_ChiefPaladin:
                    // A warrior item costs the deposit capacity of the level object that
                    // Marketplace.ckv maps it to. The first four are paid in OrderFood and the
                    // second four in ChaosFood.
                    result = cjy(Marketplace.ckv(item));
                    resource = EBattleResource.OrderFood;
                    break;
                case EMarketplaceItem.Warrior_Goblin:
                case EMarketplaceItem.Warrior_Orc:
                case EMarketplaceItem.Warrior_Mutant:
                case EMarketplaceItem.Warrior_SuperMutant:
                    result = cjy(Marketplace.ckv(item));
                    resource = EBattleResource.ChaosFood;
                    break;
                case EMarketplaceItem.LionheartPaladin:
                case EMarketplaceItem.BannerMercenary:
                case EMarketplaceItem.RedMutant:
                    // cjv has base prices only for Warrior_ items, so these items are priced from
                    // a base of 0, which yields the rounded Price addend.
                    result = cjv(item);
                    resource = EBattleResource.Faith;
                    break;
                case EMarketplaceItem.Brawl:
                case EMarketplaceItem.Bash:
                case EMarketplaceItem.Forest:
                    result = cjv(item);
                    resource = EBattleResource.OrderFood;
                    break;
                case EMarketplaceItem.Cocktail:
                case EMarketplaceItem.Nitro:
                case EMarketplaceItem.DrummerGob:
                case EMarketplaceItem.BloodHelmetOrk:
                    result = B(item);
                    resource = EBattleResource.Rage;
                    break;
                case EMarketplaceItem.Sausage:
                case EMarketplaceItem.Lot:
                case EMarketplaceItem.PlasticArmour:
                case EMarketplaceItem.BodybuilderMut:
                    result = B(item);
                    resource = EBattleResource.ChaosFood;
                    break;
            }
            return result;
        }

        public static ESide ckc(EWarrior warrior)
        {
            // Splits the eight warriors into two sides; any other warrior value gives Unknown.
            ESide side = ESide.Unknown;

            switch (warrior)
            {
                case EWarrior.Mercenary:
                case EWarrior.Knight:
                case EWarrior.Paladin:
                case EWarrior.ChiefPaladin:
                    side = ESide.Order;
                    break;
                case EWarrior.Goblin:
                case EWarrior.Orc:
                case EWarrior.Mutant:
                case EWarrior.SuperMutant:
                    side = ESide.Chaos;
                    break;
                default:
                    side = ESide.Unknown;
                    break;
            }
            return side;
        }

        public static ESide ckf(EEnchantment enchantment)
        {
            // Enchantment side. There is no default branch, so an enchantment outside the eight
            // keeps the initial Unknown.
            ESide side = ESide.Unknown;

            switch (enchantment)
            {
                case EEnchantment.Armour:
                case EEnchantment.Repair:
                case EEnchantment.Explosives:
                case EEnchantment.DoubleEffort:
                    side = ESide.Order;
                    break;
                case EEnchantment.PatchUp:
                case EEnchantment.Fear:
                case EEnchantment.Spikes:
                case EEnchantment.Overwork:
                    side = ESide.Chaos;
                    break;

            }
            return side;
        }

        public static ESide cjz(ELevelObj levelObj)
        {
            // Side of a level object; A(levelObj, amount) and B(levelObj, amount) give non-zero
            // values only for Chaos here. Prop, BuildingPlace and any unlisted object are Unknown.
            ESide side = ESide.Unknown;

            switch (levelObj)
            {
                case ELevelObj.BuildingPlace:
                    side = ESide.Unknown;
                    break;
                case ELevelObj.MainCamp:
                case ELevelObj.Slaughterhouse:
                case ELevelObj.SlavesCage:
                case ELevelObj.ScoutTower:
                case ELevelObj.PoisonTower:
                    side = ESide.Chaos;
                    break;
                case ELevelObj.Castle:
                case ELevelObj.Cottage:
                case ELevelObj.Temple:
                case ELevelObj.GuardTower:
                case ELevelObj.CannonTower:
                    side = ESide.Order;
                    break;
            }
            return side;
        }

        public static ESide A(ESide side)
        {
            // Opposite side; Unknown and any other value map to Unknown.
            switch (side)
            {
                case ESide.Chaos: return ESide.Order;
                case ESide.Order: return ESide.Chaos;
                default: return ESide.Unknown;
            }
        }

        public static ESide ckg(ESpell spell)
        {
            // Spell side. TeleportTo, Armagedon and any other spell give Unknown.
            switch (spell)
            {
                case ESpell.Berserker:
                case ESpell.StoneSkin:
                case ESpell.Invisibility:
                case ESpell.Reanimate:
                    return ESide.Chaos;
                case ESpell.Heal:
                case ESpell.Sprint:
                case ESpell.Might:
                case ESpell.Duplicate:
                    return ESide.Order;
            }
            return ESide.Unknown;
        }

        public static YT cka(ELevelObj levelObj)
        {
            // Tag per level object. Prop shares the default branch, so it and any unlisted object
            // get TAG_NONE.
            switch (levelObj)
            {
                case ELevelObj.BuildingPlace:
                    return YT.TAG_BUILDING_PLACE;
                case ELevelObj.MainCamp:
                case ELevelObj.Slaughterhouse:
                    return YT.TAG_BATTLE_BUILDING;
                case ELevelObj.SlavesCage:
                case ELevelObj.ScoutTower:
                case ELevelObj.PoisonTower:
                    return YT.TAG_DEFENSE_BUILDING;
                case ELevelObj.Castle:
                case ELevelObj.Cottage:
                case ELevelObj.Temple:
                    return YT.TAG_LIVING_BUILDING;
                case ELevelObj.GuardTower:
                case ELevelObj.CannonTower:
                    return YT.TAG_ARMY_BUILDING;
                case ELevelObj.Prop:
                default:
                    return YT.TAG_NONE;
            }
        }

        // Get current level effect for all objects.

        public static float B(ELevelObj levelObj, ESide side, float baseEffect)
        {
            // BuildingPlace, SlavesCage and ScoutTower start from the caller's baseEffect. Every
            // other object ignores baseEffect and starts from RN.K on the Chaos side or RN.L on
            // any other side, Unknown included.
            float totalAvatarEffect = 0f;
            if (levelObj == ELevelObj.BuildingPlace || levelObj == ELevelObj.SlavesCage || levelObj == ELevelObj.ScoutTower)
            {
                totalAvatarEffect = baseEffect;
            }
            else
            {
                totalAvatarEffect = (side == ESide.Chaos) ? TS.SS.VP.RN.K : TS.SS.VP.RN.L;
            }
            // Add warriors members to avatar effect.
            float warriorEffect = 0f;

            // Takes the largest K over the warrior values 0 to 7, cast to EWarrior. Because the
            // running maximum starts at 0, the result is never negative, and a value without a ZN
            // entry contributes 0.
            for (int j = 0; j < 8; j++)
            {
                if (warriorEffect <= K((EWarrior)j))
                {
                    warriorEffect = K((EWarrior)j);
                }
            }
            // Scales the maximum by 2 + (WN.F - 2) * 0.0015 and adds it in steps of 1/10000. With
            // a maximum of 500 and WN.F = 12, the factor is 2.015, giving 1007.5 and adding
            // 0.10075. levelObj only picks the start value, so this warrior term is the same for
            // every object.
            warriorEffect *= 2f + (TS.SS.VP.TO.WN.F - 2f) * 0.0015f;
            totalAvatarEffect += warriorEffect / 10000f;
            return totalAvatarEffect;
        }

        public static float K(EWarrior warrior)
        {
            // Static TO.ZN value per warrior. Any other warrior returns 0, which leaves the
            // maximum in B(ELevelObj, ESide, float) unchanged.
            switch (warrior)
            {
                case EWarrior.Mercenary: return TS.SS.VP.TO.ZN.A;
                case EWarrior.Knight: return TS.SS.VP.TO.ZN.B;
                case EWarrior.Paladin: return TS.SS.VP.TO.ZN.C;
                case EWarrior.ChiefPaladin: return TS.SS.VP.TO.ZN.D;
                case EWarrior.Goblin: return TS.SS.VP.TO.ZN.E;
                case EWarrior.Orc: return TS.SS.VP.TO.ZN.F;
                case EWarrior.Mutant: return TS.SS.VP.TO.ZN.G;
                case EWarrior.SuperMutant: return TS.SS.VP.TO.ZN.H;
                default: return 0f;
            }
        }

        public static float L(EWarrior warrior)
        {
            // Static TO.XN value per warrior; an unlisted warrior returns 1.
            float result = 1f;

            switch (warrior)
            {
                case EWarrior.Knight:
                    result = TS.SS.VP.TO.XN.B;
                    break;
                case EWarrior.Mercenary:
                    result = TS.SS.VP.TO.XN.A;
                    break;
                case EWarrior.Paladin:
                    result = TS.SS.VP.TO.XN.C;
                    break;
                case EWarrior.ChiefPaladin:
                    result = TS.SS.VP.TO.XN.D;
                    break;
                case EWarrior.Orc:
                    result = TS.SS.VP.TO.XN.F;
                    break;
                case EWarrior.Goblin:
                    result = TS.SS.VP.TO.XN.E;
                    break;
                case EWarrior.Mutant:
                    result = TS.SS.VP.TO.XN.G;
                    break;
                case EWarrior.SuperMutant:
                    result = TS.SS.VP.TO.XN.H;
                    break;
            }
            return result;
        }

        public static int B(int level)
        {
            // Skips one level number: a level equal to TO.bpp becomes bpp + 1, and every other
            // level is returned unchanged. If bpp is 3, levels 2, 3 and 4 map to 2, 4 and 4.
            int result = (level == TS.SS.VP.TO.bpp) ? level + 1 : level;
            return result;
        }

        public static float A(int level)
        {

            int result = B(level);
            // Raises TO.WN.H to the adjusted level minus one. Level 1 gives 1 unless bpp is 1,
            // level 2 gives WN.H, and the level equal to bpp gives the same factor as the level
            // after it.
            float res = Mathf.Pow(TS.SS.VP.TO.WN.H, result - 1);

            return res;
        }

        /// <summary>
        /// Opens each record cjx writes. A(string) does not search for it and instead reads the
        /// fields at fixed offsets from the last comma.
        /// </summary>
        private const string kArmorBegin = "<Armor>";

        /// <summary>
        /// Closes each record cjx writes, after the entry's stats text.
        /// </summary>
        private const string kArmorEnd = "</Armor>";

        /// <summary>
        /// Separates the item name from the flag in cjx. A(string) takes the flag from the
        /// character just after the last occurrence of this separator in a record.
        /// </summary>
        private const string kArmorSplit = ",";

        /// <summary>
        /// Character A(string) splits the text on. Piece 0 of the split is skipped and pieces from
        /// 1 onward are read as records.
        /// </summary>
        private const char kRecordSplit = '/';

        /// <summary>
        /// Flag character A(string) reads as set; cjx writes the same character as the digit 1.
        /// </summary>
        private const char kEnabledFlag = '1';
    }
}
