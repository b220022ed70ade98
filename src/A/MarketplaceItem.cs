/*
 * Represents one entry on a battle's scrolling marketplace strip. It binds an EMarketplaceItem to
 * frame textures, price-tag textures, a price resource and a base price, and drives four UI
 * elements that the constructor creates from the container. The constructor calls SetItem, which
 * resets visuals, applies appearance and price, and reads the radius of the matching level-object
 * prefab for the current side. Each Update places the elements according to mode: Idle and Fading
 * follow slidePosition along an arc, while Moving feeds moveStart and moveTarget (set by
 * StartAnimation or Purchase) to the tween and may finally remove the entry and hand it to
 * marketplace.Released. Slide advances slidePosition, and when it wraps it rebinds the entry to
 * the item at its slot through ReloadItemAtSlot. Balance checks and payment go through the DG
 * bank, keyed by priceResource.
 */
using System.Collections.Generic;
using UnityEngine;

namespace A
{
    /// <summary>
    /// An item offered in the marketplace, together with its price tag and label.
    /// </summary>
    public sealed partial class MarketplaceItem
    {
        /// <summary>
        /// Represents the current animation mode of the item.
        /// </summary>
        public enum InteractionMode
        {
            /// <summary>
            /// The item rests on the marketplace strip and follows it.
            /// </summary>
            Idle,

            /// <summary>
            /// The item moves from its start position towards its target position.
            /// </summary>
            Moving,

            /// <summary>
            /// The item fades while it keeps following the strip.
            /// </summary>
            Fading
        }

        #region DATA
        /// <summary>
        /// A reference to the global instance of marketplace
        /// </summary>
        protected Marketplace marketplace;

        /// <summary>
        /// A reference to a box of textures used in the marketplace
        /// </summary>
        protected MarketplaceElements elements;

        /// <summary>
        /// The battle's Game, taken from battle.Game in the constructor; supplies the shared item
        /// manager and side, and the world's level objects that UpdateAvailability scans.
        /// </summary>
        protected Game game;

        /// <summary>
        /// A reference to the Item manager singleton
        /// </summary>
        protected ItemManager itemManager;

        /// <summary>
        /// The category of item
        /// </summary>
        protected EMarketplaceItemType category;

        /// <summary>
        /// The item
        /// </summary>
        protected EMarketplaceItem item;

        /// <summary>
        /// The resource the item is paid with
        /// </summary>
        protected EBattleResource priceResource;

        /// <summary>
        /// What is the basic price of this item?
        /// </summary>
        protected float basePrice;

        /// <summary>
        /// Not used
        /// </summary>
        protected float unusedValue;

        /// <summary>
        /// Final rounded number that shows up on the screen
        /// </summary>
        protected int price;

        /// <summary>
        /// The mode that our item is in.
        /// </summary>
        protected InteractionMode mode;

        /// <summary>
        /// UI Root group object of the item
        /// </summary>
        protected TB rootGroup;

        /// <summary>
        /// UI Root group object for price
        /// </summary>
        protected TB priceGroup;

        /// <summary>
        /// UI Root group object for item icon
        /// </summary>
        protected TB iconGroup;

        /// <summary>
        /// Frame for when item is unlocked
        /// </summary>
        protected FastTexture unlockedFrame;

        /// <summary>
        /// Frame for when item is locked
        /// </summary>
        protected FastTexture lockedFrame;

        /// <summary>
        /// Price tag graphic.
        /// </summary>
        protected FastTexture badge;

        /// <summary>
        /// Locked price tag graphic
        /// </summary>
        protected FastTexture lockedBadge;

        /// <summary>
        /// Label that shows the price of the item
        /// </summary>
        protected TextLabel priceLabel;

        /// <summary>
        /// Position of the item along the marketplace strip
        /// </summary>
        protected float slidePosition;

        /// <summary>
        /// Animation timer
        /// </summary>
        protected US tween;

        /// <summary>
        /// Source of the marketplace textures, fonts, level-object prefabs and shared state;
        /// SetItem and ResetVisuals skip their pricing, label and radius steps when it is null.
        /// </summary>
        protected Battle battle;

        protected Shop shop;

        /// <summary>
        /// The constructor obtains all four UI elements through this container's get_A(), and
        /// Update passes the same four elements to get_A().A(...) before adding this entry to
        /// marketplace.Released.
        /// </summary>
        protected AC uiContainer;

        /// <summary>
        /// Queried for the balance of priceResource in CheckFunds and GetAvailableResource, and
        /// charged through cjb(priceResource, price) in Purchase.
        /// </summary>
        protected DG resourceBank;

        /// <summary>
        /// Start point passed to tween.A in Moving updates; StartAnimation and Purchase both set it
        /// to the root's current position.
        /// </summary>
        protected Vector2 moveStart;

        /// <summary>
        /// End point for Moving updates: StartAnimation sets it to the current root position,
        /// Purchase to the caller's target.
        /// </summary>
        protected Vector2 moveTarget;

        /// <summary>
        /// Radius of the level object that belongs to the item
        /// </summary>
        protected float radius;

        /// <summary>
        /// List of the unlocked items
        /// </summary>
        protected List<EMarketplaceItem> unlockedItems;

        /// <summary>
        /// List of item textures
        /// </summary>
        protected FastTexture[] itemTextures;

        /// <summary>
        /// List of price tag panel textures
        /// </summary>
        protected FastTexture[] priceTagTextures;

        /// <summary>
        /// Whether this item is unlocked or not
        /// </summary>
        protected bool isUnlocked;

        /// <summary>
        /// Read by GetHighlightValue: while the marketplace is open and this is set, a fixed EW
        /// value is returned instead of the side colour's alpha; ResetVisuals assigns it on every
        /// rebind.
        /// </summary>
        protected bool highlightHidden;

        /// <summary>
        /// Combined with enabled in E(); set in the constructor and rewritten by ResetAvailability
        /// and UpdateAvailability, both of which act only for items of one category.
        /// </summary>
        protected bool isAvailable;

        protected float presentationValue;

        /// <summary>
        /// Slot of this entry in the marketplace's item list, read through marketplace.A(slotIndex)
        /// when rebinding; Slide folds it back into the range from 0 up to the list count, and a
        /// placement lowers it on entries at higher slots.
        /// </summary>
        protected int slotIndex;

        /// <summary>
        /// Set on every entry showing an item when that item is placed, so their next Moving update
        /// finishes at once; the finishing step then resets it.
        /// </summary>
        protected bool pendingRemoval;

        protected bool unusedFlag;

