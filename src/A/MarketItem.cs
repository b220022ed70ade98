/*
 * Represents one marketplace item type as a set of per-stat counters chosen by the item's category
 * (building, tower or warrior), plus a model built from the given stat and type. The counters can
 * be read by position or by stat kind, summed into one total, and written to or read back from a
 * delimited string. Deserialize fills the counters this object already holds, in list order, so it
 * relies on the constructor having added them and on the string having Serialize's layout.
 */
using UnityEngine;
using System.Collections.Generic;

namespace A
{
    public sealed class MarketItem : Marketplace.MarketplaceEntry
    {
        #region Protected members
        protected List<StatDetail> _stats;
        protected MarketItemModel _model;        
        #endregion

        #region Public methods
        public MarketItem(VanityStat stat, EMarketplaceItem type)
            : base(type)
        {
            _stats = new List<StatDetail>();

            // Each category adds four counters in the same order: built or created, purchased, for
            // sale, sold. Any type not listed here gets an empty list, so Count sums nothing and
            // Serialize returns an empty string.
            switch (type)
            {
                case EMarketplaceItem.Building_Castle:
                case EMarketplaceItem.Building_Cottage:
                case EMarketplaceItem.Building_Temple:
                case EMarketplaceItem.Building_MainCamp:
                case EMarketplaceItem.Building_Butchery:
                case EMarketplaceItem.Building_Trap:
                    _stats.Add(new StatDetail(EStatType.BUILDING_BUILT));
                    _stats.Add(new StatDetail(EStatType.BUILDING_PURCHASED));
                    _stats.Add(new StatDetail(EStatType.BUILDING_FOR_SALE));
                    _stats.Add(new StatDetail(EStatType.BUILDING_SOLD));
                    break;
                case EMarketplaceItem.Building_GuardTower:
                case EMarketplaceItem.Building_CannonTower:
                case EMarketplaceItem.Building_ScoutTower:
                case EMarketplaceItem.Building_PoisonTower:
                    _stats.Add(new StatDetail(EStatType.TOWER_BUILT));
                    _stats.Add(new StatDetail(EStatType.TOWER_PURCHASED));
                    _stats.Add(new StatDetail(EStatType.TOWER_FOR_SALE));
                    _stats.Add(new StatDetail(EStatType.TOWER_SOLD));
                    break;
                case EMarketplaceItem.Warrior_Mercenary:
                case EMarketplaceItem.Warrior_Knight:
                case EMarketplaceItem.Warrior_Paladin:
                case EMarketplaceItem.Warrior_Goblin:
                case EMarketplaceItem.Warrior_Orc:
                case EMarketplaceItem.Warrior_Mutant:
				case EMarketplaceItem.Warrior_ChiefPaladin:
				case EMarketplaceItem.Warrior_SuperMutant:		
                    _stats.Add(new StatDetail(EStatType.WARRIOR_CREATED));
                    _stats.Add(new StatDetail(EStatType.WARRIOR_PURCHASED));
                    _stats.Add(new StatDetail(EStatType.WARRIOR_FOR_SALE));
                    _stats.Add(new StatDetail(EStatType.WARRIOR_SOLD));
                    break;
            }
		
            // Built after the counters and independent of them; the Model setter can replace it
            // later.
            _model = new MarketItemModel(stat, type);
        }

        /// <summary>
        /// Indexes the list directly. An index outside the list throws, and for an item type with
        /// no counters every index throws.
        /// </summary>
        public StatDetail GetStat(int i)
        {
            return _stats[i];
        }

        /// <summary>
        /// Linear search that returns the first detail with a matching stat kind, or null when this
        /// item type does not track that stat.
        /// </summary>
        public StatDetail GetStat(EStatType stat)
        {
            foreach (StatDetail det in _stats)
            {
                if (det.Stat == stat)
                {
                    return det;
                }
            }
            return null;
        }
        #endregion

        #region Public properties
        public MarketItemModel Model
        {
            get { return _model; }
            set { _model = value; }
        }

        public int Count
        {
            get 
            {
				// Adds up the Count of every detail. For example, 2 built, 1 purchased, 0 for sale
				// and 3 sold give 6.
				int count = Global.INT_0;
                foreach (StatDetail det in _stats)
                {
                    count += det.Count;
                }
                return count;
            }
        }
        #endregion

        #region Protected methods
        public override string Serialize()
        {
            string s = string.Empty;
            // Each detail appends a delimiter, the enum name and then another delimiter with the
            // count. The string therefore starts with a delimiter, and four details give eight
            // fields after it.
            foreach (StatDetail det in _stats)
            {
                s += KillersConstants.DELIMITER + det.Stat;
                s += KillersConstants.DELIMITER + det.Count;
            }
            return s;
        }

        public override void Deserialize(string str)
        {
            // The loop length comes from this object's list, not from the string. A string with
            // fewer pairs throws on indexing, and extra pairs are ignored. The string is split
            // again on every pass.
            for (int i = Global.INT_0; i < _stats.Count; i++)
            {

                string[] values = str.Split(KillersConstants.DELIMITER.ToCharArray());
                string sType = values[i * Global.INT_2 + Global.INT_1];
                // Overwrites the stat kind with whatever the string names. Enum.Parse throws on an
                // unknown name, and int.Parse below throws on a non-numeric count.
                _stats[i].Stat = (EStatType)System.Enum.Parse(typeof(EStatType), sType);
                _stats[i].Count = int.Parse(values[i * Global.INT_2 + Global.INT_2]);
            }
        }
        #endregion

        #region Embedded classes
        /// <summary>
        /// A mutable pairing of a stat kind with its counter. The counter starts at
        /// Constants.COUNT_UPON_CONSTRUCTION and is then set directly through Count.
        /// </summary>
        public sealed class StatDetail
        {
            #region Protected members
            protected int _count;
            protected EStatType _stat;
            #endregion

            #region Public methods
            public StatDetail(EStatType type)
            {
                _stat = type;
                _count = Constants.COUNT_UPON_CONSTRUCTION;
            }
            #endregion

            #region Public properties
            public int Count
            {
                get { return _count; }
                set { _count = value; }
            }

            public EStatType Stat
            {
                get { return _stat; }
                set { _stat = value; }
            }
            #endregion
        }
        #endregion
    }
}
