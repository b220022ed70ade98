/*
 * Builds three shop panels and one animated badge on top of base panel types.
 * SuperchargedOfferPanel shows one shop item as rows of icon, label and a grid of cells, where
 * each row's filled cells come from the item's state. Its per-frame A(tm) runs the base update,
 * then OnShow, which reloads the item definition only when the item index changes. It then runs
 * AnimateOnTime, which does one-time setup on the first frame and recomputes every position on
 * every frame. OF fades and pulses a background sprite with text. PF and QF fill their labels from
 * localized texts and lay out icon-plus-number pairs beside their buttons.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds the current item state (m_DefenceState) and its definition (m_ItemInfo). OnPostShow
/// redraws every indicator row from that pair, and ComputePositions places the rows relative to
/// acd.Position.
/// </summary>
public class SuperchargedOfferPanel : global::A.AF
{
    /* fields */
    public FastTexture CoinImage;
    /// <summary>
    /// Coin font, passed both to the base constructor and to the pay element built in Initialize.
    /// </summary>
    protected global::A.FastFont m_Coins;
    /// <summary>
    /// Passed next to m_CoinsGraf wherever a text element is built, both for the row labels and for
    /// m_Title.
    /// </summary>
    public FastTexture m_texRestore;
    protected global::A.FastFont m_CoinsGraf;
    protected Stage MyStage;
    protected FastTexture[] m_texCurrency;
    protected FastTexture[] m_texShopTextures;
    protected FastTexture[] m_texSmallUpgradeIcons;
    protected FastTexture[] m_texShopItemPics;

    protected AudioClip m_sndUnlock;
    protected AudioClip m_sndUpgrade;
    protected global::A.ZD m_HoldToPayPanel;
    protected global::A.TB m_txtCost;
    protected global::A.TB m_txtTopTitle;
    /// <summary>
    /// One icon per row; OnPostShow picks its texture from m_texSmallUpgradeIcons using
    /// m_ItemInfo.ask for that row.
    /// </summary>
    protected global::A.TB[] m_sprIndicators;
    /// <summary>
    /// Grid indexed [row, column]. In each row, OnPostShow gives the first count cells one texture
    /// and the remaining cells another.
    /// </summary>
    protected global::A.TB[,] m_txtUpgradeIndicators;
    /// <summary>
    /// One label per row. It starts empty and receives its text from m_ItemInfo.ash in OnPostShow.
    /// </summary>
    protected global::A.TextLabel[] m_rowIndicators;
    protected global::A.T m_Title;
    protected global::A.AC m_World;
    protected global::A.ItemManager m_ItemManager;
    protected global::A.BH m_ItemInfo;
    protected float m_Ratio;
    protected bool m_fShow;
    /// <summary>
    /// Read by OnShow on every frame, so it must be non-null before the first A(tm).
    /// </summary>
    protected global::A.ShopItem m_DefenceState;
    /// <summary>
    /// Starts at -1 so that the first OnShow sees a changed index and loads m_ItemInfo, as long as
    /// no item casts to -1.
    /// </summary>
    protected int m_DefenceIndex = -1;
    protected int m_ItemFireRateLevel = -1;
    /// <summary>
    /// Guards the one-time block in AnimateOnTime.
    /// </summary>
    protected bool m_showedOnTime = false;
    protected global::A.JH m_pMgr;
    protected EventHandler m_eventRightButton;
    protected EventHandler m_eventLeftButton;
    protected EMarketplaceItem m_ItemId;
    protected AudioClip m_Sound;
    /// <summary>
    /// Scaled width of one grid cell, measured once in Initialize. ComputePositions uses it as the
    /// column step.
    /// </summary>
    protected float m_MarginH;

    public EMarketplaceItem ItemId
    {
        get {return m_ItemId;}
        // Looks the item up with an as-cast, so a result that is not a ShopItem leaves
        // m_DefenceState null. OnShow then throws on its first dereference.
        set 
        {
            m_ItemId = value;
            m_DefenceState = (MyStage.Game.SharedState.ItemManager.A(m_ItemId) as global::A.ShopItem);
            OnShow();
        }
    }
    /// <summary>
    /// Every set also reruns OnPostShow, which reads m_ItemInfo. Set this only after OnShow has
    /// loaded a definition.
    /// </summary>
    public override bool B
    {
        get {return base.B;}
        set
        {
            base.B = value;
            OnPostShow();
        }
    }

    public EventHandler OnSuperchargeClick
    {
        get {return m_eventRightButton;}
        set {m_eventRightButton = value;}
    }
    public EventHandler OnNoSuperchargeClick
    {
        get {return m_eventLeftButton;}
        set {m_eventLeftButton = value;}
    }

    public int DefenceIndex
    {
        get {return m_DefenceIndex;}
        set {m_DefenceIndex = value;}
    }
    public global::A.ShopItem Defence
    {
        get {return m_DefenceState;}
        set {m_DefenceState = value;}
    }
    public global::A.FastFont CoinValue
    {
        get {return m_Coins;}
    }
    public global::A.FastFont CoinMaskG
    {
        get {return m_CoinsGraf;}
    }
    public global::A.ZD PayButton
    {
        get {return m_HoldToPayPanel;}
        set {m_HoldToPayPanel = value;}
    }

    /* constructors */
    public SuperchargedOfferPanel(Stage stage, CommonElements common, SharedPanelsElements shared, global::A.FastFont coins, FastTexture coinImage, global::A.FastFont coinsGraf, FastTexture restore, int depth, ShopElements shopElements, AudioClip sound, EMarketplaceItem ItemID) : 
        base(stage, common.m_texPanelBackground, global::A.EW.cgr(15761) * Stage.FixNoStretch, global::A.EW.cgr(15765) * Stage.FixNoStretch, common.m_texTitleBackground, coins, coinImage, global::A.DW.A(12258), common.m_texBtnX, depth)
    {
        MyStage = stage;
        m_World = stage.Game.World;
        m_ItemManager = stage.Game.SharedState.ItemManager;
        m_Sound = sound;

        // These arrays are indexed inside Initialize, so they must be assigned before it runs.
        m_texCurrency = common.m_texCurrency;
        m_texShopTextures = shopElements.m_texShopTextures;
        m_texSmallUpgradeIcons = shopElements.m_texSmallUpgradeIcons;
        m_texShopItemPics = shopElements.m_texShopItemPics;
		m_sndUnlock = shared.m_sndUnlock;
		m_sndUpgrade = shared.m_sndUpgrade;

        // Initialize reads m_Coins, CoinImage, m_CoinsGraf and m_texRestore, so these assignments
        // come before that call.
        m_Coins = coins;
        CoinImage = coinImage;
        m_CoinsGraf = coinsGraf;
        m_texRestore = restore;
      
        m_ItemId = ItemID;
        //Initialize stuff
        Initialize(stage, depth + global::A.EW.A(15769));

        // The second vector keeps the window height and scales only the window width by a
        // constant.
        set_E(GetWindowSize());
        set_G(new Vector2(get_E().x * global::A.EW.cgr(15773), get_E().y));
    }

    public void PlaySound()
    {
        MyStage.Game.SoundPlayer.PlayOneShot(m_Sound);
    }
    /// <summary>
    /// Creates every sprite and label from world.get_A().A(). The array sizes and the loop bounds
    /// come from separate constants, so they must agree or the loops index out of range.
    /// </summary>
    public void Initialize(Stage stage, int depth)
    {
        global::A.AC world = stage.Game.World;
        m_txtUpgradeIndicators = new global::A.TB[global::A.EW.A(15361), global::A.EW.A(15365)]; 
        m_sprIndicators = new global::A.TB[global::A.EW.A(15369)];
		m_rowIndicators = new global::A.TextLabel[global::A.EW.A(15373)];
		// Initialize texts
        for(int i = global::A.EW.A(15377); i < global::A.EW.A(15421); i += global::A.EW.A(15417))
        {
            m_sprIndicators[i] = world.get_A().A();
            m_sprIndicators[i].set_B(m_texSmallUpgradeIcons[global::A.EW.A(15381)]);
            m_sprIndicators[i].D();
            m_sprIndicators[i].set_C(depth + global::A.EW.A(15385));

			m_rowIndicators[i] = world.get_A().A();
			m_rowIndicators[i].set_B(m_texRestore);
			m_rowIndicators[i].set_B(m_CoinsGraf);
			m_rowIndicators[i].set_C(depth + global::A.EW.A(15389));
			m_rowIndicators[i].set_D(global::A.EW.cgr(15393));
			m_rowIndicators[i].set_B(global::A.TS.SS.QS.ER.IB);
			// The label starts empty; OnPostShow fills it once a definition exists.
			m_rowIndicators[i].set_B(string.Empty);
			m_rowIndicators[i].G();

            for(int v = global::A.EW.A(15397); v < global::A.EW.A(15413); v += global::A.EW.A(15409))
            {
                m_txtUpgradeIndicators[i,v] = world.get_A().A();
                m_txtUpgradeIndicators[i,v].set_B(m_texShopTextures[global::A.EW.A(15401)]);
                m_txtUpgradeIndicators[i,v].D();
                m_txtUpgradeIndicators[i,v].set_C(depth + global::A.EW.A(15405));
            }
        }
        // Measured only after the loop has set the cell textures, so the value reflects a textured
        // cell times its scale.
        m_MarginH = m_txtUpgradeIndicators[global::A.EW.A(15425), global::A.EW.A(15429)].Width * m_txtUpgradeIndicators[global::A.EW.A(15433), global::A.EW.A(15437)].Scale;

        // Initialize textures
        m_txtTopTitle = world.get_A().A();
        m_txtTopTitle.set_B(m_texShopItemPics[global::A.EW.A(15441)]);
        m_txtTopTitle.D();
        m_txtTopTitle.set_C(depth);
        m_txtTopTitle.set_D(global::A.EW.cgr(15445));

        m_txtCost = world.get_A().A();
        m_txtCost.set_B(m_texShopTextures[global::A.EW.A(15449)]);
        m_txtCost.D();
        m_txtCost.set_C(depth + global::A.EW.A(15453));

        // Uses m_CoinsGraf and m_texRestore, so it must be built after those fields are set. Its
        // box is sized from acd.
        m_Title = new global::A.T(world, m_CoinsGraf, m_texRestore, MyStage.Game.SharedState.Side, global::A.EW.cgr(15457));
        m_Title.set_A((global::A.T.S)global::A.EW.A(15461));
        m_Title.B(acd.Position, new Vector2(acd.Width - global::A.EW.cgr(15465) * Stage.FixNoStretch, acd.get_C() / global::A.EW.cgr(15469)),
            MyStage.Game.SharedState.Texts.A(global::A.DW.A(12205)));
        m_Title.A(depth + global::A.EW.A(15473));
        m_Title.A(global::A.TS.SS.QS.ER.IB);
        m_Title.set_C(global::A.EW.cgr(15477));
        m_Title.E(global::A.EW.cgr(15481));

        m_HoldToPayPanel = new global::A.ZD(world, get_C(), m_texShopTextures[global::A.EW.A(15485)], m_texCurrency[global::A.EW.A(15489)], 
            m_Coins, CoinImage, global::A.TS.SS.QS.ER.AB, global::A.EW.cgr(15493), depth); // "Hold to pay"
        m_HoldToPayPanel.get_A().E(global::A.EW.cgr(15497));
        m_HoldToPayPanel.get_A().A((global::A.WD.UD)global::A.EW.A(15501)).set_C(global::A.EW.cgr(15505));
    }
    /// <summary>
    /// Width and height are scaled separately by Stage.FixX and Stage.FixY, while most offsets in
    /// this class use Stage.FixNoStretch.
    /// </summary>
    public Vector2 GetWindowSize()
    {
        return new Vector2(global::A.EW.cgr(15509) * Stage.FixX, global::A.EW.cgr(15513) * Stage.FixY);
    }
    /// <summary>
    /// Rows are spaced by a pitch l derived from acd.Height, then shifted by a fixed part of
    /// acd.Height. Row 2 therefore sits exactly 2·l below row 0, whatever the constants are.
    /// </summary>
    protected Vector2 GetIndicatorPos(int index)
    {
        float l = acd.Height / global::A.EW.cgr(15517);

        float num  = l * (index + global::A.EW.cgr(15521)) - acd.Height / global::A.EW.cgr(15525);
        Vector2 v = acd.Position + new Vector2(global::A.EW.cgr(15529) * Stage.FixNoStretch, num - global::A.EW.cgr(15533) * Stage.FixNoStretch);
        return v;
    }
    /// <summary>
    /// Every position here is relative to acd.Position, which is why this runs on every frame from
    /// AnimateOnTime.
    /// </summary>
    protected void ComputePositions()
    {
        // "Hold to pay"
        m_HoldToPayPanel.set_A(acd.Position + new Vector2(global::A.EW.cgr(15537), acd.Height / global::A.EW.cgr(15541) + global::A.EW.cgr(15545) * Stage.FixNoStretch));

        m_txtTopTitle.set_B(acd.Position + new Vector2(global::A.EW.cgr(15549) * Stage.FixNoStretch, global::A.EW.cgr(15553) * Stage.FixNoStretch));
        m_txtCost.set_B(acd.Position + new Vector2(global::A.EW.cgr(15557) * Stage.FixNoStretch, global::A.EW.cgr(15561) * Stage.FixNoStretch));

        m_Title.set_B(acd.Position + new Vector2(global::A.EW.cgr(15565), global::A.EW.cgr(15569) * Stage.FixY));
        for(int i = global::A.EW.A(15573); i < global::A.EW.A(15637); i += global::A.EW.A(15633))
        {
            float tex = m_sprIndicators[i].Width * m_sprIndicators[i].Scale;
            float txt = global::A.EW.cgr(15577) * Stage.FixNoStretch;
            float gap = global::A.EW.cgr(15581) * Stage.FixNoStretch;
			float tst = m_rowIndicators[i].Width * m_rowIndicators[i].Scale;
            // utm combines the cell width and the text spacing. It feeds the shared left margin of
            // the grid.
            float utm = m_MarginH * global::A.EW.cgr(15585) + txt * global::A.EW.cgr(15589);

            Vector2 v = GetIndicatorPos(i);
			// The x offset depends on the label's own scaled width. OnPostShow changes the label
			// text, so positions must be recomputed after it.
			m_rowIndicators[i].set_B(v + new Vector2(tst / global::A.EW.cgr(15593) + tex / global::A.EW.cgr(15597) + gap, global::A.EW.cgr(15601) * Stage.FixNoStretch));
			m_sprIndicators[i].set_B(v + new Vector2(global::A.EW.cgr(15605) * Stage.FixNoStretch, global::A.EW.cgr(15609) * Stage.FixNoStretch));
            for(int j = global::A.EW.A(15613); j < global::A.EW.A(15629); j += global::A.EW.A(15625))
            {
                // Each column steps by one cell width plus txt, so column 3 begins 3·(m_MarginH +
                // txt) after column 0. All columns share the same start after the icon and gap.
                m_txtUpgradeIndicators[i, j].set_B(v + new Vector2((m_MarginH - utm) / global::A.EW.cgr(15617)
                    + tex + gap + j * (m_MarginH + txt), global::A.EW.cgr(15621) * Stage.FixNoStretch));
            }
        }
    }

    /// <summary>
    /// True when param lies within a tolerance of its nearest integer. For example, 2.98 is 0.02
    /// from 3, so it passes only if the tolerance exceeds 0.02.
    /// </summary>
    protected bool OneFour(float param)
    {
        return Mathf.Abs(param - Mathf.RoundToInt(param)) < global::A.EW.cgr(15641);
    }

    protected void AnimateOnTime(float tm)
    {
        // One-time setup on the first frame. ComputePositions below still runs every frame,
        // because every indicator position is derived from acd.Position.
        if(!m_showedOnTime)
        {
            get_C().I();
            m_showedOnTime = global::A.EW.A(15645) != 0;
            OnPostShow();
        }
        ComputePositions();
    }

    protected void DisableBuyButton()
    {
        m_HoldToPayPanel.set_A(global::A.EW.A(15653) != 0);
    }

    /// <summary>
    /// OnShow ends with DisableBuyButton and runs on every A(tm), so a call here lasts only until
    /// the next frame's OnShow.
    /// </summary>
    protected void EnableBuyButton()
    {
        m_HoldToPayPanel.set_A(global::A.EW.A(15649) != 0);
    }

    /// <summary>
    /// Rebuilds every row from m_DefenceState and m_ItemInfo: the label text, the icon chosen by
    /// ask, the cell fill, the alphas, and finally the layout.
    /// </summary>
    public void OnPostShow()
    {
        for(int i = global::A.EW.A(15657); i < global::A.EW.A(15709); i += global::A.EW.A(15705))
        {
            // With count 2, cells 0 and 1 take the first texture and every later cell takes the
            // second. A count at or above the column count fills the whole row.
            int count = global::A.ShopItemCalls.C(m_DefenceState, i).get_A();
            m_rowIndicators[i].set_B(m_ItemInfo.ash[i]);
            m_sprIndicators[i].set_B(m_texSmallUpgradeIcons[(int)m_ItemInfo.ask[i]]);
			m_sprIndicators[i].D();
            for(int j = global::A.EW.A(15661); j < global::A.EW.A(15677); j += global::A.EW.A(15673))
            {
                if(j < count) 
                {
                    m_txtUpgradeIndicators[i,j].set_B(m_texShopTextures[global::A.EW.A(15665)]);
					m_txtUpgradeIndicators[i,j].D();
				}
                else
                {
                    m_txtUpgradeIndicators[i,j].set_B(m_texShopTextures[global::A.EW.A(15669)]);
					m_txtUpgradeIndicators[i,j].D();
				}
            }
            m_rowIndicators[i].set_F(global::A.EW.cgr(15681));
            m_sprIndicators[i].set_F(global::A.EW.cgr(15685));
            for(int j = global::A.EW.A(15689); j < global::A.EW.A(15701); j += global::A.EW.A(15697))
            {
                m_txtUpgradeIndicators[i,j].set_F(global::A.EW.cgr(15693));
            }
            m_rowIndicators[i].G();
        }
        m_HoldToPayPanel.set_A(global::A.TS.SS.BK.C);

        DisableBuyButton();
        // Runs last because the label widths changed above, and ComputePositions depends on them.
        ComputePositions();
    }

    /// <summary>
    /// Called on every frame. It refreshes the title picture each time, but reloads the definition
    /// only when the item index differs from m_DefenceIndex.
    /// </summary>
    protected void OnShow()
    {
        int index = (int)m_DefenceState.Item;
        m_txtTopTitle.set_B(Shop.buyIcons(m_texShopItemPics, m_DefenceState.Item, m_fShow));
        m_txtTopTitle.D();
        if(!m_DefenceState.Enabled)
        {
            DisableBuyButton();
        }
        // This cache check keeps the definition lookup and the full OnPostShow from running on
        // every frame.
        if(index != m_DefenceIndex)
        {
            // get definition
            global::A.ShopItem defence = (m_ItemManager.A(m_DefenceState.Item) as global::A.ShopItem);
            // The definition is fetched through the item manager using the current state's Item,
            // then cached.
            m_ItemInfo = defence.C;
            m_DefenceIndex = index;
            OnPostShow();
            // m_DefenceIndex is updated before this line. The nested OnShow triggered by the
            // ItemId setter then matches the cached index and stops, provided m_ItemInfo.Item has
            // that same index.
            ItemId = m_ItemInfo.Item;
        }
        DisableBuyButton();
    }

    /// <summary>
    /// Applies one alpha to every owned element and to the base elements acd, ace, acf and ach. The
    /// grid loops use GetLength, so they follow the real array sizes.
    /// </summary>
    public void SetAlphaB(float alpha)
    {
        m_txtTopTitle.set_F(alpha);
        m_txtCost.set_F(alpha);
        acd.set_F(alpha);
        ace.set_F(alpha);
        for(int i = global::A.EW.A(15721); i < m_txtUpgradeIndicators.GetLength(global::A.EW.A(15713)); i += global::A.EW.A(15733))
        {
            for(int j = global::A.EW.A(15725); j < m_txtUpgradeIndicators.GetLength(global::A.EW.A(15717)); j += global::A.EW.A(15729))
            {
                m_txtUpgradeIndicators[i,j].set_F(alpha);
            }
        }
        for(int i = global::A.EW.A(15737); i < m_sprIndicators.Length; i += global::A.EW.A(15741))
        {
            m_sprIndicators[i].set_F(alpha);
        }
        m_Title.E(alpha);
        acf.set_F(alpha);
        foreach(global::A.TextLabel v in m_rowIndicators)
        {
            v.set_F(alpha);
        }
        // "Hold to pay"
        m_HoldToPayPanel.get_A().D(alpha);
        ach.D(alpha);
    }

    /// <summary>
    /// Order matters: OnShow may load a new definition before AnimateOnTime does its first-frame
    /// setup and layout.
    /// </summary>
    public override void A(float tm)
    {
        base.A(tm);
        OnShow();
        AnimateOnTime(tm);
        m_pMgr.B();
    }
}