        /// <summary>
        /// Starts true; H shows the unlocked frame and badge only while both this and isUnlocked
        /// hold.
        /// </summary>
        protected bool enabled = true;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="A.MarketplaceItem"/> class.
        /// </summary>
        public MarketplaceItem(Battle battle, AC container, Marketplace marketplace, DG resourceBank, float slidePosition, EMarketplaceItem item, int slotIndex, List<EMarketplaceItem> unlockedItems, int depth)
        {
            // tween and isAvailable are set before any reference is stored, so they hold values
            // even before SetItem runs.
            tween = new US(EW.cgr(34021));
            isAvailable = EW.A(34025) != 0;

            this.battle = battle;
            elements = battle.MarketElements;
            game = this.battle.Game;
            uiContainer = container;
            this.marketplace = marketplace;
            this.resourceBank = resourceBank;
            itemManager = game.SharedState.ItemManager;

            // Each UI element is created from the container and given a depth based on the depth
            // argument, with EW offsets added for the price group, icon and label.
            rootGroup = uiContainer.get_A().A();
            rootGroup.set_C(depth);

            priceGroup = uiContainer.get_A().A();
            priceGroup.set_C(depth + EW.A(34029));
            priceGroup.set_F(EW.cgr(34033));

            iconGroup = uiContainer.get_A().A();
            // The icon always carries the locked marketplace texture; SetItem and Update move it
            // onto the root only while the item is locked.
            iconGroup.set_B(elements.m_texMarketplaceItemLocked);
            iconGroup.set_C(depth + EW.A(34037));
            iconGroup.set_F(EW.cgr(34041));

            // The label comes from the container argument, which is the same object just stored in
            // uiContainer.
            priceLabel = container.get_A().A();
            priceLabel.set_B(this.battle.FontResources);
            priceLabel.set_B(this.battle.m_texFontResources);
            priceLabel.set_C(depth + EW.A(34045));
            priceLabel.set_F(EW.cgr(34049));

            this.slidePosition = slidePosition;

            this.unlockedItems = unlockedItems;
            // Unlock state is taken from the constructor argument. SetItem recomputes it when the
            // slot's item changes.
            isUnlocked = this.unlockedItems.Contains(item);
            // Both texture arrays must be assigned before SetItem, because ApplyItemAppearance and
            // ApplyItemPrice index into them.
            itemTextures = elements.m_texAllMarketplaceItems;
            priceTagTextures = elements.m_texAllMarketplacePriceTags;

            // SetItem runs before slotIndex is assigned, so slotIndex still holds zero during this
            // first bind; SetItem does not read it.
            SetItem(item);

            this.slotIndex = slotIndex;
        }

        /// <summary>
        /// Written by ApplyItemAppearance from a per-item EW value on every bind of a listed item.
        /// </summary>
        public EMarketplaceItemType Category
        {
            get { return category; }
            set { category = value; }
        }

        /// <summary>
        /// ApplyItemAppearance assigns this from an EW value per case rather than from its
        /// argument, so Item, A and get_A report that value after a bind.
        /// </summary>
        public EMarketplaceItem Item
        {
            get { return item; }
            set { item = value; }
        }

        /// <summary>
        /// Chosen per item in ApplyItemPrice; keys the balance reads and the charge made in
        /// Purchase.
        /// </summary>
        public EBattleResource PriceResource
        {
            get { return priceResource; }
        }

        /// <summary>
        /// Whole-number price shown on the label; only RoundPrice writes it, from basePrice.
        /// </summary>
        public int Price
        {
            get { return price; }
        }

        /// <summary>
        /// Update checks mode at the start of each call, so a value set here takes effect on the
        /// next update.
        /// </summary>
        public InteractionMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public TB RootGroup
        {
            get { return rootGroup; }
            set { rootGroup = value; }
        }

        public TB PriceGroup
        {
            get { return priceGroup; }
            set { priceGroup = value; }
        }

        public TB IconGroup
        {
            get { return iconGroup; }
            set { iconGroup = value; }
        }

        public FastTexture UnlockedFrame
        {
            get { return unlockedFrame; }
            set { unlockedFrame = value; }
        }

        public TextLabel PriceLabel
        {
            get { return priceLabel; }
            set { priceLabel = value; }
        }

        /// <summary>
        /// Fraction along the strip: GetTrackX maps 0 to TS.SS.QS.HR.C and 1 to TS.SS.QS.HR.D, so
        /// with C 100 and D 500 a value of 0.25 gives 100 + 400 * 0.25 = 200.
        /// </summary>
        public float SlidePosition
        {
            get { return slidePosition; }
            set { slidePosition = value; }
        }

        /// <summary>
        /// Copied from the LevelObjData of the prefab whose level object matches the item; if no
        /// prefab matches, the previous value stays.
        /// </summary>
        public float Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        /// <summary>
        /// Setting this does not repaint; Refresh, or the H call in Idle and Fading updates, shows
        /// the new state.
        /// </summary>
        public bool IsUnlocked
        {
            get { return isUnlocked; }
            set { isUnlocked = value; }
        }

        public bool HighlightHidden
        {
            get { return highlightHidden; }
            set { highlightHidden = value; }
        }

        public bool IsAvailable
        {
            get { return isAvailable; }
        }

        public bool PendingRemoval
        {
            get { return pendingRemoval; }
            set { pendingRemoval = value; }
        }

        /// <summary>
        /// Reads and writes the root group's position through its L cast; SetItem copies it to the
        /// icon of a locked item.
        /// </summary>
        public Vector2 Position
        {
            get { return ((L)rootGroup).get_B(); }
            set { ((L)rootGroup).set_B(value); }
        }

        /// <summary>
        /// Horizontal gap from the price group to the root in stage units: a root x of 300, a price
        /// x of 240 and a FixX of 2 give (300 - 240) / 2 = 30.
        /// </summary>
        public float GetPriceOffset()
        {
            Vector2 rootPosition = ((L)rootGroup).get_B();
            return (rootPosition.x - ((L)priceGroup).get_B().x) / Stage.FixX;
        }

        /// <summary>
        /// Starts a new animation from the current position
        /// </summary>
        public void StartAnimation()
        {
            // Both endpoints are the current root position, so Moving updates keep the root in
            // place until moveTarget changes.
            tween = new US(EW.cgr(32621));
            mode = (InteractionMode)EW.A(32625);
            moveStart = ((L)rootGroup).get_B();
            moveTarget = ((L)rootGroup).get_B();
        }

        /// <summary>
        /// Pays for the item and sets the position it moves to
        /// </summary>
        public void Purchase(Vector2 target)
        {
            // The endpoints are captured before payment, so the motion starts wherever the root is
            // now.
            mode = (InteractionMode)EW.A(32629);
            moveStart = ((L)rootGroup).get_B();
            moveTarget = target;

            // log transaction!
            battle.Game.SharedState.ResourcesSpent += price;
            // The bank is charged the rounded price, the same amount added to ResourcesSpent
            // above; no balance check happens in this method.
            resourceBank.cjb(priceResource, price);
        }

        /// <summary>
        /// The first assignment is overwritten. The second turns the test "balance below price"
        /// into 0 or 1 and compares that with an EW value: a balance of 40 against a price of 50
        /// gives 1, and 60 against 50 gives 0.
        /// </summary>
        public bool CheckFunds()
        {
            bool result = EW.A(32657) != 0;
            float available = resourceBank.A(priceResource);
            result = (!(available >= price) ? 1 : 0) == EW.A(32661);
            return result;
        }

        /// <summary>
        /// Balance of this item's own price resource, as the bank reports it.
        /// </summary>
        public int GetAvailableResource()
        {
            return resourceBank.A(priceResource);
        }

