/*
 * Builds and ticks the per-battle systems for the player's side: an upgrade set, an opposing
 * BattleAi and, where allowed, an enchantment set. Initialize must run first; it stores the
 * battle, then chooses the Chaos build when SharedState.Side is Chaos and the Order build for any
 * other side, creating the AI for the opposite side. Both upgrade builders ask battle.G which
 * marketplace items are owned and assemble a TC from CD items whose entries depend on those flags.
 * Update, also reachable as A, then advances upgrades, opponent and enchantments in that order,
 * skipping any that is null.
 */
using System.Collections.Generic;

namespace A
{
    public sealed class LC
    {
        /// <summary>
        /// Unset until Initialize; both upgrade builders read it, so they work only after
        /// Initialize has stored it.
        /// </summary>
        protected Battle battle;
        /// <summary>
        /// Null when none of the seven warrior, horn or cavalry items is owned.
        /// </summary>
        protected TC upgrades;
        /// <summary>
        /// Stays null unless the player's side may use faith (Order) or rage (Chaos).
        /// </summary>
        protected SC enchantments;
        protected BattleAi opponent;
        public TC Upgrades
        {
            get
            {
                return this.upgrades;
            }
        }
        public SC Enchantments
        {
            get
            {
                return this.enchantments;
            }
        }
        public BattleAi Opponent
        {
            get
            {
                return this.opponent;
            }
        }

        /// <summary>
        /// The opponent, as the tutorial reads it.
        /// </summary>
        public BattleAi get_A()
        {
            return this.opponent;
        }