namespace A
{
/// <summary>
/// A background sprite with a text label that fade together through m_FadeTime's value. Their scale
/// and position pulse with a sine of m_rotTime's value.
/// </summary>
public sealed class OF
{
    /* fields */
    protected Stage m_Stage;
    protected TB m_BgSprite;
    protected T m_txtJapaneseName;
    protected Vector2 m_Speed;
    protected US m_rotTime;
    protected US m_FadeTime;
    /// <summary>
    /// Set only by FlipVertical. In Animate it moves the text, but not the background, by a fixed
    /// offset.
    /// </summary>
    protected bool m_FlyAway;
    /// <summary>
    /// Chooses which of m_FadeTime's two update calls runs in Animate and AnimateAt.
    /// </summary>
    protected bool m_bGoingOut;

    public bool GoingOut
    {
        get { return m_bGoingOut; }
        set { m_bGoingOut = value; }
    }

    /* constructors */
    public OF(Stage stage, FastTexture background, FastFont font, FastTexture fontTexture, string text, int depth)
    {
        m_rotTime = new US();
        m_FadeTime = new US();

        m_Stage = stage;
        
        m_BgSprite = stage.Game.World.get_A().A();
        m_BgSprite.set_B(background);
        m_BgSprite.C();
        m_BgSprite.set_C(depth);
        m_BgSprite.set_F(EW.cgr(15865));

        // Takes the absolute width, so a negatively sized background still gives a positive text
        // box.
        Vector2 fullSize = new Vector2(Mathf.Abs(m_BgSprite.Width),
            m_BgSprite.get_C());

        // The text offset constant depends on two conditions, both of which must match: TS.XJ.A()
        // and the shared Side.
        float textOffset = ((int)TS.XJ.A() == EW.A(15869) && (int)stage.Game.SharedState.Side == EW.A(15873))
            ? EW.cgr(15877) : EW.cgr(15881);

        m_txtJapaneseName = new T(stage.Game.World, font, fontTexture, stage.Game.SharedState.Side, textOffset);
        m_txtJapaneseName.B(Vector2.zero, fullSize, text);
        m_txtJapaneseName.A(depth + EW.A(15885));
        m_txtJapaneseName.A((int)stage.Game.SharedState.Side != EW.A(15889) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.IB);
        m_txtJapaneseName.set_C(EW.cgr(15893));
        m_txtJapaneseName.E(EW.cgr(15897));
    }