        /// <summary>
        /// Refreshes the colours and sizes of the aesthetic UI
        /// </summary>
        protected void ResetVisuals()
        {
            // SetItem calls this before the new item's textures and price are applied, so every
            // rebind starts from the same mode, tween value and root settings.
            mode = (InteractionMode)EW.A(32665);
            tween.set_A(EW.cgr(32669));
            rootGroup.set_D(EW.cgr(32673));
            rootGroup.set_F(EW.cgr(32677));

            // update visual states
            if (battle != null) {
                priceGroup.set_D(EW.cgr(32681));
                priceLabel.set_D(EW.cgr(32685));

                highlightHidden = EW.A(32689) != 0;
                // An unlocked item's label takes GetHighlightValue, which depends on whether the
                // marketplace is open; a locked item's label takes a fixed EW value.
                if (isUnlocked) {
                    priceGroup.set_F(EW.cgr(32693));
                    priceLabel.set_F(GetHighlightValue());
                } else {
                    priceGroup.set_F(EW.cgr(32697));
                    priceLabel.set_F(EW.cgr(32701));
                }
            }
        }

        /// <summary>
        /// Recomputes resource, badges and basePrice for the current Item, then rounds and redraws
        /// the label. H is not called, so new badges appear only at the next H call.
        /// </summary>
        public void RefreshPrice()
        {
            ApplyItemPrice(Item);
            UpdatePriceLabel();
        }

        /// <summary>
        /// Rounding happens here, so after this call the label text always matches price; G() is
        /// called once the text is set.
        /// </summary>
        public void UpdatePriceLabel()
        {
            RoundPrice();
            priceLabel.set_B(price.ToString());
            priceLabel.G();
        }

        /// <summary>
        /// Rebinds this entry to newItem: visuals are reset first, then appearance, then price and
        /// radius. isUnlocked is recomputed for newItem before the visuals are reset.
        /// </summary>
        private void SetItem(EMarketplaceItem newItem)
        {
            isUnlocked = unlockedItems.Contains(newItem);
            ResetVisuals();
            // Appearance is applied even without a battle; pricing is skipped when battle is null,
            // which leaves the previous badges and base price in place.
            ApplyItemAppearance(newItem);
            if (battle != null) {
                ApplyItemPrice(newItem);
            }

            // H runs after both switches, so it chooses from the textures just picked for newItem.
            H();
            // A locked item's icon is placed on the root at once; Update keeps it there
            // afterwards.
            if (!isUnlocked) {
                iconGroup.set_F(EW.cgr(32705));
                ((L)iconGroup).set_B(Position);
            }

            // visual states.
            if (battle != null) {
                if (isUnlocked) {
                    priceGroup.set_F(EW.cgr(32709));
                    priceLabel.set_F(GetHighlightValue());
                } else {
                    priceGroup.set_F(EW.cgr(32713));
                    priceLabel.set_F(EW.cgr(32717));
                }

                presentationValue = EW.cgr(32721);
                priceGroup.D();
                // Redraws the label from the basePrice that ApplyItemPrice just set.
                UpdatePriceLabel();

                // The shared side selects which prefab list is searched for the radius: the order
                // list for one EW side, the chaos list otherwise.
                if ((int)battle.Game.SharedState.Side == EW.A(32725)) {
                    GameObject[] orderObjects = battle.m_prfbOrderLevelObjs;
                    // The loop does not stop at a match, so if several prefabs share the level
                    // object, the last one checked sets the radius; prefabs without LevelObjData
                    // are skipped.
                    for (int i = EW.A(32729); i < orderObjects.Length; i += EW.A(32733)) {
                        GameObject prefab = orderObjects[i];
                        LevelObjData data = prefab.GetComponent<LevelObjData>();
                        if (data == null) {
                            continue;
                        }

                        ELevelObj levelObj = data.m_levelObj;
                        if (levelObj == Marketplace.ckv(newItem)) {
                            radius = data.m_radius;
                        }
                    }
                } else {
                    GameObject[] chaosObjects = battle.m_prfbChaosLevelObjs;
                    for (int i = EW.A(32737); i < chaosObjects.Length; i += EW.A(32741)) {
                        GameObject prefab = chaosObjects[i];
                        LevelObjData data = prefab.GetComponent<LevelObjData>();
                        if (data == null) {
                            continue;
                        }

                        ELevelObj levelObj = data.m_levelObj;
                        if (levelObj == Marketplace.ckv(newItem)) {
                            radius = data.m_radius;
                        }
                    }
                }
            }

            // Both groups get D() only after all texture and position changes above.
            iconGroup.D();
            rootGroup.D();
        }

