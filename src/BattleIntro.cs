/*
 * Runs the scripted tutorial intros inside a battle as per-tick step machines. Execute updates the
 * cost help popup, applies any pending SaveState record once the marketplace transition is back at
 * its start, and then, unless the marketplace is paused, runs IntroPart1, IntroPart2 or IntroPart3
 * for map numbers 0, 1 and 2, and finally UpdateArrows. All three scripts share one step counter,
 * m_step, and they do nothing while a story dialogue is open or its delay is running.
 * SetupMarketplace must run before the hand, the price arrows or SaveState are used, because it
 * creates those sprites. SaveState and RestoreState work as a pair around anything that opens over
 * the intro.
 */
using System.Collections.Generic;
using NativeBridge;
using UnityEngine;
using BattleInput = A.BattleInput;
using StoryManager = A.StoryManager;
using Texts = A.XS;
using MapObject = A.Z;
using Transition = A.US;
using TransitionSprite = A.TB;
using ContextHelp = A.InfoPopup;
using Overlay = A.ScreenMaskOverlay;
using EPortrait = A.TU;
using MarketplaceItem = A.MarketplaceItem;
using Stylus = A.Stylus;

public partial class BattleIntro
{
  // **********************************************************************
  // ********************************* MEMBERS ****************************
  // **********************************************************************
  
  protected  Battle        m_battle;
  protected  TutorialElements  m_tutorialElements;
  protected  Stylus          m_stylus;
  protected  World          m_world;
  protected  MarketplaceBase    m_marketplace;
  protected  BattleInput    m_input;
  protected  StoryManager m_storyManager;
  protected  ESide    m_side;
  protected  Texts       m_texts;
  
  /// <summary>
  /// Index of the current step of whichever intro script Execute runs. IntroPart1, IntroPart2 and
  /// IntroPart3 each cast it to their own step enum. It starts at 0, which is StepStart in all
  /// three enums.
  /// </summary>
  protected int                  m_step;
  protected MapObject     m_focusTarget;
  protected MapObject     m_secondFocusTarget;
  /// <summary>
  /// Hand in the beginning.
  /// </summary>
  protected Vector2 m_handTarget;
  /// <summary>
  /// Fixed start point of the hand animation, computed once in the constructor from the screen
  /// width and Stage.FixNoStretch. UpdateHand moves the hand from here to the marketplace position.
  /// </summary>
  protected Vector2 m_handSourceFix;
  /// <summary>
  /// Offset that PointTouchingTo adds to m_handTarget to get the sprite position. SetupMarketplace
  /// derives it from the hand sprite's width and height, so it is zero until then.
  /// </summary>
  protected Vector2 m_handSource;
  //Marketplace hand transitions
  protected Transition m_handMarketplaceStretch;
  /// <summary>
  /// Together with m_handMarketplaceStretch this drives the hand loop in UpdateHand. The stretch
  /// transition moves the hand between m_handSourceFix and the marketplace, and this one times the
  /// press at the start and the release at the end.
  /// </summary>
  protected Transition m_handMarketplaceStretchSubfunction;
  protected Transition m_detailsFocusTransition;
  protected Transition m_costsShow;
  protected ContextHelp m_helpCosts;
  
  /// <summary>
  /// Number of hand arrows.
  /// </summary>
  protected float  m_numHandArrows;
  /// <summary>
  /// Created in SetupMarketplace and null before that. PointTouchingTo, UpdateHand, SaveState and
  /// RestoreState all write to it.
  /// </summary>
  protected TransitionSprite m_hand;
  protected TransitionSprite m_blinker;
  /// <summary>
  /// Whether the arrows blink.
  /// </summary>
  protected bool m_blinking;
  /// <summary>
  /// Advanced in UpdateArrows only while ArrowsBlinking is true. Its value feeds BlinkScale, and it
  /// is reset whenever blinking is switched on.
  /// </summary>
  protected Transition m_blinkTransition;
  /// <summary>
  /// World positions the price arrows point at, indexed like m_priceArrows. UpdateArrows reads one
  /// entry for each arrow, so this array must be at least as long as m_priceArrows. It is exposed
  /// as ArrowTargetWorldPositions.
  /// </summary>
  protected Vector2[] m_foundLoots;
  /// <summary>
  /// Sized from the balancing arrow count in the constructor, but with empty entries.
  /// SetupMarketplace then replaces it with a constant-size array of created sprites, and
  /// UpdateArrows expects every entry to be filled.
  /// </summary>
  protected TransitionSprite[] m_priceArrows;
  /// <summary>
  /// Parabola transition inside.
  /// </summary>
  protected Transition m_transitionParabola;
  /// <summary>
  /// Non-null means SaveState has run and its snapshot has not been applied yet. Execute calls
  /// RestoreState while this is set, and RestoreState clears it so the snapshot is applied only
  /// once.
  /// </summary>
  protected SavedState m_savedState;
	/// <summary>
	/// Every marketplace item that DeactivateSelectedItems found enabled. The list is never
	/// cleared, so ReactivateItems at the end of a script re-applies ActivateItem to the item type
	/// of every entry recorded so far.
	/// </summary>
	protected List<MarketplaceItem> m_allMarketSelectedItems;

  /// <summary>
  /// Snapshot taken by SaveState of the hand and arrow visibility, dialogue, help, overlay, pause
  /// and stylus state. RestoreState reads every field except Pending.
  /// </summary>
  protected sealed class SavedState
  {
    public bool HandVisible;
    public bool ArrowVisible;
    public bool DialogueOpen;
    public bool Pending;
    public Overlay.EType OverlayType;
    public bool OverlayVisible;
    public bool Paused;
    public bool StylusEnabled;
    public bool HelpVisible;

    /// <summary>
    /// The parameter order is not the field order: helpVisible comes fourth, before pending.
    /// SaveState passes all of them by position, so reordering these bool parameters would silently
    /// swap values.
    /// </summary>
    public SavedState(bool a_handVisible, bool a_arrowVisible, bool a_dialogueOpen, bool a_helpVisible, bool a_pending, bool a_overlayVisible, Overlay.EType a_overlayType, bool a_paused, bool a_stylusEnabled)
    {
      ArrowVisible   = a_arrowVisible;
      HandVisible    = a_handVisible;
      DialogueOpen   = a_dialogueOpen;
      Pending        = a_pending;
      OverlayType    = a_overlayType;
      OverlayVisible = a_overlayVisible;
      Paused         = a_paused;
      StylusEnabled  = a_stylusEnabled;
      HelpVisible    = a_helpVisible;
    }
  }

  /// <summary>
  /// Step order for IntroPart1. The numeric values are what m_step stores, and they run
  /// consecutively from StepStart to the terminal StepFinished.
  /// </summary>
  protected enum EIntroStep
  {
    StepStart = 0,
    StepDialogue1 = 1,
    StepDialogue2 = 2,
    StepDialogue3 = 3,
    StepFocusCamera = 4,
    StepOpenMarketplace = 5,
    StepPlaceMarketplace = 6,
    StepShowHelp = 7,
    StepWaitForAction = 8,
    StepDialogue4 = 9,
    StepDialogue5 = 10,
    StepFinish = 11,
    StepFinished = 12,
  };
  
