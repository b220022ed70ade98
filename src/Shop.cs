/*
 * A shop dialogue that shows one marketplace item at a time: a locked item with a gold price and a
 * diamonds price, or an unlocked item whose stat rows are upgraded one level per purchase. Setting
 * CurItem looks up the ShopItem and calls Refresh. Refresh loads the item's info only when the
 * item type changes, and UpdatePrices fills the rows, prices, discounts and offer box before
 * handing off to UpdateLayout. CallbackGold and CallbackDiamonds take the currency and queue each
 * unlock or upgrade in two lists, which FlushUnlocks sends on hiding or backgrounding. Showing the
 * dialogue creates those lists, so it has to come before any purchase. Update runs every frame: it
 * handles presses, the offer timer, Refresh and EnsureInitialized.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FastFont = A.FastFont;
using ImageBox = A.TB;
using TextLabel = A.TextLabel;
using InfoPanel = A.T;
using PriceButton = A.ZD;
using ItemManager = A.ItemManager;
using ShopItem = A.ShopItem;
using ShopItemInfo = A.BH;
using ShopOffer = A.MarketplaceOffer;
using Timing = A.TS.SS.VP.VO.UO;
using Stylus = A.Stylus;
#pragma warning disable 108,114

/// <summary>
/// The base dialogue owns Panel, Position, ShownPosition, Controls and BtnClose, and every layout
/// formula here measures from Panel.
/// </summary>
public class Shop : ResponsiveDialogue
{
    public FastTexture texTitleFont;
    protected FastFont fontTitle;
    public FastTexture texTextFont;
    protected FastFont fontText;
    protected BlinkTimer timerBlink;
    protected ImageBox elemOfferBox;
    protected ImageBox elemOfferCurrency;
    protected TextLabel elemOfferTime;
    protected TextLabel elemOfferLabel;
    protected SharedPanelsElements elemSharedPanels;
    protected CommonElements elemCommon;
    protected Stage elemStage;
    /// <summary>
    /// Currency textures from the common elements, indexed by currency; the offer box picks one by
    /// casting offer.GetCurrency() to int.
    /// </summary>
    protected FastTexture[] elemCurrency;
    /// <summary>
    /// Single texture bank for the selection highlight, badge, stars, buttons, arrows and page
    /// indicator, each picked by a fixed index.
    /// </summary>
    protected FastTexture[] elemShopElements;
    /// <summary>
    /// Big stat icons, indexed in UpdatePrices by stat type times a stride plus the level, so each
    /// stat has one icon per level.
    /// </summary>
    protected FastTexture[] elemUpgradeIconsBig;
    /// <summary>
    /// Small stat icons, indexed by the stat type cast to int, one per stat row.
    /// </summary>
    protected FastTexture[] elemUpgradeIconsSmall;
    /// <summary>
    /// Item pictures, chosen through buyIcons.
    /// </summary>
    protected FastTexture[] elemShopItemIcons;
    protected AudioClip sndUpgradeClip;
    protected AudioClip sndUnlockClip;
    protected PriceButton btnPurchase;
    protected PriceButton btnPurchaseDiamonds;
    protected ImageBox elemGoldStrike;
    protected ImageBox elemGoldOldIcon;
    protected TextLabel elemGoldOldPrice;
    protected ImageBox elemDiamondsStrike;
    protected ImageBox elemDiamondsOldIcon;
    protected TextLabel elemDiamondsOldPrice;
    protected ImageBox elemMarketItemIcon;
    protected ImageBox elemStatIcon;
    protected ImageBox[] elemUpgradeIconsT;
    /// <summary>
    /// One star per level for each stat row, as [row, level]; UpdatePrices sets each star's texture
    /// from whether that level is owned or can be paid for.
    /// </summary>
    protected ImageBox[,] elemStars;
    protected ImageBox elemSelection;
    protected ImageBox elemBadge;
    protected TextLabel elemSubtitle;
    protected InfoPanel panelDescription;
    protected TextLabel elemUpgradeTitle;
    /// <summary>
    /// One name label per stat row, showing the stat name and its value at the current level.
    /// </summary>
    protected TextLabel[] elemUpgradeNames;
    protected ImageBox elemPriceStarIcon;
    protected TextLabel elemPriceStar;
    protected World gameWorld;
    protected ItemManager itemManager;
    /// <summary>
    /// Info for the item type held in iLastItemType. It is loaded in Refresh and stays null until
    /// the first Refresh that sees a new type, so prices, descriptions and stat values must not be
    /// read before then.
    /// </summary>
    protected ShopItemInfo itemInfo;
    /// <summary>
    /// One hit rectangle per stat row, as big as the selection highlight; PositionUpgradeDatas
    /// moves their centers onto the rows and TouchingPurchaseConstraintIcon tests presses against
    /// them.
    /// </summary>
    protected Rect[] arrClicableAreas;
    protected float deltaTurnItem;
    // true while the selected item still has to be bought
    protected bool fMustBuy;
    // item selected
    protected ShopItem djItemSelected;
    // stat selected for upgrading
    protected ShopItem.CJ cjItemSelected;
    /// <summary>
    /// Item type last loaded into itemInfo; Refresh compares against it to reload info and prices
    /// only when the item changes.
    /// </summary>
    protected int iLastItemType;
    /// <summary>
    /// Price worked out by the latest purchase callback and then charged and logged by that same
    /// callback.
    /// </summary>
    protected int iPrice;
    // selected stat row
    protected int iSelectedStat;
    protected Vector2[] arrConstraintMoveTo;
    /// <summary>
    /// Set by the first EnsureInitialized so its one-time setup runs once.
    /// </summary>
    protected bool fInitialized;
    /// <summary>
    /// Keeps the arrow images attached to Panel; Update calls its Update each frame so they follow
    /// the panel.
    /// </summary>
    protected AnchorSet anchors;
    protected ItemCarousel itemCarousel;
    protected PageIndicator pageIndicator;
    protected EventHandler onNotEnoughGold;
    protected EventHandler onNotEnoughDiamonds;
    /// <summary>
    /// Offset from the parent dialogue's position; while attached, Update sets ShownPosition to
    /// parent position plus this.
    /// </summary>
    protected Vector2 vParentOffset;
    protected ResponsiveDialogue diaParent;
    protected EMarketplaceItem curItem;
    /// <summary>
    /// Item whose offer was last looked up; UpdatePrices fetches a new offer only when curItem
    /// differs from it.
    /// </summary>
    protected EMarketplaceItem itemChecked;
    // special offer of the current item
    protected ShopOffer offer;
    protected AudioClip sndLockClip;

    /// <summary>
    /// Items unlocked since the dialogue was shown, sent by FlushUnlocks. NativeVisible and
    /// HandleBackgrounding create a new list, and purchases add to it.
    /// </summary>
    protected List<EMarketplaceItem> arrUnlockedItems;

    /// <summary>
    /// Upgrades bought since the dialogue was shown, each a snapshot taken at purchase time, sent
    /// by FlushUnlocks.
    /// </summary>
    protected List<UpgradeData> arrUpgradedItems;

    public FastFont TitleFont
    {
        get { return fontTitle; }
    }

    public FastFont TextFont
    {
        get { return fontText; }
    }

    /// <summary>
    /// Exposes the row hit rectangles; a new array must still hold one rectangle per row, because
    /// PositionUpgradeDatas writes by row index.
    /// </summary>
    public Rect[] ClicableAreas
    {
        get { return arrClicableAreas; }
        set { arrClicableAreas = value; }
    }

    // reference to the current item
    public ShopItem ItemSelected
    {
        get { return djItemSelected; }
        set { djItemSelected = value; }
    }

    public int LastItemIndex
    {
        get { return iLastItemType; }
        set { iLastItemType = value; }
    }

    // index of the selected stat row
    public int SelectedStatIndex
    {
        get { return iSelectedStat; }
        set { iSelectedStat = value; }
    }

    public ItemCarousel Carousel
    {
        get { return itemCarousel; }
        set { itemCarousel = value; }
    }

    public PageIndicator Indicator
    {
        get { return pageIndicator; }
        set { pageIndicator = value; }
    }

    // fired when there is not enough gold
    public EventHandler NotEnoughGold
    {
        get { return onNotEnoughGold; }
        set { onNotEnoughGold = value; }
    }

    // fired when there are not enough diamonds
    public EventHandler NotEnoughDiamonds
    {
        get { return onNotEnoughDiamonds; }
        set { onNotEnoughDiamonds = value; }
    }

    public ResponsiveDialogue ParentDialogue
    {
        get { return diaParent; }
        set { diaParent = value; }
    }

    /// <summary>
    /// Changes the displayed item: looks up its ShopItem, moves the page indicator, stores the
    /// carousel index for the player's side and redraws.
    /// </summary>
    public EMarketplaceItem CurItem
    {
        get { return curItem; }
        set
        {
            curItem = value;
            // The as-cast yields null for an item that is not a ShopItem, and Refresh then
            // dereferences djItemSelected, so the value must name a shop item.
            djItemSelected = elemStage.Game.SharedState.ItemManager.GetItem(curItem) as ShopItem;
            // pageIndicator is null after AttachTo, so an attached shop saves no carousel index.
            if (pageIndicator != null)
            {
                int itemIndex = itemCarousel.IndexOf(curItem);
                pageIndicator.SelectedIndex = itemIndex;
                // The player's side picks which of the two saved indices gets the carousel
                // position, so each side reopens on its own last item.
                if ((int)elemStage.Game.SharedState.Side == HiddenValues.Int(58070))
                    elemStage.Game.SharedState.OrderUpgradesItemIndex = itemIndex;
                else
                    elemStage.Game.SharedState.ChaosUpgradesItemIndex = itemIndex;
            }
            Refresh();
        }
    }

    /// <summary>
    /// Showing or hiding the dialogue also refreshes prices; hiding sends the queued purchases and
    /// showing starts empty queues.
    /// </summary>
    public override bool NativeVisible
    {
        get { return base.NativeVisible; }
        set
        {
            base.NativeVisible = value;
            // Runs before the queues are touched, so the rows and buttons match the current
            // currency even on hide.
            UpdatePrices();
            if (!value)
            {
                // The lists are not cleared here; the next show replaces them, so hiding twice
                // without showing sends the same entries twice.
                FlushUnlocks();
            }
            else
            {
                // New lists on each show, so purchases from an earlier visit are never resent by a
                // later hide.
                arrUnlockedItems = new List<EMarketplaceItem>();
                arrUpgradedItems = new List<UpgradeData>();
            }
        }
    }

    public Game Game { get { return elemStage.Game; } }

    /// <summary>
    /// Builds the dialogue with a size scaled by Stage.FixNoStretch and a title text from
    /// HiddenStrings, stores shared resources, builds the widgets and sets up the row hit areas.
    /// </summary>
    public Shop(Stage p, CommonElements ce, SharedPanelsElements spe, FastFont titleFont, FastTexture titleFontTexture,
                FastFont textFont, FastTexture textFontTexture, int depth, ShopElements shopE, AudioClip lockSnd)
                 : base(p, ce.m_texPanelBackground, HiddenValues.Float(60366) * Stage.FixNoStretch, HiddenValues.Float(60370) * Stage.FixNoStretch,
                        ce.m_texTitleBackground, titleFont, titleFontTexture, HiddenStrings.Get(12258), ce.m_texBtnX, depth)
    {
        // Fields must be stored before CreateElements, which reads the texture banks and fonts set
        // here.
        elemStage = p;
        gameWorld = p.Game.World;
        itemManager = p.Game.SharedState.ItemManager;
        elemSharedPanels = spe;
        elemCommon = ce;
        sndLockClip = lockSnd;
        elemCurrency = ce.m_texCurrency;
        elemShopElements = shopE.m_texShopTextures;
        elemUpgradeIconsSmall = shopE.m_texSmallUpgradeIcons;
        elemUpgradeIconsBig = shopE.m_texBigUpgradeIcons;
        elemShopItemIcons = shopE.m_texShopItemPics;
        sndUnlockClip = spe.m_sndUnlock;
        sndUpgradeClip = spe.m_sndUpgrade;
        fontTitle = titleFont;
        texTitleFont = titleFontTexture;
        fontText = textFont;
        texTextFont = textFontTexture;

        // The widgets sit at an offset above the dialogue's own depth so they draw over the panel
        // background.
        CreateElements(p, depth + HiddenValues.Int(60374));

        // Rectangles start with zeroed positions; only their size is set here, and
        // PositionUpgradeDatas puts them on the rows later, on every Refresh.
        arrClicableAreas = new Rect[HiddenValues.Int(60378)];
        for (int i = HiddenValues.Int(60382); i < HiddenValues.Int(60398); i += HiddenValues.Int(60394))
        {
            // The selection width has already been scaled by Layout.WidthScale in CreateElements
            // and is scaled again here; with the scale at 1 both give the texture's width.
            arrClicableAreas[i] = new Rect(HiddenValues.Float(60386), HiddenValues.Float(60390),
                                           elemSelection.Width * Layout.WidthScale, elemSelection.Height);
        }

        // The dialogue's resting place, centered horizontally from the screen width, at a height
        // scaled by FixY.
        ShownPosition = FixedScreenPosition();
    }

    /// <summary>
    /// Plays the lock sound once; Update plays it when a locked item's row or picture is pressed.
    /// </summary>
    public void PlayLockSound()
    {
        elemStage.Game.SoundPlayer.PlayOneShot(sndLockClip);
    }

    /// <summary>
    /// Creates every widget the shop draws, all in the game world and at depths relative to the
    /// given depth, and wires the purchase buttons to their callbacks.
    /// </summary>
    protected void CreateElements(Stage p, int depth)
    {
        World world = p.Game.World;

        elemSelection = world.CreateWidget<ImageBox>();
        elemSelection.Texture = elemShopElements[HiddenValues.Int(58074)];
        elemSelection.Refresh();
        // Width is widened in place by Layout.WidthScale after Refresh fits the texture, so a
        // later Refresh of this box would undo the scaling.
        ImageBox selection = elemSelection;
        selection.Width = selection.Width * Layout.WidthScale;
        elemSelection.Depth = depth;
        elemSelection.Alpha = HiddenValues.Float(58078);

        elemBadge = world.CreateWidget<ImageBox>();
        elemBadge.Texture = elemShopElements[HiddenValues.Int(58082)];
        elemBadge.Refresh();
        elemBadge.Depth = depth + HiddenValues.Int(58086);
        elemBadge.Alpha = HiddenValues.Float(58090);

        // Star grid and row arrays are sized by the row and level counts; the loops below fill
        // them with the same counts, so every slot gets a widget.
        elemStars = new ImageBox[HiddenValues.Int(58094), HiddenValues.Int(58098)];
        elemUpgradeIconsT = new ImageBox[HiddenValues.Int(58102)];
        elemUpgradeNames = new TextLabel[HiddenValues.Int(58106)];
        for (int i = HiddenValues.Int(58110); i < HiddenValues.Int(58154); i += HiddenValues.Int(58150))
        {
            elemUpgradeIconsT[i] = world.CreateWidget<ImageBox>();
            elemUpgradeIconsT[i].Texture = elemUpgradeIconsSmall[HiddenValues.Int(58114)];
            elemUpgradeIconsT[i].Refresh();
            elemUpgradeIconsT[i].Depth = depth + HiddenValues.Int(58118);

            elemUpgradeNames[i] = world.CreateWidget<TextLabel>();
            elemUpgradeNames[i].Texture = texTextFont;
            elemUpgradeNames[i].Font = fontText;
            elemUpgradeNames[i].Depth = depth + HiddenValues.Int(58122);
            elemUpgradeNames[i].Scale = HiddenValues.Float(58126);
            elemUpgradeNames[i].Style = Styles.LabelText;
            elemUpgradeNames[i].Text = string.Empty;
            elemUpgradeNames[i].UpdateMesh();

            // One star widget per level in this row, all from the same texture until UpdatePrices
            // sets the real one.
            for (int j = HiddenValues.Int(58130); j < HiddenValues.Int(58146); j += HiddenValues.Int(58142))
            {
                elemStars[i, j] = world.CreateWidget<ImageBox>();
                elemStars[i, j].Texture = elemShopElements[HiddenValues.Int(58134)];
                elemStars[i, j].Refresh();
                elemStars[i, j].Depth = depth + HiddenValues.Int(58138);
            }
        }

        elemUpgradeTitle = world.CreateWidget<TextLabel>();
        elemUpgradeTitle.Font = fontText;
        elemUpgradeTitle.Texture = texTextFont;
        elemUpgradeTitle.Depth = depth + HiddenValues.Int(58158);
        elemUpgradeTitle.Scale = HiddenValues.Float(58162);
        elemUpgradeTitle.Style = Styles.LabelText;
        elemUpgradeTitle.Text = string.Empty;

        // Description area width is a fraction of the panel width and its height is scaled by
        // FixNoStretch; the panel starts with a fixed text from HiddenStrings until GetDescription
        // replaces it.
        Vector2 descriptionSize = new Vector2(Panel.Width / HiddenValues.Float(58166), HiddenValues.Float(58170) * Stage.FixNoStretch);
        panelDescription = new InfoPanel(world, fontText, texTextFont, p.Game.SharedState.Side, HiddenValues.Float(58174));
        panelDescription.SetText(Vector2.zero, descriptionSize, HiddenStrings.Get(33987));
        panelDescription.SetLayer(depth);
        panelDescription.SetColor(Styles.LabelText);
        panelDescription.SetOpacity(HiddenValues.Float(58178));

        elemStatIcon = world.CreateWidget<ImageBox>();
        elemStatIcon.Texture = elemUpgradeIconsBig[HiddenValues.Int(58182)];
        elemStatIcon.Refresh();
        elemStatIcon.Depth = depth + HiddenValues.Int(58186);
        elemStatIcon.Scale = HiddenValues.Float(58190);

        elemMarketItemIcon = world.CreateWidget<ImageBox>();
        elemMarketItemIcon.Texture = elemShopItemIcons[HiddenValues.Int(58194)];
        elemMarketItemIcon.Refresh();
        elemMarketItemIcon.Depth = depth;

        // A table of positions filled from fixed pairs; nothing after this loop reads it.
        arrConstraintMoveTo = new Vector2[HiddenValues.Int(58198)];
        arrConstraintMoveTo[HiddenValues.Int(58202)] = new Vector2(HiddenValues.Float(58206), HiddenValues.Float(58210));
        arrConstraintMoveTo[HiddenValues.Int(58214)] = new Vector2(HiddenValues.Float(58218), HiddenValues.Float(58222));
        arrConstraintMoveTo[HiddenValues.Int(58226)] = new Vector2(HiddenValues.Float(58230), HiddenValues.Float(58234));
        arrConstraintMoveTo[HiddenValues.Int(58238)] = new Vector2(HiddenValues.Float(58242), HiddenValues.Float(58246));
        arrConstraintMoveTo[HiddenValues.Int(58250)] = new Vector2(HiddenValues.Float(58254), HiddenValues.Float(58258));
        arrConstraintMoveTo[HiddenValues.Int(58262)] = new Vector2(HiddenValues.Float(58266), HiddenValues.Float(58270));
        arrConstraintMoveTo[HiddenValues.Int(58274)] = new Vector2(HiddenValues.Float(58278), HiddenValues.Float(58282));
        arrConstraintMoveTo[HiddenValues.Int(58286)] = new Vector2(HiddenValues.Float(58290), HiddenValues.Float(58294));
        arrConstraintMoveTo[HiddenValues.Int(58298)] = new Vector2(HiddenValues.Float(58302), HiddenValues.Float(58306));
        arrConstraintMoveTo[HiddenValues.Int(58310)] = new Vector2(HiddenValues.Float(58314), HiddenValues.Float(58318));
        arrConstraintMoveTo[HiddenValues.Int(58322)] = new Vector2(HiddenValues.Float(58326), HiddenValues.Float(58330));
        arrConstraintMoveTo[HiddenValues.Int(58334)] = new Vector2(HiddenValues.Float(58338), HiddenValues.Float(58342));
        arrConstraintMoveTo[HiddenValues.Int(58346)] = new Vector2(HiddenValues.Float(58350), HiddenValues.Float(58354));
        arrConstraintMoveTo[HiddenValues.Int(58358)] = new Vector2(HiddenValues.Float(58362), HiddenValues.Float(58366));
        arrConstraintMoveTo[HiddenValues.Int(58370)] = new Vector2(HiddenValues.Float(58374), HiddenValues.Float(58378));
        arrConstraintMoveTo[HiddenValues.Int(58382)] = new Vector2(HiddenValues.Float(58386), HiddenValues.Float(58390));
        arrConstraintMoveTo[HiddenValues.Int(58394)] = new Vector2(HiddenValues.Float(58398), HiddenValues.Float(58402));
        arrConstraintMoveTo[HiddenValues.Int(58406)] = new Vector2(HiddenValues.Float(58410), HiddenValues.Float(58414));
        arrConstraintMoveTo[HiddenValues.Int(58418)] = new Vector2(HiddenValues.Float(58422), HiddenValues.Float(58426));
        arrConstraintMoveTo[HiddenValues.Int(58430)] = new Vector2(HiddenValues.Float(58434), HiddenValues.Float(58438));
        arrConstraintMoveTo[HiddenValues.Int(58442)] = new Vector2(HiddenValues.Float(58446), HiddenValues.Float(58450));
        arrConstraintMoveTo[HiddenValues.Int(58454)] = new Vector2(HiddenValues.Float(58458), HiddenValues.Float(58462));
        arrConstraintMoveTo[HiddenValues.Int(58466)] = new Vector2(HiddenValues.Float(58470), HiddenValues.Float(58474));
        arrConstraintMoveTo[HiddenValues.Int(58478)] = new Vector2(HiddenValues.Float(58482), HiddenValues.Float(58486));
        arrConstraintMoveTo[HiddenValues.Int(58490)] = new Vector2(HiddenValues.Float(58494), HiddenValues.Float(58498));
        arrConstraintMoveTo[HiddenValues.Int(58502)] = new Vector2(HiddenValues.Float(58506), HiddenValues.Float(58510));
        arrConstraintMoveTo[HiddenValues.Int(58514)] = new Vector2(HiddenValues.Float(58518), HiddenValues.Float(58522));
        arrConstraintMoveTo[HiddenValues.Int(58526)] = new Vector2(HiddenValues.Float(58530), HiddenValues.Float(58534));
        arrConstraintMoveTo[HiddenValues.Int(58538)] = new Vector2(HiddenValues.Float(58542), HiddenValues.Float(58546));
        arrConstraintMoveTo[HiddenValues.Int(58550)] = new Vector2(HiddenValues.Float(58554), HiddenValues.Float(58558));
        arrConstraintMoveTo[HiddenValues.Int(58562)] = new Vector2(HiddenValues.Float(58566), HiddenValues.Float(58570));
        arrConstraintMoveTo[HiddenValues.Int(58574)] = new Vector2(HiddenValues.Float(58578), HiddenValues.Float(58582));
        arrConstraintMoveTo[HiddenValues.Int(58586)] = new Vector2(HiddenValues.Float(58590), HiddenValues.Float(58594));
        arrConstraintMoveTo[HiddenValues.Int(58598)] = new Vector2(HiddenValues.Float(58602), HiddenValues.Float(58606));
        arrConstraintMoveTo[HiddenValues.Int(58610)] = new Vector2(HiddenValues.Float(58614), HiddenValues.Float(58618));
        arrConstraintMoveTo[HiddenValues.Int(58622)] = new Vector2(HiddenValues.Float(58626), HiddenValues.Float(58630));
        arrConstraintMoveTo[HiddenValues.Int(58634)] = new Vector2(HiddenValues.Float(58638), HiddenValues.Float(58642));
        arrConstraintMoveTo[HiddenValues.Int(58646)] = new Vector2(HiddenValues.Float(58650), HiddenValues.Float(58654));
        arrConstraintMoveTo[HiddenValues.Int(58658)] = new Vector2(HiddenValues.Float(58662), HiddenValues.Float(58666));
        arrConstraintMoveTo[HiddenValues.Int(58670)] = new Vector2(HiddenValues.Float(58674), HiddenValues.Float(58678));
        arrConstraintMoveTo[HiddenValues.Int(58682)] = new Vector2(HiddenValues.Float(58686), HiddenValues.Float(58690));
        arrConstraintMoveTo[HiddenValues.Int(58694)] = new Vector2(HiddenValues.Float(58698), HiddenValues.Float(58702));
        arrConstraintMoveTo[HiddenValues.Int(58706)] = new Vector2(HiddenValues.Float(58710), HiddenValues.Float(58714));
        arrConstraintMoveTo[HiddenValues.Int(58718)] = new Vector2(HiddenValues.Float(58722), HiddenValues.Float(58726));
        arrConstraintMoveTo[HiddenValues.Int(58730)] = new Vector2(HiddenValues.Float(58734), HiddenValues.Float(58738));
        arrConstraintMoveTo[HiddenValues.Int(58742)] = new Vector2(HiddenValues.Float(58746), HiddenValues.Float(58750));
        arrConstraintMoveTo[HiddenValues.Int(58754)] = new Vector2(HiddenValues.Float(58758), HiddenValues.Float(58762));
        arrConstraintMoveTo[HiddenValues.Int(58766)] = new Vector2(HiddenValues.Float(58770), HiddenValues.Float(58774));
        arrConstraintMoveTo[HiddenValues.Int(58778)] = new Vector2(HiddenValues.Float(58782), HiddenValues.Float(58786));
        arrConstraintMoveTo[HiddenValues.Int(58790)] = new Vector2(HiddenValues.Float(58794), HiddenValues.Float(58798));
        arrConstraintMoveTo[HiddenValues.Int(58802)] = new Vector2(HiddenValues.Float(58806), HiddenValues.Float(58810));
        arrConstraintMoveTo[HiddenValues.Int(58814)] = new Vector2(HiddenValues.Float(58818), HiddenValues.Float(58822));
        arrConstraintMoveTo[HiddenValues.Int(58826)] = new Vector2(HiddenValues.Float(58830), HiddenValues.Float(58834));
        arrConstraintMoveTo[HiddenValues.Int(58838)] = new Vector2(HiddenValues.Float(58842), HiddenValues.Float(58846));
        arrConstraintMoveTo[HiddenValues.Int(58850)] = new Vector2(HiddenValues.Float(58854), HiddenValues.Float(58858));
        arrConstraintMoveTo[HiddenValues.Int(58862)] = new Vector2(HiddenValues.Float(58866), HiddenValues.Float(58870));
        arrConstraintMoveTo[HiddenValues.Int(58874)] = new Vector2(HiddenValues.Float(58878), HiddenValues.Float(58882));
        arrConstraintMoveTo[HiddenValues.Int(58886)] = new Vector2(HiddenValues.Float(58890), HiddenValues.Float(58894));
        arrConstraintMoveTo[HiddenValues.Int(58898)] = new Vector2(HiddenValues.Float(58902), HiddenValues.Float(58906));
        arrConstraintMoveTo[HiddenValues.Int(58910)] = new Vector2(HiddenValues.Float(58914), HiddenValues.Float(58918));

        // Converts each stored pair to screen units: x is scaled by FixNoStretch, and y is first
        // shifted by Layout.Offsets.CenterY and then scaled. A pair (a, b) becomes (a·F, (b −
        // CenterY)·F).
        for (int i = HiddenValues.Int(58922); i < arrConstraintMoveTo.Length; i += HiddenValues.Int(58926))
        {
            arrConstraintMoveTo[i].x = arrConstraintMoveTo[i].x * Stage.FixNoStretch;
            arrConstraintMoveTo[i].y = (arrConstraintMoveTo[i].y - Layout.Offsets.CenterY) * Stage.FixNoStretch;
        }

        // Gold button with a second texture, currency icon and colour set through
        // SetAlternateLook; its click runs CallbackGold.
        btnPurchase = new PriceButton(world, Controls, elemShopElements[HiddenValues.Int(58930)], elemCurrency[HiddenValues.Int(58934)],
                                      fontTitle, texTitleFont, Styles.GoldButton, HiddenValues.Float(58938), depth);
        btnPurchase.SetAlternateLook(elemShopElements[HiddenValues.Int(58942)], elemCurrency[HiddenValues.Int(58946)], Styles.GoldButtonAlt);
        btnPurchase.Button.add_A(new EventHandler(CallbackGold));

        // Diamonds button; its click runs CallbackDiamonds. It has no alternate look, and
        // CheckStars never disables it.
        btnPurchaseDiamonds = new PriceButton(world, Controls, elemShopElements[HiddenValues.Int(58950)], elemCurrency[HiddenValues.Int(58954)],
                                              fontTitle, texTitleFont, Styles.DiamondButton, HiddenValues.Float(58958), depth);
        btnPurchaseDiamonds.Button.add_A(new EventHandler(CallbackDiamonds));

        // Icon and number showing the stars needed; ShowStarsRequired and HideStarsRequired switch
        // them, and UpdateLayout keeps them next to the gold button.
        elemPriceStarIcon = world.CreateWidget<ImageBox>();
        elemPriceStarIcon.Texture = elemShopElements[HiddenValues.Int(58962)];
        elemPriceStarIcon.Refresh();
        elemPriceStarIcon.Depth = depth + HiddenValues.Int(58966);

        elemPriceStar = world.CreateWidget<TextLabel>();
        elemPriceStar.Font = fontText;
        elemPriceStar.Texture = texTextFont;
        elemPriceStar.Depth = depth + HiddenValues.Int(58970);
        elemPriceStar.Scale = HiddenValues.Float(58974);
        elemPriceStar.Style = Styles.StarsText;
        elemPriceStar.Text = HiddenStrings.Get(33996);
        elemPriceStar.UpdateMesh();

        // The left and right arrows are placed once relative to Panel and attached through
        // anchors, so they follow the panel without being repositioned in UpdateLayout.
        ImageBox arrowLeft = world.CreateWidget<ImageBox>();
        arrowLeft.Texture = elemShopElements[HiddenValues.Int(58978)];
        arrowLeft.Refresh();
        arrowLeft.Depth = depth + HiddenValues.Int(58982);
        arrowLeft.Position = Panel.Position + new Vector2(-Panel.Width / HiddenValues.Float(58986), HiddenValues.Float(58990));
        anchors.Attach(arrowLeft, Panel);

        ImageBox arrowRight = world.CreateWidget<ImageBox>();
        arrowRight.Texture = elemShopElements[HiddenValues.Int(58994)];
        arrowRight.Refresh();
        arrowRight.Depth = depth + HiddenValues.Int(58998);
        arrowRight.Position = Panel.Position + new Vector2(Panel.Width / HiddenValues.Float(59002), HiddenValues.Float(59006));
        anchors.Attach(arrowRight, Panel);

        // The carousel gets this shop, the stylus and the side; Update drives it only while the
        // dialogue is visible and not attached.
        itemCarousel = new ItemCarousel(this, p.Game.Stylus, p.Game.SharedState.Side);
        pageIndicator = new PageIndicator(p.Game.World, elemShopElements, depth + HiddenValues.Int(59010));

        // Offer box height is scaled and its width is padded by a FixX-scaled amount; UpdateOffer
        // later sets the width from its contents.
        elemOfferBox = gameWorld.CreateWidget<ImageBox>();
        elemOfferBox.Texture = elemSharedPanels.m_texSpecialOfferTimerBox;
        elemOfferBox.FitToTexture();
        elemOfferBox.Height = elemOfferBox.Height * HiddenValues.Float(59014);
        elemOfferBox.Width = elemOfferBox.Width + HiddenValues.Float(59018) * Stage.FixX;
        elemOfferBox.Depth = depth + HiddenValues.Int(59022);

        elemOfferCurrency = gameWorld.CreateWidget<ImageBox>();
        elemOfferCurrency.Texture = elemCommon.m_texCurrency[HiddenValues.Int(59026)];
        elemOfferCurrency.FitToTexture();
        elemOfferCurrency.Width = elemOfferCurrency.Width + HiddenValues.Float(59030) * Stage.FixX;
        elemOfferCurrency.Depth = depth + HiddenValues.Int(59034);
        elemOfferCurrency.Scale = HiddenValues.Float(59038);

        elemOfferLabel = gameWorld.CreateWidget<TextLabel>();
        elemOfferLabel.Texture = texTitleFont;
        elemOfferLabel.Font = fontTitle;
        // Offer texts take SideAText for one side value and SideBText for every other side.
        elemOfferLabel.Style = (int)p.Game.SharedState.Side != HiddenValues.Int(59042) ? Styles.SideBText : Styles.SideAText;
        elemOfferLabel.Text = string.Empty;
        elemOfferLabel.Rebuild();
        elemOfferLabel.Depth = depth + HiddenValues.Int(59046);
        elemOfferLabel.Scale = HiddenValues.Float(59050);

        elemOfferTime = gameWorld.CreateWidget<TextLabel>();
        elemOfferTime.Texture = texTitleFont;
        elemOfferTime.Font = fontTitle;
        elemOfferTime.Style = (int)p.Game.SharedState.Side != HiddenValues.Int(59054) ? Styles.SideBText : Styles.SideAText;
        elemOfferTime.Text = string.Empty;
        elemOfferTime.Rebuild();
        elemOfferTime.Depth = depth + HiddenValues.Int(59058);
        elemOfferTime.Scale = HiddenValues.Float(59062);

        // Each currency gets an old price made of a label, a currency icon and a strike image;
        // UpdatePrices shows and fills them only when an offer changes that price.
        elemGoldOldPrice = gameWorld.CreateWidget<TextLabel>();
        elemGoldOldPrice.Texture = texTextFont;
        elemGoldOldPrice.Font = fontText;
        elemGoldOldPrice.Style = Styles.LabelText;
        elemGoldOldPrice.Text = string.Empty;
        elemGoldOldPrice.Rebuild();
        elemGoldOldPrice.Depth = depth + HiddenValues.Int(59066);
        elemGoldOldPrice.Scale = HiddenValues.Float(59070);

        elemGoldOldIcon = gameWorld.CreateWidget<ImageBox>();
        elemGoldOldIcon.Texture = elemCommon.m_texCurrency[HiddenValues.Int(59074)];
        elemGoldOldIcon.FitToTexture();
        elemGoldOldIcon.Depth = depth + HiddenValues.Int(59078);
        elemGoldOldIcon.Scale = HiddenValues.Float(59082);

        elemGoldStrike = gameWorld.CreateWidget<ImageBox>();
        elemGoldStrike.Texture = elemSharedPanels.m_texPurchasePanelPics[HiddenValues.Int(59086)];
        elemGoldStrike.FitToTexture();
        elemGoldStrike.Depth = depth + HiddenValues.Int(59090);

        elemDiamondsOldPrice = gameWorld.CreateWidget<TextLabel>();
        elemDiamondsOldPrice.Texture = texTextFont;
        elemDiamondsOldPrice.Font = fontText;
        elemDiamondsOldPrice.Style = Styles.LabelText;
        elemDiamondsOldPrice.Text = string.Empty;
        elemDiamondsOldPrice.Rebuild();
        elemDiamondsOldPrice.Depth = depth + HiddenValues.Int(59094);
        elemDiamondsOldPrice.Scale = HiddenValues.Float(59098);

        elemDiamondsOldIcon = gameWorld.CreateWidget<ImageBox>();
        elemDiamondsOldIcon.Texture = elemCommon.m_texCurrency[HiddenValues.Int(59102)];
        elemDiamondsOldIcon.FitToTexture();
        elemDiamondsOldIcon.Depth = depth + HiddenValues.Int(59106);
        elemDiamondsOldIcon.Scale = HiddenValues.Float(59110);

        elemDiamondsStrike = gameWorld.CreateWidget<ImageBox>();
        elemDiamondsStrike.Texture = elemSharedPanels.m_texPurchasePanelPics[HiddenValues.Int(59114)];
        elemDiamondsStrike.FitToTexture();
        elemDiamondsStrike.Depth = depth + HiddenValues.Int(59118);
    }

    /// <summary>
    /// Makes the offer time pulse: the timer's progress goes through a sine and becomes the alpha.
    /// Mathf.Lerp clamps its t to [0, 1], so the negative half of the sine holds the alpha at
    /// Timing.MinAlpha.
    /// </summary>
    protected void BlinkOfferTime(float dt)
    {
        timerBlink.Tick(dt, Timing.Mode);
        float wave = Mathf.Sin(timerBlink.Progress * HiddenValues.Float(59122));
        elemOfferTime.Alpha = Mathf.Lerp(Timing.MinAlpha, HiddenValues.Float(59126), wave);
    }

    /// <summary>
    /// x comes from the screen width divided by an integer from HiddenValues, and y is a fixed
    /// height scaled by FixY.
    /// </summary>
    public Vector2 FixedScreenPosition()
    {
        return new Vector2((float)(Stage.ScreenWidth / HiddenValues.Int(59130)), HiddenValues.Float(59134) * Stage.FixY);
    }

    // Check if this position is touching the item picture
    public bool TouchingPurchaseIcon(Vector2 cursorPosition)
    {
        // Offset of the press from the picture's center, which is where the picture's Position
        // lies.
        Vector2 delta = cursorPosition - elemMarketItemIcon.Position;
        // A hit needs both axes within a fraction of the picture's size; if x is outside, the
        // result is the fixed flag value and y is never tested.
        bool buttonTouched = Mathf.Abs(delta.x) < elemMarketItemIcon.Width / HiddenValues.Float(59138)
            ? Mathf.Abs(delta.y) < elemMarketItemIcon.Height / HiddenValues.Float(59142)
            : HiddenValues.Int(59146) != 0;
        return buttonTouched;
    }

    // returns the stat row under the cursor
    public int TouchingPurchaseConstraintIcon(Vector2 cursorPosition)
    {
        int num = HiddenValues.Int(59150);
        // Starting limit on the distance to a row center; a row counts only if the press is closer
        // than this to its center.
        float height = HiddenValues.Float(59154);
        for (int i = HiddenValues.Int(59158); i < arrClicableAreas.Length; i += HiddenValues.Int(59162))
        {
            float diffHeight = Mathf.Abs(arrClicableAreas[i].center.y - cursorPosition.y);
            // When rectangles overlap, the row whose center is nearest the press in y wins.
            // Centers 4 and 10 units away give the 4-unit row. Because the test is strict, an
            // equal distance keeps the earlier row.
            if (arrClicableAreas[i].Contains(cursorPosition) && diffHeight < height)
            {
                num = i;
                height = diffHeight;
            }
        }

        return num;
    }

    // Purchase with gold
    protected void CallbackGold(object sender, EventArgs par)
    {
        if (cjItemSelected != null)
        {
            // fMustBuy tells the two cases apart: unlocking the item at its base gold price, or
            // upgrading the selected stat.
            if (fMustBuy)
            {
                iPrice = itemInfo.goldPrice;
                iPrice = offer == null ? iPrice : offer.ApplyToGold(iPrice);
            }
            else if (cjItemSelected.Level < HiddenValues.Int(59166))
            {
                // Gold cost of the stat's current level, which is the price of the next level,
                // with the offer's discount applied when there is one.
                iPrice = itemInfo.GetGoldCost(cjItemSelected.StatType, cjItemSelected.Level);
                iPrice = offer == null ? iPrice : offer.ApplyToGold(iPrice);
            }
            else
            {
                // The stat is at its top level: the button is hidden and no new price is worked
                // out.
                btnPurchase.Visible = HiddenValues.Int(59170) != 0;
            }

            if (elemStage.Game.SharedState.PlayerGold.GetValue() >= iPrice)
            {
                if (fMustBuy)
                {
                    // Unlock order matters: SetBought runs UpdatePrices before RemoveGold, so that
                    // pass still sees the old gold; the UpdatePrices call after the branch then
                    // redraws with the reduced amount.
                    djItemSelected.IsUnlocked = HiddenValues.Int(59174) != 0;
                    SetBought();
                    arrUnlockedItems.Add(curItem);
                    elemStage.Game.SoundPlayer.PlayOneShot(sndUnlockClip);
                    RemoveGold(iPrice);
                    elemStage.Game.MainServerCommunications.LogEvent(HiddenStrings.Get(12258), HiddenStrings.Get(9253),
                                                                     curItem.ToString(), HiddenStrings.Get(5613),
                                                                     -iPrice, HiddenStrings.Get(2185));
                }
                else if (cjItemSelected.Level < HiddenValues.Int(59178))
                {
                    // cjItemSelected is a reference (it is compared with null), so raising Level
                    // here changes the stat held by djItemSelected.
                    ShopItem.CJ stat = cjItemSelected;
                    stat.Level = stat.Level + HiddenValues.Int(59182);
                    // The snapshot is taken after the increment, so it records the level just
                    // bought together with the price paid.
                    arrUpgradedItems.Add(new UpgradeData(curItem, cjItemSelected, iPrice, HiddenValues.Int(59186) != 0, djItemSelected));
                    elemStage.Game.SoundPlayer.PlayOneShot(sndUpgradeClip);
                    RemoveGold(iPrice);
                    // The event text is the stat type, a separator and the new level.
                    elemStage.Game.MainServerCommunications.LogEvent(HiddenStrings.Get(12258), HiddenStrings.Get(34001),
                                                                     curItem.ToString(),
                                                                     cjItemSelected.StatType.ToString() + HiddenStrings.Get(34016) + cjItemSelected.Level.ToString(),
                                                                     -iPrice, HiddenStrings.Get(2185));
                }

                UpdatePrices();
            }
            else
            {
                // Too little gold: lock sound, then the NotEnoughGold handler with a null
                // argument, and both buttons are hidden.
                elemStage.Game.SoundPlayer.PlayOneShot(sndLockClip);
                NotEnoughGold.Invoke(this, null);
                HideButtons();
            }
        }

        BtnClose.B();
    }

    protected void CallbackEmpty(object sender, EventArgs par)
    {
    }

    // Purchase with diamonds
    protected void CallbackDiamonds(object sender, EventArgs par)
    {
        if (fMustBuy)
        {
            iPrice = itemInfo.diamondsPrice;
            iPrice = offer == null ? iPrice : offer.ApplyToDiamonds(iPrice);
        }
        else if (cjItemSelected.Level < HiddenValues.Int(59190))
        {
            iPrice = itemInfo.GetDiamondsCost(cjItemSelected.StatType, cjItemSelected.Level);
            iPrice = offer == null ? iPrice : offer.ApplyToDiamonds(iPrice);
        }
        else
        {
            btnPurchaseDiamonds.Visible = HiddenValues.Int(59194) != 0;
        }

        // The comparison uses the price from the branch above, or the price left by an earlier
        // callback when the stat is at its top level.
        if (elemStage.Game.SharedState.PlayerDiamonds.GetValue() >= iPrice)
        {
            if (fMustBuy)
            {
                djItemSelected.IsUnlocked = HiddenValues.Int(59198) != 0;
                SetBought();
                arrUnlockedItems.Add(curItem);
                elemStage.Game.SoundPlayer.PlayOneShot(sndUnlockClip);
                RemoveDiamonds(iPrice);
                elemStage.Game.MainServerCommunications.LogEvent(HiddenStrings.Get(12258), HiddenStrings.Get(9253),
                                                                 curItem.ToString(), HiddenStrings.Get(5613),
                                                                 -iPrice, HiddenStrings.Get(2194));
            }
            else if (cjItemSelected.Level < HiddenValues.Int(59202))
            {
                ShopItem.CJ stat = cjItemSelected;
                stat.Level = stat.Level + HiddenValues.Int(59206);
                // Same as the gold path: the snapshot holds the level after the increment and a
                // currency flag set differently from the gold call.
                arrUpgradedItems.Add(new UpgradeData(curItem, cjItemSelected, iPrice, HiddenValues.Int(59210) != 0, djItemSelected));
                elemStage.Game.SoundPlayer.PlayOneShot(sndUpgradeClip);
                RemoveDiamonds(iPrice);
                elemStage.Game.MainServerCommunications.LogEvent(HiddenStrings.Get(12258), HiddenStrings.Get(34001),
                                                                 curItem.ToString(),
                                                                 cjItemSelected.StatType.ToString() + HiddenStrings.Get(34016) + cjItemSelected.Level.ToString(),
                                                                 -iPrice, HiddenStrings.Get(2194));
            }

            UpdatePrices();
            ShowButtons();
            BtnClose.B();
        }
        else
        {
            elemStage.Game.SoundPlayer.PlayOneShot(sndLockClip);
            // Too little diamonds: lock sound and the NotEnoughDiamonds handler. The buttons keep
            // their visibility, unlike the gold path.
            NotEnoughDiamonds.Invoke(this, null);
        }
    }

    // Returns the center of the stat row
    protected Vector2 MoveToButton(int buttonIndex)
    {
        float buttonSize = Panel.Height / HiddenValues.Float(59214);
        float posY = buttonSize * (buttonIndex + HiddenValues.Float(59218)) - Panel.Height / HiddenValues.Float(59222);
        Vector2 positionA = Panel.Position + new Vector2(HiddenValues.Float(59226), posY);
        return positionA;
    }

    /// <summary>
    /// Places every dynamic widget relative to Panel. There is one layout for an unlocked item with
    /// a stat selected, where the title, big stat icon and buttons sit on one side, and another for
    /// a locked item or no selection, where the title goes between the panel edge and the item
    /// picture and the badge is placed.
    /// </summary>
    protected void UpdateLayout()
    {
        float titleY;
        if (djItemSelected.IsUnlocked && iSelectedStat != HiddenValues.Int(59230))
        {
            elemUpgradeTitle.Position = Panel.Position + new Vector2(Panel.Width / HiddenValues.Float(59234) + HiddenValues.Float(59238) * Stage.FixNoStretch,
                                                                     HiddenValues.Float(59242) * Stage.FixNoStretch - Panel.Height / HiddenValues.Float(59246));
            elemStatIcon.Position = Panel.Position + new Vector2(Panel.Width / HiddenValues.Float(59250) + HiddenValues.Float(59254) * Stage.FixNoStretch,
                                                                 HiddenValues.Float(59258) * Stage.FixNoStretch + Panel.Height / HiddenValues.Float(59262) -
                                                                 elemStatIcon.Height * elemStatIcon.Scale / HiddenValues.Float(59266));
            btnPurchase.Position = Panel.Position + new Vector2(Panel.Width / HiddenValues.Float(59270) + HiddenValues.Float(59274) * Stage.FixNoStretch,
                                                                Panel.Height / HiddenValues.Float(59278) + HiddenValues.Float(59282) * Stage.FixNoStretch);
            btnPurchaseDiamonds.Position = Panel.Position + new Vector2(Panel.Width / HiddenValues.Float(59286) - HiddenValues.Float(59290) * Stage.FixNoStretch,
                                                                        Panel.Height / HiddenValues.Float(59294) + HiddenValues.Float(59298) * Stage.FixNoStretch);
            panelDescription.Position = Panel.Position + new Vector2(Panel.Width / HiddenValues.Float(59302) + HiddenValues.Float(59306) * Stage.FixNoStretch,
                                                                     HiddenValues.Float(59310) * Stage.FixNoStretch);
        }
        else
        {
            // Title y is taken from the panel's bottom-side edge and the picture's bottom edge,
            // divided by a constant, plus a FixY offset.
            titleY = HiddenValues.Float(59314) * Stage.FixY + (Panel.Position.y - Panel.Height / HiddenValues.Float(59318) +
                     elemMarketItemIcon.Position.y - elemMarketItemIcon.Height / HiddenValues.Float(59322)) / HiddenValues.Float(59326);
            elemUpgradeTitle.Position = new Vector2(Panel.Position.x - Panel.Width / HiddenValues.Float(59330) + HiddenValues.Float(59334) * Stage.FixNoStretch, titleY);
            btnPurchase.Position = Panel.Position + new Vector2(-Panel.Width / HiddenValues.Float(59338) + HiddenValues.Float(59342) * Stage.FixNoStretch,
                                                                Panel.Height / HiddenValues.Float(59346) + HiddenValues.Float(59350) * Stage.FixNoStretch);
            btnPurchaseDiamonds.Position = Panel.Position + new Vector2(-Panel.Width / HiddenValues.Float(59354) - HiddenValues.Float(59358) * Stage.FixNoStretch,
                                                                        Panel.Height / HiddenValues.Float(59362) + HiddenValues.Float(59366) * Stage.FixNoStretch);
            panelDescription.Position = Panel.Position + new Vector2(Panel.Width / HiddenValues.Float(59370) + HiddenValues.Float(59374) * Stage.FixNoStretch,
                                                                     HiddenValues.Float(59378) * Stage.FixNoStretch);
            elemBadge.Position = Panel.Position + new Vector2(-Panel.Width / HiddenValues.Float(59382) + HiddenValues.Float(59386) * Stage.FixNoStretch,
                                                              Panel.Height / HiddenValues.Float(59390) - HiddenValues.Float(59394) * Stage.FixNoStretch);
        }

        // The stars-needed number sits at one offset from the gold button for one side and at
        // another offset for every other side.
        elemPriceStar.Position = btnPurchase.Position + ((int)elemStage.Game.SharedState.Side != HiddenValues.Int(59398)
            ? new Vector2(HiddenValues.Float(59410) * Stage.FixNoStretch, HiddenValues.Float(59414) * Stage.FixNoStretch)
            : new Vector2(HiddenValues.Float(59402) * Stage.FixNoStretch, HiddenValues.Float(59406) * Stage.FixNoStretch));
        elemPriceStarIcon.Position = btnPurchase.Position + new Vector2(HiddenValues.Float(59418) * Stage.FixNoStretch, HiddenValues.Float(59422) * Stage.FixNoStretch);
        elemMarketItemIcon.Position = Panel.Position + new Vector2(-Panel.Width / HiddenValues.Float(59426), HiddenValues.Float(59430));

        // old gold price, struck through
        float goldIconW = elemGoldOldIcon.Width * elemGoldOldIcon.Scale;
        float goldTextW = elemGoldOldPrice.Width * elemGoldOldPrice.Scale;
        float sepX = HiddenValues.Float(59434) * Stage.FixNoStretch;
        float goldStartX = -(sepX + goldTextW) / HiddenValues.Float(59438);
        elemGoldOldIcon.Position = btnPurchase.Position + new Vector2(goldStartX, HiddenValues.Float(59442) * Stage.FixNoStretch);
        elemGoldOldPrice.Position = elemGoldOldIcon.Position + new Vector2(goldIconW / HiddenValues.Float(59446) + sepX + goldTextW / HiddenValues.Float(59450),
                                                                           HiddenValues.Float(59454) * Stage.FixNoStretch);
        // Width is set before the strike's position, because the position uses the new width to
        // line up its left end with the icon.
        elemGoldStrike.Width = goldIconW + goldTextW + sepX;
        elemGoldStrike.Position = elemGoldOldIcon.Position + new Vector2(-goldIconW / HiddenValues.Float(59458) + elemGoldStrike.Width / HiddenValues.Float(59462),
                                                                         HiddenValues.Float(59466));

        // old diamonds price, struck through
        float diamondsIconW = elemDiamondsOldIcon.Width * elemDiamondsOldIcon.Scale;
        float diamondsTextW = elemDiamondsOldPrice.Width * elemDiamondsOldPrice.Scale;
        float diamondsStartX = -(sepX + diamondsTextW) / HiddenValues.Float(59470);
        elemDiamondsOldIcon.Position = btnPurchaseDiamonds.Position + new Vector2(diamondsStartX, HiddenValues.Float(59474) * Stage.FixNoStretch);
        elemDiamondsOldPrice.Position = elemDiamondsOldIcon.Position + new Vector2(diamondsIconW / HiddenValues.Float(59478) + sepX + diamondsTextW / HiddenValues.Float(59482),
                                                                                   HiddenValues.Float(59486) * Stage.FixNoStretch);
        elemDiamondsStrike.Width = diamondsIconW + diamondsTextW + sepX;
        elemDiamondsStrike.Position = elemDiamondsOldIcon.Position + new Vector2(-diamondsIconW / HiddenValues.Float(59490) + elemDiamondsStrike.Width / HiddenValues.Float(59494),
                                                                                 HiddenValues.Float(59498));

        // stat rows
        float starW = elemStars[HiddenValues.Int(59502), HiddenValues.Int(59506)].Width * elemStars[HiddenValues.Int(59510), HiddenValues.Int(59514)].Scale;
        for (int row = HiddenValues.Int(59518); row < HiddenValues.Int(59578); row += HiddenValues.Int(59574))
        {
            float iconW = elemUpgradeIconsT[row].Width * elemUpgradeIconsT[row].Scale;
            float starSep = HiddenValues.Float(59522) * Stage.FixNoStretch;
            float iconSep = HiddenValues.Float(59526) * Stage.FixNoStretch;
            float nameW = elemUpgradeNames[row].Width * elemUpgradeNames[row].Scale;
            // Row width is icon + gap + the stars with their gaps between them, and each piece is
            // placed from the row's left edge around the center MoveToButton gives. Star col is
            // offset by col·(starW + starSep).
            float rowW = iconW + iconSep + starW * HiddenValues.Float(59530) + starSep * HiddenValues.Float(59534);
            Vector2 rowCenter = MoveToButton(row);
            elemUpgradeNames[row].Position = rowCenter + new Vector2((nameW - rowW) / HiddenValues.Float(59538) + iconW + iconSep,
                                                                     HiddenValues.Float(59542) * Stage.FixNoStretch);
            elemUpgradeIconsT[row].Position = rowCenter + new Vector2((iconW - rowW) / HiddenValues.Float(59546), HiddenValues.Float(59550) * Stage.FixNoStretch);
            for (int col = HiddenValues.Int(59554); col < HiddenValues.Int(59570); col += HiddenValues.Int(59566))
            {
                elemStars[row, col].Position = rowCenter + new Vector2((starW - rowW) / HiddenValues.Float(59558) + iconW + iconSep + col * (starW + starSep),
                                                                       HiddenValues.Float(59562) * Stage.FixNoStretch);
            }
        }

        // Skipped when attached, because AttachTo destroys the indicator.
        if (pageIndicator != null)
        {
            pageIndicator.Position = new Vector2(Stage.ScreenWidth / HiddenValues.Int(59582), Position.y + HiddenValues.Float(59586) * Stage.FixY);
        }
    }

    /// <summary>
    /// True when the value is within a small tolerance of its nearest integer, so float rounding
    /// such as 15.9999 counts as whole.
    /// </summary>
    protected bool IsWhole(float value)
    {
        return Mathf.Abs(value - Mathf.RoundToInt(value)) < HiddenValues.Float(59590);
    }

    /// <summary>
    /// The value of a stat at a level is base·factor^level + increment·level. With base 10, factor
    /// 1, increment 2 and level 3 this is 10 + 6 = 16, and since all three are whole the second
    /// format is used. With factor 1.5 at level 2 it is 22.5, which uses the first format.
    /// </summary>
    protected string FormatStatValue(float baseValue, float factor, float increment, int level)
    {
        float power = Mathf.Pow(factor, (float)level);
        float linear = increment * level;
        float value = baseValue * power + linear;
        string text = string.Format(HiddenStrings.Get(34035), value);
        if (IsWhole(value) && IsWhole(factor) && IsWhole(increment))
        {
            text = string.Format(HiddenStrings.Get(34052), value);
        }
        return text;
    }

    /// <summary>
    /// Reads the row's base, factor and increment from itemInfo, so itemInfo must already be loaded
    /// for the current item.
    /// </summary>
    protected string FormatStatValue(int row, int level)
    {
        float baseValue = itemInfo.statBase[row];
        float factor = itemInfo.statFactor[row];
        float increment = itemInfo.statIncrement[row];
        string text = FormatStatValue(baseValue, factor, increment, level);
        return text;
    }

    /// <summary>
    /// A locked item or no selected stat gives the item's description. Otherwise it gives the
    /// stat's text with the current value filled in, plus the next level's value unless the stat is
    /// at its top level.
    /// </summary>
    protected string GetDescription()
    {
        if (!djItemSelected.IsUnlocked || iSelectedStat == HiddenValues.Int(59594))
        {
            return itemInfo.description;
        }

        int level = cjItemSelected.Level;
        // At the top level the text comes from the separate max-level list, which is not given a
        // next-level value.
        bool maxed = level == HiddenValues.Int(59598);
        string text = !maxed ? itemInfo.statDescriptions[iSelectedStat] : itemInfo.statMaxDescriptions[iSelectedStat];
        string current = FormatStatValue(iSelectedStat, level);
        // Both placeholders are fixed strings from HiddenStrings, and each Replace swaps every
        // copy of its placeholder.
        text = text.Replace(HiddenStrings.Get(8524), current.ToString());
        if (!maxed)
        {
            int nextLevel = level + HiddenValues.Int(59602);
            string next = FormatStatValue(iSelectedStat, nextLevel);
            text = text.Replace(HiddenStrings.Get(34063), next.ToString());
        }
        return text;
    }

    /// <summary>
    /// The first call sets the description, close button, selection alpha and prices once;
    /// UpdateLayout runs on every call, so Update re-lays out the dialogue each frame.
    /// </summary>
    protected void EnsureInitialized(float dt)
    {
        if (!fInitialized)
        {
            panelDescription.SetText(GetDescription());
            panelDescription.SetOpacity(HiddenValues.Float(59606));
            BtnClose.C();
            elemSelection.Alpha = HiddenValues.Float(59610);
            fInitialized = HiddenValues.Int(59614) != 0;
            UpdatePrices();
        }
        UpdateLayout();
    }

    /// <summary>
    /// Takes the gold from the shared player state and reports the spend with a currency flag;
    /// RemoveDiamonds passes its own flag value.
    /// </summary>
    protected void RemoveGold(int amount)
    {
        elemStage.Game.SharedState.PlayerGold.Subtract(amount);
        Game.AndroidWrappers.ReportSpend(amount, HiddenValues.Int(59618) != 0);
    }

    protected void RemoveDiamonds(int amount)
    {
        elemStage.Game.SharedState.PlayerDiamonds.Subtract(amount);
        Game.AndroidWrappers.ReportSpend(amount, HiddenValues.Int(59622) != 0);
    }

    /// <summary>
    /// Marks the item as bought for the purchase callbacks, resets the stat selection to a fixed
    /// index and redraws the prices for that state.
    /// </summary>
    protected void SetBought()
    {
        fMustBuy = HiddenValues.Int(59626) != 0;
        SelectedStatIndex = HiddenValues.Int(59630);
        UpdatePrices();
    }

    /// <summary>
    /// Marks the item as still to be bought, which makes the next callback price and run an unlock.
    /// </summary>
    protected void SetNotBought()
    {
        fMustBuy = HiddenValues.Int(59634) != 0;
    }

    protected void HideButtons()
    {
        btnPurchase.Visible = HiddenValues.Int(59638) != 0;
        btnPurchaseDiamonds.Visible = HiddenValues.Int(59642) != 0;
    }

    protected void ShowButtons()
    {
        btnPurchaseDiamonds.Visible = HiddenValues.Int(59646) != 0;
        btnPurchase.Visible = HiddenValues.Int(59650) != 0;
    }

    // Updates stat rows, prices and offers of the selected item
    public void UpdatePrices()
    {
        // For each row: its name, value and icon, then its stars, and then the alphas for a locked
        // or unlocked item.
        for (int row = HiddenValues.Int(59654); row < HiddenValues.Int(59750); row += HiddenValues.Int(59746))
        {
            int level = djItemSelected.GetStat(row).Level;
            elemUpgradeNames[row].Text = itemInfo.statNames[row] + HiddenStrings.Get(34070) + FormatStatValue(row, level);
            elemUpgradeIconsT[row].Texture = elemUpgradeIconsSmall[(int)itemInfo.statTypes[row]];
            elemUpgradeIconsT[row].Refresh();

            if (djItemSelected.IsUnlocked)
            {
                // Stars, gold and diamonds are read again for every row and spent down across that
                // row's levels only, so each row is judged as if it were the only purchase.
                int stars = elemStage.Game.SharedState.PlayerStars.GetValue();
                int gold = elemStage.Game.SharedState.PlayerGold.GetValue();
                int diamonds = elemStage.Game.SharedState.PlayerDiamonds.GetValue();
                for (int col = HiddenValues.Int(59658); col < HiddenValues.Int(59682); col += HiddenValues.Int(59678))
                {
                    // Levels below the current level are owned and share one texture.
                    if (col < level)
                    {
                        elemStars[row, col].Texture = elemShopElements[HiddenValues.Int(59662)];
                    }
                    else
                    {
                        EStatType statType = itemInfo.statTypes[row];
                        int starsCost = djItemSelected.Info.GetStarsCost(statType, col);
                        int goldCost = djItemSelected.Info.GetGoldCost(statType, col);
                        int diamondsCost = djItemSelected.Info.GetDiamondsCost(statType, col);
                        if (offer != null)
                        {
                            goldCost = offer.ApplyToGold(goldCost);
                            diamondsCost = offer.ApplyToDiamonds(diamondsCost);
                        }

                        // The levels are judged as a chain of purchases. With 100 gold and gold
                        // costs of 40, 50 and 60, the first two levels are marked gold-affordable
                        // (60 left, then 10 left). The third level goes to the diamonds test. The
                        // stars test never subtracts from the star total.
                        if (stars >= starsCost && gold >= goldCost)
                        {
                            gold -= goldCost;
                            elemStars[row, col].Texture = elemShopElements[HiddenValues.Int(59666)];
                        }
                        else if (diamonds >= diamondsCost)
                        {
                            diamonds -= diamondsCost;
                            elemStars[row, col].Texture = elemShopElements[HiddenValues.Int(59670)];
                        }
                        else
                        {
                            elemStars[row, col].Texture = elemShopElements[HiddenValues.Int(59674)];
                        }
                    }
                }

                elemUpgradeNames[row].Alpha = HiddenValues.Float(59686);
                elemUpgradeIconsT[row].Alpha = HiddenValues.Float(59690);
                for (int col = HiddenValues.Int(59694); col < HiddenValues.Int(59706); col += HiddenValues.Int(59702))
                {
                    elemStars[row, col].Alpha = HiddenValues.Float(59698);
                }
                // The selection highlight is shown only while the dialogue is visible.
                if (NativeVisible)
                {
                    elemSelection.Alpha = HiddenValues.Float(59710);
                }
            }
            else
            {
                for (int col = HiddenValues.Int(59714); col < HiddenValues.Int(59726); col += HiddenValues.Int(59722))
                {
                    elemStars[row, col].Texture = elemShopElements[HiddenValues.Int(59718)];
                }
                elemUpgradeNames[row].Alpha = Layout.DisabledAlpha;
                elemUpgradeIconsT[row].Alpha = Layout.DisabledAlpha;
                for (int col = HiddenValues.Int(59730); col < HiddenValues.Int(59738); col += HiddenValues.Int(59734))
                {
                    elemStars[row, col].Alpha = Layout.DisabledAlpha;
                }
                elemSelection.Alpha = HiddenValues.Float(59742);
            }

            elemUpgradeNames[row].UpdateMesh();
        }

        // Gets the selected stat again after the rows, so the purchase callbacks act on the row
        // now selected.
        if (iSelectedStat != HiddenValues.Int(59754))
            cjItemSelected = djItemSelected.GetStat(iSelectedStat);
        else
            cjItemSelected = null;

        // Locked item: the star requirement sets whether the gold button is enabled, and each
        // price shows a struck-out original when the offer changes it. Both price blocks set the
        // badge, so the diamonds result decides it.
        if (!djItemSelected.IsUnlocked)
        {
            elemStatIcon.Alpha = HiddenValues.Float(59758);
            CheckStars(itemInfo.starsRequired);
            int goldPrice = itemInfo.goldPrice;
            int diamondsPrice = itemInfo.diamondsPrice;
            int goldOfferPrice = goldPrice;
            int diamondsOfferPrice = diamondsPrice;
            if (offer != null)
            {
                goldOfferPrice = offer.ApplyToGold(goldPrice);
                diamondsOfferPrice = offer.ApplyToDiamonds(diamondsPrice);
            }

            if (goldPrice != goldOfferPrice)
            {
                // The struck gold price takes one alpha while the gold button is enabled and
                // another while CheckStars has disabled it.
                elemGoldStrike.Alpha = !btnPurchase.Enabled ? HiddenValues.Int(59766) : HiddenValues.Int(59762);
                elemGoldOldIcon.Alpha = !btnPurchase.Enabled ? HiddenValues.Int(59774) : HiddenValues.Int(59770);
                elemGoldOldPrice.Alpha = !btnPurchase.Enabled ? HiddenValues.Int(59782) : HiddenValues.Int(59778);
                elemBadge.Alpha = HiddenValues.Float(59786);
                elemGoldOldPrice.Text = goldPrice.ToString();
                elemGoldOldPrice.UpdateMesh();
                // From here on the button shows the discounted price; the label above keeps the
                // original.
                goldPrice = goldOfferPrice;
            }
            else
            {
                elemGoldStrike.Alpha = HiddenValues.Float(59790);
                elemGoldOldIcon.Alpha = HiddenValues.Float(59794);
                elemGoldOldPrice.Alpha = HiddenValues.Float(59798);
                elemBadge.Alpha = HiddenValues.Float(59802);
            }

            if (diamondsPrice != diamondsOfferPrice)
            {
                elemDiamondsStrike.Alpha = HiddenValues.Float(59806);
                elemDiamondsOldIcon.Alpha = HiddenValues.Float(59810);
                elemDiamondsOldPrice.Alpha = HiddenValues.Float(59814);
                elemBadge.Alpha = HiddenValues.Float(59818);
                elemDiamondsOldPrice.Text = diamondsPrice.ToString();
                elemDiamondsOldPrice.UpdateMesh();
                diamondsPrice = diamondsOfferPrice;
            }
            else
            {
                elemDiamondsStrike.Alpha = HiddenValues.Float(59822);
                elemDiamondsOldIcon.Alpha = HiddenValues.Float(59826);
                elemDiamondsOldPrice.Alpha = HiddenValues.Float(59830);
                elemBadge.Alpha = HiddenValues.Float(59834);
            }

            btnPurchase.Price = goldPrice;
            btnPurchaseDiamonds.Price = diamondsPrice;
            elemUpgradeTitle.Text = elemStage.Game.SharedState.Texts.Get(HiddenStrings.Get(34075));
            elemUpgradeTitle.UpdateMesh();
            ShowButtons();
        }
        else if (iSelectedStat == HiddenValues.Int(59838))
        {
            elemStatIcon.Alpha = HiddenValues.Float(59842);
            HideButtons();
            elemUpgradeTitle.Alpha = HiddenValues.Float(59846);
            elemBadge.Alpha = HiddenValues.Float(59850);
        }
        else
        {
            int iconIndex;
            // Below the top level, the big icon shows the next level's picture. Its index is
            // StatType times the stride plus Level, so stat 2 at level 1 with stride 5 would give
            // 11. Prices follow the locked path, but the badge is not set there.
            if (cjItemSelected.Level < HiddenValues.Int(59854))
            {
                iconIndex = (int)cjItemSelected.StatType * HiddenValues.Int(59858) + cjItemSelected.Level;
                CheckStars(itemInfo.GetStarsCost(cjItemSelected.StatType, cjItemSelected.Level));
                int goldPrice = itemInfo.GetGoldCost(cjItemSelected.StatType, cjItemSelected.Level);
                int diamondsPrice = itemInfo.GetDiamondsCost(cjItemSelected.StatType, cjItemSelected.Level);
                int goldOfferPrice = goldPrice;
                int diamondsOfferPrice = diamondsPrice;
                if (offer != null)
                {
                    goldOfferPrice = offer.ApplyToGold(goldPrice);
                    diamondsOfferPrice = offer.ApplyToDiamonds(diamondsPrice);
                }

                if (goldPrice != goldOfferPrice)
                {
                    elemGoldStrike.Alpha = !btnPurchase.Enabled ? HiddenValues.Int(59866) : HiddenValues.Int(59862);
                    elemGoldOldIcon.Alpha = !btnPurchase.Enabled ? HiddenValues.Int(59874) : HiddenValues.Int(59870);
                    elemGoldOldPrice.Alpha = !btnPurchase.Enabled ? HiddenValues.Int(59882) : HiddenValues.Int(59878);
                    elemGoldOldPrice.Text = goldPrice.ToString();
                    elemGoldOldPrice.UpdateMesh();
                    goldPrice = goldOfferPrice;
                }
                else
                {
                    elemGoldStrike.Alpha = HiddenValues.Float(59886);
                    elemGoldOldIcon.Alpha = HiddenValues.Float(59890);
                    elemGoldOldPrice.Alpha = HiddenValues.Float(59894);
                }

                if (diamondsPrice != diamondsOfferPrice)
                {
                    elemDiamondsStrike.Alpha = HiddenValues.Float(59898);
                    elemDiamondsOldIcon.Alpha = HiddenValues.Float(59902);
                    elemDiamondsOldPrice.Alpha = HiddenValues.Float(59906);
                    elemDiamondsOldPrice.Text = diamondsPrice.ToString();
                    elemDiamondsOldPrice.UpdateMesh();
                    diamondsPrice = diamondsOfferPrice;
                }
                else
                {
                    elemDiamondsStrike.Alpha = HiddenValues.Float(59910);
                    elemDiamondsOldIcon.Alpha = HiddenValues.Float(59914);
                    elemDiamondsOldPrice.Alpha = HiddenValues.Float(59918);
                }

                btnPurchase.Price = goldPrice;
                btnPurchaseDiamonds.Price = diamondsPrice;
                string title = itemInfo.upgradeTitles[iSelectedStat];
                // The title placeholder gets the level after this purchase, the current level plus
                // a step.
                elemUpgradeTitle.Text = title.Replace(HiddenStrings.Get(8524), (cjItemSelected.Level + HiddenValues.Int(59922)).ToString());
            }
            else
            {
                // At the top level the index is moved back by a fixed amount to stay within that
                // stat's icons; the title is just the stat name, and the stars needed are hidden.
                iconIndex = (int)cjItemSelected.StatType * HiddenValues.Int(59926) + cjItemSelected.Level - HiddenValues.Int(59930);
                elemUpgradeTitle.Text = itemInfo.statNames[iSelectedStat];
                HideStarsRequired();
            }

            elemUpgradeTitle.UpdateMesh();
            elemStatIcon.Texture = elemUpgradeIconsBig[iconIndex];
            elemStatIcon.Refresh();
            panelDescription.SetText(GetDescription());
            elemBadge.Alpha = HiddenValues.Float(59934);
        }

        // Offer lookup runs only when the item changed since the last call; an offer already past
        // EndTime is dropped, which hides the offer box.
        if (itemChecked != curItem)
        {
            offer = Game.SharedState.ShopOffers.GetOffer(curItem);
            if (offer != null && offer.EndTime > DateTime.Now)
            {
                elemOfferBox.Alpha = HiddenValues.Float(59938);
                elemOfferTime.Alpha = HiddenValues.Float(59942);
                elemOfferLabel.Alpha = HiddenValues.Float(59946);
                elemOfferCurrency.Texture = elemCommon.m_texCurrency[(int)offer.GetCurrency()];
                elemOfferCurrency.FitToTexture();
                // The currency icon in the box has one alpha for one offer kind and another for
                // every other kind.
                elemOfferCurrency.Alpha = (int)offer.Kind != HiddenValues.Int(59950) ? HiddenValues.Int(59958) : HiddenValues.Int(59954);
            }
            else
            {
                offer = null;
                elemOfferBox.Alpha = HiddenValues.Float(59962);
                elemOfferTime.Alpha = HiddenValues.Float(59966);
                elemOfferLabel.Alpha = HiddenValues.Float(59970);
                elemOfferCurrency.Alpha = HiddenValues.Float(59974);
            }
        }

        // Recording the item here stops the next call from looking the offer up again.
        itemChecked = curItem;
        UpdateLayout();
    }

    protected void HideStarsRequired()
    {
        elemPriceStar.Alpha = HiddenValues.Float(59978);
        elemPriceStarIcon.Alpha = HiddenValues.Float(59982);
    }

    protected void ShowStarsRequired(int stars)
    {
        elemPriceStar.Alpha = HiddenValues.Float(59986);
        elemPriceStar.Text = stars.ToString();
        elemPriceStar.UpdateMesh();
        elemPriceStarIcon.Alpha = HiddenValues.Float(59990);
    }

    /// <summary>
    /// Enough stars enables the gold button and hides the requirement; too few shows the required
    /// count and disables the gold button. The diamonds button is never touched.
    /// </summary>
    protected void CheckStars(int starsRequired)
    {
        if (elemStage.Game.SharedState.PlayerStars.GetValue() >= starsRequired)
        {
            HideStarsRequired();
            btnPurchase.Enabled = HiddenValues.Int(59994) != 0;
        }
        else
        {
            ShowStarsRequired(starsRequired);
            btnPurchase.Enabled = HiddenValues.Int(59998) != 0;
        }
    }

    /// <summary>
    /// Sets the purchase mode from the item's unlocked flag; Refresh calls it whenever a new item
    /// is loaded.
    /// </summary>
    protected void UpdateBuyState()
    {
        if (djItemSelected.IsUnlocked)
            SetBought();
        else
            SetNotBought();
    }

    /// <summary>
    /// Sends each queued unlock and then each queued upgrade to the server through the shared
    /// state, but only while server communications are active; the lists themselves are not
    /// emptied.
    /// </summary>
    protected void FlushUnlocks()
    {
        if (elemStage.Game.MainServerCommunications.IsActive())
        {
            foreach (var itemType in arrUnlockedItems)
                global::A.WH.A(itemType, elemStage.Game.SharedState);

            foreach (var item in arrUpgradedItems)
                global::A.WH.A(item.itemType, item.statType, item.level, item.price, item.hardCurrency, item.item, elemStage.Game.SharedState);
        }
    }

    /// <summary>
    /// Puts each row's hit rectangle on that row's center, so presses and the selection highlight
    /// follow the rows' layout.
    /// </summary>
    protected void PositionUpgradeDatas()
    {
        for (int i = HiddenValues.Int(60002); i < HiddenValues.Int(60010); i += HiddenValues.Int(60006))
        {
            arrClicableAreas[i].center = MoveToButton(i);
        }
    }

    // Picture of an item, locked or unlocked
    public static FastTexture buyIcons(FastTexture[] iconBank, EMarketplaceItem itemOrder, bool getCoinButton)
    {
        switch (itemOrder)
        {
            case EMarketplaceItem.Building_Castle:          return iconBank[HiddenValues.Int(60014)];
            case EMarketplaceItem.Building_Cottage:         return iconBank[HiddenValues.Int(60018)];
            case EMarketplaceItem.Building_Temple:          return getCoinButton ? iconBank[HiddenValues.Int(60022)] : iconBank[HiddenValues.Int(60026)];
            case EMarketplaceItem.Building_GuardTower:      return iconBank[HiddenValues.Int(60030)];
            case EMarketplaceItem.Building_CannonTower:     return getCoinButton ? iconBank[HiddenValues.Int(60034)] : iconBank[HiddenValues.Int(60038)];
            case EMarketplaceItem.Warrior_Mercenary:        return iconBank[HiddenValues.Int(60042)];
            case EMarketplaceItem.Warrior_Knight:           return getCoinButton ? iconBank[HiddenValues.Int(60046)] : iconBank[HiddenValues.Int(60050)];
            case EMarketplaceItem.Warrior_Paladin:          return getCoinButton ? iconBank[HiddenValues.Int(60054)] : iconBank[HiddenValues.Int(60058)];
            case EMarketplaceItem.Warrior_ChiefPaladin:     return iconBank[HiddenValues.Int(60062)];
            case EMarketplaceItem.Building_MainCamp:        return getCoinButton ? iconBank[HiddenValues.Int(60066)] : iconBank[HiddenValues.Int(60070)];
            case EMarketplaceItem.Building_Butchery:        return getCoinButton ? iconBank[HiddenValues.Int(60074)] : iconBank[HiddenValues.Int(60078)];
            case EMarketplaceItem.Building_Trap:            return getCoinButton ? iconBank[HiddenValues.Int(60082)] : iconBank[HiddenValues.Int(60086)];
            case EMarketplaceItem.Building_ScoutTower:      return iconBank[HiddenValues.Int(60090)];
            case EMarketplaceItem.Building_PoisonTower:     return getCoinButton ? iconBank[HiddenValues.Int(60094)] : iconBank[HiddenValues.Int(60098)];
            case EMarketplaceItem.Warrior_Goblin:           return iconBank[HiddenValues.Int(60102)];
            case EMarketplaceItem.Warrior_Orc:              return getCoinButton ? iconBank[HiddenValues.Int(60106)] : iconBank[HiddenValues.Int(60110)];
            case EMarketplaceItem.Warrior_Mutant:           return getCoinButton ? iconBank[HiddenValues.Int(60114)] : iconBank[HiddenValues.Int(60118)];
            case EMarketplaceItem.Warrior_SuperMutant:      return iconBank[HiddenValues.Int(60122)];
            default:                                        return null;
        }
    }

    /// <summary>
    /// Redraws for the current item and selection. It runs every frame from Update, so each step
    /// here has to be cheap or guarded, as the item-change test is.
    /// </summary>
    protected void Refresh()
    {
        PositionUpgradeDatas();

        int itemIndex = (int)djItemSelected.ItemType;
        // fMustBuy is the flag for buyIcons, so an item with two pictures switches picture once
        // bought.
        elemMarketItemIcon.Texture = buyIcons(elemShopItemIcons, djItemSelected.ItemType, fMustBuy);
        elemMarketItemIcon.Refresh();

        if (!djItemSelected.IsUnlocked)
        {
            ShowButtons();
            // On the very first item itemInfo is still null here, because it is loaded further
            // down in this same call.
            if (itemInfo != null)
                CheckStars(itemInfo.starsRequired);
        }
        else if (iSelectedStat != HiddenValues.Int(60126))
        {
            cjItemSelected = djItemSelected.GetStat(iSelectedStat);
            // The highlight moves to the selected row's hit rectangle, whose center
            // PositionUpgradeDatas has just set.
            elemSelection.Position = arrClicableAreas[iSelectedStat].center;
            elemSelection.Alpha = HiddenValues.Float(60130);
            elemUpgradeTitle.Alpha = HiddenValues.Float(60134);
            elemStatIcon.Alpha = HiddenValues.Float(60138);
        }
        else
        {
            cjItemSelected = null;
            elemSelection.Alpha = HiddenValues.Float(60142);
            elemUpgradeTitle.Alpha = HiddenValues.Float(60146);
            elemStatIcon.Alpha = HiddenValues.Float(60150);
            HideStarsRequired();
            panelDescription.SetText(GetDescription());
        }

        // A different item type than last time loads its info, prices, purchase mode, title and
        // description. Any other change goes through only the cheaper steps above.
        if (itemIndex != iLastItemType)
        {
            ShopItem item = itemManager.GetItem(djItemSelected.ItemType) as ShopItem;
            itemInfo = item.Info;
            iLastItemType = itemIndex;
            UpdatePrices();
            UpdateBuyState();
            base.Title = itemInfo.title;
            panelDescription.SetText(GetDescription());
        }

        // Buttons are hidden when there is nothing to buy: an unlocked item with no stat selected
        // or with the selected stat at or past the top level.
        if (djItemSelected.IsUnlocked && (cjItemSelected == null || cjItemSelected.Level >= HiddenValues.Int(60154)))
            HideButtons();
        else
            ShowButtons();
    }

    /// <summary>
    /// Ties this shop to a parent dialogue at an offset and removes the page indicator; CurItem and
    /// UpdateLayout check for null afterwards.
    /// </summary>
    public void AttachTo(ResponsiveDialogue parent, Vector2 offset)
    {
        diaParent = parent;
        vParentOffset = offset;
        pageIndicator.Destroy();
        pageIndicator = null;
    }

    /// <summary>
    /// Redraws the offer box while no modal is showing; otherwise hides it. Needs offer to be set,
    /// as Update checks.
    /// </summary>
    public void UpdateOffer(float dt)
    {
        TimeSpan remaining = offer.EndTime - DateTime.Now;
        if (!ModalState.IsShowing())
        {
            // The box sits at a fixed x from the dialogue position, and its y is measured from the
            // panel's top side plus a FixY offset.
            elemOfferBox.Position = Position + new Vector2(HiddenValues.Float(60158), -Panel.Height / HiddenValues.Float(60162) + HiddenValues.Float(60166) * Stage.FixY);
            elemOfferLabel.Text = HiddenStrings.Get(5613) + offer.Discount.ToString() + HiddenStrings.Get(34088);
            elemOfferLabel.Rebuild();
            elemOfferBox.Alpha = HiddenValues.Float(60170);

            // Above the threshold it shows hours, minutes and seconds, with whole days folded into
            // the hour count by multiplying them by a factor from HiddenValues; below it, a fixed
            // text that blinks.
            if (remaining.TotalMilliseconds > HiddenValues.Double(60174))
            {
                elemOfferTime.Text = string.Format(HiddenStrings.Get(11341), remaining.Hours + remaining.Days * HiddenValues.Int(60182), remaining.Minutes, remaining.Seconds);
                elemOfferTime.Alpha = HiddenValues.Float(60186);
            }
            else
            {
                elemOfferTime.Text = string.Format(HiddenStrings.Get(11341), HiddenValues.Int(60190), HiddenValues.Int(60194), HiddenValues.Int(60198));
                BlinkOfferTime(dt);
            }
            elemOfferTime.Rebuild();

            if ((int)offer.Kind == HiddenValues.Int(60202))
                elemOfferCurrency.Alpha = HiddenValues.Float(60206);
            else
                elemOfferCurrency.Alpha = HiddenValues.Float(60210);
            elemOfferLabel.Alpha = HiddenValues.Float(60214);

            float gap = HiddenValues.Float(60218) * Stage.FixX;
            // The currency icon counts as zero width when its alpha is at the hidden value, which
            // sends layout to the narrower branch below.
            float currencyW = elemOfferCurrency.Alpha != HiddenValues.Float(60222) ? elemOfferCurrency.Width * elemOfferCurrency.Scale : HiddenValues.Float(60226);
            float labelW = elemOfferLabel.Width * elemOfferLabel.Scale;
            float timeW = elemOfferTime.Width * elemOfferTime.Scale;
            float halfBox = HiddenValues.Float(60230);
            if (currencyW == HiddenValues.Float(60234))
            {
                // Box width = gap margins + label + gap + time, and the label's left edge starts
                // one margin in from the box's left edge. The wider branch fits the currency icon
                // between label and time the same way.
                elemOfferBox.Width = gap * HiddenValues.Float(60238) + labelW + gap + timeW + gap * HiddenValues.Float(60242);
                halfBox = elemOfferBox.Width / HiddenValues.Float(60246);
                elemOfferLabel.Position = elemOfferBox.Position + new Vector2(-halfBox + gap * HiddenValues.Float(60250) + labelW / HiddenValues.Float(60254),
                                                                              HiddenValues.Float(60258) * Stage.FixY);
                elemOfferTime.Position = elemOfferLabel.Position + new Vector2(labelW / HiddenValues.Float(60262) + gap + timeW / HiddenValues.Float(60266),
                                                                               HiddenValues.Float(60270));
            }
            else
            {
                elemOfferBox.Width = gap * HiddenValues.Float(60274) + labelW + gap + currencyW + gap + timeW + gap * HiddenValues.Float(60278);
                halfBox = elemOfferBox.Width / HiddenValues.Float(60282);
                elemOfferLabel.Position = elemOfferBox.Position + new Vector2(-halfBox + gap * HiddenValues.Float(60286) + labelW / HiddenValues.Float(60290),
                                                                              HiddenValues.Float(60294) * Stage.FixY);
                elemOfferCurrency.Position = elemOfferLabel.Position + new Vector2(labelW / HiddenValues.Float(60298) + currencyW / HiddenValues.Float(60302),
                                                                                   HiddenValues.Float(60306) * Stage.FixY);
                elemOfferTime.Position = elemOfferCurrency.Position + new Vector2(currencyW / HiddenValues.Float(60310) + gap + timeW / HiddenValues.Float(60314),
                                                                                  HiddenValues.Float(60318) * Stage.FixY);
            }
        }
        else
        {
            // While a modal is up, an offer past the threshold is dropped, so the next frame skips
            // UpdateOffer.
            if (remaining.TotalMilliseconds < HiddenValues.Double(60322))
            {
                offer = null;
            }
            elemOfferBox.Alpha = HiddenValues.Float(60330);
            elemOfferTime.Alpha = HiddenValues.Float(60334);
            elemOfferCurrency.Alpha = HiddenValues.Float(60338);
            elemOfferLabel.Alpha = HiddenValues.Float(60342);
        }
    }

    /// <summary>
    /// Every frame: positioning or input, then the base update, the offer box, Refresh, the
    /// one-time setup with layout, and the anchors, in that order so the widgets are placed after
    /// all state changes.
    /// </summary>
    public override void Update(float dt)
    {
        if (diaParent != null)
        {
            // Attached: the state is forced to a fixed value and the dialogue follows its parent;
            // the carousel and presses are ignored.
            base.State = (ResponsiveDialogue.EState)HiddenValues.Int(60346);
            ShownPosition = diaParent.Position + vParentOffset;
        }
        else if (NativeVisible)
        {
            itemCarousel.Update(dt);
            // A press on a stat row selects it, and one on the item's picture selects no row; the
            // rows of a locked item answer with the lock sound. The prices follow the selection,
            // as after SetBought.
            Stylus stylus = elemStage.Game.Stylus;
            if (stylus.Pressed)
            {
                Vector2 press = new Vector2(stylus.X, stylus.Y);
                int row = TouchingPurchaseConstraintIcon(press);
                // The compared value is the same one TouchingPurchaseConstraintIcon returns for no
                // row.
                if (row != HiddenValues.Int(59150) || TouchingPurchaseIcon(press))
                {
                    if (!djItemSelected.IsUnlocked)
                        PlayLockSound();
                    SelectedStatIndex = row;
                    UpdatePrices();
                }
            }
        }

        base.Update(dt);
        if (offer != null)
        {
            UpdateOffer(dt);
        }
        // Refresh runs even while hidden or attached, so djItemSelected must be set before the
        // first Update.
        Refresh();
        EnsureInitialized(dt);
        anchors.Update();
    }

    /// <summary>
    /// Sends the unlocks and upgrades queued so far, as hiding does, and starts new queues so that
    /// hiding later does not send them again.
    /// </summary>
    public void HandleBackgrounding()
    {
        FlushUnlocks();
        arrUnlockedItems = new List<EMarketplaceItem>();
        arrUpgradedItems = new List<UpgradeData>();
    }

    /// <summary>
    /// UpdatePrices under the name the end-of-battle screen calls it by.
    /// </summary>
    public void I()
    {
        UpdatePrices();
    }

    /// <summary>
    /// Text colours. Labels, the two side colours and the prices take the colours the other shop
    /// panels give the same texts. Nothing in the code gives the alternate gold look or the stars
    /// text, so those stay at the default colour.
    /// </summary>
    public static class Styles
    {
        public static Color LabelText { get { return global::A.TS.SS.QS.ER.IB; } }
        public static Color SideAText { get { return global::A.TS.SS.QS.ER.KB; } }
        public static Color SideBText { get { return global::A.TS.SS.QS.ER.LB; } }
        public static Color GoldButton { get { return global::A.TS.SS.QS.ER.AB; } }
        public static Color DiamondButton { get { return global::A.TS.SS.QS.ER.AB; } }
        public static Color GoldButtonAlt;
        public static Color StarsText;
    }

    /// <summary>
    /// Layout factors. Nothing in the code gives their values: the row width scale and the
    /// locked rows' alpha are 1, so rows keep the selection's width and locked rows show.
    /// </summary>
    public static class Layout
    {
        public static float WidthScale = 1f;
        public static float DisabledAlpha = 1f;

        public static class Offsets
        {
            /// <summary>
            /// Unassigned, so it stays zero and the y shift in CreateElements leaves the values
            /// unchanged.
            /// </summary>
            public static float CenterY;
        }
    }

    /// <summary>
    /// A purchase snapshot: copies the stat's type and level when it is created, so a later upgrade
    /// of the same stat does not change an entry already queued.
    /// </summary>
    protected sealed class UpgradeData
    {
        public EMarketplaceItem itemType;
        public EStatType statType;
        public int level;
        public int price;
        public bool hardCurrency;
        public ShopItem item;

        public UpgradeData(EMarketplaceItem itemType, ShopItem.CJ stat, int price, bool hardCurrency, ShopItem item)
        {
            this.itemType = itemType;
            this.statType = stat.StatType;
            this.level = stat.Level;
            this.price = price;
            this.hardCurrency = hardCurrency;
            this.item = item;
        }
    }
}