        /// <summary>
        /// Each case sets category, item and the unlocked and locked frames from itemTextures at EW
        /// indices. An item not listed here leaves all four fields as the previous bind set them.
        /// </summary>
        private void ApplyItemAppearance(EMarketplaceItem newItem)
        {
            EMarketplaceItem selected = newItem;
            switch (selected) {
            case EMarketplaceItem.Building_Castle:
                category = (EMarketplaceItemType)EW.A(32745);
                item = (EMarketplaceItem)EW.A(32749);
                unlockedFrame = itemTextures[EW.A(32753)];
                lockedFrame = itemTextures[EW.A(32757)];
                break;
            case EMarketplaceItem.Building_Cottage:
                category = (EMarketplaceItemType)EW.A(32761);
                item = (EMarketplaceItem)EW.A(32765);
                unlockedFrame = itemTextures[EW.A(32769)];
                lockedFrame = itemTextures[EW.A(32773)];
                break;
            case EMarketplaceItem.Building_Temple:
                category = (EMarketplaceItemType)EW.A(32777);
                item = (EMarketplaceItem)EW.A(32781);
                unlockedFrame = itemTextures[EW.A(32785)];
                lockedFrame = itemTextures[EW.A(32789)];
                break;
            case EMarketplaceItem.Building_GuardTower:
                category = (EMarketplaceItemType)EW.A(32793);
                item = (EMarketplaceItem)EW.A(32797);
                unlockedFrame = itemTextures[EW.A(32801)];
                lockedFrame = itemTextures[EW.A(32805)];
                break;
            case EMarketplaceItem.Building_CannonTower:
                category = (EMarketplaceItemType)EW.A(32809);
                item = (EMarketplaceItem)EW.A(32813);
                unlockedFrame = itemTextures[EW.A(32817)];
                lockedFrame = itemTextures[EW.A(32821)];
                break;
            case EMarketplaceItem.Warrior_Mercenary:
                category = (EMarketplaceItemType)EW.A(32825);
                item = (EMarketplaceItem)EW.A(32829);
                unlockedFrame = itemTextures[EW.A(32833)];
                lockedFrame = itemTextures[EW.A(32837)];
                break;
            case EMarketplaceItem.Warrior_Knight:
                category = (EMarketplaceItemType)EW.A(32841);
                item = (EMarketplaceItem)EW.A(32845);
                unlockedFrame = itemTextures[EW.A(32849)];
                lockedFrame = itemTextures[EW.A(32853)];
                break;
            case EMarketplaceItem.Warrior_Paladin:
                category = (EMarketplaceItemType)EW.A(32857);
                item = (EMarketplaceItem)EW.A(32861);
                unlockedFrame = itemTextures[EW.A(32865)];
                lockedFrame = itemTextures[EW.A(32869)];
                break;
            case EMarketplaceItem.Warrior_ChiefPaladin:
                category = (EMarketplaceItemType)EW.A(32873);
                item = (EMarketplaceItem)EW.A(32877);
                unlockedFrame = itemTextures[EW.A(32881)];
                lockedFrame = itemTextures[EW.A(32885)];
                break;
            case EMarketplaceItem.Enchantment_Armour:
                category = (EMarketplaceItemType)EW.A(32889);
                item = (EMarketplaceItem)EW.A(32893);
                unlockedFrame = itemTextures[EW.A(32897)];
                lockedFrame = itemTextures[EW.A(32901)];
                break;
            case EMarketplaceItem.Enchantment_Repair:
                category = (EMarketplaceItemType)EW.A(32905);
                item = (EMarketplaceItem)EW.A(32909);
                unlockedFrame = itemTextures[EW.A(32913)];
                lockedFrame = itemTextures[EW.A(32917)];
                break;
            case EMarketplaceItem.Enchantment_Explosives:
                category = (EMarketplaceItemType)EW.A(32921);
                item = (EMarketplaceItem)EW.A(32925);
                unlockedFrame = itemTextures[EW.A(32929)];
                lockedFrame = itemTextures[EW.A(32933)];
                break;
            case EMarketplaceItem.Enchantment_DoubleEffort:
                category = (EMarketplaceItemType)EW.A(32937);
                item = (EMarketplaceItem)EW.A(32941);
                unlockedFrame = itemTextures[EW.A(32945)];
                lockedFrame = itemTextures[EW.A(32949)];
                break;
            case EMarketplaceItem.Spell_Heal:
                category = (EMarketplaceItemType)EW.A(32953);
                item = (EMarketplaceItem)EW.A(32957);
                unlockedFrame = itemTextures[EW.A(32961)];
                lockedFrame = itemTextures[EW.A(32965)];
                break;
            case EMarketplaceItem.Spell_Sprint:
                category = (EMarketplaceItemType)EW.A(32969);
                item = (EMarketplaceItem)EW.A(32973);
                unlockedFrame = itemTextures[EW.A(32977)];
                lockedFrame = itemTextures[EW.A(32981)];
                break;
            case EMarketplaceItem.Spell_Might:
                category = (EMarketplaceItemType)EW.A(32985);
                item = (EMarketplaceItem)EW.A(32989);
                unlockedFrame = itemTextures[EW.A(32993)];
                lockedFrame = itemTextures[EW.A(32997)];
                break;
            case EMarketplaceItem.Spell_Duplicate:
                category = (EMarketplaceItemType)EW.A(33001);
                item = (EMarketplaceItem)EW.A(33005);
                unlockedFrame = itemTextures[EW.A(33009)];
                lockedFrame = itemTextures[EW.A(33013)];
                break;
            case EMarketplaceItem.Building_MainCamp:
                category = (EMarketplaceItemType)EW.A(33017);
                item = (EMarketplaceItem)EW.A(33021);
                unlockedFrame = itemTextures[EW.A(33025)];
                lockedFrame = itemTextures[EW.A(33029)];
                break;
            case EMarketplaceItem.Building_Trap:
                category = (EMarketplaceItemType)EW.A(33033);
                item = (EMarketplaceItem)EW.A(33037);
                unlockedFrame = itemTextures[EW.A(33041)];
                lockedFrame = itemTextures[EW.A(33045)];
                break;
            case EMarketplaceItem.Building_Butchery:
                category = (EMarketplaceItemType)EW.A(33049);
                item = (EMarketplaceItem)EW.A(33053);
                unlockedFrame = itemTextures[EW.A(33057)];
                lockedFrame = itemTextures[EW.A(33061)];
                break;
            case EMarketplaceItem.Building_ScoutTower:
                category = (EMarketplaceItemType)EW.A(33065);
                item = (EMarketplaceItem)EW.A(33069);
                unlockedFrame = itemTextures[EW.A(33073)];
                lockedFrame = itemTextures[EW.A(33077)];
                break;
            case EMarketplaceItem.Building_PoisonTower:
                category = (EMarketplaceItemType)EW.A(33081);
                item = (EMarketplaceItem)EW.A(33085);
                unlockedFrame = itemTextures[EW.A(33089)];
                lockedFrame = itemTextures[EW.A(33093)];
                break;
            case EMarketplaceItem.Warrior_Goblin:
                category = (EMarketplaceItemType)EW.A(33097);
                item = (EMarketplaceItem)EW.A(33101);
                unlockedFrame = itemTextures[EW.A(33105)];
                lockedFrame = itemTextures[EW.A(33109)];
                break;
            case EMarketplaceItem.Warrior_Orc:
                category = (EMarketplaceItemType)EW.A(33113);
                item = (EMarketplaceItem)EW.A(33117);
                unlockedFrame = itemTextures[EW.A(33121)];
                lockedFrame = itemTextures[EW.A(33125)];
                break;
            case EMarketplaceItem.Warrior_Mutant:
                category = (EMarketplaceItemType)EW.A(33129);
                item = (EMarketplaceItem)EW.A(33133);
                unlockedFrame = itemTextures[EW.A(33137)];
                lockedFrame = itemTextures[EW.A(33141)];
                break;
            case EMarketplaceItem.Warrior_SuperMutant:
                category = (EMarketplaceItemType)EW.A(33145);
                item = (EMarketplaceItem)EW.A(33149);
                unlockedFrame = itemTextures[EW.A(33153)];
                lockedFrame = itemTextures[EW.A(33157)];
                break;
            case EMarketplaceItem.Enchantment_PatchUp:
                category = (EMarketplaceItemType)EW.A(33161);
                item = (EMarketplaceItem)EW.A(33165);
                unlockedFrame = itemTextures[EW.A(33169)];
                lockedFrame = itemTextures[EW.A(33173)];
                break;
            case EMarketplaceItem.Enchantment_Fear:
                category = (EMarketplaceItemType)EW.A(33177);
                item = (EMarketplaceItem)EW.A(33181);
                unlockedFrame = itemTextures[EW.A(33185)];
                lockedFrame = itemTextures[EW.A(33189)];
                break;
            case EMarketplaceItem.Enchantment_Overwork:
                category = (EMarketplaceItemType)EW.A(33193);
                item = (EMarketplaceItem)EW.A(33197);
                unlockedFrame = itemTextures[EW.A(33201)];
                lockedFrame = itemTextures[EW.A(33205)];
                break;
            case EMarketplaceItem.Enchantment_Spikes:
                category = (EMarketplaceItemType)EW.A(33209);
                item = (EMarketplaceItem)EW.A(33213);
                unlockedFrame = itemTextures[EW.A(33217)];
                lockedFrame = itemTextures[EW.A(33221)];
                break;
            case EMarketplaceItem.Spell_Berserker:
                category = (EMarketplaceItemType)EW.A(33225);
                item = (EMarketplaceItem)EW.A(33229);
                unlockedFrame = itemTextures[EW.A(33233)];
                lockedFrame = itemTextures[EW.A(33237)];
                break;
            case EMarketplaceItem.Spell_StoneSkin:
                category = (EMarketplaceItemType)EW.A(33241);
                item = (EMarketplaceItem)EW.A(33245);
                unlockedFrame = itemTextures[EW.A(33249)];
                lockedFrame = itemTextures[EW.A(33253)];
                break;
            case EMarketplaceItem.Spell_Reanimate:
                category = (EMarketplaceItemType)EW.A(33257);
                item = (EMarketplaceItem)EW.A(33261);
                unlockedFrame = itemTextures[EW.A(33265)];
                lockedFrame = itemTextures[EW.A(33269)];
                break;
            case EMarketplaceItem.Spell_Invisibility:
                category = (EMarketplaceItemType)EW.A(33273);
                item = (EMarketplaceItem)EW.A(33277);
                unlockedFrame = itemTextures[EW.A(33281)];
                lockedFrame = itemTextures[EW.A(33285)];
                break;
            }
        }