    /* methods */
    public void FlipVertical()
    {
        // Negating twice restores the original height. The fly-away flag stays set, because
        // nothing shown clears it.
        m_BgSprite.Height = -m_BgSprite.Height;
        m_FlyAway = EW.A(15777) != 0;
    }
    public void FlipHorizontal()
    {
        m_BgSprite.set_B(-m_BgSprite.Width);
    }
    public void SetOffset(Vector2 offset)
    {
        GoingOut = EW.A(15781) != 0;
        // m_Speed is a fixed offset, not a velocity: Animate adds it afresh each frame and never
        // accumulates it.
        m_Speed = offset + new Vector2(EW.cgr(15785) * Stage.FixX, EW.cgr(15789) * Stage.FixY);
    }
    /// <summary>
    /// Resets GoingOut, both alphas and m_FadeTime's value to constants, so the next Animate
    /// restarts the fade from that point.
    /// </summary>
    public void ResetFade()
    {
        GoingOut = EW.A(15793) != 0;
        m_txtJapaneseName.E(EW.cgr(15797));
        m_BgSprite.set_F(EW.cgr(15801));
        m_FadeTime.set_A(EW.cgr(15805));
    }
    /// <summary>
    /// Same as Animate, but the scale and m_Speed are multiplied by aspect, and everything is
    /// placed relative to Point.
    /// </summary>
    public void AnimateAt(float tm, Vector2 Point, float aspect)
    {
        if(m_bGoingOut)
        {
            m_FadeTime.C(tm, TS.SS.VL.ML.B);
        }
        else
        {
            m_FadeTime.cne(tm, TS.SS.VL.ML.C);
        }
        float alpha = m_FadeTime.get_A();

        m_BgSprite.set_F(alpha);
        m_txtJapaneseName.E(alpha);
        m_rotTime.cnd(tm, TS.SS.VL.ML.A);

        float m = EW.cgr(15809);
		// m = a + (b − a)·sin(t·k). At sin = 0, m equals a; at sin = 1, m equals b; at sin = −1, m
		// equals 2a − b.
		m += (EW.cgr(15813) - m) * UnityEngine.Mathf.Sin(m_rotTime.get_A() * EW.cgr(15817)); 

        m_BgSprite.set_D(m * aspect);
        m_txtJapaneseName.set_B(m * aspect);

        // The size-based shift scales with (constant − m). It is zero whenever m equals that
        // constant and grows linearly with the difference.
        Vector2 V = m_Speed * aspect 
            + Point
            + new Vector2(-m_BgSprite.Width * EW.cgr(15821),
            m_BgSprite.get_C() * EW.cgr(15825))
            * (EW.cgr(15829) - m);

        m_BgSprite.set_B(V);
        m_txtJapaneseName.set_B(V);
    }
    public void Animate(float tm)
    {
        if(m_bGoingOut)
        {
            m_FadeTime.C(tm, TS.SS.VL.ML.B);
        }
        else
        {
            m_FadeTime.cne(tm, TS.SS.VL.ML.C);
        }
        float alpha = m_FadeTime.get_A();
        m_BgSprite.set_F(alpha);
        m_txtJapaneseName.E(alpha);
        m_rotTime.cnd(tm, TS.SS.VL.ML.A);

		float m = EW.cgr(15833);
		m += (EW.cgr(15837) - m) * UnityEngine.Mathf.Sin(m_rotTime.get_A() * EW.cgr(15841));

        m_BgSprite.set_D(m);
        m_txtJapaneseName.set_B(m);

        Vector2 V = m_Speed
            + new Vector2(-m_BgSprite.Width * EW.cgr(15845),
            m_BgSprite.get_C() * EW.cgr(15849))
            * (EW.cgr(15853) - m);

        m_BgSprite.set_B(V);
        // The background has already been placed at V, so the fly-away offset affects only the
        // text.
        V = !m_FlyAway ? V : V + new Vector2(EW.cgr(15857), EW.cgr(15861) * Stage.FixY); 

        m_txtJapaneseName.set_B(V);
    }