        /// <summary>
        /// Update under the name the battle calls it by.
        /// </summary>
        public void A(float deltaTime)
        {
            // Keeps the same order and null checks as Update.
            this.Update(deltaTime);
        }
        /// <summary>
        /// Builds the Order-side upgrades. For example, with only the knight owned, the first CD
        /// gets the KNIGHT and HARBINGER_OF_DOOM knight entries, the paladin and orc/horn/cavalry
        /// items are skipped, and the final item gets the two knight entries, so TC holds two
        /// items.
        /// </summary>
        protected TC CreateCrusadeUpgrades(Game game)
        {
            bool paladinKnights = this.battle.G(EMarketplaceItem.PaladinKnights);
            bool knight = this.battle.G(EMarketplaceItem.Warrior_Knight);
            bool mercenary = this.battle.G(EMarketplaceItem.Warrior_Mercenary);
            bool paladin = this.battle.G(EMarketplaceItem.Warrior_Paladin);
            bool goblin = this.battle.G(EMarketplaceItem.Warrior_Goblin);
            bool orcs = this.battle.G(EMarketplaceItem.Warrior_Orc);
            bool horn = this.battle.G(EMarketplaceItem.Horn);
            bool cavalry = this.battle.G(EMarketplaceItem.Cavalry);
            // paladinKnights is left out of this check, so null comes back when none of the other
            // seven items is owned, whatever paladinKnights holds.
            if (!knight && !mercenary && !paladin && !goblin && !orcs && !horn && !cavalry)
                return null;
            TC upgrade = new TC();
            // TC.B receives the battle and difficulty before any item is added.
            upgrade.B(this.battle, game.SharedState.Difficulty);
            if (knight)
            {
                CD item = new CD(this.battle);
                // Each CD first receives A with a ZC and an int, then its entries; each entry is a
                // WT, a marketplace item and a list of values whose length varies by entry.
                item.A((CD.ZC)EW.A(3741), EW.A(3745));
                if (horn)
                {
                    item.A(WT.KNIGHT, EMarketplaceItem.Horn, new List<float>{ 1.5f, 3f, 4.5f });
                }
                if (knight)
                {
                    item.A(WT.KNIGHT, EMarketplaceItem.Warrior_Knight, new List<float>{ 0.0f, 0.7f, 2.0f });
                    item.A(WT.HARBINGER_OF_DOOM, EMarketplaceItem.Warrior_Knight, new List<float>{ 0.75f, 1.5f, 3.0f });
                }
                if (paladin)
                {
                    item.A(WT.KNIGHT, EMarketplaceItem.Warrior_Paladin, new List<float>{ 0.5f, 0.7f, 1.0f });
                }
                if (mercenary)
                {
                    item.A(WT.KNIGHT, EMarketplaceItem.Warrior_Mercenary, new List<float>{ 5f, 10f, 15f });
                }
                // The item is added only after all its entries are in place.
                upgrade.B(item);
            }
            // Second item exists only when the paladin is owned; orc, horn, cavalry, paladin and
            // knight entries join it as owned.
            if (paladin)
            {
                CD item = new CD(this.battle);
                item.A((CD.ZC)EW.A(3849), EW.A(3853));
                if (orcs)
                {
                    item.A((WT)EW.A(3857), (EMarketplaceItem)EW.A(3861), new List<float>{ EW.cgr(3865), EW.cgr(3869), EW.cgr(3873) });
                }
                if (horn)
                {
                    item.A(WT.PALADIN, EMarketplaceItem.Horn, new List<float>{2.0f, 4.0f, 6.0f });
                }
                if (cavalry)
                {
                    item.A((WT)EW.A(3897), (EMarketplaceItem)EW.A(3901), new List<float>{ EW.cgr(3905), EW.cgr(3909) });
                }
                if (paladin)
                {
                    item.A(WT.PALADIN, EMarketplaceItem.Warrior_Paladin, new List<float>{ 1.5f, 1.7f, 2.0f });
                }
                if (knight)
                {
                    item.A(WT.PALADIN, EMarketplaceItem.Warrior_Knight, new List<float>{ 0.0f, 0.7f, 2.0f });
                }
                upgrade.B(item);
            }
            // Third item exists when any of orcs, horn or cavalry is owned.
            if (orcs || horn || cavalry)
            {
                CD item = new CD(this.battle);
                item.A((CD.ZC)EW.A(3953), EW.A(3957));
                if (orcs)
                {
                    item.A((WT)EW.A(3961), (EMarketplaceItem)EW.A(3965), new List<float>{ EW.cgr(3969), EW.cgr(3973), EW.cgr(3977) });
                }
                if (horn)
                {
                    item.A((WT)EW.A(3981), (EMarketplaceItem)EW.A(3985), new List<float>{ EW.cgr(3989), EW.cgr(3993), EW.cgr(3997) });
                }
                if (cavalry)
                {
                    item.A((WT)EW.A(4001), (EMarketplaceItem)EW.A(4005), new List<float>{ EW.cgr(4009), EW.cgr(4013) });
                }
                upgrade.B(item);
            }
            // The final item is always added: each of the seven checked flags adds at least one
            // entry here, so past the null check it is never empty.
            CD mercenaryItem = new CD(this.battle);
            if (paladinKnights)
            {
                mercenaryItem.A((WT)EW.A(4017), (EMarketplaceItem)EW.A(4021), new List<float>{ EW.cgr(4025) });
            }
            if (orcs)
            {
                // This entry carries five values, where most others carry one to four.
                mercenaryItem.A(WT.ALL_UNITS, EMarketplaceItem.Warrior_Orc, new List<float>{ 4f, 8f, 12f, 16f, 20f });
            }
            if (horn)
            {
                mercenaryItem.A((WT)EW.A(4057), (EMarketplaceItem)EW.A(4061), new List<float>{ EW.cgr(4065), EW.cgr(4069) });
            }
            if (cavalry)
            {
                mercenaryItem.A((WT)EW.A(4073), (EMarketplaceItem)EW.A(4077), new List<float>{ EW.cgr(4081), EW.cgr(4085) });
            }
            if (paladin)
            {
                mercenaryItem.A((WT)EW.A(4089), (EMarketplaceItem)EW.A(4093), new List<float>{ EW.cgr(4097), EW.cgr(4101), EW.cgr(4105) });
                mercenaryItem.A((WT)EW.A(4109), (EMarketplaceItem)EW.A(4113), new List<float>{ EW.cgr(4117), EW.cgr(4121) });
            }
            if (goblin)
            {
                mercenaryItem.A((WT)EW.A(4125), (EMarketplaceItem)EW.A(4129), new List<float>{ EW.cgr(4133), EW.cgr(4137), EW.cgr(4141), EW.cgr(4145) });
                mercenaryItem.A((WT)EW.A(4149), (EMarketplaceItem)EW.A(4153), new List<float>{ EW.cgr(4157) });
            }
            if (mercenary)
            {
                mercenaryItem.A(WT.ALL_UNITS, EMarketplaceItem.Warrior_Mercenary, new List<float>{ 5f, 10f, 15f });
                mercenaryItem.A((WT)EW.A(4181), (EMarketplaceItem)EW.A(4185), new List<float>{ EW.cgr(4189), EW.cgr(4193), EW.cgr(4197) });
            }
            if (knight)
            {
                mercenaryItem.A((WT)EW.A(4201), (EMarketplaceItem)EW.A(4205), new List<float>{ EW.cgr(4209), EW.cgr(4213), EW.cgr(4217), EW.cgr(4221) });
                mercenaryItem.A(WT.ALL_UNITS, EMarketplaceItem.Warrior_Knight, new List<float>{ 5f, 10f, 15f});
            }
            upgrade.B(mercenaryItem);
            return upgrade;
        }
        /// <summary>
        /// Builds the Chaos-side upgrades in the same shape as the crusade builder, but the first
        /// item is gated on the mercenary. For example, with only the horn owned, the mercenary and
        /// paladin items are skipped, the third item gets one horn entry, and the final item gets
        /// the ALL_UNITS horn entry with five values, so TC holds two items.
        /// </summary>
        protected TC CreateChaosUpgrades(Game game)
        {
            bool paladinKnights = this.battle.G(EMarketplaceItem.PaladinKnights);
            bool knight = this.battle.G(EMarketplaceItem.Warrior_Knight);
            bool mercenary = this.battle.G(EMarketplaceItem.Warrior_Mercenary);
            bool paladin = this.battle.G(EMarketplaceItem.Warrior_Paladin);
            bool goblin = this.battle.G(EMarketplaceItem.Warrior_Goblin);
            bool orcs = this.battle.G(EMarketplaceItem.Warrior_Orc);
            bool horn = this.battle.G(EMarketplaceItem.Horn);
            bool cavalry = this.battle.G(EMarketplaceItem.Cavalry);
            // The same null rule as the crusade builder: paladinKnights alone does not count.
            if (!knight && !mercenary && !paladin && !goblin && !orcs && !horn && !cavalry)
                return null;
            TC upgrade = new TC();
            upgrade.B(this.battle, game.SharedState.Difficulty);
            // First item exists only when the mercenary is owned, with orc, horn, mercenary,
            // paladin and knight entries as owned.
            if (mercenary)
            {
                CD item = new CD(this.battle);
                item.A((CD.ZC)EW.A(4277), EW.A(4281));
                if (orcs)
                {
                    item.A((WT)EW.A(4285), (EMarketplaceItem)EW.A(4289), new List<float> { EW.cgr(4293), EW.cgr(4297), EW.cgr(4301) });
                }
                if (horn)
                {
                    item.A((WT)EW.A(4305), (EMarketplaceItem)EW.A(4309), new List<float> { EW.cgr(4313), EW.cgr(4317), EW.cgr(4321) });
                }
                if (mercenary)
                {
                    item.A(WT.MERCENARY, EMarketplaceItem.Warrior_Mercenary, new List<float> { 7f, 8f, 9f });
                    item.A((WT)EW.A(4345), (EMarketplaceItem)EW.A(4349), new List<float> { EW.cgr(4353), EW.cgr(4357) });
                }
                if (paladin)
                {
                    item.A(WT.MERCENARY, EMarketplaceItem.Warrior_Paladin, new List<float> { 2f, 4f, 6f });
                }
                if (knight)
                {
                    item.A(WT.MERCENARY, EMarketplaceItem.Warrior_Knight, new List<float> { 2f, 6f, 10f });
                }
                upgrade.B(item);
            }
            // Second item exists only when the paladin is owned; here its own paladin and
            // mercenary entries target CAVALRY.
            if (paladin)
            {
                CD item = new CD(this.battle);
                item.A((CD.ZC)EW.A(4401), EW.A(4405));
                if (orcs)
                {
                    item.A((WT)EW.A(4409), (EMarketplaceItem)EW.A(4413), new List<float> { EW.cgr(4417), EW.cgr(4421), EW.cgr(4425) });
                }
                if (horn)
                {
                    item.A((WT)EW.A(4429), (EMarketplaceItem)EW.A(4433), new List<float> { EW.cgr(4437), EW.cgr(4441) });
                }
                if (cavalry)
                {
                    item.A((WT)EW.A(4445), (EMarketplaceItem)EW.A(4449), new List<float> { EW.cgr(4453), EW.cgr(4457) });
                }
                if (paladin)
                {
                    item.A(WT.CAVALRY, EMarketplaceItem.Warrior_Paladin, new List<float> { 2f, 4f, 6f });
                }
                if (mercenary)
                {
                    item.A(WT.CAVALRY, EMarketplaceItem.Warrior_Mercenary, new List<float> { 5f, 10f, 15f });
                }
                upgrade.B(item);
            }
            // Third item exists when any of orcs, horn or cavalry is owned; its orc entry has four
            // values here, against three in the crusade builder.
            if (orcs || horn || cavalry)
            {
                CD item = new CD(this.battle);
                item.A((CD.ZC)EW.A(4501), EW.A(4505));
                if (orcs)
                {
                    item.A((WT)EW.A(4509), (EMarketplaceItem)EW.A(4513), new List<float> { EW.cgr(4517), EW.cgr(4521), EW.cgr(4525), EW.cgr(4529) });
                }
                if (horn)
                {
                    item.A((WT)EW.A(4533), (EMarketplaceItem)EW.A(4537), new List<float> { EW.cgr(4541), EW.cgr(4545), EW.cgr(4549) });
                }
                if (cavalry)
                {
                    item.A((WT)EW.A(4553), (EMarketplaceItem)EW.A(4557), new List<float> { EW.cgr(4561), EW.cgr(4565) });
                }
                upgrade.B(item);
            }
            // Always added; as in the crusade builder every checked flag contributes at least one
            // entry.
            CD mercenaryItem = new CD(this.battle);
            if (paladinKnights)
            {
                mercenaryItem.A((WT)EW.A(4569), (EMarketplaceItem)EW.A(4573), new List<float> { EW.cgr(4577) });
            }
            if (orcs)
            {
                // Seven values, the longest list in either builder.
                mercenaryItem.A(WT.ALL_UNITS, EMarketplaceItem.Warrior_Orc, new List<float> { 10f, 15f, 18f, 20f, 22f, 25f, 28f });
            }
            if (horn)
            {
                mercenaryItem.A(WT.ALL_UNITS, EMarketplaceItem.Horn, new List<float> { 3.5f, 4f, 5f,8f, 10f });
            }
            if (cavalry)
            {
                mercenaryItem.A((WT)EW.A(4645), (EMarketplaceItem)EW.A(4649), new List<float> { EW.cgr(4653), EW.cgr(4657), EW.cgr(4661), EW.cgr(4665), EW.cgr(4669) });
            }
            if (paladin)
            {
                mercenaryItem.A((WT)EW.A(4673), (EMarketplaceItem)EW.A(4677), new List<float> { EW.cgr(4681), EW.cgr(4685), EW.cgr(4689), EW.cgr(4693) });
                mercenaryItem.A((WT)EW.A(4697), (EMarketplaceItem)EW.A(4701), new List<float> { EW.cgr(4705), EW.cgr(4709), EW.cgr(4713) });
            }
            if (goblin)
            {
                mercenaryItem.A((WT)EW.A(4717), (EMarketplaceItem)EW.A(4721), new List<float> { EW.cgr(4725), EW.cgr(4729), EW.cgr(4733), EW.cgr(4737) });
                mercenaryItem.A((WT)EW.A(4741), (EMarketplaceItem)EW.A(4745), new List<float> { EW.cgr(4749), EW.cgr(4753), EW.cgr(4757) });
            }
            if (knight)
            {
                mercenaryItem.A(WT.ALL_UNITS, EMarketplaceItem.Warrior_Knight, new List<float> { 1.5f, 2.5f, 4.0f, 5.5f, 7.0f });
                mercenaryItem.A((WT)EW.A(4789), (EMarketplaceItem)EW.A(4793), new List<float> { EW.cgr(4797), EW.cgr(4801) });
            }
            if (mercenary)
            {
                mercenaryItem.A((WT)EW.A(4805), (EMarketplaceItem)EW.A(4809), new List<float> { EW.cgr(4813), EW.cgr(4817), EW.cgr(4821), EW.cgr(4825) });
                mercenaryItem.A(WT.ALL_UNITS, EMarketplaceItem.Warrior_Mercenary, new List<float> { 2f, 3f, 4f });
            }
            upgrade.B(mercenaryItem);
            return upgrade;
        }
        /// <summary>
        /// Must be called before Update does any work; otherwise all three systems stay null and
        /// Update does nothing.
        /// </summary>
        public void Initialize(Battle battle, Game game)
        {
            // Stored first because both upgrade builders and the enchantment setup read
            // this.battle.
            this.battle = battle;
            // The opponent always plays the side opposite the player: Chaos against any non-Chaos
            // player, Order against Chaos.
            if (game.SharedState.Side != ESide.Chaos)
            {
                this.upgrades = this.CreateCrusadeUpgrades(game);
                this.opponent = new BattleAi(this.battle, ESide.Chaos, game.SharedState.Difficulty);
                // Without faith no SC is created and enchantments stays null.
                if (this.battle.CanOrderUseFaith)
                {
                    this.enchantments = new SC();
                    // SC.B receives the battle and difficulty before any enchantment is added.
                    this.enchantments.B(this.battle, game.SharedState.Difficulty);
                    // Each owned enchantment item adds its enchantment; owning none leaves an
                    // empty SC that Update still ticks.
                    if (this.battle.G(EMarketplaceItem.Enchantment_Armour))
                    {
                        this.enchantments.B(EEnchantment.Armour);
                    }
                    if (this.battle.G(EMarketplaceItem.Enchantment_Repair))
                    {
                        this.enchantments.B(EEnchantment.Repair);
                    }
                    if (this.battle.G(EMarketplaceItem.Enchantment_Explosives))
                    {
                        this.enchantments.B(EEnchantment.Explosives);
                    }
                    if (this.battle.G(EMarketplaceItem.Enchantment_DoubleEffort))
                    {
                        this.enchantments.B(EEnchantment.DoubleEffort);
                    }
                }
            }
            else
            {
                this.upgrades = this.CreateChaosUpgrades(game);
                this.opponent = new BattleAi(this.battle, ESide.Order, game.SharedState.Difficulty);
                // Without rage no SC is created and enchantments stays null.
                if (this.battle.CanChaosUseRage)
                {
                    this.enchantments = new SC();
                    this.enchantments.B(this.battle, game.SharedState.Difficulty);
                    // Chaos adds PatchUp, Fear, Overwork and Spikes by the same per-item checks.
                    if (this.battle.G(EMarketplaceItem.Enchantment_PatchUp))
                    {
                        this.enchantments.B(EEnchantment.PatchUp);
                    }
                    if (this.battle.G(EMarketplaceItem.Enchantment_Fear))
                    {
                        this.enchantments.B(EEnchantment.Fear);
                    }
                    if (this.battle.G(EMarketplaceItem.Enchantment_Overwork))
                    {
                        this.enchantments.B(EEnchantment.Overwork);
                    }
                    if (this.battle.G(EMarketplaceItem.Enchantment_Spikes))
                    {
                        this.enchantments.B(EEnchantment.Spikes);
                    }
                }
            }
        }
        /// <summary>
        /// Ticks upgrades, then the opponent, then enchantments with the same delta; a null system
        /// is skipped.
        /// </summary>
        public void Update(float deltaTime)
        {
            if (this.upgrades != null)
            {
                this.upgrades.B(deltaTime);
            }
            if (this.opponent != null)
            {
                this.opponent.A(deltaTime);
            }
            if (this.enchantments != null)
            {
                ((YC)this.enchantments).B(deltaTime);
            }
        }
    }
}