        /// <summary>
        /// Chooses the resource, both badges and basePrice. Building_ cases ask itemManager.cjy
        /// with the level object from Marketplace.ckv, Warrior_ cases ask cjv and Enchantment_
        /// cases ask B with the item itself. Spell_ cases read fixed fields of TS.SS.VP.LP.JP.
        /// Unlisted items keep their previous values.
        /// </summary>
        private void ApplyItemPrice(EMarketplaceItem newItem)
        {
            EMarketplaceItem selected = newItem;
            switch (selected) {
            case EMarketplaceItem.Building_Castle:
                priceResource = (EBattleResource)EW.A(33289);
                badge = priceTagTextures[EW.A(33293)];
                lockedBadge = priceTagTextures[EW.A(33297)];
                basePrice = itemManager.cjy(Marketplace.ckv(newItem));
                break;
            case EMarketplaceItem.Building_Cottage:
                priceResource = (EBattleResource)EW.A(33301);
                badge = priceTagTextures[EW.A(33305)];
                lockedBadge = priceTagTextures[EW.A(33309)];
                basePrice = itemManager.cjy(Marketplace.ckv(newItem));
                break;
            case EMarketplaceItem.Building_Temple:
                priceResource = (EBattleResource)EW.A(33313);
                badge = priceTagTextures[EW.A(33317)];
                lockedBadge = priceTagTextures[EW.A(33321)];
                basePrice = itemManager.cjy(Marketplace.ckv(newItem));
                break;
            case EMarketplaceItem.Building_GuardTower:
                priceResource = (EBattleResource)EW.A(33325);
                badge = priceTagTextures[EW.A(33329)];
                lockedBadge = priceTagTextures[EW.A(33333)];
                basePrice = itemManager.cjy(Marketplace.ckv(newItem));
                break;
            case EMarketplaceItem.Building_CannonTower:
                priceResource = (EBattleResource)EW.A(33337);
                badge = priceTagTextures[EW.A(33341)];
                lockedBadge = priceTagTextures[EW.A(33345)];
                basePrice = itemManager.cjy(Marketplace.ckv(newItem));
                break;
            case EMarketplaceItem.Warrior_Mercenary:
                priceResource = (EBattleResource)EW.A(33349);
                badge = priceTagTextures[EW.A(33353)];
                lockedBadge = priceTagTextures[EW.A(33357)];
                basePrice = itemManager.cjv(newItem);
                break;
            case EMarketplaceItem.Warrior_Knight:
                priceResource = (EBattleResource)EW.A(33361);
                badge = priceTagTextures[EW.A(33365)];
                lockedBadge = priceTagTextures[EW.A(33369)];
                basePrice = itemManager.cjv(newItem);
                break;
            case EMarketplaceItem.Warrior_Paladin:
                priceResource = (EBattleResource)EW.A(33373);
                badge = priceTagTextures[EW.A(33377)];
                lockedBadge = priceTagTextures[EW.A(33381)];
                basePrice = itemManager.cjv(newItem);
                break;
            case EMarketplaceItem.Warrior_ChiefPaladin:
                priceResource = (EBattleResource)EW.A(33385);
                badge = priceTagTextures[EW.A(33389)];
                lockedBadge = priceTagTextures[EW.A(33393)];
                basePrice = itemManager.cjv(newItem);
                break;
            case EMarketplaceItem.Enchantment_Armour:
                priceResource = (EBattleResource)EW.A(33397);
                badge = priceTagTextures[EW.A(33401)];
                lockedBadge = priceTagTextures[EW.A(33405)];
                basePrice = itemManager.B(newItem);
                break;
            case EMarketplaceItem.Enchantment_Repair:
                priceResource = (EBattleResource)EW.A(33409);
                badge = priceTagTextures[EW.A(33413)];
                lockedBadge = priceTagTextures[EW.A(33417)];
                basePrice = itemManager.B(newItem);
                break;
            case EMarketplaceItem.Enchantment_Explosives:
                priceResource = (EBattleResource)EW.A(33421);
                badge = priceTagTextures[EW.A(33425)];
                lockedBadge = priceTagTextures[EW.A(33429)];
                basePrice = itemManager.B(newItem);
                break;
            case EMarketplaceItem.Enchantment_DoubleEffort:
                priceResource = (EBattleResource)EW.A(33433);
                badge = priceTagTextures[EW.A(33437)];
                lockedBadge = priceTagTextures[EW.A(33441)];
                basePrice = itemManager.B(newItem);
                break;
            case EMarketplaceItem.Spell_Heal:
                priceResource = (EBattleResource)EW.A(33445);
                badge = priceTagTextures[EW.A(33449)];
                lockedBadge = priceTagTextures[EW.A(33453)];
                // Spell prices come from JP fields A to H, one per spell, in the order Heal,
                // Sprint, Might, Duplicate, Berserker, StoneSkin, Reanimate, Invisibility.
                basePrice = TS.SS.VP.LP.JP.A;
                break;
            case EMarketplaceItem.Spell_Sprint:
                priceResource = (EBattleResource)EW.A(33457);
                badge = priceTagTextures[EW.A(33461)];
                lockedBadge = priceTagTextures[EW.A(33465)];
                basePrice = TS.SS.VP.LP.JP.B;
                break;
            case EMarketplaceItem.Spell_Might:
                priceResource = (EBattleResource)EW.A(33469);
                badge = priceTagTextures[EW.A(33473)];
                lockedBadge = priceTagTextures[EW.A(33477)];
                basePrice = TS.SS.VP.LP.JP.C;
                break;
            case EMarketplaceItem.Spell_Duplicate:
                priceResource = (EBattleResource)EW.A(33481);
                badge = priceTagTextures[EW.A(33485)];
                lockedBadge = priceTagTextures[EW.A(33489)];
                basePrice = TS.SS.VP.LP.JP.D;
                break;
            case EMarketplaceItem.Building_MainCamp:
                priceResource = (EBattleResource)EW.A(33493);
                badge = priceTagTextures[EW.A(33497)];
                lockedBadge = priceTagTextures[EW.A(33501)];
                basePrice = itemManager.cjy(Marketplace.ckv(newItem));
                break;
            case EMarketplaceItem.Building_Trap:
                priceResource = (EBattleResource)EW.A(33505);
                badge = priceTagTextures[EW.A(33509)];
                lockedBadge = priceTagTextures[EW.A(33513)];
                basePrice = itemManager.cjy(Marketplace.ckv(newItem));
                break;
            case EMarketplaceItem.Building_Butchery:
                priceResource = (EBattleResource)EW.A(33517);
                badge = priceTagTextures[EW.A(33521)];
                lockedBadge = priceTagTextures[EW.A(33525)];
                basePrice = itemManager.cjy(Marketplace.ckv(newItem));
                break;
            case EMarketplaceItem.Building_ScoutTower:
                priceResource = (EBattleResource)EW.A(33529);
                badge = priceTagTextures[EW.A(33533)];
                lockedBadge = priceTagTextures[EW.A(33537)];
                basePrice = itemManager.cjy(Marketplace.ckv(newItem));
                break;
            case EMarketplaceItem.Building_PoisonTower:
                priceResource = (EBattleResource)EW.A(33541);
                badge = priceTagTextures[EW.A(33545)];
                lockedBadge = priceTagTextures[EW.A(33549)];
                basePrice = itemManager.cjy(Marketplace.ckv(newItem));
                break;
            case EMarketplaceItem.Warrior_Goblin:
                priceResource = (EBattleResource)EW.A(33553);
                badge = priceTagTextures[EW.A(33557)];
                lockedBadge = priceTagTextures[EW.A(33561)];
                basePrice = itemManager.cjv(newItem);
                break;
            case EMarketplaceItem.Warrior_Orc:
                priceResource = (EBattleResource)EW.A(33565);
                badge = priceTagTextures[EW.A(33569)];
                lockedBadge = priceTagTextures[EW.A(33573)];
                basePrice = itemManager.cjv(newItem);
                break;
            case EMarketplaceItem.Warrior_Mutant:
                priceResource = (EBattleResource)EW.A(33577);
                badge = priceTagTextures[EW.A(33581)];
                lockedBadge = priceTagTextures[EW.A(33585)];
                basePrice = itemManager.cjv(newItem);
                break;
            case EMarketplaceItem.Warrior_SuperMutant:
                priceResource = (EBattleResource)EW.A(33589);
                badge = priceTagTextures[EW.A(33593)];
                lockedBadge = priceTagTextures[EW.A(33597)];
                basePrice = itemManager.cjv(newItem);
                break;
            case EMarketplaceItem.Enchantment_PatchUp:
                priceResource = (EBattleResource)EW.A(33601);
                badge = priceTagTextures[EW.A(33605)];
                lockedBadge = priceTagTextures[EW.A(33609)];
                basePrice = itemManager.B(newItem);
                break;
            case EMarketplaceItem.Enchantment_Fear:
                priceResource = (EBattleResource)EW.A(33613);
                badge = priceTagTextures[EW.A(33617)];
                lockedBadge = priceTagTextures[EW.A(33621)];
                basePrice = itemManager.B(newItem);
                break;
            case EMarketplaceItem.Enchantment_Overwork:
                priceResource = (EBattleResource)EW.A(33625);
                badge = priceTagTextures[EW.A(33629)];
                lockedBadge = priceTagTextures[EW.A(33633)];
                basePrice = itemManager.B(newItem);
                break;
            case EMarketplaceItem.Enchantment_Spikes:
                priceResource = (EBattleResource)EW.A(33637);
                badge = priceTagTextures[EW.A(33641)];
                lockedBadge = priceTagTextures[EW.A(33645)];
                basePrice = itemManager.B(newItem);
                break;
            case EMarketplaceItem.Spell_Berserker:
                priceResource = (EBattleResource)EW.A(33649);
                badge = priceTagTextures[EW.A(33653)];
                lockedBadge = priceTagTextures[EW.A(33657)];
                basePrice = TS.SS.VP.LP.JP.E;
                break;
            case EMarketplaceItem.Spell_StoneSkin:
                priceResource = (EBattleResource)EW.A(33661);
                badge = priceTagTextures[EW.A(33665)];
                lockedBadge = priceTagTextures[EW.A(33669)];
                basePrice = TS.SS.VP.LP.JP.F;
                break;
            case EMarketplaceItem.Spell_Reanimate:
                priceResource = (EBattleResource)EW.A(33673);
                badge = priceTagTextures[EW.A(33677)];
                lockedBadge = priceTagTextures[EW.A(33681)];
                basePrice = TS.SS.VP.LP.JP.G;
                break;
            case EMarketplaceItem.Spell_Invisibility:
                priceResource = (EBattleResource)EW.A(33685);
                badge = priceTagTextures[EW.A(33689)];
                lockedBadge = priceTagTextures[EW.A(33693)];
                basePrice = TS.SS.VP.LP.JP.H;
                break;
            }
        }