    /* the names the hints' callers use */
    public void set_A(bool goingOut) { GoingOut = goingOut; }
    public void A() { FlipVertical(); }
    public void B() { FlipHorizontal(); }
    public void A(Vector2 offset) { SetOffset(offset); }
    public void C() { ResetFade(); }
    public void B(float tm, Vector2 point, float aspect) { AnimateAt(tm, point, aspect); }
    public void A(float tm) { Animate(tm); }
}

/// <summary>
/// Panel with a pack background, a title row and a description row, and two icon-plus-number pairs
/// tied to the left and right buttons.
/// </summary>
public sealed class PF : CE
{
    protected TB m_PackBackground;
    protected TextLabel m_Title;
    protected TextLabel m_TitleDummy;
    protected TextLabel m_Description;
    protected TextLabel m_DescriptionDummy;
    protected TB m_ImageCoins;
    protected TextLabel m_CountCoins;
    protected TB m_ImageGold;
    protected TextLabel m_ValueGold;

    public PF(Stage stage, FastTexture background, FastTexture packBackground, CommonElements common, FastFont font, FastTexture fontTexture, FastFont titleFont, FastTexture titleFontTexture, int depth) 
        : base(stage, background, background.Width * Stage.FixNoStretch, background.Height * Stage.FixNoStretch, null, common.m_texBtnPay, common.m_texBtnX, font, fontTexture, titleFont, titleFontTexture, depth, string.Empty, string.Empty, string.Empty, string.Empty)
    {
        m_PackBackground = stage.Game.World.get_A().A();
        m_PackBackground.set_B(packBackground);
        m_PackBackground.D();
        m_PackBackground.set_C(depth + EW.A(15965));
        // Positioned from acd first, then registered with labelLinks against acd.
        m_PackBackground.set_B(
            acd.Position + new Vector2(EW.cgr(15969), acd.get_C() * acd.get_D() * EW.cgr(15973) 
            + m_PackBackground.get_C() * m_PackBackground.get_D() * EW.cgr(15977)));
        labelLinks.A(m_PackBackground, acd);

        // Each text row has a main label in sh and a black duplicate with its own alpha. A(tm)
        // keeps the duplicate offset from the main label by s.
        Color sh = TS.SS.QS.ER.LB;
        Color TextSh = Color.black;
        // First row
        m_Title = stage.Game.World.get_A().A();
        m_Title.set_B(titleFont);
        m_Title.set_B(titleFontTexture);
        m_Title.set_C(depth + EW.A(15981));
        m_Title.set_B(sh);
		m_Title.set_D(EW.cgr(15985));
		m_Title.set_B(stage.Game.SharedState.Texts.A(DW.A(9453)));
		m_Title.F();

        m_TitleDummy = stage.Game.World.get_A().A();
        m_TitleDummy.set_B(titleFont);
        m_TitleDummy.set_B(titleFontTexture);
        m_TitleDummy.set_C(depth + EW.A(15989));
        m_TitleDummy.set_B(TextSh);
        m_TitleDummy.set_F(EW.cgr(15993));
        m_TitleDummy.set_D(EW.cgr(15997));
        m_TitleDummy.set_B(stage.Game.SharedState.Texts.A(DW.A(9453)));
        m_TitleDummy.F();

        // Second row
        m_Description = stage.Game.World.get_A().A();
        m_Description.set_B(titleFont);
        m_Description.set_B(titleFontTexture);
        m_Description.set_C(depth + EW.A(16001));
        m_Description.set_B(sh);
        m_Description.set_D(EW.cgr(16005));
		m_Description.set_B(stage.Game.SharedState.Texts.A(DW.A(9488)));
        m_Description.F();

        m_DescriptionDummy = stage.Game.World.get_A().A();
        m_DescriptionDummy.set_B(titleFont);
        m_DescriptionDummy.set_B(titleFontTexture);
        m_DescriptionDummy.set_C(depth + EW.A(16009));
        m_DescriptionDummy.set_B(TextSh);
        m_DescriptionDummy.set_F(EW.cgr(16013));
        m_DescriptionDummy.set_D(EW.cgr(16017));
		m_DescriptionDummy.set_B(stage.Game.SharedState.Texts.A(DW.A(9488)));
        m_DescriptionDummy.F();

        // First row
        m_ImageCoins = stage.Game.World.get_A().A();
        m_ImageCoins.set_B(common.m_texCurrency[EW.A(16021)]);
        m_ImageCoins.C();
        // The icon and number take their depth from leftButton's order, so they sort relative to
        // that button.
        m_ImageCoins.set_C(leftButton.get_A().Order + EW.A(16025));
        m_ImageCoins.set_D(EW.cgr(16029));

        m_CountCoins = stage.Game.World.get_A().A();
        m_CountCoins.set_B(font);
        m_CountCoins.set_B(fontTexture);
        m_CountCoins.set_C(leftButton.get_A().Order + EW.A(16033));
        m_CountCoins.set_D(EW.cgr(16037));
        m_CountCoins.set_B(TS.SS.QS.ER.AB);

        labelLinks.A(m_ImageCoins, leftButton.get_A());
        labelLinks.A(m_CountCoins, leftButton.get_A());
        
        // Second row
        m_ImageGold = stage.Game.World.get_A().A();
        m_ImageGold.set_B(common.m_texCurrency[EW.A(16041)]);
        m_ImageGold.C();
        m_ImageGold.set_C(leftButton.get_A().Order + EW.A(16045));
        m_ImageGold.set_D(EW.cgr(16049));

        m_ValueGold = stage.Game.World.get_A().A();
        m_ValueGold.set_B(font);
        m_ValueGold.set_B(fontTexture);
        m_ValueGold.set_C(leftButton.get_A().Order + EW.A(16053));
        m_ValueGold.set_D(EW.cgr(16057));
        m_ValueGold.set_B(TS.SS.QS.ER.AB);

        labelLinks.A(m_ImageGold, rightButton.get_A());
        labelLinks.A(m_ValueGold, rightButton.get_A()); 

        // set layout size
        ((AF)this).set_C(new Vector2(EW.cgr(16061), EW.cgr(16065)));
        set_E(new Vector2((float)(Stage.ScreenWidth / EW.A(16069)), EW.cgr(16073) * Stage.FixY));
        set_ButtonOffset(new Vector2(EW.cgr(16077) * Stage.FixNoStretch, EW.cgr(16081) * Stage.FixNoStretch));
    }