  /// <summary>
  /// Step order for IntroPart3, the marketplace intro, which Execute runs for map number 2. It has
  /// no camera step, and it waits on the marketplace transition and on an item selection.
  /// </summary>
  protected enum EMarketplaceIntroStep
  {
    StepStart = 0,
    StepDialogue1 = 1,
    StepDialogue2 = 2,
    StepDialogue3 = 3,
    StepOpenMarketplace = 4,
    StepPlaceMarketplace = 5,
    StepShowHelp = 6,
    StepWaitForMarketplace = 7,
    StepShowArrows = 8,
    StepWaitForSelection = 9,
    StepFinish = 10,
    StepFinished = 11,
  };
  
  /// <summary>
  /// Step order for IntroPart2, which Execute runs for map number 1. Its names and values match
  /// EIntroStep one for one, but the script behind some steps differs.
  /// </summary>
  protected enum ESecondIntroStep
  {
    StepStart = 0,
    StepDialogue1 = 1,
    StepDialogue2 = 2,
    StepDialogue3 = 3,
    StepFocusCamera = 4,
    StepOpenMarketplace = 5,
    StepPlaceMarketplace = 6,
    StepShowHelp = 7,
    StepWaitForAction = 8,
    StepDialogue4 = 9,
    StepDialogue5 = 10,
    StepFinish = 11,
    StepFinished = 12,
  };
  
  /// <summary>
  /// Assigned from m_battle.StoryManager in the constructor. The scripts use the same reference to
  /// open dialogues and to set Active, Portrait and text.
  /// </summary>
  public StoryManager StoryManager { get { return m_storyManager; } }
  
  public Transition DetailsFocusTransition
  {
    get { return m_detailsFocusTransition; }
    set { m_detailsFocusTransition = value; }
  }
  
  public float NumHandArrows
  {
    get { return m_numHandArrows; }
    set { m_numHandArrows = value; }
  }
  
  /// <summary>
  /// Hand sprite.
  /// </summary>
  public TransitionSprite Hand    { get { return m_hand; } }
  public TransitionSprite Blinker { get { return m_blinker; } }
  
  /// <summary>
  /// Set true to let the arrows blink.
  /// </summary>
  public bool ArrowsBlinking
  {
    get 
		{
			return m_blinking;
		}
		set
		{
			// Only a real change does anything, so setting the same value again does not restart
			// the blink animation.
			if (m_blinking != value)
			{
				m_blinking = value;
				if (m_blinking)
				{
					// Switching blinking on resets the blink transition to a fixed value, so every
					// blink starts from the same phase. Switching it off leaves the transition
					// where it stopped.
					m_blinkTransition.Value = Constants.Float(17665);
				}
			}
		}
  }
  
  /// <summary>
  /// The position array is returned by reference, so callers that write into it move the arrows on
  /// the next UpdateArrows call.
  /// </summary>
  public Vector2[]     ArrowTargetWorldPositions { get { return m_foundLoots; } }
  public TransitionSprite[] PriceArrows             { get { return m_priceArrows; } }

  // **********************************************************************
  // ******************************** METHODS *****************************
  // **********************************************************************

  /// <summary>
  ///   <para>Constructor.</para>
  /// </summary>
  /// <param name="a_battle">Battle the intro runs in.</param>
  public BattleIntro(Battle a_battle)
  {
    // The fixed hand start point is a fraction of the screen width in x and a constant scaled by
    // Stage.FixNoStretch in y, so it depends on the screen size at construction.
    m_handSourceFix = new Vector2((float) (Stage.ScreenWidth / Constants.Int(18901)), Constants.Float(18905) * Stage.FixNoStretch);
    m_handMarketplaceStretch = new Transition();
    m_handMarketplaceStretchSubfunction = new Transition();
    m_detailsFocusTransition = new Transition();
    m_costsShow = new Transition();
    m_numHandArrows = Constants.Float(18909);
    m_blinkTransition = new Transition();
    // These two arrays get the same balancing length here. SetupMarketplace later resizes only
    // m_priceArrows.
    m_foundLoots = new Vector2[Balancing.Settings.Intro.Arrows.Count];
    m_priceArrows = new TransitionSprite[Balancing.Settings.Intro.Arrows.Count];
    m_transitionParabola = new Transition();
    m_allMarketSelectedItems = new List<MarketplaceItem>();
    m_battle         = a_battle;
    m_texts          = m_battle.Game.SharedState.Texts;
    m_tutorialElements = a_battle.TutorialElements;
    m_world          = a_battle.Game.World;
    m_stylus         = a_battle.Game.Stylus;
    m_marketplace    = a_battle.BattleGUI.Marketplace;
    m_input          = a_battle.BattleInput;
    m_storyManager   = m_battle.StoryManager;
    m_side           = a_battle.Game.SharedState.Side;
    m_helpCosts      = new ContextHelp(a_battle, a_battle.CommonElements.m_texContextHelp, a_battle.m_sndContextHelpPopup, a_battle.FontSmall, a_battle.m_texFontSmall, Constants.Int(18913));
    // This runs last because HideBattleGui goes through m_battle.BattleGUI, which needs m_battle
    // to be set first.
    HideBattleGui();
  }
  
  /// <summary>
  /// Maps the looped parabola value to a pulse amount. Below a threshold it is a scaled a_t
  /// squared; at or above it, it is a scaled product of two differences from a_t. Both pieces are
  /// quadratics in a_t.
  /// </summary>
  protected float Pulse(float a_t)
  {
    if (a_t < Constants.Float(17669))
      return Constants.Float(17673) * a_t * a_t;
    return Constants.Float(17677) * (Constants.Float(17681) - a_t) * (Constants.Float(17685) - a_t);
  }
  
  /// <summary>
  /// Scale for a blinking arrow, where a_t is the blink transition value. Mathf.Lerp clamps a_t to
  /// the range 0 to 1, so a_t = 0 gives exactly MinScale, because the wobble term is sin(0) times
  /// Wobble, which is 0.
  /// </summary>
  protected float BlinkScale(float a_t)
  {
    float scale  = Mathf.Lerp(Balancing.Settings.Intro.Blink.MinScale, Balancing.Settings.Intro.Blink.MaxScale, a_t);
    // Cubing a_t keeps the wobble small early in the blink and lets it grow quickly near the end.
    // At a_t = 0.5 the sine argument is one eighth of what it is at a_t = 1.
    float wobble = Mathf.Sin(a_t * a_t * a_t * Constants.Float(17689)) * Balancing.Settings.Intro.Blink.Wobble;
    return scale + wobble;
  }
  