        /// <summary>
        /// Mathf.RoundToInt sends halves to the even neighbour: 12.5 gives 12, 13.5 gives 14 and
        /// 12.6 gives 13.
        /// </summary>
        public void RoundPrice()
        {
            price = Mathf.RoundToInt(basePrice);
        }

        /// <summary>
        /// delta is in track units, and dividing by the track width turns it into a fraction: with
        /// C 100 and D 500, a delta of 40 moves slidePosition by 0.1.
        /// </summary>
        public void Slide(float delta)
        {
            float trackWidth = TS.SS.QS.HR.D - TS.SS.QS.HR.C;
            float step = delta / trackWidth;

            slidePosition += step;

            // The upper bound is marketplace.get_B() plus marketplace.D(); a position below the EW
            // lower bound or above this limit wraps around.
            float limit = marketplace.get_B() + marketplace.D();
            if (slidePosition < EW.cgr(33697) || slidePosition > limit) {
                // Going below adds the item count and going above subtracts it, then Repeat folds
                // the result into the range from 0 up to the count: slotIndex 7 with a count of 5
                // gives 2 either way.
                slotIndex += (!(slidePosition < EW.cgr(33701))) ? (-marketplace.get_A().Count) : marketplace.get_A().Count;
                slotIndex = Mathf.RoundToInt(Mathf.Repeat((float)slotIndex, (float)marketplace.get_A().Count));
                // Mathf.Repeat folds the position into the range from 0 up to the limit: with a
                // limit of 1.2, a position of 1.3 becomes about 0.1 and -0.1 becomes 1.1.
                slidePosition = Mathf.Repeat(slidePosition, limit);
                // Rebinding gives the item the slot it now occupies. Unlock state is
                // recomputed for the new item.
                ReloadItemAtSlot();
            }
        }

        public void ReloadItemAtSlot()
        {
            // Reads the item at the current slotIndex; SetItem then recomputes unlock state,
            // textures, price and radius for it.
            EMarketplaceItem slotItem = marketplace.A(slotIndex);
            SetItem(slotItem);
        }

        /// <summary>
        /// Same mapping as GetTrackX, scaled to screen units: C 100, D 500, position 0.5 and FixX 2
        /// give (100 + 400 * 0.5) * 2 = 600.
        /// </summary>
        public float GetScreenX()
        {
            float trackWidth = TS.SS.QS.HR.D - TS.SS.QS.HR.C;
            float trackX = TS.SS.QS.HR.C + trackWidth * slidePosition;
            return trackX * Stage.FixX;
        }

        public float GetTrackX()
        {
            float trackWidth = TS.SS.QS.HR.D - TS.SS.QS.HR.C;
            float trackX = TS.SS.QS.HR.C + trackWidth * slidePosition;
            return trackX;
        }