    /// <summary>
    /// For each row, the total width is the icon width plus a fixed gap plus the number width, and
    /// both offsets derive from that total. A longer number therefore changes both placements. Each
    /// element goes through labelLinks.A alone before moving and is re-added with its button
    /// afterwards.
    /// </summary>
    protected void SetPackValues(int g_value, int gold_value)
    {
        m_CountCoins.set_B(g_value.ToString());
        m_CountCoins.F();

        // Layout together
        float w1 = m_ImageCoins.Width * m_ImageCoins.Scale;
        float w2 = EW.cgr(15901) * Stage.FixX;
        float w3 = m_CountCoins.Width * m_CountCoins.Scale;
        float Width = w1 + w2 + w3;

        labelLinks.A(m_ImageCoins);
        labelLinks.A(m_CountCoins);
        
        m_ImageCoins.set_B(leftButton.get_A().get_B() + new Vector2((w1 - Width) / EW.cgr(15905),
            EW.cgr(15909) * Stage.FixY));
        m_CountCoins.set_B(leftButton.get_A().get_B() + new Vector2((Width - w3) / EW.cgr(15913),
            EW.cgr(15917) * Stage.FixY));
        labelLinks.A(m_ImageCoins, leftButton.get_A());
        labelLinks.A(m_CountCoins, leftButton.get_A());
        
        //second row
        m_ValueGold.set_B(gold_value.ToString());
        m_ValueGold.F();

        // Layout together
        float w11 = m_ImageGold.Width * m_ImageGold.Scale;
        float w22 = EW.cgr(15921) * Stage.FixX;
        float w33 = m_ValueGold.Width * m_ValueGold.Scale;
        float Width2 = w11 + w22 + w33;

        labelLinks.A(m_ImageGold);
        labelLinks.A(m_ValueGold);


        m_ImageGold.set_B(rightButton.get_A().get_B() + new Vector2((w11 - Width2) / EW.cgr(15925),
            EW.cgr(15929) * Stage.FixY));
        m_ValueGold.set_B(rightButton.get_A().get_B() + new Vector2((Width2 - w33) / EW.cgr(15933),
            EW.cgr(15937) * Stage.FixY));
        labelLinks.A(m_ImageGold, rightButton.get_A());
        labelLinks.A(m_ValueGold, rightButton.get_A());
    }

