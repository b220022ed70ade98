/*
 * Manages a row of tab buttons taken from an atlas, each textured from a state table according to
 * whether it is the active tab. The constructor fills the table from the given textures and
 * creates the buttons. The Position setter lays them out in a horizontal row. ActiveTab
 * re-textures every button. HitTest turns a point into a hovered tab and a fractional offset,
 * which HoverTab and PositionDelta expose. Release returns the buttons to the atlas and empties
 * the list.
 */
using System.Collections.Generic;
using UnityEngine;
using A;

namespace TS.SS.MP
{
    using TS = global::A.TS;
    public sealed class UpgradesTabs
    {
        protected AC m_ngAtlasCollection;
        protected FastTexture[] m_aptexState;
        protected List<TB> m_lstUpgradesTabButtons;
        protected Vector2 m_vPosition;
        protected int m_iActiveTab;
        protected int m_iHoverTab;
        protected float m_fPositionDelta;

        public UpgradesTabs(AC atlasCollection, FastTexture[] textures, int layer)
        {
            m_lstUpgradesTabButtons = new List<TB>(EW.A(15169));
            m_iActiveTab = EW.A(15173);
            m_iHoverTab = EW.A(15177);
            m_ngAtlasCollection = atlasCollection;
            // Each state slot is copied from a fixed entry of the given textures. GetStateIndex
            // later picks among these slots.
            m_aptexState = new FastTexture[EW.A(15181)];
            m_aptexState[EW.A(15185)] = textures[EW.A(15189)];
            m_aptexState[EW.A(15193)] = textures[EW.A(15197)];
            m_aptexState[EW.A(15201)] = textures[EW.A(15205)];
            m_aptexState[EW.A(15209)] = textures[EW.A(15213)];
            m_aptexState[EW.A(15217)] = textures[EW.A(15221)];
            m_aptexState[EW.A(15225)] = textures[EW.A(15229)];
            // Every button starts with the same active-flag constant. ActiveTab must be set to
            // mark one tab.
            for (var i = EW.A(15233); i < EW.A(15245); i += EW.A(15241))
            {
                TB button = atlasCollection.A.A();
                button.set_B(m_aptexState[GetStateIndex(i, (EW.A(15237) != 0))]);
                // D() follows each texture change, in the same order that ActiveTab uses.
                button.D();
                button.set_C(layer);
                m_lstUpgradesTabButtons.Add(button);
            }
        }

        public Vector2 Position
        {
            get { return m_vPosition; }
            set
            {
                m_vPosition = value;
                var tabWidth = TS.SS.XL.boy;
                for (var i = EW.A(15073); i < EW.A(15089); i += EW.A(15085))
                {
                    // Tab i sits at tabWidth·(i − c) from Position, so the tabs are spaced one
                    // width apart around offset c. This layout scales by FixNoStretch, while
                    // HitTest scales its width by FixX.
                    var offset = new Vector2(tabWidth*(i - EW.cgr(15077))*Stage.FixNoStretch,
                                              EW.cgr(15081)*Stage.FixNoStretch);
                    m_lstUpgradesTabButtons[i].set_B(m_vPosition + offset);
                }
            }
        }

        protected int GetStateIndex(int tab, bool isActive)
        {
            // Tabs 5 to 7 share one texture pair, tab 8 has its own, and all other tabs use the
            // default pair. isActive picks within the pair. For example, tab 6 active gives slot
            // EW.A(15101).
            switch (tab)
            {
                case 5:
                case 6:
                case 7:
                    return (isActive) ? EW.A(15101) : EW.A(15105);
                case 8:
                    return (isActive) ? EW.A(15109) : EW.A(15113);
            }
            return (isActive) ? EW.A(15093) : EW.A(15097);
        }

        public int ActiveTab
        {
            get { return m_iActiveTab; }
            // Indexes the list directly, so ActiveTab and Position must not be set after Release
            // empties it.
            set
            {
                m_iActiveTab = value;
                for (var i = EW.A(15117); i < EW.A(15125); i += EW.A(15121))
                {
                    var isActive = i == m_iActiveTab;
                    var index = GetStateIndex(i, isActive);
                    m_lstUpgradesTabButtons[i].set_B(m_aptexState[index]);
                    m_lstUpgradesTabButtons[i].D();
                }
            }
        }

        public int HoverTab
        {
            get { return m_iHoverTab; }
        }

        public float PositionDelta
        {
            get { return m_fPositionDelta; }
        }

        public bool HitTest(Vector2 point)
        {
            var tabWidth = TS.SS.XL.boy*Stage.FixX;
            var maxDistanceX = EW.cgr(15129)*tabWidth;
            var maxDistanceY = EW.cgr(15133)*tabWidth;
            var dx = point.x - m_vPosition.x;
            var dy = point.y - m_vPosition.y;
            // A point farther than maxDistanceX horizontally yields one constant. Otherwise the
            // result comes from comparing the vertical test with a constant.
            var isHit = ((Mathf.Abs(dx) > maxDistanceX)
                             ? EW.A(15141)
                             : ((((Mathf.Abs(dy) > maxDistanceY) ? 1 : 0) == EW.A(15137)) ? 1 : 0)) != 0;
            if (isHit)
            {
                // dx is measured in tab widths, and the constant shifts it to tab indices. For
                // example, a value of 2.3 gives HoverTab 2 and PositionDelta 0.3 when 2 lies
                // within the clamp. Clamping can make the delta larger at the ends. On a miss,
                // both values keep their previous state.
                var tabPosition = dx/tabWidth + EW.cgr(15145);
                m_iHoverTab = (int) Mathf.Clamp(Mathf.Round(tabPosition), EW.cgr(15149), EW.cgr(15153));
                m_fPositionDelta = tabPosition - m_iHoverTab;
            }
            return isHit;
        }

        public void Release()
        {
            for (var i = EW.A(15157); i < EW.A(15165); i += EW.A(15161))
            {
                // Each button is handed back to the atlas before the list is cleared.
                m_ngAtlasCollection.A.A(m_lstUpgradesTabButtons[i]);
            }
            m_lstUpgradesTabButtons.Clear();
        }
    }
}