  /// <summary>
  /// Places every price arrow around its target each tick. It relies on SetupMarketplace having
  /// filled m_priceArrows and on m_foundLoots having an entry for every arrow index.
  /// </summary>
  protected void UpdateArrows(float a_dt)
  {
    if (ArrowsBlinking)
      m_blinkTransition.Forward(a_dt, Constants.Float(17693));
    // Loop makes the parabola transition restart after each PulseDuration, so the arrows keep
    // pulsing for as long as UpdateArrows is called.
    m_transitionParabola.Loop(a_dt, Balancing.Settings.Intro.Arrows.PulseDuration);
    float pulse = Pulse(m_transitionParabola.Value);
    for (int index = Constants.Int(17697); index < m_priceArrows.Length; index += Constants.Int(17717))
    {
      float sin = Mathf.Sin(m_priceArrows[index].Rotation);
      float cos = Mathf.Cos(m_priceArrows[index].Rotation);
      // Rotation is used as an angle in radians. The spread is added to the target in one point
      // and subtracted in the other, so from and to always sum to twice the target and the spread
      // cancels out of the position below.
      Vector2 spread = new Vector2(cos, cos) * Balancing.Settings.Intro.Arrows.Spread;
      Vector2 from = m_foundLoots[index] + spread;
      Vector2 to   = m_foundLoots[index] - spread;
      float offsetX = pulse * Balancing.Settings.Intro.Arrows.Amplitude * cos;
      float offsetY = pulse * Balancing.Settings.Intro.Arrows.Amplitude * sin;
      // The offset moves the arrow along its own direction by pulse times Amplitude. With Rotation
      // 0, cos is 1 and sin is 0, so the arrow moves only along x.
      m_priceArrows[index].Position = new Vector2((from.x + to.x) / Constants.Float(17701) + offsetX, (from.y + to.y) / Constants.Float(17705) + offsetY);
      // Only arrows whose alpha differs from the given constant get the blink scale; arrows at
      // that alpha keep whatever scale they had.
      if (ArrowsBlinking && m_priceArrows[index].Alpha != Constants.Float(17709))
        m_priceArrows[index].Scale = BlinkScale(m_blinkTransition.Value) * Constants.Float(17713);
    }
  }
  
  /// <summary>
  /// Picks the touching or floating hand texture, makes the hand visible through a constant alpha,
  /// and draws it at m_handTarget plus the m_handSource offset. UpdateHand calls it on every tick
  /// that it animates.
  /// </summary>
  public void PointTouchingTo(bool a_touching)
  {
    if (a_touching)
      this.m_hand.Texture = this.m_tutorialElements.m_texHandTouching;
    else
      this.m_hand.Texture = this.m_tutorialElements.m_texHandFloating;
    this.m_hand.Alpha = Constants.Float(17721);
    this.m_hand.Position = this.m_handTarget + this.m_handSource;
  }
  
  /// <summary>
  /// Sets Enabled from a constant flag on every marketplace item of this type, not only the first
  /// one, and calls Refresh on each. The cast throws if m_marketplace is not a Marketplace.
  /// </summary>
  public void ActivateItem(EMarketplaceItem a_item)
  {
		foreach (MarketplaceItem selectedItem in ((Marketplace) m_marketplace).Items)
		{
			if (selectedItem.Item != a_item)
			  continue;
			selectedItem.Enabled = Constants.Int(17725) != 0;
			selectedItem.Refresh();
		}
  }
  
  /// <summary>
  /// Same walk as ActivateItem, but Enabled is taken from a different constant flag for each
  /// matching item.
  /// </summary>
  public void DeactivateItem(EMarketplaceItem a_item)
  {
		foreach (MarketplaceItem selectedItem in ((Marketplace) m_marketplace).Items)
		{
			if (selectedItem.Item != a_item)
			  continue;
			selectedItem.Enabled = Constants.Int(17729) != 0;
			selectedItem.Refresh();
		}
  }
  
  /// <summary>
  /// Visits only items that are currently enabled. Each one gets Enabled from a constant flag and
  /// is recorded in m_allMarketSelectedItems so that ReactivateItems can restore it at the end of
  /// the script.
  /// </summary>
  public void DeactivateSelectedItems()
  {
    foreach (MarketplaceItem selectedItem in ((Marketplace) m_marketplace).Items)
    {
      if (!selectedItem.Enabled)
        continue;
      selectedItem.Enabled = Constants.Int(17733) != 0;
			// Calling this more than once can record the same item twice. ReactivateItems then
			// only repeats the same assignment for it.
			m_allMarketSelectedItems.Add(selectedItem);
			selectedItem.Refresh();
    }
  }
  
  /// <summary>
  /// Goes through ActivateItem by item type, so every marketplace item sharing a recorded type is
  /// affected, including items that were never recorded.
  /// </summary>
  public void ReactivateItems()
  {
		foreach (MarketplaceItem selectedItem in m_allMarketSelectedItems)
		{
			this.ActivateItem(selectedItem.Item);
		}
  }
  