    /// <summary>
    /// The displayed counts are read from TS.SS.VL.C and TS.SS.VL.D on each call.
    /// </summary>
    public void Show(int gold)
    {
        int c_value = TS.SS.VL.C;
        int g_value = TS.SS.VL.D;
        SetPackValues(c_value, g_value);
    }

    public void C(int gold) { Show(gold); }
    public WD D { get { return base.get_D(); } }

    /// <summary>
    /// Positions follow the buttons on every frame. Each duplicate is placed after its main label
    /// because it copies that label's new Position.
    /// </summary>
    public override void A(float tm)
    {
        base.A(tm);

        title.set_B(this.Position);
        Vector2 s = new Vector2(EW.cgr(15941) * Stage.FixNoStretch, EW.cgr(15945) * Stage.FixNoStretch);

        m_Title.set_B(leftButton.get_A().get_B() + new Vector2(EW.cgr(15949), EW.cgr(15953) * Stage.FixNoStretch));
        m_TitleDummy.set_B(m_Title.Position + s);

        m_Description.set_B(rightButton.get_A().get_B() + new Vector2(EW.cgr(15957), EW.cgr(15961) * Stage.FixNoStretch));
        m_DescriptionDummy.set_B(m_Description.Position + s);
    }
}

/// <summary>
/// Panel showing one power-up. Show(DI) picks its title, image and description by index from arrays
/// built in the constructor.
/// </summary>
public sealed class QF : WE
{
    /* fields */
    protected string[]  m_Texts;
    protected string[] textsT;
	protected FastTexture[] ItemImages;
    protected TB        m_itemImage;
    protected TB        m_itemTitle;
    protected TextLabel        ability;