        /// <summary>
        /// Converts screenX back into a track fraction t, so unmirrored it recovers the
        /// slidePosition that GetScreenX used; the mirrored flag shifts t by HR.N. The lift comes
        /// from a sine of how far t lies from an EW centre, and y is the stage height plus offsetY
        /// minus that lift scaled by FixY. It reads no instance state.
        /// </summary>
        public static float GetArcHeight(float screenX, float offsetY, bool mirrored)
        {
            float trackWidth = TS.SS.QS.HR.D - TS.SS.QS.HR.C;
            float t = (screenX / Stage.FixX - TS.SS.QS.HR.C) / trackWidth;
            if (mirrored) {
                t -= TS.SS.QS.HR.N;
            }

            float closeness = (EW.cgr(33705) - Mathf.Abs(t - EW.cgr(33709))) * EW.cgr(33713);
            float angle = EW.cgr(33717) + EW.cgr(33721) * closeness;
            float lift = Mathf.Sin(angle * EW.cgr(33725) / EW.cgr(33729)) * EW.cgr(33733);
            float height = Stage.ScreenHeight + offsetY - lift * Stage.FixY;
            return height;
        }

        private Vector2 GetRootPosition(float offsetY)
        {
            float x = GetScreenX();
            // The arc is mirrored when the shared side equals one EW value.
            float y = GetArcHeight(x, offsetY, (int)game.SharedState.Side == EW.A(33737));
            return new Vector2(x, y);
        }

        private Vector2 GetPricePosition(float offsetY)
        {
            // Unlike the root, the price tag keeps a fixed height and does not follow the arc;
            // only its x follows slidePosition.
            return new Vector2(GetScreenX(), Stage.ScreenHeight + offsetY - EW.cgr(33749));
        }

        private Vector2 GetLabelPosition(float offsetY)
        {
            Vector2 offset = Vector2.zero;
            // The label sits at the price position plus one of two EW offsets chosen by side,
            // which replaces the zero initial value.
            offset = ((int)battle.Game.SharedState.Side != EW.A(33753))
                ? new Vector2(EW.cgr(33765), EW.cgr(33769))
                : new Vector2(EW.cgr(33757), EW.cgr(33761));
            return GetPricePosition(offsetY) + offset;
        }

        public float GetHighlightValue()
        {
            // IsOpen comes from the battle GUI's get_A() cast to Marketplace. When the marketplace
            // is closed, or open with highlightHidden set, a fixed EW value is returned; otherwise
            // the alpha of one of two TS.SS.QS.ER colours is used, chosen by side.
            bool isOpen = ((Marketplace)battle.BattleGUI.get_A()).IsOpen;
            if (!isOpen || isOpen && highlightHidden) {
                return EW.cgr(33773);
            }

            return ((int)battle.Game.SharedState.Side != EW.A(33777) ? TS.SS.QS.ER.G : TS.SS.QS.ER.D).a;
        }

        /// <summary>
        /// Shows the frame and the price tag of the item's state: the unlocked ones while it is
        /// unlocked and enabled, the locked ones otherwise (SetItem picks them for the item).
        /// </summary>
        public void H()
        {
            // Both textures are reassigned on every call, so the per-frame calls in Idle and
            // Fading keep them in line with isUnlocked and enabled.
            bool shown = isUnlocked && enabled;
            rootGroup.set_B(shown ? unlockedFrame : lockedFrame);
            priceGroup.set_B(shown ? badge : lockedBadge);
        }

        /// <summary>
        /// Whether the player may use the item; the battle intro and the tutorial switch items off
        /// while they teach others.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            // Setting this does not repaint; Refresh, or the next Idle or Fading update, applies
            // it.
            set { enabled = value; }
        }

        /// <summary>
        /// Shows the item's state again after Enabled or IsUnlocked changed.
        /// </summary>
        public void Refresh()
        {
            H();
        }

        /// <summary>
        /// The item, under the name the battle input reads it by (get_A is in MarketplaceItemCalls).
        /// </summary>
        public EMarketplaceItem A
        {
            get { return item; }
        }

        /// <summary>
        /// The radius of the item's level object.
        /// </summary>
        public float get_B()
        {
            return radius;
        }

        public int B()
        {
            // Returns the balance of the item's price resource.
            return GetAvailableResource();
        }

        public void B(Vector2 target)
        {
            // Pays immediately, through Purchase.
            Purchase(target);
        }

        public float C()
        {
            // Returns the price tag's horizontal offset from GetPriceOffset.
            return GetPriceOffset();
        }

        /// <summary>
        /// The battle's count of the item went down but is not used up: the button shows its state
        /// again.
        /// </summary>
        public void D()
        {
            Refresh();
        }

        /// <summary>
        /// Whether a drop of the item counts: it is enabled and available.
        /// </summary>
        public bool E()
        {
            // Both flags must hold; isAvailable changes only for the one category that
            // ResetAvailability and UpdateAvailability act on.
            return enabled && isAvailable;
        }

        public bool F()
        {
            // Forwards to CheckFunds, with the same comparison against an EW value.
            return CheckFunds();
        }

        /// <summary>
        /// The battle's count of the item is used up: the button is flagged and given a new mode
        /// as Update does for the other buttons of a placed item, and leaves the strip.
        /// </summary>
        public void Discard()
        {
            // These are the same two assignments Update makes on matching entries after a
            // placement; with pendingRemoval set, a Moving update finishes at once.
            pendingRemoval = EW.A(33961) != 0;
            mode = (InteractionMode)EW.A(33965);
        }

        public static int GetBaseValue(EMarketplaceItem marketplaceItem)
        {
            // The argument is not read: every item gets the same EW value.
            int value = EW.A(33781);
            return value;
        }

        public void ResetAvailability()
        {
            // Only items whose Marketplace.ckq category equals one EW value are affected; all
            // others keep their isAvailable.
            EMarketplaceItemType itemCategory = Marketplace.ckq(item);
            if ((int)itemCategory != EW.A(33785)) {
                return;
            }

            isAvailable = EW.A(33789) != 0;
        }

        public void UpdateAvailability(int requiredLevel)
        {
            EMarketplaceItemType itemCategory = Marketplace.ckq(item);
            if ((int)itemCategory != EW.A(33793)) {
                return;
            }

            // For the checked category, the item's side from Marketplace.A is compared with the
            // side of each world object of one EW kind; the first match sets availability and
            // returns.
            ESide side = Marketplace.A(item);
            foreach (W existing in game.World.get_A().A((ELevelObj)EW.A(33797))) {
                if (((Z)existing).get_B() == side) {
                    isAvailable = EW.A(33801) != 0;
                    return;
                }
            }

            ELevelObj levelObj = Marketplace.ckv(item);
            // For two EW level-object kinds, the caller's requiredLevel is replaced by
            // TS.SS.VP.RN.WM.A.
            if ((int)levelObj == EW.A(33805) || (int)levelObj == EW.A(33809)) {
                requiredLevel = TS.SS.VP.RN.WM.A;
            }

            foreach (W placed in game.World.get_A().A(levelObj)) {
                // Each placed object of the item's kind has its MJ get_E() compared with
                // requiredLevel: for example, 2 against 3 counts as below and ends the method at
                // once.
                if (((MJ)placed.get_B()).get_E() < requiredLevel) {
                    isAvailable = EW.A(33813) != 0;
                    return;
                }
            }

            // Reached only when no placed object is below the level, including when none has been
            // placed.
            isAvailable = EW.A(33817) != 0;
        }