  /// <summary>
  /// Intro of the first level.
  /// </summary>
  /// <param name="a_dt">Time step.</param>
  public void IntroPart1(float a_dt)
  {
    // Runs the hand animation while the cost help popup is shown. It runs before the dialogue gate
    // below, so the hand keeps moving even while a dialogue is open.
    this.UpdateIntroCommon(a_dt);
    // This gate makes StoryManager.Open and StoryManager.Wait work as blocking steps. After a case
    // opens a dialogue or starts a wait, no later case runs until the dialogue closes and the
    // delay transition reaches its end.
    if (this.m_battle.StoryManager.IsOpen || !this.m_battle.StoryManager.DelayTransition.IsAtEnd())
      return;
    // Each case does its work once and advances m_step by a constant. The wait steps advance only
    // when their condition holds, so one step runs per tick at most.
    switch ((EIntroStep) this.m_step)
    {
      case EIntroStep.StepStart:
        this.m_battle.SelectingEnabled = Constants.Int(17813) != 0;
        this.m_input.MenuInputs.EasyMode = Constants.Int(17817) != 0;
        this.m_input.AllowClicks = Constants.Int(17821) != 0;
        this.m_input.AllowKeyboard = Constants.Int(17825) != 0;
        // The wait holds the next dialogue back through the delay gate above.
        this.m_storyManager.Wait(Constants.Float(17829));
        this.m_step += Constants.Int(17833);
        break;
      case EIntroStep.StepDialogue1:
        this.m_storyManager.Active = Constants.Int(17837) != 0;
        this.m_storyManager.Placement = Balancing.Settings.Intro.Dialogue.Placement;
        this.m_storyManager.Portrait = (EPortrait) Constants.Int(17841);
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12444)));
        // The overlay type comes from a constant cast to Overlay.EType. Every dialogue step shows
        // its own overlay together with the text.
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(17845));
        this.m_battle.Pause();
        this.m_storyManager.Open();
        this.m_step += Constants.Int(17849);
        break;
      case EIntroStep.StepDialogue2:
        this.m_storyManager.Active = Constants.Int(17853) != 0;
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12475)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(17857));
        this.m_storyManager.Open();
        this.m_step += Constants.Int(17861);
        break;
      case EIntroStep.StepDialogue3:
        this.m_storyManager.Active = Constants.Int(17865) != 0;
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12500)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(17869));
        this.m_storyManager.Open();
        this.m_step += Constants.Int(17873);
        break;
      case EIntroStep.StepFocusCamera:
      {
        this.m_storyManager.Active = Constants.Int(17877) != 0;
        this.m_battle.Overlay.Hide();
        // Takes the first object of a level-object type from the world lookup and centers the
        // camera on a point raised by a fraction of its E value.
        MapObject target = this.m_world.A.A((ELevelObj) Constants.Int(17881)).First.Value;
        Vector2 focus = (Vector2) (target.Position + new Vector3(Constants.Float(17885), target.E / Constants.Float(17889), Constants.Float(17893)));
        // Dividing the distance by a constant gives the camera a fixed speed. A target twice as
        // far away gets twice the move duration.
        float duration = this.m_battle.CameraSoul.OffsetTo(focus).magnitude / Constants.Float(17897);
        this.m_battle.CameraSoul.MoveTo(focus, duration);
        this.m_step += Constants.Int(17901);
        break;
      }
      case EIntroStep.StepOpenMarketplace:
        this.m_battle.BattleGUI.MarketplaceVisible = Constants.Int(17905) != 0;
        this.ActivateItem((EMarketplaceItem) Constants.Int(17909));
        this.m_marketplace.Select((EMarketplaceItem) Constants.Int(17913));
        this.m_step += Constants.Int(17917);
        break;
      case EIntroStep.StepPlaceMarketplace:
        // While the marketplace is not in state 0, this step points it at an item and then breaks
        // without advancing. Once it is in state 0, the marketplace is positioned using Stage.FixX
        // and the balancing MarketplaceY, and the step advances.
        if ((int) this.m_marketplace.State != 0)
        {
          this.m_marketplace.PointAt(a_dt, (EMarketplaceItem) Constants.Int(17921));
          break;
        }
        this.m_marketplace.Position = new Vector2(Constants.Float(17925) * Stage.FixX, Balancing.Settings.Intro.MarketplaceY * Stage.FixY);
        this.m_step += Constants.Int(17929);
        break;
      case EIntroStep.StepShowHelp:
        this.m_battle.Pause();
        // Showing the help popup also starts the hand animation, through UpdateIntroCommon, until
        // the popup is hidden again.
        this.m_helpCosts.Show(new Vector2(Constants.Float(17933) * Stage.FixNoStretch, (float) (Stage.ScreenHeight / Constants.Int(17937))), this.m_texts.Get(StringTable.Get(12533)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(17941));
        this.m_storyManager.ShowPortrait = Constants.Int(17945) != 0;
        this.m_storyManager.Minimized = Constants.Int(17949) != 0;
        this.m_storyManager.Active = Constants.Int(17953) != 0;
        this.m_input.AllowClicks = Constants.Int(17957) != 0;
        this.m_input.AllowDrag = Constants.Int(17961) != 0;
        this.m_input.AllowZoom = Constants.Int(17965) != 0;
        this.m_step += Constants.Int(17969);
        break;
      case EIntroStep.StepWaitForAction:
        // This step waits, without a timeout, until the NB battle statistic passes a constant, so
        // the script stays here until that happens.
        if (this.m_battle.BattleStatistics.NB > Constants.Int(17973))
        {
          // Hiding the popup stops UpdateHand, which runs only while the popup is shown. The hand
          // alpha is set right after, so the last drawn hand frame is replaced.
          this.m_helpCosts.Hide();
          this.Hand.Alpha = Constants.Float(17977);
          this.m_storyManager.Minimized = Constants.Int(17981) != 0;
          this.m_storyManager.Active = Constants.Int(17985) != 0;
          this.m_input.AllowClicks = Constants.Int(17989) != 0;
          this.m_battle.Resume();
          this.m_battle.Overlay.Hide();
          // Starts a story delay, so the dialogue step after this one runs only once the delay has
          // elapsed.
          this.m_storyManager.Wait(Constants.Float(17993));
          this.m_step += Constants.Int(17997);
        }
        break;
      case EIntroStep.StepDialogue4:
        this.m_battle.Pause();
        // Hides the buttons and the marketplace again before the closing dialogues.
        this.HideBattleGui();
        this.m_storyManager.Active = Constants.Int(18001) != 0;
        this.m_storyManager.ShowPortrait = Constants.Int(18005) != 0;
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12566)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18009));
        this.m_storyManager.Open();
        this.m_step += Constants.Int(18013);
        break;
      case EIntroStep.StepDialogue5:
        this.m_storyManager.Active = Constants.Int(18017) != 0;
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12609)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18021));
        this.m_storyManager.Open();
        this.m_step += Constants.Int(18025);
        break;
      case EIntroStep.StepFinish:
        this.ShowBattleGui();
        // Restores the items that SetupMarketplace disabled through DeactivateSelectedItems, after
        // the marketplace has been made visible again.
        this.ReactivateItems();
        this.m_battle.GameplayMusic.Enabled = Constants.Int(18029) != 0;
        this.m_battle.Resume();
        this.m_battle.Overlay.Hide();
        this.m_battle.SelectingEnabled = Constants.Int(18033) != 0;
        this.m_input.AllowClicks = Constants.Int(18037) != 0;
        this.m_input.AllowKeyboard = Constants.Int(18041) != 0;
        this.m_input.AllowDrag = Constants.Int(18045) != 0;
        this.m_input.AllowZoom = Constants.Int(18049) != 0;
        this.m_battle.BattleGUI.InputEnabled = Constants.Int(18053) != 0;
        this.m_battle.HasBattleIntro = Constants.Int(18057) != 0;
        this.m_battle.BattleGUI.ImportantElementsEnabled = Constants.Int(18061) != 0;
        this.m_input.MenuInputs.EasyMode = Constants.Int(18065) != 0;
        // Leaves m_step on StepFinished, whose case does nothing, so later calls only keep running
        // the help popup and the hand updates.
        this.m_step += Constants.Int(18069);
        break;
      case EIntroStep.StepFinished:
        break;
    }
  }
  
  /// <summary>
  /// Intro that teaches the marketplace.
  /// </summary>
  /// <param name="a_dt">Time step.</param>
  public void IntroPart3(float a_dt)
  {
    this.UpdateIntroCommon(a_dt);
    if (this.m_battle.StoryManager.IsOpen || !this.m_battle.StoryManager.DelayTransition.IsAtEnd())
      return;
    // Each case runs once and advances by a constant, except the wait steps, which advance only
    // when their condition holds, and StepWaitForSelection, which can also set m_step directly.
    switch ((EMarketplaceIntroStep) this.m_step)
    {
      case EMarketplaceIntroStep.StepStart:
        this.m_battle.SelectingEnabled = Constants.Int(18073) != 0;
        this.m_input.AllowClicks = Constants.Int(18077) != 0;
        this.m_input.AllowKeyboard = Constants.Int(18081) != 0;
        this.m_battle.BattleGUI.ImportantElementsEnabled = Constants.Int(18085) != 0;
        // Unlike the other two scripts, this one changes QuickSelect here and sets it again in
        // StepFinish.
        this.m_input.MenuInputs.QuickSelect = Constants.Int(18089) != 0;
        this.m_storyManager.Wait(Constants.Float(18093));
        this.m_step += Constants.Int(18097);
        break;
      case EMarketplaceIntroStep.StepDialogue1:
        this.m_storyManager.Active = Constants.Int(18101) != 0;
        this.m_storyManager.Portrait = (EPortrait) Constants.Int(18105);
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12646)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18109));
        this.m_battle.Pause();
        this.m_storyManager.Open();
        this.m_step += Constants.Int(18113);
        break;
      case EMarketplaceIntroStep.StepDialogue2:
        this.m_storyManager.Active = Constants.Int(18117) != 0;
        this.m_storyManager.Portrait = (EPortrait) Constants.Int(18121);
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12657)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18125));
        this.m_battle.Pause();
        this.m_storyManager.Open();
        this.m_step += Constants.Int(18129);
        break;
      case EMarketplaceIntroStep.StepDialogue3:
        this.m_storyManager.Active = Constants.Int(18133) != 0;
        this.m_storyManager.Placement = Balancing.Settings.Intro.Dialogue.Placement;
        this.m_storyManager.Portrait = (EPortrait) Constants.Int(18137);
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12684)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18141));
        this.m_battle.Pause();
        this.m_storyManager.Open();
        this.m_step += Constants.Int(18145);
        break;
      case EMarketplaceIntroStep.StepOpenMarketplace:
        this.m_battle.BattleGUI.MarketplaceVisible = Constants.Int(18149) != 0;
        this.m_marketplace.Select((EMarketplaceItem) Constants.Int(18153));
        this.m_step += Constants.Int(18157);
        break;
      case EMarketplaceIntroStep.StepPlaceMarketplace:
        // Same wait as in the first script, but the marketplace state is compared with a constant
        // instead of 0.
        if ((int) this.m_marketplace.State != Constants.Int(18161))
        {
          this.m_marketplace.PointAt(a_dt, (EMarketplaceItem) Constants.Int(18165));
          break;
        }
        this.m_marketplace.Position = new Vector2(Constants.Float(18169) * Stage.FixX, Balancing.Settings.Intro.MarketplaceY * Stage.FixY);
        this.m_step += Constants.Int(18173);
        break;
      case EMarketplaceIntroStep.StepShowHelp:
        this.m_battle.Pause();
        this.m_helpCosts.Show(new Vector2(Constants.Float(18177) * Stage.FixNoStretch, (float) (Stage.ScreenHeight / Constants.Int(18181))), this.m_texts.Get(StringTable.Get(12707)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18185));
        this.m_storyManager.Active = Constants.Int(18189) != 0;
        this.m_input.AllowClicks = Constants.Int(18193) != 0;
        this.m_input.AllowDrag = Constants.Int(18197) != 0;
        this.m_input.AllowZoom = Constants.Int(18201) != 0;
        // Also sets the marketplace's own Enabled flag, which StepFinish sets again.
        this.m_battle.BattleGUI.Marketplace.Enabled = Constants.Int(18205) != 0;
        this.m_step += Constants.Int(18209);
        break;
      case EMarketplaceIntroStep.StepWaitForMarketplace:
        // Advances as soon as the marketplace transition leaves its start. It shows an
        // input-blocking overlay and hides the help popup, which also stops the hand animation.
        if (!this.m_battle.BattleGUI.Marketplace.Transition.IsAtStart())
        {
          this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18213));
          this.m_battle.Overlay.BlocksInput = Constants.Int(18217) != 0;
          this.m_helpCosts.Hide();
          this.m_step += Constants.Int(18221);
        }
        break;
      case EMarketplaceIntroStep.StepShowArrows:
        // Until the transition reaches its end, the marketplace Paused flag is set from a constant
        // on every tick. When it reaches the end, arrow 0's target, alpha and rotation are set and
        // the GUI is hidden.
        if (this.m_battle.BattleGUI.Marketplace.Transition.IsAtEnd())
        {
          // The arrow target is in screen-scaled units, from Stage.FixNoStretch in x and
          // Stage.FixY in y, and UpdateArrows uses it as the arrow's center.
          this.m_foundLoots[Constants.Int(18225)] = new Vector2(Constants.Float(18229) * Stage.FixNoStretch, Constants.Float(18233) * Stage.FixY);
          this.m_priceArrows[Constants.Int(18237)].Alpha = Constants.Float(18241);
          this.m_priceArrows[Constants.Int(18245)].Rotation = Constants.Float(18249);
          this.HideBattleGui();
          this.m_step += Constants.Int(18253);
        }
        else
        {
          this.m_battle.BattleGUI.Marketplace.Paused = Constants.Int(18257) != 0;
        }
        break;
      case EMarketplaceIntroStep.StepWaitForSelection:
        // Whenever the marketplace transition is not at its end, the arrow alpha, the overlay, the
        // important elements and the hidden GUI are set again on every tick.
        if (!this.m_battle.BattleGUI.Marketplace.Transition.IsAtEnd())
        {
          this.m_priceArrows[Constants.Int(18261)].Alpha = Constants.Float(18265);
          this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18269));
          this.m_battle.BattleGUI.ImportantElementsEnabled = Constants.Int(18273) != 0;
          this.HideBattleGui();
        }
        // The decision waits until the marketplace transition is back at its start.
        if (this.m_battle.BattleGUI.Marketplace.Transition.IsAtStart())
        {
          // If the item is still available, a dialogue opens and the step advances. Otherwise,
          // while the battle is not finished, m_step is set straight to a constant instead of
          // being advanced.
          if (this.IsItemAvailable((EMarketplaceItem) Constants.Int(18277)))
          {
            this.m_storyManager.Active = Constants.Int(18281) != 0;
            this.m_storyManager.Portrait = (EPortrait) Constants.Int(18285);
            this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12730)));
            this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18289));
            this.m_battle.Overlay.BlocksInput = Constants.Int(18293) != 0;
            this.m_battle.Pause();
            this.m_input.AllowClicks = Constants.Int(18297) != 0;
            this.m_storyManager.Open();
            this.m_step += Constants.Int(18301);
          }
          else if (!this.m_battle.IsFinished())
          {
            this.m_battle.BattleGUI.Marketplace.Paused = Constants.Int(18305) != 0;
            // This is the only assignment of m_step in the scripts that does not add to it, so it
            // can skip steps or repeat them.
            this.m_step = Constants.Int(18309);
          }
        }
        break;
      case EMarketplaceIntroStep.StepFinish:
        this.m_battle.BattleGUI.Marketplace.Enabled = Constants.Int(18313) != 0;
        this.m_input.MenuInputs.QuickSelect = Constants.Int(18317) != 0;
        this.ShowBattleGui();
        // Recorded items are re-enabled after the marketplace's own Enabled flag and QuickSelect
        // have been set.
        this.ReactivateItems();
        this.m_battle.GameplayMusic.Enabled = Constants.Int(18321) != 0;
        this.m_battle.Resume();
        this.m_battle.Overlay.Hide();
        this.m_battle.SelectingEnabled = Constants.Int(18325) != 0;
        this.m_input.AllowClicks = Constants.Int(18329) != 0;
        this.m_input.AllowKeyboard = Constants.Int(18333) != 0;
        this.m_input.AllowDrag = Constants.Int(18337) != 0;
        this.m_input.AllowZoom = Constants.Int(18341) != 0;
        this.m_battle.BattleGUI.InputEnabled = Constants.Int(18345) != 0;
        this.m_battle.HasBattleIntro = Constants.Int(18349) != 0;
        this.m_battle.BattleGUI.ImportantElementsEnabled = Constants.Int(18353) != 0;
        this.m_input.MenuInputs.EasyMode = Constants.Int(18357) != 0;
        this.m_step += Constants.Int(18361);
        break;
      case EMarketplaceIntroStep.StepFinished:
        break;
    }
  }

  /// <summary>
  /// Intro of the second level.
  /// </summary>
  /// <param name="a_dt">Time step.</param>
  public void IntroPart2(float a_dt)
  {
    this.UpdateIntroCommon(a_dt);
    if (this.m_battle.StoryManager.IsOpen || !this.m_battle.StoryManager.DelayTransition.IsAtEnd())
      return;
    // Follows the same step pattern as IntroPart1. It differs in focusing the camera between two
    // objects, waiting on a different statistic and moving the camera once that action is done.
    switch ((ESecondIntroStep) this.m_step)
    {
      case ESecondIntroStep.StepStart:
        this.m_battle.SelectingEnabled = Constants.Int(18369) != 0;
        this.m_input.AllowClicks = Constants.Int(18373) != 0;
        this.m_input.AllowKeyboard = Constants.Int(18377) != 0;
        this.m_battle.BattleGUI.ImportantElementsEnabled = Constants.Int(18381) != 0;
        this.m_input.MenuInputs.EasyMode = Constants.Int(18385) != 0;
        this.m_storyManager.Wait(Constants.Float(18389));
        this.m_step += Constants.Int(18393);
        break;
      case ESecondIntroStep.StepDialogue1:
        this.m_storyManager.Active = Constants.Int(18397) != 0;
        this.m_storyManager.Portrait = (EPortrait) Constants.Int(18401);
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12749)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18405));
        this.m_battle.Pause();
        this.m_storyManager.Open();
        this.m_step += Constants.Int(18409);
        break;
      case ESecondIntroStep.StepDialogue2:
        this.m_storyManager.Active = Constants.Int(18413) != 0;
        this.m_storyManager.Portrait = (EPortrait) Constants.Int(18417);
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12782)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18421));
        this.m_storyManager.Open();
        this.m_step += Constants.Int(18425);
        break;
      case ESecondIntroStep.StepDialogue3:
        this.m_storyManager.Active = Constants.Int(18429) != 0;
        this.m_storyManager.Placement = Balancing.Settings.Intro.Dialogue.Placement;
        this.m_storyManager.Portrait = (EPortrait) Constants.Int(18433);
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12815)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18437));
        this.m_storyManager.Open();
        this.m_step += Constants.Int(18441);
        break;
      case ESecondIntroStep.StepFocusCamera:
      {
        this.m_storyManager.Active = Constants.Int(18445) != 0;
        this.m_battle.Overlay.Hide();
        // Both lookups take the first object of their level-object type.
        MapObject first  = this.m_world.A.A((ELevelObj) Constants.Int(18449)).First.Value;
        MapObject second = this.m_world.A.A((ELevelObj) Constants.Int(18453)).First.Value;
        this.m_battle.CameraSoul.FreeLook = Constants.Int(18457) != 0;
        // The focus is the sum of both positions divided by a constant, raised by a fraction of
        // the first object's E value.
        Vector2 focus = (Vector2) ((first.Position + second.Position) / Constants.Float(18461) + new Vector3(Constants.Float(18465), first.E / Constants.Float(18469), Constants.Float(18473)));
        Vector3 offset = this.m_battle.CameraSoul.OffsetTo(focus);
        // As in IntroPart1, the duration is the distance divided by a constant, so the camera
        // moves at a fixed speed.
        float duration = offset.magnitude / Constants.Float(18477);
        this.m_battle.CameraSoul.MoveTo(focus, duration);
        this.m_step += Constants.Int(18481);
        break;
      }
      case ESecondIntroStep.StepOpenMarketplace:
        this.m_battle.BattleGUI.MarketplaceVisible = Constants.Int(18485) != 0;
        this.ActivateItem((EMarketplaceItem) Constants.Int(18489));
        this.m_marketplace.Select((EMarketplaceItem) Constants.Int(18493));
        this.m_step += Constants.Int(18497);
        break;
      case ESecondIntroStep.StepPlaceMarketplace:
        if ((int) this.m_marketplace.State != Constants.Int(18501))
        {
          this.m_marketplace.PointAt(a_dt, (EMarketplaceItem) Constants.Int(18505));
          break;
        }
        this.m_marketplace.Position = new Vector2(Constants.Float(18509) * Stage.FixX, Balancing.Settings.Intro.MarketplaceY * Stage.FixY);
        this.m_step += Constants.Int(18513);
        break;
      case ESecondIntroStep.StepShowHelp:
        this.m_battle.Pause();
        // Here the popup's y position comes from a constant scaled by Stage.FixNoStretch, not from
        // a fraction of the screen height.
        this.m_helpCosts.Show(new Vector2(Constants.Float(18517) * Stage.FixNoStretch, Constants.Float(18521) * Stage.FixNoStretch), this.m_texts.Get(StringTable.Get(12848)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18525));
        this.m_storyManager.ShowPortrait = Constants.Int(18529) != 0;
        this.m_storyManager.Minimized = Constants.Int(18533) != 0;
        this.m_storyManager.Active = Constants.Int(18537) != 0;
        this.m_input.AllowClicks = Constants.Int(18541) != 0;
        this.m_input.AllowDrag = Constants.Int(18545) != 0;
        this.m_input.AllowZoom = Constants.Int(18549) != 0;
        this.m_step += Constants.Int(18553);
        break;
      case ESecondIntroStep.StepWaitForAction:
        // Waits, without a timeout, until the G battle statistic passes a constant.
        if (this.m_battle.BattleStatistics.G > Constants.Int(18557))
        {
          this.m_helpCosts.Hide();
          this.Hand.Alpha = Constants.Float(18561);
          this.m_storyManager.Minimized = Constants.Int(18565) != 0;
          this.m_storyManager.Active = Constants.Int(18569) != 0;
          this.m_input.AllowClicks = Constants.Int(18573) != 0;
          this.m_battle.Resume();
          this.m_battle.Overlay.Hide();
          // After the action, the camera moves to a third object at the same fixed speed while a
          // story delay holds the next dialogue back.
          MapObject target = this.m_world.A.A((ELevelObj) Constants.Int(18577)).First.Value;
          Vector2 focus = (Vector2) (target.Position + new Vector3(Constants.Float(18581), target.E / Constants.Float(18585), Constants.Float(18589)));
          float duration = this.m_battle.CameraSoul.OffsetTo(focus).magnitude / Constants.Float(18593);
          this.m_battle.CameraSoul.MoveTo(focus, duration);
          this.m_storyManager.Wait(Constants.Float(18597));
          this.m_step += Constants.Int(18601);
        }
        break;
      case ESecondIntroStep.StepDialogue4:
        this.m_battle.Pause();
        this.HideBattleGui();
        // Both closing dialogue steps pause the battle, hide the GUI and set FreeLook from a
        // constant.
        this.m_battle.CameraSoul.FreeLook = Constants.Int(18605) != 0;
        this.m_storyManager.Active = Constants.Int(18609) != 0;
        this.m_storyManager.ShowPortrait = Constants.Int(18613) != 0;
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12875)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18617));
        this.m_storyManager.Open();
        this.m_step += Constants.Int(18621);
        break;
      case ESecondIntroStep.StepDialogue5:
        this.m_battle.Pause();
        this.HideBattleGui();
        this.m_battle.CameraSoul.FreeLook = Constants.Int(18625) != 0;
        this.m_storyManager.Active = Constants.Int(18629) != 0;
        this.m_storyManager.ShowPortrait = Constants.Int(18633) != 0;
        this.m_storyManager.SetText(this.m_texts.Get(StringTable.Get(12904)));
        this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18637));
        this.m_storyManager.Open();
        this.m_step += Constants.Int(18641);
        break;
      case ESecondIntroStep.StepFinish:
        this.ShowBattleGui();
        // Like the other scripts, this restores the recorded marketplace items before the battle
        // resumes.
        this.ReactivateItems();
        this.m_battle.GameplayMusic.Enabled = Constants.Int(18645) != 0;
        this.m_battle.Resume();
        this.m_battle.Overlay.Hide();
        this.m_battle.SelectingEnabled = Constants.Int(18649) != 0;
        this.m_input.AllowClicks = Constants.Int(18653) != 0;
        this.m_input.AllowKeyboard = Constants.Int(18657) != 0;
        this.m_input.AllowDrag = Constants.Int(18661) != 0;
        this.m_input.AllowZoom = Constants.Int(18665) != 0;
        this.m_battle.BattleGUI.InputEnabled = Constants.Int(18669) != 0;
        this.m_battle.HasBattleIntro = Constants.Int(18673) != 0;
        this.m_battle.BattleGUI.ImportantElementsEnabled = Constants.Int(18677) != 0;
        this.m_input.MenuInputs.EasyMode = Constants.Int(18681) != 0;
        this.m_step += Constants.Int(18685);
        break;
      case ESecondIntroStep.StepFinished:
        break;
    }
  }
  
  /// <summary>
  /// Returns one constant flag on the first item that has the given type and is enabled, and
  /// another constant flag if no item matches. The cast throws if m_marketplace is not a
  /// Marketplace.
  /// </summary>
  protected bool IsItemAvailable(EMarketplaceItem a_item)
  {
    foreach (MarketplaceItem selectedItem in ((Marketplace) this.m_marketplace).Items)
    {
      if (selectedItem.Item == a_item && selectedItem.Enabled)
        return Constants.Int(18689) != 0;
    }
    return Constants.Int(18693) != 0;
  }
  
  /// <summary>
  /// Sets ButtonsVisible and MarketplaceVisible from constant flags. The scripts call it in their
  /// finish steps.
  /// </summary>
  public void ShowBattleGui()
  {
    this.m_battle.BattleGUI.ButtonsVisible = Constants.Int(18697) != 0;
    this.m_battle.BattleGUI.MarketplaceVisible = Constants.Int(18701) != 0;
  }
  
  /// <summary>
  /// Sets the same two GUI flags as ShowBattleGui, from different constants. The constructor and
  /// several script steps call it.
  /// </summary>
  public void HideBattleGui()
  {
    this.m_battle.BattleGUI.ButtonsVisible = Constants.Int(18705) != 0;
    this.m_battle.BattleGUI.MarketplaceVisible = Constants.Int(18709) != 0;
  }
  
  /// <summary>
  /// Chooses the base level-object type by comparing m_side with a constant, takes the first object
  /// of that type, and asks the buildings lookup for a building of a constant type, queried with
  /// the base's position and the side.
  /// </summary>
  public MapObject FindStartingTowerShowingPosition()
  {
    ELevelObj baseType = (ELevelObj) ((int) this.m_side != Constants.Int(18713) ? Constants.Int(18721) : Constants.Int(18717));
    MapObject home = this.m_world.A.A(baseType).First.Value;
    MapObject tower = this.m_world.A.Buildings.A((Vector2) home.Position, (ELevelObj) Constants.Int(18725), this.m_side);
    return tower;
  }
  
  /// <summary>
  /// Animates the hand while the cost help is shown. It presses at m_handSourceFix, moves to the
  /// marketplace position, releases there and then starts again.
  /// </summary>
  public void UpdateHand(float a_dt)
  {
    // While an item is being dragged, both transitions are held at constant values and only the
    // hand alpha is set, so the loop restarts from those values when the drag ends.
    if (((Marketplace) this.m_marketplace).DraggedItem != null)
    {
      this.m_handMarketplaceStretch.Value = Constants.Float(18729);
      this.m_handMarketplaceStretchSubfunction.Value = Constants.Float(18733);
      this.Hand.Alpha = Constants.Float(18737);
      return;
    }
    // Press phase: the sub-transition runs forward over PressDuration at the fixed start point.
    // Past a threshold value the hand switches between its touching and floating textures.
    if (this.m_handMarketplaceStretch.IsAtStart() && !this.m_handMarketplaceStretchSubfunction.IsAtEnd())
    {
      this.m_handMarketplaceStretchSubfunction.Forward(a_dt, Balancing.Settings.Intro.Hand.PressDuration);
      this.m_handTarget = this.m_handSourceFix;
      if (this.m_handMarketplaceStretchSubfunction.Value > Constants.Float(18741))
        this.PointTouchingTo(Constants.Int(18745) != 0);
      else
        this.PointTouchingTo(Constants.Int(18749) != 0);
    }
    else if (this.m_handMarketplaceStretch.IsAtEnd() && !this.m_handMarketplaceStretchSubfunction.IsAtStart())
    {
      // Release phase: once the move is complete, the sub-transition runs backward over
      // ReleaseDuration at the marketplace position, and the texture choice again depends on a
      // threshold.
      this.m_handMarketplaceStretchSubfunction.Backward(a_dt, Balancing.Settings.Intro.Hand.ReleaseDuration);
      this.m_handTarget = this.m_marketplace.Position;
      if (this.m_handMarketplaceStretchSubfunction.Value > Constants.Float(18753))
        this.PointTouchingTo(Constants.Int(18757) != 0);
      else
        this.PointTouchingTo(Constants.Int(18761) != 0);
    }
    else if (!this.m_handMarketplaceStretch.IsAtEnd())
    {
      // Move phase: the stretch transition runs forward over MoveDuration, and the hand position
      // is interpolated from the start point to the marketplace.
      this.m_handMarketplaceStretch.Forward(a_dt, Balancing.Settings.Intro.Hand.MoveDuration);
      // Raising the transition value to a constant power eases the motion. With any power above 1,
      // the value 0.5 gives less than half of the distance.
      this.m_handTarget = Vector2.Lerp(this.m_handSourceFix, this.m_marketplace.Position, Mathf.Pow(this.m_handMarketplaceStretch.Value, Constants.Float(18765)));
      this.PointTouchingTo(Constants.Int(18769) != 0);
    }
    else
    {
      // When both phases are done, the stretch value is reset to a constant, which sets up the
      // next press phase.
      this.m_handMarketplaceStretch.Value = Constants.Float(18773);
      this.PointTouchingTo(Constants.Int(18777) != 0);
    }
  }
  
  /// <summary>
  /// Must run before Execute, UpdateHand or SaveState. It creates the hand and the price arrow
  /// sprites on the given layers, hides them through constant alphas and records the enabled
  /// marketplace items.
  /// </summary>
  public void SetupMarketplace(World a_world, int a_handLayer, int a_arrowLayer)
  {
    this.m_battle.BattleGUI.InputEnabled = Constants.Int(18781) != 0;
    this.m_hand = a_world.A.CreateSprite();
    this.m_hand.Texture = this.m_tutorialElements.m_texHandFloating;
    this.m_hand.C();
    this.m_hand.Depth = a_handLayer;
    this.m_hand.Alpha = Constants.Float(18785);
    // The offset depends on the sprite's size, so the hand texture must be set before this line.
    this.m_handSource = new Vector2(this.m_hand.Width / Constants.Float(18789) * Stage.FixX, this.m_hand.Height / Constants.Float(18793) - Constants.Float(18797) * Stage.FixY);
    // Records and disables the currently enabled items. The finish steps restore them through
    // ReactivateItems.
    this.DeactivateSelectedItems();
    // Replaces the constructor's array with a new constant-size array. m_foundLoots keeps its
    // balancing length, and every index used here must also be valid there.
    this.m_priceArrows = new TransitionSprite[Constants.Int(18801)];
    for (int index = Constants.Int(18805); index < this.m_priceArrows.Length; index += Constants.Int(18813))
    {
      this.m_priceArrows[index] = a_world.A.CreateSprite();
      this.m_priceArrows[index].Texture = this.m_tutorialElements.m_texOrderArrow;
      this.m_priceArrows[index].C();
      this.m_priceArrows[index].Depth = a_arrowLayer;
      this.m_priceArrows[index].Alpha = Constants.Float(18809);
    }
    this.m_battle.BattleGUI.ImportantElementsEnabled = Constants.Int(18817) != 0;
  }
  
  /// <summary>
  /// Applies the snapshot that SaveState recorded. Execute calls it only while m_savedState is set
  /// and the marketplace transition is at its start.
  /// </summary>
  public void RestoreState()
  {
    // Visibility is stored as a bool, so each sprite comes back at one of two constant alphas and
    // not at the exact alpha it had.
    this.m_hand.Alpha = !this.m_savedState.HandVisible ? Constants.Int(18825) : Constants.Int(18821);
    this.m_priceArrows[Constants.Int(18829)].Alpha = !this.m_savedState.ArrowVisible ? Constants.Int(18837) : Constants.Int(18833);
    this.m_helpCosts.IsShown = this.m_savedState.HelpVisible;
    // Reopen runs only if a dialogue was open at save time. SaveState closed it, so otherwise it
    // stays closed.
    if (this.m_savedState.DialogueOpen)
      this.m_storyManager.Reopen();
    // The overlay is shown again only if it was active and its type is not a certain constant. In
    // every other case it is hidden.
    if (this.m_savedState.OverlayVisible && (int) this.m_savedState.OverlayType != Constants.Int(18841))
      this.m_battle.Overlay.Show(this.m_savedState.OverlayType);
    else
      this.m_battle.Overlay.Hide();
    // Resumes only a battle that was running at save time. A battle that was paused stays paused,
    // as SaveState left it.
    if (!this.m_savedState.Paused)
      this.m_battle.Resume();
    this.m_stylus.Enabled = this.m_savedState.StylusEnabled;
    this.m_battle.CameraSoul.InputLocked = Constants.Int(18845) != 0;
    // Clearing the snapshot stops Execute from restoring it again on later ticks.
    this.m_savedState = null;
  }
  
  /// <summary>
  /// Records the current state and then hides the intro: the hand and arrow get constant alphas,
  /// the dialogue closes, a constant overlay is shown, the battle pauses, the help popup and story
  /// manager are switched off and camera input is locked.
  /// </summary>
  public void SaveState()
  {
    // A sprite counts as visible when its alpha equals a constant. Any other alpha is stored as
    // not visible and is restored through RestoreState's other constant.
    bool handVisible  = (this.m_hand.Alpha == Constants.Float(18849) ? 1 : 0) == Constants.Int(18853);
    bool arrowVisible = (this.m_priceArrows[Constants.Int(18857)].Alpha == Constants.Float(18861) ? 1 : 0) == Constants.Int(18865);
    // Pending is recorded from a constant and is not read back by RestoreState.
    this.m_savedState = new SavedState(handVisible, arrowVisible, this.m_storyManager.IsOpen, this.m_helpCosts.IsShown, Constants.Int(18869) != 0, this.m_battle.Overlay.IsActive, this.m_battle.Overlay.Type, this.m_battle.IsPaused(), this.m_stylus.Enabled);
    // The hand and the first arrow must exist at this point, so SaveState needs SetupMarketplace
    // to have run.
    this.m_hand.Alpha = Constants.Float(18873);
    this.m_priceArrows[Constants.Int(18877)].Alpha = Constants.Float(18881);
    this.m_storyManager.Close();
    this.m_battle.Overlay.Show((Overlay.EType) Constants.Int(18885));
    this.m_battle.Pause();
    this.m_helpCosts.IsShown = Constants.Int(18889) != 0;
    this.m_storyManager.Active = Constants.Int(18893) != 0;
    this.m_battle.CameraSoul.InputLocked = Constants.Int(18897) != 0;
  }
  
  /// <summary>
  /// The part of every intro script's tick that all three share: while the help popup is shown,
  /// the hand shows how to drag from the marketplace.
  /// </summary>
  protected void UpdateIntroCommon(float a_dt)
  {
    // The help popup's IsShown flag gates the hand animation. Hiding the popup stops the hand
    // without any further call.
    if (this.m_helpCosts.IsShown)
      this.UpdateHand(a_dt);
  }

  /// <summary>
  /// SaveState under the name the menu calls it by before it opens over the intro.
  /// </summary>
  public void F()
  {
    this.SaveState();
  }

  /// <summary>
  /// Runs once per tick. The help popup is updated first, even after the battle has finished.
  /// </summary>
  public void Execute(float a_dt)
  {
    this.m_helpCosts.Update(a_dt);
    // Scripts run only while the battle is not finished. Restore also needs the marketplace
    // transition at its start.
    if (!this.m_battle.IsFinished())
    {
      // A pending SaveState record is applied here on the first tick that passes both checks.
      // Anything that calls SaveState must expect the restore to happen as soon as those checks
      // pass again.
      if (this.m_savedState != null && this.m_battle.BattleGUI.Marketplace.Transition.IsAtStart())
        this.RestoreState();
      // While the marketplace is paused, neither the scripts nor the arrows advance, so the
      // current step and the arrow animation freeze.
      if (!this.m_battle.BattleGUI.Marketplace.Paused)
      {
        // Only map numbers 0, 1 and 2 have a script. The third map runs IntroPart3, and for any
        // other map number only the arrows update.
        switch (this.m_battle.Game.SharedState.MapNumber)
        {
          case 0:
            this.IntroPart1(a_dt);
            break;
          case 1:
            this.IntroPart2(a_dt);
            break;
          case 2:
            this.IntroPart3(a_dt);
            break;
        }
        // Runs on every unpaused tick, whichever script ran, so the arrows animate even on maps
        // without an intro script.
        this.UpdateArrows(a_dt);
      }
    }
  }
}