    /* constructors */
    public QF(Stage stage, CommonElements common, SharedPanelsElements shared, FastFont font, FastTexture fontTexture, FastFont titleFont, FastTexture titleFontTexture,
        FastTexture titleImage, int depth) : base(stage, common.m_texPanelBackground, EW.cgr(16117) * Stage.FixNoStretch, EW.cgr(16121) * Stage.FixNoStretch, common.m_texTitleBackground,
        common.m_texBtnPay, common.m_texBtnX, font, fontTexture, titleFont, titleFontTexture, depth, string.Empty, string.Empty, string.Empty)
    {
        XS h             = stage.Game.SharedState.Texts;
        // Appended to every description entry in either branch below.
        string starter   = DW.A(8547) + h.A(DW.A(12267)) + DW.A(8547) + h.A(DW.A(12300));
        // Side selects one of two text sets. Each set has eight entries, and Show indexes them by
        // DI.Index, so that index must be 0 to 7.
        if((int)stage.Game.SharedState.Side == EW.A(16125))
        {
            /* string constants */
			m_Texts = new string[] {
				h.A(DW.A(9674)),
				h.A(DW.A(9624)),
				h.A(DW.A(9570)),
				h.A(DW.A(9541)),
				h.A(DW.A(9886)),
				h.A(DW.A(9749)),
				h.A(DW.A(9726)),
				h.A(DW.A(9784)) 
			};

            textsT = new string[] 
			{
				h.A(DW.A(7555)) + starter,
				h.A(DW.A(7590)) + starter,
				h.A(DW.A(7524)) + starter,
				h.A(DW.A(7623)) + starter,
				h.A(DW.A(7046)) + starter,
				h.A(DW.A(7124)) + starter,
				h.A(DW.A(7011)) + starter,
				h.A(DW.A(7081)) + starter
			};
        }
        else
        {
            /* string constants */
			m_Texts = new string[] {
				h.A(DW.A(9512)),
				h.A(DW.A(9697)),
				h.A(DW.A(9589)),
				h.A(DW.A(9645)),
				h.A(DW.A(9861)),
				h.A(DW.A(9815)),
				h.A(DW.A(9909)),
				h.A(DW.A(9834)) 
			};

            textsT = new string[] { 
				h.A(DW.A(8266)) + starter,
				h.A(DW.A(8303)) + starter,
				h.A(DW.A(8385)) + starter,
				h.A(DW.A(8344)) + starter,
				h.A(DW.A(8045)) + starter,
				h.A(DW.A(8014)) + starter,
				h.A(DW.A(7979)) + starter,
				h.A(DW.A(7940)) + starter
			}; 
        }

		ItemImages              = shared.m_texPowerupPics;
        m_itemImage             = stage.Game.World.get_A().A();
        m_itemImage.set_C(depth + EW.A(16273));
        // The image is placed from the width of the first power-up picture and the panel width,
        // then registered with aligner against acd.
        m_itemImage.set_B(acd.Position + new Vector2(shared.m_texPowerupPics[EW.A(16277)].Width * EW.cgr(16281) * Stage.FixNoStretch - acd.Width 
            * EW.cgr(16285), EW.cgr(16289))); 

        m_itemTitle             = stage.Game.World.get_A().A();
        m_itemTitle.set_B(titleImage);
        m_itemTitle.D();
		m_itemTitle.set_C(buttonWidget.get_A().Order + EW.A(16293));
        m_itemTitle.set_D(EW.cgr(16297));
        ability                 = stage.Game.World.get_A().A();
        ability.set_B(font);
        ability.set_B(fontTexture);
        ability.set_C(buttonWidget.get_A().Order + EW.A(16301));
        ability.set_D(EW.cgr(16305));
        ability.set_B(TS.SS.QS.ER.AB);
        aligner.A(m_itemTitle, buttonWidget.get_A());
        aligner.A(ability, buttonWidget.get_A());
        aligner.A(m_itemImage, acd);
        set_G(new Vector2((float)(Stage.ScreenWidth / EW.A(16309)), EW.cgr(16313) * Stage.FixY));
    }