        public void Update(float deltaTime, float offsetY, bool updateRoot)
        {
            InteractionMode currentMode = mode;
            switch (currentMode) {
            case InteractionMode.Idle:
                // With updateRoot false the root stays where it is while the price and label still
                // follow the strip.
                if (updateRoot) {
                    ((L)rootGroup).set_B(GetRootPosition(offsetY));
                }

                ((L)priceGroup).set_B(GetPricePosition(offsetY));
                ((L)priceLabel).set_B(GetLabelPosition(offsetY));
                H();
                break;
            case InteractionMode.Moving:
                // tween.C receives deltaTime and HR.G on each Moving update, before the root is
                // set from tween.A(moveStart, moveTarget).
                tween.C(deltaTime, TS.SS.QS.HR.G);
                ((L)rootGroup).set_B(tween.A(moveStart, moveTarget));
                rootGroup.set_D(tween.cng(EW.cgr(33897), TS.SS.QS.HR.J));
                TB root = rootGroup;
                // set_D stores the cng value, and then the value read back through get_D is
                // multiplied by itself and stored again: a read-back of 0.8 leaves 0.64. The price
                // group and label below follow the same steps.
                root.set_D(root.get_D() * rootGroup.get_D());
                rootGroup.set_F(tween.cng(EW.cgr(33901), EW.cgr(33905)));
                priceGroup.set_D(tween.cng(EW.cgr(33909), TS.SS.QS.HR.I));
                TB tag = priceGroup;
                tag.set_D(tag.get_D() * priceGroup.get_D());
                priceLabel.set_D(tween.cng(EW.cgr(33913), TS.SS.QS.HR.I));
                TextLabel label = priceLabel;
                label.set_D(label.get_D() * priceLabel.get_D());
                // Only unlocked items have their label and price values driven by the tween;
                // locked items keep what ResetVisuals and SetItem set.
                if (isUnlocked) {
                    priceLabel.set_F(tween.cng(GetHighlightValue(), EW.cgr(33917)));
                    priceGroup.set_F(tween.cng(EW.cgr(33921), EW.cgr(33925)));
                }

                // The finishing step runs when tween.B() is true or the entry is flagged, and it
                // first resets the tween through set_A.
                if (tween.B() || pendingRemoval) {
                    tween.set_A(EW.cgr(33929));
                    bool placedItem;
                    // placedItem depends on item and on battle.cop for an EW side: item 0 with cop
                    // equal to one EW value takes the first branch, any item other than a second
                    // EW value takes the second, and that second item calls cop again.
                    if (item == 0 && battle.cop((ESide)EW.A(33933)) == EW.A(33937)) {
                        placedItem = EW.A(33957) != 0;
                    } else if ((int)item != EW.A(33941)) {
                        placedItem = EW.A(33953) != 0;
                    } else {
                        placedItem = battle.cop((ESide)EW.A(33945)) == EW.A(33949);
                    }

                    if (placedItem) {
                        marketplace.A(marketplace, Item);
                        Marketplace owner = marketplace;
                        // Lowering the marketplace's get_B value by C() also lowers the wrap limit
                        // that Slide computes from get_B() plus D().
                        owner.set_B(owner.get_B() - marketplace.C());
                        float trackWidth = TS.SS.QS.HR.D - TS.SS.QS.HR.C;
                        MarketplaceItem last = marketplace.B();
                        float end = last.SlidePosition + marketplace.C();
                        // Track-unit gap from this entry to one step past the entry from
                        // marketplace.B(): last at 0.8, C() of 0.2, this entry at 0.3 and a width
                        // of 400 give (1.0 - 0.3) * 400 = 280.
                        float distance = (end - SlidePosition) * trackWidth;
                        // A flagged entry leaves the list alone; when the flag came from another
                        // entry's placement here, that entry has already removed the item.
                        if (!pendingRemoval) {
                            marketplace.get_A().Remove(item);
                        }

                        // Every entry with the same item, this one included, is flagged and given
                        // the EW mode, and entries at higher slots have their slotIndex lowered.
                        foreach (MarketplaceItem other in marketplace.Items) {
                            if (other.Item == item) {
                                other.PendingRemoval = EW.A(33961) != 0;
                                other.Mode = (InteractionMode)EW.A(33965);
                            }

                            if (other.slotIndex > slotIndex) {
                                other.slotIndex -= EW.A(33969);
                            }
                        }

                        // Sliding by the gap can cross the wrap limit and rebind this entry
                        // through ReloadItemAtSlot before its own slotIndex is lowered.
                        Slide(distance);
                        slotIndex -= EW.A(33973);
                        // All four UI elements go to uiContainer.get_A().A, and the entry is added
                        // to marketplace.Released.
                        uiContainer.get_A().A(rootGroup);
                        uiContainer.get_A().A(priceGroup);
                        uiContainer.get_A().A(iconGroup);
                        uiContainer.get_A().A(priceLabel);
                        marketplace.Released.Add(this);
                    } else {
                        // An item that is not placed only gets a new mode and stays on the strip.
                        mode = (InteractionMode)EW.A(33977);
                    }

                    // An unflagged entry runs one more Update with EW arguments straight away, so
                    // its new mode lays it out this frame; a flagged entry only resets its flag.
                    if (!pendingRemoval) {
                        Update(EW.cgr(33981), offsetY, EW.A(33985) != 0);
                    } else {
                        pendingRemoval = EW.A(33989) != 0;
                    }
                }
                break;
            case InteractionMode.Fading:
                {
                    tween.C(deltaTime, TS.SS.QS.HR.H);
                    // The fade is the square of tween.get_A(): 0.5 gives 0.25.
                    float fade = tween.get_A() * tween.get_A();
                    ((L)rootGroup).set_B(GetRootPosition(offsetY));
                    ((L)priceGroup).set_B(GetPricePosition(offsetY));
                    ((L)priceLabel).set_B(GetLabelPosition(offsetY));
                    H();
                    rootGroup.set_D(EW.cgr(33993));
                    rootGroup.set_F(fade);
                    priceGroup.set_D(EW.cgr(33997));
                    priceLabel.set_D(EW.cgr(34001));
                    // Locked items keep fixed EW values on the price and label instead of fading.
                    if (isUnlocked) {
                        priceGroup.set_F(fade);
                        priceLabel.set_F(fade);
                    } else {
                        priceGroup.set_F(EW.cgr(34005));
                        priceLabel.set_F(EW.cgr(34009));
                    }

                    // When tween.B() is true, both mode and tween are set from EW values.
                    if (tween.B()) {
                        mode = (InteractionMode)EW.A(34013);
                        tween.set_A(EW.cgr(34017));
                    }
                    break;
                }
            }

            // After every mode, a locked item's icon is moved onto the root, so the locked texture
            // follows the entry.
            if (!isUnlocked) {
                ((L)iconGroup).set_B(((L)rootGroup).get_B());
            }
        }
    }

    /// <summary>
    /// The extension get_A reads the A property, so callers can write entry.get_A() for the bound
    /// item.
    /// </summary>
    public static class MarketplaceItemCalls
    {
        public static EMarketplaceItem get_A(this MarketplaceItem a)
        {
            return a.A;
        }
    }
}