    /* methods */
    protected void SetLayoutProps(int level)
    {
		// Same centring scheme as PF: the total of title width, gap and number width sets both
		// offsets, so they are recomputed whenever the number changes.
		ability.set_B(level.ToString());
		ability.G();

		float w1 = m_itemTitle.Width * m_itemTitle.Scale;
        float w2 = EW.cgr(16085) * Stage.FixNoStretch;
        float w3 = ability.Width * ability.Scale;
        float Width = w1 + w2 + w3;

		aligner.A(m_itemTitle);
		aligner.A(ability);

		m_itemTitle.set_B(buttonWidget.get_A().get_B() + new Vector2((w1 - Width) / EW.cgr(16089), EW.cgr(16093) * Stage.FixNoStretch));
        ability.set_B(buttonWidget.get_A().get_B() + new Vector2((Width - w3) / EW.cgr(16097), EW.cgr(16101) * Stage.FixNoStretch));

		aligner.A(m_itemTitle, buttonWidget.get_A());
		aligner.A(ability, buttonWidget.get_A());
    }

    public void Show(DI H)
    {
        // One index drives the button value, the title text, the image and the description.
        int lvl  = H.Index;
        ButtonWidget.set_A((float)lvl);

        set_C(m_Texts[lvl]);
        m_itemImage.set_B(ItemImages[lvl]);
        m_itemImage.D();

        // The text box width shrinks as the chosen image gets wider; its height follows acd.
        textBox.Size = new Vector2(acd.Width - m_itemImage.Width * EW.cgr(16105), acd.get_C());
        string text = textsT[lvl];
        // Every occurrence of the DW.A(8524) marker becomes H.Upgrades before the text is shown.
        text = text.Replace(DW.A(8524), H.Upgrades.ToString());
        textBox.A(text);
        // H.D is shown as the number beside the title image, after the text box is set.
        SetLayoutProps(H.D);
    }

    public override void A(float tm)
    {
        base.A(tm);

        // Re-placed on every frame relative to get_D, shifted by a multiple of the current image
        // width.
        textBox.set_B(get_D() + new Vector2(m_itemImage.Width * EW.cgr(16109), EW.cgr(16113)));
    }
}

}
