/*
 * Runs a scripted tutorial battle as a stage machine. UpdateSteps casts the int step to
 * TutorialStep, runs that stage's camera moves, story text, overlays, help popup and input locks,
 * and increments step either at once or when a wait condition holds. Update is the per-frame
 * entry. It ticks the help popup and the building view, and only while the view's tween reports
 * cna() does it restore UI saved by ToggleBuildingView and, with the view closed, advance the
 * stages, the warriors GUI and the arrow animation. Setup has to run before the stages and
 * UpdateArrows, because it creates handButton and the arrow buttons they use. Helpers spawn and
 * reset units, lock or unlock marketplace items, and animate a hand that shows the drag from
 * handStart to the marketplace.
 */
using System;
using UnityEngine;
using OrkAICore = A.TS.SS.NK;
using GTimer_Disable_StandardTime = A.US;
using Building = A.W;
using WarriorInfo = A.YB;
using OrkEffects = A.OJ;
using WarriorEffects = A.MJ;
using WarEffects = A.EJ;
using StoryManager = A.StoryManager;
using BattleInput = A.BattleInput;
using LocalizedTexts = A.XS;
using PlayerWarriorsGUI = A.EE;
using ContextHelpPopup = A.InfoPopup;
using BuildingSelectedView = A.CE;
using TextButton = A.TB;
using MarketButton = A.MarketplaceItem;
using BuildingRole = A.ScreenMaskOverlay.EType;
using EGameState = A.GT;
using MascotMood = A.TU;
using FadeMode = A.OG.NG;
using Stylus = A.Stylus;

public partial class Tutorial {
  /// <summary>
  /// Stages in script order. step stores the ordinal as an int and UpdateSteps casts it back, so
  /// inserting or reordering members shifts every later stage. Complete increments step past the
  /// last member, and that value matches no case, so from then on the switch does nothing.
  /// </summary>
  public enum TutorialStep {
    OrcWave,
    IntroStory,
    IntroStory2,
    ShowBarracks,
    WaitOrcsArrive,
    WaitBeforeOrder,
    OrderStory,
    PrepareOrder,
    ShowOrderHelp,
    WaitOrder,
    FocusMainBuilding,
    MainBuildingStory,
    ShowTargetHelp,
    WaitTarget,
    WaitBattleProgress,
    AttackStory,
    AttackStory2,
    FakeAttack,
    DefenceStory,
    DefenceStory2,
    DefenceStory3,
    DefenceStory4,

    PrepareSecondOrder,

    ShowSecondOrderHelp,

    WaitSecondOrder,
    FocusDefence,
    DefenceTipStory,
    DefenceTipStory2,
    FocusBarracks,
    OpenMarketplace,
    WaitMarketplace,
    ShowFirstPurchaseHelp,
    WaitFirstPurchase,
    FocusSecondPurchase,
    ShowSecondPurchaseHelp,
    WaitSecondPurchase,
    FocusThirdPurchase,
    ShowThirdPurchaseHelp,
    WaitThirdPurchase,
    FadeToNight,
    ResetCamera,
    ShowHero,
    FocusHero,
    HeroStory,
    EnableHeroTargeting,
    WaitHeroTarget,
    FocusBattlefield,
    WaitReinforcements,
    FocusOrcs,
    ShowPowerHelp,
    PowerStory,
    PowerStory2,
    FocusTower,
    OpenTowerMarketplace,
    WaitTowerMarketplace,
    ShowPowerTapHelp,
    WaitPowerTaps,

    FinalStory,

    FinalStory2,

    PrepareFinalOrder,

    ShowFinalOrderHelp,

    WaitFinalOrder,

    FocusEnemyBase,

    EnemyBaseStory,

    ShowEnemyTargetHelp,

    WaitEnemyTarget,

    Complete
  }

  /// <summary>
  /// Snapshot of the tutorial UI, taken by ToggleBuildingView just before HideTutorialUi clears
  /// that UI. Update treats a non-null savedState as a pending restore, and RestoreSavedState
  /// consumes it.
  /// </summary>
  protected sealed class SavedUiState {
    public bool HandVisible;
    public bool ArrowVisible;
    public bool StoryBusy;
    public bool WarriorsVisible;
    public bool OverlayShown;

    public BuildingRole ShownRole;

    public bool OverlayPaused;
    public bool StylusEnabled;
    public bool PopupVisible;
    public bool StoryVisible;

    /// <summary>
    /// The parameter order differs from the field order: popupVisible is fourth and storyVisible
    /// last. ToggleBuildingView passes its values positionally in this order, and since most of
    /// them are bools, a swapped pair would still compile.
    /// </summary>
    public SavedUiState(bool handVisible, bool arrowVisible,
                        bool storyBusy, bool popupVisible,
                        bool warriorsVisible, bool overlayShown,
                        BuildingRole shownRole, bool overlayPaused, bool stylusEnabled, bool storyVisible) {
      ArrowVisible = arrowVisible;
      HandVisible = handVisible;
      StoryBusy = storyBusy;
      WarriorsVisible = warriorsVisible;
      ShownRole = shownRole;
      OverlayShown = overlayShown;
      OverlayPaused = overlayPaused;
      StylusEnabled = stylusEnabled;
      PopupVisible = popupVisible;
      StoryVisible = storyVisible;
    }
  }

  protected Battle battle;
  protected TutorialElements tutorialElements;

  protected Stylus stylus;
  protected World world;

  protected StoryManager storyManager;

  protected Marketplace marketplace;

  protected BattleInput input;
  protected ESide side;

  protected LocalizedTexts texts;
  protected PlayerWarriorsGUI warriorsGUI;
  /// <summary>
  /// Ordinal of the current TutorialStep. Only UpdateSteps changes it, by at most one per call, and
  /// CurrentStep exposes it read-only.
  /// </summary>
  protected int step;

  protected Building firstBuilding;
  protected Building secondBuilding;

  /// <summary>
  /// World point the most recent camera move aimed at. Later stages read the old value: ResetCamera
  /// hands it to CameraSoul.F, and FocusEnemyBase passes it to CameraSoul.D before overwriting it.
  /// </summary>
  protected Vector3 cameraTarget;

  /// <summary>
  /// Screen position of the hand hint before handOffset is added. UpdateHandHint sets it on each
  /// tick it runs.
  /// </summary>
  protected Vector2 handPosition;

  /// <summary>
  /// Computed in Setup from the hand button's size, then added to handPosition by
  /// ButtonFloatingMessageTutorial.
  /// </summary>
  protected Vector2 handOffset;

  /// <summary>
  /// Where the hand hint starts its drag: horizontally centred on the screen, 550 units down scaled
  /// by FixNoStretch.
  /// </summary>
  protected Vector2 handStart;

  /// <summary>
  /// Times the hand hint's travel from handStart to the marketplace. UpdateHandHint eases the hand
  /// along it.
  /// </summary>
  protected GTimer_Disable_StandardTime handMoveTimer;

  /// <summary>
  /// Times the hand hint's hold at either end of its travel, and also decides whether the touching
  /// or the floating texture is shown.
  /// </summary>
  protected GTimer_Disable_StandardTime handPressTimer;

  /// <summary>
  /// Timer for the waits in FocusHero and ShowPowerHelp, advanced with C against a limit of 2. Each
  /// of those stages sets it back to 0 when it advances, so the next one starts from zero.
  /// </summary>
  protected GTimer_Disable_StandardTime focusTimer;

  /// <summary>
  /// Drives OrcWave. SpawnOrcWave turns its value into how many orcs should exist so far.
  /// </summary>
  protected GTimer_Disable_StandardTime introTimer;
  protected GTimer_Disable_StandardTime waitTimer;

  protected ContextHelpPopup helpPopup;

  protected BuildingSelectedView buildingView;

  protected TextButton handButton;
  protected TextButton extraButton;

  /// <summary>
  /// When true, UpdateArrows advances spinTimer and rotates the arrows whose F is nonzero. It is
  /// set through ArrowsSpinning.
  /// </summary>
  protected bool arrowsSpinning;

  protected GTimer_Disable_StandardTime spinTimer;

  /// <summary>
  /// Base screen positions of the arrows, indexed like arrowButtons; the stages only write index 0.
  /// Setup resizes arrowButtons to two but leaves this array alone, and UpdateArrows reads
  /// arrowPositions[i] for every arrow button, so OrkAICore.MK.bof has to be at least two.
  /// </summary>
  protected Vector2[] arrowPositions;

  protected TextButton[] arrowButtons;

  protected GTimer_Disable_StandardTime arrowBounceTimer;

  /// <summary>
  /// How many orcs SpawnOrcWave has created so far, so that each call creates only the difference
  /// up to the current target count.
  /// </summary>
  protected int spawnedOrcs;

  /// <summary>
  /// Non-null from the moment ToggleBuildingView opens the building view until the next Update in
  /// which the view tween reports cna(); there RestoreSavedState consumes and clears it.
  /// OnDemolishReleased clears it so that no restore happens.
  /// </summary>
  protected SavedUiState savedState;

  /// <summary>
  /// Accumulates dt in UpdateSteps only while StoryManager.get_J() is false and no help popup is
  /// showing.
  /// </summary>
  protected float elapsedTime;

  public Tutorial(Battle battle) {
    // Vector2.zero converts implicitly to a zero Vector3.
    cameraTarget = Vector2.zero;
    handStart = new Vector2((float)(Stage.ScreenWidth / 2), 550f * Stage.FixNoStretch);
    handMoveTimer = new GTimer_Disable_StandardTime();
    handPressTimer = new GTimer_Disable_StandardTime();
    focusTimer = new GTimer_Disable_StandardTime();
    introTimer = new GTimer_Disable_StandardTime();
    waitTimer = new GTimer_Disable_StandardTime();
    spinTimer = new GTimer_Disable_StandardTime();
    // Both arrays start with null entries. Setup replaces arrowButtons with a filled two-element
    // array, and the stages fill arrowPositions[0].
    arrowPositions = new Vector2[OrkAICore.MK.bof];
    arrowButtons = new TextButton[OrkAICore.MK.bof];
    arrowBounceTimer = new GTimer_Disable_StandardTime();
    this.battle = battle;
    // These references are read from battle once, here. storyManager is read from
    // battle.StoryManager, which the stages also call directly.
    texts = this.battle.Game.SharedState.Texts;
    tutorialElements = battle.TutorialElements;
    world = battle.Game.World;
    stylus = battle.Game.Stylus;
    marketplace = battle.BattleGUI.Marketplace;
    input = battle.BattleInput;
    storyManager = this.battle.StoryManager;
    side = battle.Game.SharedState.Side;
    helpPopup = new ContextHelpPopup(battle, battle.CommonElements.m_texContextHelp,
                                     battle.m_sndContextHelpPopup, battle.FontSmall,
                                     battle.m_texFontSmall, 600);
    buildingView = new BuildingSelectedView(battle,
                                            battle.CommonElements.m_texPanelBackground,
                                            620f * Stage.FixX, 480f * Stage.FixY,
                                            battle.CommonElements.m_texTitleBackground,
                                            battle.CommonElements.m_texBtnPay,
                                            battle.CommonElements.m_texBtnX,
                                            battle.FontMain, battle.m_texFontMain,
                                            battle.FontSmall, battle.m_texFontSmall, 15,
                                            texts.Get(KeysConvertToString.LS),
                                            texts.Get(KeysConvertToString.HR),
                                            texts.Get(KeysConvertToString.us),
                                            texts.Get(KeysConvertToString.ys));
    // The corner button returns to ToggleBuildingView through OnCloseReleased. The buttons from
    // get_C and get_D lead to OnUpgradeReleased and OnDemolishReleased.
    buildingView.CornerButton.add_A(OnCloseReleased);
    buildingView.CornerButton.Sound = this.battle.m_sndMenuClick;
    buildingView.get_C().add_A(OnUpgradeReleased);
    buildingView.get_D().add_A(OnDemolishReleased);
    warriorsGUI = new PlayerWarriorsGUI(world, this.battle, tutorialElements, 920);
    // Starts with BattleGUI's H and G flags off; ShowSwipesView is the call that sets both back
    // on.
    HideSwipesView();
    this.battle.BattleGUI.set_I(false);

    // Reports the start event hk under FlurryPluginWrapper.TutorialTag. Many stages send further
    // events with the same tag.
    this.battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                    EventIdTypeConvertToString.hk);

    // Points the camera at the first Castle. First.Value is read without a check, so the level
    // must hold at least one Castle. The same holds for MainCamp and PoisonTower in the stages
    // that read them.
    this.battle.CameraSoul.F(world.A.A(ELevelObj.Castle).First.Value.Position, 0.5f);
  }

  public StoryManager Story {
    get { return storyManager; }
  }

  public PlayerWarriorsGUI WarriorsGUI {
    get { return warriorsGUI; }
    set { warriorsGUI = value; }
  }

  public int CurrentStep {
    get { return step; }
  }

  public GTimer_Disable_StandardTime FocusTimer {
    get { return focusTimer; }
    set { focusTimer = value; }
  }

  public BuildingSelectedView BuildingView {
    get { return buildingView; }
  }

  public TextButton HandButton {
    get { return handButton; }
  }

  public TextButton ExtraButton {
    get { return extraButton; }
  }

  /// <summary>
  /// Acts only on a change. Turning spinning on resets spinTimer to zero, so SpinCurve starts from
  /// its beginning. Turning it off leaves the timer where it stopped, and UpdateArrows stops
  /// writing rotations.
  /// </summary>
  public bool ArrowsSpinning {
    get { return arrowsSpinning; }
    set {
      if (arrowsSpinning != value) {
        arrowsSpinning = value;

        if (arrowsSpinning) {
          spinTimer.set_A(0f);
        }
      }
    }
  }

  public Vector2[] ArrowPositions {
    get { return arrowPositions; }
  }

  public TextButton[] ArrowButtons {
    get { return arrowButtons; }
  }

  public float ElapsedTime {
    get { return elapsedTime; }
    set { elapsedTime = value; }
  }

  /// <summary>
  /// Picks the touching texture when show is true and the floating one otherwise. It sets F to 1,
  /// the value ToggleBuildingView reads as visible, and places the button at handPosition plus
  /// handOffset.
  /// </summary>
  public void ButtonFloatingMessageTutorial(bool show) {
    handButton.set_B(show ? tutorialElements.m_texHandTouching : tutorialElements.m_texHandFloating);
    handButton.set_F(1f);

    ((A.L)handButton).set_B(handPosition + handOffset);
  }

  /// <summary>
  /// Enables and refreshes every marketplace item whose Item equals allowedItem; if none matches,
  /// nothing changes. WaitMarketplace and WaitTowerMarketplace call it for k5, while Setup,
  /// FadeToNight and FinalStory lock k5 again through DrawHintDisallowed.
  /// </summary>
  public void DrawHintAllowed(EMarketplaceItem allowedItem) {
    foreach (MarketButton marketButton in ((Marketplace)marketplace).Items) {
      if (marketButton.Item == allowedItem) {
        marketButton.Enabled = true;
        marketButton.Refresh();
      }
    }
  }

  public void DrawHintDisallowed(EMarketplaceItem disallowedItem) {
    foreach (MarketButton marketButton in ((Marketplace)marketplace).Items) {
      if (marketButton.Item == disallowedItem) {
        marketButton.Enabled = false;
        marketButton.Refresh();
      }
    }
  }

  /// <summary>
  /// Called from ShowHero after the night fade. Only Chaos warriors whose get_C() is not zero are
  /// changed: get_C is set back to get_D, and C is called on their get_B() object with (0, 10, 0).
  /// </summary>
  public void RestoreWarriors() {
    foreach (WarriorInfo m in
             world.A.Warriors.GetWarriors(ESide.Chaos)) {
      if (m.get_C() != 0f) {
        m.set_C(m.get_D());
        m.get_B().C(new Vector3(0f, 10f, 0f));
      }
    }
  }

  /// <summary>
  /// Called from ShowHero before RestoreWarriors. For every Castle it calls set_D(0) on get_B() and
  /// sets C back to D.
  /// </summary>
  public void RestoreBuildings() {
    foreach (Building building in
             world.A.A(ELevelObj.Castle)) {
      building.get_B().set_D(0f);
      building.set_C(building.get_D());
    }
  }

  /// <summary>
  /// Creates five units at the Castle that chj returns: two Mercenary with index 0, two Knight with
  /// 1 and one Paladin with 2. Each B call is followed by cjq for the same type, and the returned
  /// WarEffects is not read.
  /// </summary>
  public void SpawnMercenaries(bool smooth) {
    Building building = battle.Game.World.get_A().chj(ELevelObj.Castle);
    WarEffects warEffects = battle.God.B(building, EWarrior.Mercenary, 0, smooth);
    battle.God.cjq(EWarrior.Mercenary);
    warEffects = battle.God.B(building, EWarrior.Mercenary, 0, smooth);
    battle.God.cjq(EWarrior.Mercenary);
    warEffects = battle.God.B(building, EWarrior.Knight, 1, smooth);
    battle.God.cjq(EWarrior.Knight);
    warEffects = battle.God.B(building, EWarrior.Knight, 1, smooth);
    battle.God.cjq(EWarrior.Knight);
    warEffects = battle.God.B(building, EWarrior.Paladin, 2, smooth);
    battle.God.cjq(EWarrior.Paladin);
  }

  public void SpawnOrcLine() {
    // Places ten ChiefPaladin units. Each point is lerped between (-10, 2, -40) and (10, 2, 40) by
    // VJ.Value, read anew on each pass, and then y and z are swapped so the lerped depth lands in
    // y. At 0.5 the lerp gives (0, 2, 0), which is stored as (0, 0, 2).
    for (int i = 0; i < 10; i++) {
      Vector3 dir = Vector3.Lerp(new Vector3(-10f, 2f, -40f),
                                 new Vector3(10f, 2f, 40f), global::A.TS.VJ.Value);

      float z = dir.z;
      dir.z = dir.y;
      dir.y = z;

      // Each unit's effects get Forced false, no Home and E 0, and then J is called. C is set to D
      // before the unit is passed to God.A.
      WarriorInfo warriorView = battle.God.A(EWarrior.ChiefPaladin, dir);
      OrkEffects warEffects = warriorView.get_B();
      warEffects.Forced = false;
      warEffects.Home = null;
      ((WarriorEffects)warEffects).set_E(0);
      warEffects.J();
      warriorView.set_C(warriorView.get_D());

      battle.God.A(warriorView);
    }
  }

  /// <summary>
  /// Writes the same value into C and D of every warrior of the given type. FocusMainBuilding
  /// passes 0 for orcs, and HeroStory passes 100 for ChiefPaladin.
  /// </summary>
  public void SetWarriorsHealth(EWarrior mode, float timer) {
    foreach (WarriorInfo m in world.A.Warriors.GetWarriors(mode)) {
      WarriorInfo warriorInfo = m;
      float num = timer;
      m.set_C(num);
      warriorInfo.set_D(num);
    }
  }

  public void SpawnOrcWave() {
    // The target count is introTimer's value times OrkAICore.boa, truncated: at 0.5 with boa 12 it
    // is 6. The loop starts at spawnedOrcs, so later ticks add only the new orcs, and nothing
    // spawns if the target has not grown.
    int count = (int)(introTimer.get_A() * OrkAICore.boa);
    for (int i = spawnedOrcs; i < count; i++) {
      // The distance back grows with the target count and shrinks with the index. With count 6, i
      // 5 gets 100 and i 4 gets 200, so within one call the lower index is placed further back.
      // Even indices sit at x -3 and odd ones at x 3.
      float num = count * 100f - i * 100f;
      Vector3 dir =
        new Vector3((float)(-3 + (i % 2 != 0 ? 6 : 0)),
                    2f, 78f + num);
      // Swaps y and z as in SpawnOrcLine: for i 5 the point (3, 2, 178) is stored as (3, 178, 2).
      float z = dir.z;
      dir.z = dir.y;
      dir.y = z;

      WarriorInfo warriorInfo =
        battle.God.A(EWarrior.Orc, dir);

      OrkEffects warEffects = warriorInfo.get_B();
      warEffects.Forced = false;
      warEffects.Home = null;
      ((WarriorEffects)warEffects).set_E(0);
      warEffects.J();
      float num2 = 0f;
      // Each new orc starts with D and C at zero and B set to true before God.A takes it.
      warriorInfo.set_D(num2);
      warriorInfo.set_C(num2);

      warriorInfo.set_B(true);

      battle.God.A(warriorInfo);

      spawnedOrcs++;
    }
  }

  /// <summary>
  /// The part of every step tick that does not depend on the step: while the help popup is shown,
  /// the hand shows how to drag from the marketplace.
  /// </summary>
  protected void B(float dt) {
    if (helpPopup.IsShown) {
      UpdateHandHint(dt);
    }
  }

  public void UpdateSteps(float dt) {
    // B runs before the gating below, so the hand hint keeps moving even while the stage machine
    // is held.
    B(dt);
    // The switch runs only while StoryManager.get_J() is false and get_B().B() is true; otherwise
    // the current stage waits. Each call runs one case and increments step at most once, so at
    // most one stage passes per tick.
    if (!battle.StoryManager.get_J()) {
      if (!helpPopup.IsShown) {
        elapsedTime += dt;
      }

      if (battle.StoryManager.get_B().B()) {
        // Default for num. Stages that move the camera overwrite it with the distance divided by a
        // fixed rate, and usually hand the same value to storyManager.A.
        float num = 2f;
        string message = string.Empty;
        Building building;
        WarriorInfo warrior;
        Vector3 distance;
        switch ((TutorialStep)step) {
          case TutorialStep.OrcWave:

            // The block guarded by introTimer.cna() locks the marketplace, the warriors GUI,
            // selection and three input flags, then points the camera at the first MainCamp.
            if (introTimer.cna()) {
              marketplace.Enabled = false;
              warriorsGUI.set_Active(false);
              battle.SelectingEnabled = false;
              input.set_D(false);
              input.set_B(false);
              input.set_A(false);
              warriorsGUI.set_B(false);

              building =
                world.A.A(ELevelObj.MainCamp)
                  .First.Value;
              battle.CameraSoul.clz(building.Position);
              battle.CameraSoul.D(building.Position, 0.5f, 4f);
            }

            // Until introTimer.B() is true, the timer advances by dt against a limit of 1, and
            // SpawnOrcWave tops up the wave using the updated value. After that,
            // storyManager.A(2f) is called and the stage advances.
            if (!introTimer.B()) {
              introTimer.C(dt, 1f);
              SpawnOrcWave();
            } else {
              storyManager.A(2f);
              step++;
            }

            break;
          case TutorialStep.IntroStory:
            // A story stage: the story is switched on, given mood W and text i1, overlay role k9
            // is shown, and then battle.Q() and storyManager.A() are called. IntroStory2 continues
            // with the Chaos side and text k1 without an overlay change.
            storyManager.set_A(true);
            storyManager.set_A(MascotMood.W);
            storyManager.B(texts.Get(KeysConvertToString.i1));
            battle.Overlay.Show(BuildingRole.k9);
            battle.Q();
            storyManager.A();
            battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                       EventIdTypeConvertToString.jk);
            step++;
            break;
          case TutorialStep.IntroStory2:
            storyManager.set_A(ESide.Chaos);
            storyManager.set_A(MascotMood.D);
            storyManager.B(texts.Get(KeysConvertToString.k1));
            step++;
            break;
          case TutorialStep.ShowBarracks:
            // Turns the story and the warriors GUI off, swings the camera to the first MainCamp
            // with CameraSoul.G and hides the overlay before the wave arrives.
            storyManager.set_A(false);
            warriorsGUI.set_B(false);
            building =
              world.A.A(ELevelObj.MainCamp).First
                .Value;
            battle.CameraSoul.G(building.Position, 334f, 35f, 0.5f);
            battle.R();
            battle.Overlay.Hide();
            step++;
            break;
          case TutorialStep.WaitOrcsArrive:
            // Waits until BattleStatistics.M reaches OrkAICore.boa, the same constant that sets
            // the wave size in SpawnOrcWave. WaitReinforcements later waits for boa + 4.
            if (battle.BattleStatistics.M >=
                OrkAICore.boa) {
              step++;
            }

            break;
          case TutorialStep.WaitBeforeOrder:
            storyManager.A(2f);
            step++;
            break;
          case TutorialStep.OrderStory:
            storyManager.set_A(true);
            battle.Q();
            storyManager.set_A(MascotMood.vk);
            storyManager.B(texts.Get(KeysConvertToString.m1));
            storyManager.set_A(ESide.Chaos);
            battle.Overlay.Show(BuildingRole.k7);
            storyManager.A();
            step++;
            break;
          case TutorialStep.PrepareOrder:
            battle.Overlay.Hide();
            battle.H(4f);
            warriorsGUI.set_Active(false);
            input.set_D(false);
            storyManager.set_A(false);
            battle.BattleGUI.set_H(false);
            storyManager.A(4f);
            step++;
            break;
          case TutorialStep.ShowOrderHelp:
            storyManager.set_A(false);
            battle.BattleGUI.set_A(false);
            warriorsGUI.set_B(false);
            // Shows help text n1 at x 860 (scaled) and mid-height. Arrow 0 goes to 0.5 of FixX and
            // 0.4 of FixY with F and E at zero, and WaitOrder sets its F back to 1.
            helpPopup.Show(new Vector2(860f * Stage.FixNoStretch, (float)(Stage.ScreenHeight / 2)),
                        texts.Get(KeysConvertToString.n1));
            arrowPositions[0] = new Vector2(0.5f * Stage.FixX,
                                            0.4f * Stage.FixY);
            arrowButtons[0].set_F(0f);
            arrowButtons[0].set_E(0f);
            battle.StoryManager.set_C(false);
            battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                       EventIdTypeConvertToString.kk);
            step++;
            break;
          case TutorialStep.WaitOrder:
            // Advances once SpawnOrderWarriors is true; until then overlay aa is shown again on
            // every tick. WaitSecondOrder tests the opposite condition.
            if (battle.SpawnOrderWarriors) {
              helpPopup.Hide();
              battle.BattleGUI.set_A(true);
              battle.StoryManager.set_C(true);
              arrowButtons[0].set_F(1f);
              battle.Overlay.Hide();
              storyManager.set_A(true);
              battle.R();
              battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                         EventIdTypeConvertToString.lk);
              step++;
            } else {
              battle.Overlay.Show(BuildingRole.aa);
            }

            break;
          case TutorialStep.FocusMainBuilding:
            HideSwipesView();
            // Sets C and D of every orc to zero through SetWarriorsHealth.
            SetWarriorsHealth(EWarrior.Orc, 0f);
            storyManager.set_A(false);
            warriorsGUI.set_Active(false);
            warriorsGUI.set_B(false);
            battle.Overlay.Hide();
            building =
              world.A.A(ELevelObj.Castle).First.Value;
            // Aims at the first Castle, offset by (-90, half its E, -60). The same num, the
            // distance over 180, goes to the camera move and to storyManager.A, so a distance of
            // 360 gives 2 for both.
            cameraTarget = building.Position + new Vector3(-90f, building.E / 2f, -60f);
            distance = battle.CameraSoul.C(cameraTarget);
            num = distance.magnitude / 180f;
            battle.CameraSoul.C(cameraTarget, num,
                                new Vector2(316f, 129.6f),
                                new Vector2(1.8f, 2.2f));
            storyManager.A(num);
            step++;
            break;
          case TutorialStep.MainBuildingStory:
            battle.Q();
            storyManager.set_A(true);
            storyManager.set_A(MascotMood.Wh);
            storyManager.B(texts.Get(KeysConvertToString.o1));
            battle.Overlay.Show(BuildingRole.kh);
            storyManager.A();
            // Passes the first MainCamp to TargetingManager.A with false before the targeting
            // lesson.
            battle.TargetingManager.A(world.A.A(ELevelObj.MainCamp).First.Value, false);
            step++;
            break;
          case TutorialStep.ShowTargetHelp:
            // Holds while stylus.B is true. Once it is false, the stage shows the p1 help, resets
            // arrow 0, locks story and input, and sets SelectingThisBuildingPos to the first
            // PoisonTower, which WaitTarget clears again.
            if (!stylus.B) {
              helpPopup.Show(
                new Vector2(830f * Stage.FixNoStretch,
                            810f * Stage.FixNoStretch),
                texts.Get(KeysConvertToString.p1));
              arrowPositions[0] = new Vector2(0.5f * Stage.FixX,
                                              0.4f * Stage.FixY);
              arrowButtons[0].set_F(0f);
              arrowButtons[0].set_E(0f);
              storyManager.set_E(false);
              storyManager.set_B(false);
              input.set_D(false);
              warriorsGUI.set_Active(false);
              building =
                world.A.A(ELevelObj.PoisonTower).First
                  .Value;
              battle.SelectingThisBuildingPos = building.Position;
              battle.Overlay.Show(BuildingRole.k7);
              battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                         EventIdTypeConvertToString.mk);
              step++;
            }

            break;
          case TutorialStep.WaitTarget:
            // Advances when TargetingManager.beu has any entry. WaitHeroTarget and WaitEnemyTarget
            // use the same test.
            if (battle.TargetingManager.beu.Count > 0) {
              helpPopup.Hide();
              battle.R();
              warriorsGUI.set_Active(false);
              warriorsGUI.set_B(false);
              battle.StoryManager.set_E(false);
              battle.SelectingThisBuildingPos = Vector3.zero;
              battle.TargetingEnabled = false;
              input.set_D(false);
              storyManager.set_A(false);
              battle.Overlay.Hide();
              arrowButtons[0].set_F(1f);
              battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                         EventIdTypeConvertToString.nk);
              step++;
            }

            break;
          case TutorialStep.WaitBattleProgress:
            // Waits until BattleStatistics.B is above zero, then moves the camera to a fixed point
            // offset by OrkAICore.boc, with num as the distance over 500.
            if (battle.BattleStatistics.B > 0) {
              cameraTarget = new Vector3(-110f, 26f, -54f) +
                             OrkAICore.boc;
              distance =
                battle.CameraSoul.C(cameraTarget);
              num = distance.magnitude / 500f;
              battle.CameraSoul.D(cameraTarget, num);
              storyManager.A(num);
              step++;
            }

            break;
          case TutorialStep.AttackStory:
            storyManager.set_A(true);
            battle.Q();
            storyManager.set_A(ESide.Chaos);
            storyManager.set_A(MascotMood.C);
            storyManager.B(texts.Get(KeysConvertToString.q1));
            battle.Overlay.Show(BuildingRole.k6);
            storyManager.A();
            step++;
            break;
          case TutorialStep.AttackStory2:
            storyManager.set_A(MascotMood.C);
            storyManager.B(texts.Get(KeysConvertToString.r1));
            battle.Overlay.Show(BuildingRole.k6);
            storyManager.A();
            step++;
            break;
          case TutorialStep.FakeAttack:
            battle.R();
            // Switches the AI behaviour to FakeAttack. FocusDefence later sets Defence,
            // FadeToNight sets Peace, and Setup sets Normal at the start.
            battle.AI.get_A().set_A(AIBehaviour.FakeAttack);
            storyManager.set_A(false);
            warriorsGUI.set_Active(false);
            warriorsGUI.set_B(false);
            battle.Overlay.Hide();
            storyManager.A(1.5f);
            step++;
            break;
          // Opens four defence story stages, all with overlay k8. This one also sets the Chaos
          // side and mood A, the next two keep mood A and change only the text, and DefenceStory4
          // switches to mood S.
          case TutorialStep.DefenceStory:
            battle.Q();
            storyManager.set_A(true);
            storyManager.set_A(ESide.Chaos);
            storyManager.set_A(MascotMood.A);
            storyManager.B(texts.Get(KeysConvertToString.s1));
            battle.Overlay.Show(BuildingRole.k8);
            storyManager.A();
            step++;
            break;
          case TutorialStep.DefenceStory2:
            storyManager.set_A(MascotMood.A);
            storyManager.B(texts.Get(KeysConvertToString.t1));
            battle.Overlay.Show(BuildingRole.k8);
            storyManager.A();
            step++;
            break;
          case TutorialStep.DefenceStory3:
            storyManager.set_A(MascotMood.A);
            storyManager.B(texts.Get(KeysConvertToString.u1));
            battle.Overlay.Show(BuildingRole.k8);
            storyManager.A();
            step++;
            break;
          case TutorialStep.DefenceStory4:
            storyManager.set_A(MascotMood.S);
            storyManager.B(texts.Get(KeysConvertToString.v1));
            battle.Overlay.Show(BuildingRole.k8);
            storyManager.A();
            step++;
            break;
          case TutorialStep.PrepareSecondOrder:
            storyManager.set_A(false);
            warriorsGUI.set_Active(false);
            battle.BattleGUI.set_H(false);
            storyManager.A(1.5f);
            step++;
            break;
          case TutorialStep.ShowSecondOrderHelp:
            battle.Q();
            storyManager.set_A(false);
            // Arrow 0 sits higher here, at 0.4 of FixX and 0.15 of FixY, than the 0.5 and 0.4 used
            // by the other order and targeting lessons.
            arrowPositions[0] = new Vector2(0.4f * Stage.FixX,
                                            0.15f * Stage.FixY);
            arrowButtons[0].set_F(0f);
            arrowButtons[0].set_E(0f);
            battle.BattleGUI.set_A(false);
            battle.StoryManager.set_B(false);
            battle.StoryManager.set_D(false);
            helpPopup.Show(new Vector2(860f * Stage.FixNoStretch, (float)(Stage.ScreenHeight / 2)),
                        texts.Get(KeysConvertToString.w1));
            battle.Overlay.Show(BuildingRole.ab);
            battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                       EventIdTypeConvertToString.ok);
            step++;
            break;
          case TutorialStep.WaitSecondOrder:
            // Advances once SpawnOrderWarriors is false, the opposite of WaitOrder and
            // WaitFinalOrder. If it is already false on entry, the stage passes on its first tick.
            if (!battle.SpawnOrderWarriors) {
              battle.R();
              HideSwipesView();
              storyManager.set_A(false);
              warriorsGUI.set_Active(false);
              helpPopup.Hide();
              battle.Overlay.Hide();
              battle.BattleGUI.set_A(true);
              arrowButtons[0].set_F(1f);
              battle.StoryManager.set_D(false);
              warriorsGUI.set_B(false);
              storyManager.A(2f);
              battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                         EventIdTypeConvertToString.pk);
              step++;
            }

            break;
          case TutorialStep.FocusDefence:
            {
              // Sets the AI to Defence; the camera move uses the distance over 650.
              battle.AI.get_A().set_A(AIBehaviour.Defence);
              cameraTarget = new Vector3(0f, 26f, 50.5f) + OrkAICore.boc;
              distance = battle.CameraSoul.C(cameraTarget);
              num = distance.magnitude / 650f;
              battle.CameraSoul.C(cameraTarget, num,
                                  new Vector2(15f, 22f),
                                  new Vector2(1.8f, 2.2f));
              storyManager.A(num);
              step++;
              break;
            }
          case TutorialStep.DefenceTipStory:
            battle.Q();
            storyManager.set_A(true);
            storyManager.set_A(MascotMood.gl);
            storyManager.B(texts.Get(KeysConvertToString.x1));
            battle.Overlay.Show(BuildingRole.ac);
            storyManager.A();
            step++;
            break;
          case TutorialStep.DefenceTipStory2:
            storyManager.set_A(MascotMood.gl);
            storyManager.B(texts.Get(KeysConvertToString.y1));
            battle.Overlay.Show(BuildingRole.ac);
            storyManager.A();
            step++;
            break;
          case TutorialStep.FocusBarracks:
            {
              battle.R();
              storyManager.set_A(true);
              // Camera goes to the start building at distance over 500. Unlike most focus stages,
              // this one makes no storyManager.A call.
              cameraTarget = GetStartBuilding().Position;
              distance = battle.CameraSoul.C(cameraTarget);
              num = distance.magnitude / 500f;
              battle.CameraSoul.D(cameraTarget, num);
              battle.Overlay.Hide();
              step++;
              break;
            }
          case TutorialStep.OpenMarketplace:
            warriorsGUI.set_Active(false);
            battle.BattleGUI.set_G(false);
            marketplace.Select(EMarketplaceItem.k5);
            // Clears Marked on every BuildingPlace before the purchase lessons. The purchase focus
            // stages clear it again on the start building.
            foreach (Building levelBuilding in world.A.A(ELevelObj.BuildingPlace)) {
              levelBuilding.Marked = false;
            }

            step++;
            break;
          case TutorialStep.WaitMarketplace:
            // Until the marketplace state is kk, it calls PointAt for k5 on every tick. Then it
            // moves the marketplace to the start building's screen point, the Value of
            // world.get_A().B's result, and enables k5.
            if (marketplace.State != EMarketplaceUiState.kk) {
              marketplace.PointAt(dt, EMarketplaceItem.k5);
            } else {
              building = GetStartBuilding();
              building.Marked = false;
              marketplace.Position = (Vector2)world.get_A().B(building.Position).Value;

              DrawHintAllowed(EMarketplaceItem.k5);

              step++;
            }

            break;
          case TutorialStep.ShowFirstPurchaseHelp:
            {
              // The help text is z1 with its "*" replaced by a2. The later purchase and tap
              // lessons fill the same placeholder with b2 or c2.
              message =
                texts.Get(KeysConvertToString.z1)
                  .Replace("*", KeysConvertToString.a2);
              helpPopup.Show(
                new Vector2(860f * Stage.FixNoStretch, (float)(Stage.ScreenHeight / 2)),
                message);

              battle.Overlay.Show(BuildingRole.ad);
              battle.Q();
              storyManager.set_B(true);
              storyManager.set_F(false);
              storyManager.set_A(false);
              input.set_D(false);
              input.set_A(false);
              input.set_C(false);

              battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                         EventIdTypeConvertToString.qk);
              step++;
              break;
            }
          case TutorialStep.WaitFirstPurchase:
            // Advances once BattleStatistics.HB leaves 0; the second and third waits test for
            // leaving 1 and 2. A value already past the tested one passes at once: if HB is 2 when
            // WaitSecondPurchase starts, that stage advances on its first tick.
            if (battle.BattleStatistics.HB != 0) {
              battle.Overlay.Hide();
              helpPopup.Hide();
              handButton.set_F(0f);
              storyManager.set_F(false);
              storyManager.set_A(false);
              battle.R();
              // On exit, each purchase wait calls storyManager.A(2f) and sets storyManager.get_B()
              // to 0.5 and waitTimer to 3.
              storyManager.A(2f);
              storyManager.get_B().set_A(0.5f);
              waitTimer.set_A(3f);
              step++;
            }

            break;
          case TutorialStep.FocusSecondPurchase:
            {
              battle.R();
              stylus.set_A(false);
              building = GetStartBuilding();
              building.Marked = false;
              cameraTarget = building.Position;
              distance =
                battle.CameraSoul.C(cameraTarget);
              // The camera move uses the distance over 350, the same rate as FocusThirdPurchase.
              num = distance.magnitude / 350f;
              battle.CameraSoul.D(cameraTarget, num);
              storyManager.A(num);
              battle.Overlay.Hide();
              step++;
              break;
            }
          case TutorialStep.ShowSecondPurchaseHelp:
            battle.Q();
            stylus.set_A(false);
            message = texts.Get(KeysConvertToString.z1)
                          .Replace("*", KeysConvertToString.b2);
            helpPopup.Show(
              new Vector2(860f * Stage.FixNoStretch, (float)(Stage.ScreenHeight / 2)),
              message);

            battle.Overlay.Show(BuildingRole.ad);
            storyManager.set_B(true);
            storyManager.set_F(false);
            storyManager.set_A(false);
            input.set_D(false);
            input.set_A(false);
            input.set_C(false);
            step++;
            break;
          case TutorialStep.WaitSecondPurchase:
            if (battle.BattleStatistics.HB != 1) {
              battle.Overlay.Hide();
              helpPopup.Hide();
              handButton.set_F(0f);
              storyManager.set_F(false);
              storyManager.set_A(false);
              battle.R();
              storyManager.A(2f);
              storyManager.get_B().set_A(0.5f);
              waitTimer.set_A(3f);
              step++;
            }

            break;
          case TutorialStep.FocusThirdPurchase:
            {
              battle.R();
              stylus.set_A(false);
              building = GetStartBuilding();
              building.Marked = false;
              cameraTarget = building.Position;
              distance =
                battle.CameraSoul.C(cameraTarget);
              num = distance.magnitude / 350f;
              battle.CameraSoul.D(cameraTarget, num);
              storyManager.A(num);
              battle.Overlay.Hide();
              step++;
              break;
            }
          case TutorialStep.ShowThirdPurchaseHelp:
            battle.Q();
            stylus.set_A(false);
            storyManager.set_A(false);
            message = texts.Get(KeysConvertToString.d2)
                          .Replace("*", KeysConvertToString.c2);
            helpPopup.Show(
              new Vector2(860f * Stage.FixNoStretch, (float)(Stage.ScreenHeight / 2)),
              message);

            battle.Overlay.Show(BuildingRole.ad);
            storyManager.set_B(true);
            storyManager.set_F(false);
            input.set_D(false);
            input.set_A(false);
            input.set_C(false);
            step++;
            break;
          case TutorialStep.WaitThirdPurchase:
            if (battle.BattleStatistics.HB != 2) {
              battle.Overlay.Hide();
              helpPopup.Hide();
              handButton.set_F(0f);
              storyManager.set_F(false);
              storyManager.set_A(false);
              battle.R();
              storyManager.A(2f);
              storyManager.get_B().set_A(0.5f);
              battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                         EventIdTypeConvertToString.rk);
              waitTimer.set_A(3f);
              step++;
            }

            break;
          case TutorialStep.FadeToNight:
            {
              // Calls Fade.A for Chaos with mode kk and 0; ShowHero calls it again with 0.5. This
              // stage also locks k5 again and sets the AI to Peace.
              battle.Fade.A(ESide.Chaos,
                            FadeMode.kk, 0f);
              HideSwipesView();
              storyManager.set_A(false);
              warriorsGUI.set_B(false);
              battle.AI.get_A().set_A(AIBehaviour.Peace);
              battle.Overlay.Hide();

              DrawHintDisallowed(EMarketplaceItem.k5);

              storyManager.A(3f);
              step++;
              break;
            }
          case TutorialStep.ResetCamera:
            // cameraTarget here still holds the start building set in FocusThirdPurchase.
            // CameraSoul.C then receives zero and the screen centre.
            battle.CameraSoul.F(cameraTarget, 0.5f);

            battle.CameraSoul.C(0f,
                                new Vector2((float)(Stage.ScreenWidth / 2),
                                            (float)(Stage.ScreenHeight / 2)));

            step++;
            break;
          case TutorialStep.ShowHero:
            {
              storyManager.set_A(false);

              // RestoreBuildings runs before RestoreWarriors, and then battle.E switches to Night
              // with 0.5. The hero is the ChiefPaladin closest to the first Castle, and the camera
              // jumps to a point half its E above it.
              RestoreBuildings();
              RestoreWarriors();

              battle.E(EDayTime.Night, 0.5f);
              warrior = (WarriorInfo)world.A.Warriors.FindClosest((Vector2)world.A.A(ELevelObj.Castle).First.Value.Position, EWarrior.ChiefPaladin);
              cameraTarget = warrior.Position + new Vector3(0f, warrior.get_E() / 2f, 0f);
              battle.CameraSoul.clz(cameraTarget);

              battle.Fade.A(ESide.Chaos,
                            FadeMode.kk, 0.5f);

              // Enables each Chaos building that is a BuildingPlace and disables the rest; the
              // ternary equals ObjectType == BuildingPlace. ShowFinalOrderHelp repeats this,
              // keeping only MainCamp.
              foreach (Building sideBuilding in world.A.A(ESide.Chaos)) {
                sideBuilding.Enabled = ((sideBuilding.ObjectType !=
                                    ELevelObj.BuildingPlace
                                     ? false
                                     : true));
              }

              step++;
              break;
            }
          case TutorialStep.FocusHero:
            {
              // Same timer shape as OrcWave, with a limit of 2. The cna() block hides the warriors
              // GUI and sets up the camera, and focusTimer is reset to 0 when B() turns true.
              if (focusTimer.cna()) {
                warriorsGUI.set_Active(false);
                warriorsGUI.set_B(false);
                battle.CameraSoul.D(cameraTarget, 0.5f, 2f);

                battle.CameraSoul.D(0f, 0f, 0.5f,
                                    new Vector2(
                                      (float)(Stage.ScreenWidth / 2),
                                      (float)(Stage.ScreenHeight / 2)));
              }

              if (!focusTimer.B()) {
                focusTimer.C(dt, 2f);
              } else {
                focusTimer.set_A(0f);
                step++;
              }

              // Looks the hero up again on every tick, so the camera target and
              // SelectingThisWarriorPos follow it while it moves; the rate is 120.
              warrior = (WarriorInfo)world.A.Warriors.FindClosest((Vector2)world.A.A(ELevelObj.Castle).First.Value.Position, EWarrior.ChiefPaladin);
              cameraTarget = warrior.Position + new Vector3(0f, warrior.get_E() / 2f, 0f);
              battle.SelectingThisWarriorPos = warrior.Position;

              distance = battle.CameraSoul.C(cameraTarget);
              num = distance.magnitude / 120f;

              battle.CameraSoul.D(cameraTarget, num);
              break;
            }
          case TutorialStep.HeroStory:
            storyManager.set_A(false);
            storyManager.set_B(false);
            battle.Q();
            // Sets C and D of every ChiefPaladin to 100 through SetWarriorsHealth before the hero
            // story.
            SetWarriorsHealth(EWarrior.ChiefPaladin, 100f);
            storyManager.set_A(MascotMood.pi);
            storyManager.B(texts.Get(KeysConvertToString.e2));
            battle.Overlay.Show(BuildingRole.r3);
            storyManager.A();
            input.set_D(false);
            step++;
            break;
          case TutorialStep.EnableHeroTargeting:
            stylus.set_B(false);
            storyManager.set_E(false);
            input.set_A(false);
            battle.SelectingOnlyOrcsEnabled = false;
            battle.TargetingEnabled = false;
            battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                       EventIdTypeConvertToString.sk);
            step++;
            break;
          case TutorialStep.WaitHeroTarget:
            // Advances on any target in TargetingManager.beu. Until then, while stylus.B is false,
            // the f2 popup is shown only if it is not already shown, so it opens once. Arrow 0,
            // the locks and overlay r3 are applied again on every tick.
            if (battle.TargetingManager.beu.Count > 0) {
              helpPopup.Hide();
              battle.R();
              battle.StoryManager.set_E(false);
              battle.SelectingThisWarriorPos = Vector2.zero;
              battle.Overlay.Hide();
              arrowButtons[0].set_F(0f);
              battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                         EventIdTypeConvertToString.tk);
              step++;
            } else if (!stylus.B) {
              if (!helpPopup.IsShown) {
                helpPopup.Show(new Vector2(830f * Stage.FixNoStretch,
                                        830f * Stage.FixNoStretch),
                            texts.Get(KeysConvertToString.f2));
                battle.CameraSoul.D(0f, 0f, 0.5f,
                                    new Vector2(
                                      (float)(Stage.ScreenWidth / 2),
                                      (float)(Stage.ScreenHeight / 2)));
              }

              arrowPositions[0] = new Vector2(0.5f * Stage.FixX,
                                              0.4f * Stage.FixY);
              arrowButtons[0].set_F(0f);
              arrowButtons[0].set_E(0f);
              storyManager.set_E(false);
              storyManager.set_B(false);
              input.set_D(false);
              warriorsGUI.set_Active(false);
              battle.Overlay.Show(BuildingRole.r3);
            }

            break;
          case TutorialStep.FocusBattlefield:
            {
              warriorsGUI.set_Active(false);
              warriorsGUI.set_B(false);
              cameraTarget = new Vector3(0f, 26f, 51f) + OrkAICore.boc;
              distance = battle.CameraSoul.C(cameraTarget);
              num = distance.magnitude / 450f;
              battle.CameraSoul.D(0f, 0f, 0.5f,
                                  new Vector2(
                                    (float)(Stage.ScreenWidth / 2),
                                    (float)(Stage.ScreenHeight / 2)));
              battle.CameraSoul.D(cameraTarget, num);
              storyManager.A(num);
              step++;
              break;
            }
          case TutorialStep.WaitReinforcements:

            // Waits for BattleStatistics.M to reach boa + 4, four more than WaitOrcsArrive needed.
            if (battle.BattleStatistics.M >=
                OrkAICore.boa + 4) {
              battle.R();
              storyManager.A(1.5f);
              step++;
            }

            break;
          case TutorialStep.FocusOrcs:
            {
              battle.SelectingOnlyOrcsEnabled = false;
              battle.SelectingThisWarriorPos = Vector3.zero;
              battle.TargetingEnabled = false;
              input.set_D(false);
              storyManager.set_A(false);
              // Centre of the counted orcs plus boc. With no counted orcs, WarriorsCenter returns
              // zero, so the target is boc alone.
              cameraTarget =
                WarriorsCenter(EWarrior.Orc) + OrkAICore.boc;
              distance = battle.CameraSoul.C(cameraTarget);
              num = distance.magnitude / 500f;
              battle.CameraSoul.D(cameraTarget, num);
              storyManager.A(num);
              step++;
              break;
            }
          case TutorialStep.ShowPowerHelp:
            // Same focusTimer pattern as FocusHero. On every tick, regardless of the timer, the
            // camera is set through clz to the orc centre with z fixed at 3, and overlay ft is
            // shown.
            if (focusTimer.cna()) {
              battle.R();
              helpPopup.Show(new Vector2(830f * Stage.FixNoStretch,
                                      830f * Stage.FixNoStretch),
                          texts.Get(KeysConvertToString.g2));
              battle.CameraSoul.D(0f, 0f, 0.5f,
                                  new Vector2(
                                    (float)(Stage.ScreenWidth / 2),
                                    (float)(Stage.ScreenHeight / 2)));
              warriorsGUI.set_B(true);
              battle.H(200f);
            }

            if (!focusTimer.B()) {
              focusTimer.C(dt, 2f);
            } else {
              focusTimer.set_A(0f);
              battle.CameraSoul.D(0f, 0f, 0.5f,
                                  new Vector2(
                                    (float)(Stage.ScreenWidth / 2),
                                    (float)(Stage.ScreenHeight / 2)));
              step++;
            }

            cameraTarget = WarriorsCenter(EWarrior.Orc) +
                           OrkAICore.boc;
            cameraTarget = new Vector3(cameraTarget.x, cameraTarget.y, 3f);
            battle.CameraSoul.clz(cameraTarget);

            battle.Overlay.Show(BuildingRole.ft);
            break;
          case TutorialStep.PowerStory:

            helpPopup.Hide();
            storyManager.set_A(false);
            battle.Q();
            storyManager.set_A(MascotMood.C);
            storyManager.B(texts.Get(KeysConvertToString.j2));
            battle.Overlay.Show(BuildingRole.k6);
            storyManager.A();
            step++;
            break;
          case TutorialStep.PowerStory2:
            storyManager.set_A(MascotMood.C);
            storyManager.B(texts.Get(KeysConvertToString.k2));
            battle.Overlay.Show(BuildingRole.k6);
            storyManager.A();
            step++;
            break;
          case TutorialStep.FocusTower:
            {
              storyManager.set_A(false);
              battle.Overlay.Hide();
              warriorsGUI.set_B(false);
              building =
                world.A.A(ELevelObj.PoisonTower).First
                  .Value;
              // The target is the first PoisonTower raised by half its E; the rate is 250.
              cameraTarget = building.Position + new Vector3(0f, building.E / 2f, 0f);
              distance =
                battle.CameraSoul.C(cameraTarget);
              num = distance.magnitude / 250f;
              battle.CameraSoul.D(cameraTarget, num);
              step++;
              break;
            }
          case TutorialStep.OpenTowerMarketplace:
            battle.BattleGUI.set_G(false);
            warriorsGUI.set_Active(false);
            marketplace.Select(EMarketplaceItem.k5);
            step++;
            break;
          case TutorialStep.WaitTowerMarketplace:
            if (marketplace.State != EMarketplaceUiState.kk) {
              marketplace.PointAt(dt, EMarketplaceItem.k5);
            } else {
              // Unlike WaitMarketplace, this places the marketplace at a fixed screen point: x is
              // 10 times FixX and y is OrkAICore.N times FixY.
              marketplace.Position = (new Vector2(10f * Stage.FixX,
                                            OrkAICore.N * Stage.FixY));

              DrawHintAllowed(EMarketplaceItem.k5);

              step++;
            }

            break;
          case TutorialStep.ShowPowerTapHelp:
            battle.Q();
            // Text e1 with "*" replaced by c2. WaitPowerTaps rewrites the same popup text with the
            // count of taps left.
            message = texts.Get(KeysConvertToString.e1)
                          .Replace("*", KeysConvertToString.c2);
            helpPopup.Show(
              new Vector2(860f * Stage.FixNoStretch, (float)(Stage.ScreenHeight / 2)),
              message);

            battle.Overlay.Show(BuildingRole.ad);
            storyManager.set_B(true);
            // Here set_H(false) appears where the purchase lessons call set_F(false).
            storyManager.set_H(false);
            storyManager.set_A(false);
            input.set_D(false);
            input.set_A(false);
            input.set_C(false);
            battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                       EventIdTypeConvertToString.wk);
            step++;
            break;
          case TutorialStep.WaitPowerTaps:
            // Five taps are enough.
            if (battle.BattleStatistics.W >= 5) {
              helpPopup.Hide();
              handButton.set_F(0f);
              storyManager.set_H(false);
              storyManager.set_A(false);
              battle.R();
              battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                         EventIdTypeConvertToString.xk);
              step++;
            } else {
              // Counts down the remaining taps. With W at 2, num2 is 3 and the e1 text shows "3".
              // When exactly one tap remains, the f1 text is used instead. The step advances once
              // W reaches 5, i.e. at five taps.
              int num2 = 5 - battle.BattleStatistics.W;
              message =
                (num2 != 1
                   ? texts.Get(KeysConvertToString.e1)
                   : texts.Get(KeysConvertToString.f1))
                  .Replace("*", num2.ToString());
              // Rewrites the text through helpPopup.Text on every waiting tick, without calling
              // Show again.
              helpPopup.Text.A(message);
            }

            break;
          case TutorialStep.FinalStory:
            warriorsGUI.set_Active(false);
            battle.Q();
            HideSwipesView();
            storyManager.set_A(false);
            input.set_D(false);
            storyManager.set_B(false);

            // Locks k5 again after the tap lesson.
            DrawHintDisallowed(EMarketplaceItem.k5);

            storyManager.set_A(MascotMood.C);
            storyManager.B(texts.Get(KeysConvertToString.h1));
            battle.Overlay.Show(BuildingRole.k6);
            storyManager.A();
            step++;
            break;
          case TutorialStep.FinalStory2:
            storyManager.set_A(MascotMood.C);
            storyManager.B(texts.Get(KeysConvertToString.g1));
            battle.Overlay.Show(BuildingRole.k6);
            storyManager.A();
            step++;
            break;
          case TutorialStep.PrepareFinalOrder:
            storyManager.set_A(false);
            warriorsGUI.set_Active(false);
            battle.BattleGUI.set_H(false);
            storyManager.A(1.5f);
            step++;
            break;
          case TutorialStep.ShowFinalOrderHelp:
            storyManager.set_A(false);
            battle.BattleGUI.set_A(false);
            helpPopup.Show(new Vector2(860f * Stage.FixNoStretch, (float)(Stage.ScreenHeight / 2)),
                        texts.Get(KeysConvertToString.j1));
            arrowPositions[0] = new Vector2(0.5f * Stage.FixX,
                                            0.4f * Stage.FixY);
            arrowButtons[0].set_F(0f);
            arrowButtons[0].set_E(0f);
            battle.StoryManager.set_C(false);
            input.set_D(false);
            // Keeps only MainCamp enabled among the Chaos buildings for the final order; every
            // other Chaos building is disabled.
            foreach (Building sideBuilding in world.A.A(ESide.Chaos)) {
              sideBuilding.Enabled = ((sideBuilding.ObjectType !=
                                  ELevelObj.MainCamp
                                   ? false
                                   : true));
            }

            battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                       EventIdTypeConvertToString.yk);
            step++;
            break;
          case TutorialStep.WaitFinalOrder:
            if (battle.SpawnOrderWarriors) {
              helpPopup.Hide();
              battle.BattleGUI.set_A(true);
              battle.StoryManager.set_C(true);
              arrowButtons[0].set_F(1f);
              battle.Overlay.Hide();
              storyManager.set_A(true);
              battle.R();
              battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                         EventIdTypeConvertToString.zk);
              step++;
            } else {
              battle.Overlay.Show(BuildingRole.aa);
            }

            break;
          case TutorialStep.FocusEnemyBase:
            HideSwipesView();
            warriorsGUI.set_Active(false);
            warriorsGUI.set_B(false);
            battle.Overlay.Hide();
            // num is the distance to the first MainCamp over 320, so 640 gives 2. CameraSoul.D is
            // called three times: with the previous cameraTarget, 0 and num; with the new target
            // offset by (-80, 115, 0); and with 0, num, 8 and the screen centre. storyManager.A
            // gets the same num.
            Vector3 position2 =
              world.A.A(ELevelObj.MainCamp).First
                .Value.Position;
            num = battle.CameraSoul.C(position2).magnitude / 320f;
            battle.CameraSoul.D(cameraTarget, 0f, num);
            cameraTarget = position2 + new Vector3(-80f, 115f, 0f);
            battle.CameraSoul.D(cameraTarget, num);
            battle.CameraSoul.D(0f, num, 8f,
                                new Vector2((float)(Stage.ScreenWidth / 2),
                                            (float)(Stage.ScreenHeight / 2)));
            storyManager.A(num);
            step++;
            break;
          case TutorialStep.EnemyBaseStory:
            storyManager.set_A(true);
            battle.Q();
            storyManager.set_A(MascotMood.M);
            storyManager.B(texts.Get(KeysConvertToString.c1));
            battle.Overlay.Show(BuildingRole.k6);
            storyManager.A();
            step++;
            break;
          case TutorialStep.ShowEnemyTargetHelp:
            // Holds while stylus.B is true. The IsShown check keeps an already open popup from
            // being shown again, and targeting and input are locked before WaitEnemyTarget.
            if (!stylus.B) {
              if (!helpPopup.IsShown) {
                helpPopup.Show(
                  new Vector2(860f * Stage.FixNoStretch,
                              960f * Stage.FixNoStretch),
                  texts.Get(KeysConvertToString.d1));
              }

              arrowPositions[0] = new Vector2(0.5f * Stage.FixX,
                                              0.4f * Stage.FixY);
              arrowButtons[0].set_F(0f);
              arrowButtons[0].set_E(0f);

              storyManager.set_E(false);
              storyManager.set_B(false);
              warriorsGUI.set_Active(false);
              battle.TargetingEnabled = false;
              input.set_D(false);
              battle.Overlay.Show(BuildingRole.k6);
              battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                         EventIdTypeConvertToString.ak);
              step++;
            }

            break;
          case TutorialStep.WaitEnemyTarget:
            // Same beu test as the other target waits. On success the building focus is cleared
            // and arrow 0's F is set to 1.
            if (battle.TargetingManager.beu.Count > 0) {
              helpPopup.Hide();
              battle.Overlay.Hide();
              battle.R();
              battle.StoryManager.set_E(false);
              battle.SelectingThisBuildingPos = Vector3.zero;
              input.set_D(false);
              storyManager.set_A(false);
              warriorsGUI.set_Active(false);
              arrowButtons[0].set_F(1f);
              step++;
            }

            break;
          case TutorialStep.Complete:

            warriorsGUI.set_B(false);
            // Marks the tutorial complete in shared state, sends event gb, moves the camera to the
            // first Castle and calls Game.AndroidWrappers.G(). OnDemolishReleased sets the same
            // flag. The step++ below leaves step past every case.
            battle.Game.SharedState.CompletedTutorial = true;
            battle.Game.SendLeaveEvent(FlurryPluginWrapper.TutorialTag,
                                       EventIdTypeConvertToString.gb);
            cameraTarget = world.A.A(ELevelObj.Castle).First.Value.Position;
            battle.CameraSoul.D(cameraTarget, 0f, 4f);
            Game.AndroidWrappers.G();
            step++;
            break;
        }
      }
    }
  }

  public void ShowSwipesView() {
    // ShowSwipesView and HideSwipesView always set BattleGUI's H and G flags together, to the same
    // value.
    battle.BattleGUI.set_H(true);
    battle.BattleGUI.set_G(true);
  }

  public void HideSwipesView() {
    battle.BattleGUI.set_H(false);
    battle.BattleGUI.set_G(false);
  }

  public Building GetStartBuilding() {
    // The home building type follows the side: MainCamp for Chaos, Castle for any other side. The
    // result is what Buildings.A returns for that home's position, the BuildingPlace type and the
    // side; FocusBarracks, WaitMarketplace and the purchase focus stages use it.
    ELevelObj levelObj =
      (side != ESide.Chaos ? ELevelObj.Castle
         : ELevelObj.MainCamp);
    Building building =
      world.A.A(levelObj).First.Value;
    Building building2 = world.A.Buildings.A(
      (Vector2)building.Position,
      ELevelObj.BuildingPlace, side);
    return building2;
  }

  /// <summary>
  /// The mean place of the living warriors of a type, or zero when there is none.
  /// </summary>
  protected Vector3 WarriorsCenter(EWarrior type) {
    Vector3 sum = Vector3.zero;
    int count = 0;
    foreach (WarriorInfo warrior in world.A.Warriors.GetWarriors(type)) {
      if (warrior.get_C() > 0f) {
        sum += warrior.Position;
        count++;
      }
    }
    // Checking for a zero count avoids dividing by zero. Two counted warriors at (0, 0, 0) and
    // (10, 0, 4) give (5, 0, 2).
    return count == 0 ? Vector3.zero : sum / count;
  }

  public void UpdateHandHint(float dt) {
    // While an item is being dragged, both timers restart and the hand is hidden, so the animation
    // replays from the start once the drag ends.
    if (marketplace.DraggedItem != null) {
      handMoveTimer.set_A(0f);
      handPressTimer.set_A(0f);
      handButton.set_F(0f);
      return;
    }

    // Four phases, chosen from the two timers' cna() and B(): a hold at handStart, the travel, a
    // hold at the marketplace, then a reset. In both holds the touching texture shows while
    // handPressTimer is at most 0.2, and the floating one after that.
    if (handMoveTimer.cna() && !handPressTimer.B()) {
      handPressTimer.C(dt, OrkAICore.EK.C);
      handPosition = handStart;
      if (handPressTimer.get_A() > 0.2f) {
        ButtonFloatingMessageTutorial(false);
      } else {
        ButtonFloatingMessageTutorial(true);
      }
    } else if (handMoveTimer.B() && !handPressTimer.cna()) {
      // This hold advances handPressTimer with cne and limit EK.D, unlike the first hold's C and
      // EK.C, and places the hand at the marketplace.
      handPressTimer.cne(dt, OrkAICore.EK.D);
      handPosition = marketplace.Position;
      if (handPressTimer.get_A() > 0.2f) {
        ButtonFloatingMessageTutorial(false);
      } else {
        ButtonFloatingMessageTutorial(true);
      }
    } else if (!handMoveTimer.B()) {
      handMoveTimer.C(dt, OrkAICore.EK.B);
      // Eased by the sixth power of the timer: 0.5 gives about 0.016 and 0.9 about 0.53, so the
      // hand lingers near handStart and then rushes to the marketplace. Vector2.Lerp clamps t to
      // the range 0 to 1.
      handPosition = Vector2.Lerp(handStart, marketplace.Position,
                                  Mathf.Pow(handMoveTimer.get_A(), 6f));
      ButtonFloatingMessageTutorial(false);
    } else {
      // Resets the travel timer so the cycle starts over, and shows the touching texture for this
      // tick.
      handMoveTimer.set_A(0f);
      ButtonFloatingMessageTutorial(true);
    }
  }

  /// <summary>
  /// Bounce offset read by UpdateArrows. Below t 0.65 it is 20t², so 0.5 gives 5. From 0.65 on it
  /// is 80(1.1 - t)(1.25 - t): 0.65 gives 21.6, 1.0 gives 2 and 1.1 gives 0.
  /// </summary>
  protected float BounceCurve(float t) {
    float result;
    if (t < 0.65f) {
      result = 20f * t * t;
    } else {
      result = 80f * (1.1f - t) * (1.25f - t);
    }

    return result;
  }

  /// <summary>
  /// A base rotation lerped from IK.A to IK.B, plus a wobble sin(50t³) times IK.C whose frequency
  /// grows with t. UpdateArrows multiplies the result by 360, and Mathf.Lerp clamps t.
  /// </summary>
  protected float SpinCurve(float t) {
    float num = Mathf.Lerp(
      OrkAICore.JK.IK.A, OrkAICore.JK.IK.B, t);
    float num2 =
      Mathf.Sin(t * t * t * 50f) * OrkAICore.JK.IK.C;
    return num + num2;
  }

  protected void UpdateArrows(float dt) {
    if (arrowsSpinning) {
      // spinTimer advances with limit 0.3 only while spinning. The bounce timer runs on every tick
      // through cnd with limit MK.I.
      spinTimer.C(dt, 0.3f);
    }

    arrowBounceTimer.cnd(dt, OrkAICore.MK.I);
    float num = BounceCurve(arrowBounceTimer.get_A());

    for (int i = 0; i < arrowButtons.Length; i++) {
      float num2 = Mathf.Sin(arrowButtons[i].get_E());
      float num3 = Mathf.Cos(arrowButtons[i].get_E());

      Vector2 vector =
        new Vector2(num3, num3) * OrkAICore.MK.H;
      Vector2 vector2 = arrowPositions[i] + vector;
      Vector2 vector3 = arrowPositions[i] - vector;

      // The offset points along the arrow's angle E and is scaled by the bounce times MK.G. With E
      // at 0, cos is 1 and sin is 0, so a bounce of 5 pushes the arrow 5 times G along x only.
      float x = num * OrkAICore.MK.G * num3;
      float y = num * OrkAICore.MK.G * num2;

      ((A.L)arrowButtons[i]).set_B(new Vector2((vector2.x + vector3.x) / 2f + x,
                                                     (vector2.y + vector3.y) / 2f + y));

      // Rotation is written only while spinning, and only for arrows whose F is nonzero.
      if (arrowsSpinning && arrowButtons[i].get_F() != 0f) {
        arrowButtons[i].set_D(SpinCurve(spinTimer.get_A()) * 360f);
      }
    }
  }

  public void OnLevelObjectTapped(ELevelObj levelObj) {
    // Tapping an r2 or r3 object hides the overlay, calls storyManager.B() and sets F to 1 on
    // every arrow button.
    if ((levelObj == ELevelObj.r2 || levelObj == ELevelObj.r3)) {
      battle.Overlay.Hide();
      storyManager.B();
      TextButton[] array = arrowButtons;
      for (int i = 0; i < array.Length; i++) {
        TextButton textButton = array[i];
        textButton.set_F(1f);
      }
    }
  }

  public void Setup(World gui, int count, int id) {
    // Resets the AI to Normal and the battle time to Noon with timer 0.5, and locks k5, k6 and k7
    // in the marketplace; the lessons unlock only k5.
    battle.AI.get_A().set_A(AIBehaviour.Normal);
    battle.BattleTime.set_A(EDayTime.Noon);
    battle.BattleTime.Timer.set_A(0.5f);

    DrawHintDisallowed(EMarketplaceItem.k5);
    DrawHintDisallowed(EMarketplaceItem.k6);
    DrawHintDisallowed(EMarketplaceItem.k7);

    battle.BattleGUI.set_A(false);
    // Creates the hand button. Until Setup runs, handButton is null, so
    // ButtonFloatingMessageTutorial and the purchase stages depend on this call. count goes to
    // set_C.
    handButton = gui.get_A().A();
    handButton.set_B(tutorialElements.m_texHandFloating);
    handButton.C();
    handButton.set_C(count);

    handButton.set_F(1f);
    // x is half the button width scaled by FixX; y is half of get_C() minus 100 scaled by FixY.
    handOffset = new Vector2(
      ((A.L)handButton).Width / 2f * Stage.FixX,
      ((A.L)handButton).get_C() / 2f -
      100f * Stage.FixY);

    Building building =
      world.A.A(ELevelObj.kb).First.Value;
    // building2 is the same object as building, so C and D of the first kb are both set to 0; the
    // same holds for the first k5.
    Building building2 = building;
    float buildHP = 0f;
    building.set_C(buildHP);
    building2.set_D(buildHP);
    Building building3 =
      world.A.A(ELevelObj.k5).First.Value;
    Building building4 = building3;
    buildHP = 0f;
    building3.set_C(buildHP);
    building4.set_D(buildHP);

    // Replaces the constructor's array with exactly two new arrow buttons, each with F 0 and given
    // id through set_C.
    arrowButtons = new TextButton[2];
    for (int i = 0; i < arrowButtons.Length; i++) {
      arrowButtons[i] = gui.get_A().A();
      arrowButtons[i].set_B(tutorialElements.m_texOrderArrow);
      arrowButtons[i].C();
      arrowButtons[i].set_C(id);
      arrowButtons[i].set_F(0f);
    }
  }

  public void SetWelcomeMode() {
    battle.AI.get_A().set_A(AIBehaviour.Welcome);
  }

  protected void RestoreSavedState() {
    // Each stored bool becomes an F or uz value of 1 or 0 again.
    handButton.set_F(!savedState.HandVisible ? 0f : 1f);
    arrowButtons[0].set_F(!savedState.ArrowVisible ? 0f : 1f);
    warriorsGUI.uz = !savedState.WarriorsVisible ? 0f : 1f;
    helpPopup.IsShown = savedState.PopupVisible;
    storyManager.set_A(savedState.StoryVisible);

    // storyManager.C() runs only when get_J() was true at snapshot time.
    if (savedState.StoryBusy) {
      storyManager.C();
    }

    // The overlay is shown again only if it was shown with a role other than k9; otherwise it is
    // hidden.
    if (savedState.OverlayShown && savedState.ShownRole != BuildingRole.k9) {
      battle.Overlay.Show(savedState.ShownRole);
    } else {
      battle.Overlay.Hide();
    }

    // battle.R() runs only when battle.coo() was false at snapshot time.
    if (!savedState.OverlayPaused) {
      battle.R();
    }

    stylus.set_A(savedState.StylusEnabled);

    // Turns bih back on, after HideTutorialUi turned it off, and drops the snapshot so that Update
    // restores only once.
    battle.CameraSoul.bih = true;
    savedState = null;
  }

  /// <summary>
  /// Clears everything the snapshot records: hand and arrow 0 F go to 0, the story gets B() and is
  /// switched off, uz goes to 0, and the popup closes. Overlay ab is shown, battle.Q() is called,
  /// and camera bih is turned off.
  /// </summary>
  protected void HideTutorialUi() {
    handButton.set_F(0f);
    arrowButtons[0].set_F(0f);
    storyManager.B();
    warriorsGUI.uz = 0f;
    battle.Overlay.Show(BuildingRole.ab);
    battle.Q();
    helpPopup.IsShown = false;
    storyManager.set_A(false);
    battle.CameraSoul.bih = false;
  }

  public void ToggleBuildingView() {
    // Closing only sets B to false; the restore then runs from Update once the tween reports
    // cna(). Opening needs the tween to report cna() and the game not to be PAUSED. The snapshot
    // is taken before HideTutorialUi because that call zeroes the values the snapshot reads.
    if (buildingView.B) {
      buildingView.B = false;
    } else if (buildingView.Tween.cna() &&
               battle.GameState != EGameState.PAUSED) {
      buildingView.B = true;
      savedState = new SavedUiState(
        (handButton.get_F() == 1f ? true : false),
        (arrowButtons[0].get_F() == 1f ? true : false), storyManager.get_J(),
        helpPopup.IsShown, (warriorsGUI.uz == 1f ? true : false),
        battle.Overlay.A, battle.Overlay.Type,
        battle.coo(), stylus.A, storyManager.get_A());
      HideTutorialUi();
      warriorsGUI.A(0.5f);
    }
  }

  /// <summary>
  /// ToggleBuildingView under the name the battle menu calls it by.
  /// </summary>
  public void J() {
    ToggleBuildingView();
  }

  protected void OnUpgradeReleased(object sender, EventArgs e) {
    buildingView.B = false;
    // Closes the view, fades with Hide for the player's side and calls Game.N().
    battle.Fade.A(
      battle.Game.SharedState.Side,
      FadeMode.Hide);
    battle.Game.N();
  }

  protected void OnDemolishReleased(object sender, EventArgs e) {
    buildingView.B = false;
    // Clears savedState first so that no restore runs. The battle then goes to NEXT_STAGE, BB() is
    // called, the tutorial is marked complete, the fade runs with kk and Game.E() is called.
    savedState = null;
    battle.GameState = EGameState.NEXT_STAGE;
    battle.BB();

    battle.Game.SharedState.CompletedTutorial = true;
    battle.Fade.A(battle.Game.SharedState.Side,
                  FadeMode.kk);
    battle.Game.E();
  }

  protected void OnCloseReleased(object sender, EventArgs e) {
    ToggleBuildingView();
  }

  public void Update(float dt) {
    // The popup and the building view update on every frame.
    helpPopup.Update(dt);
    buildingView.A(dt);

    // Everything else waits for the view's tween to report cna(). A pending restore runs before
    // UpdateSteps so the stages see the restored UI. While the view is open, the stages, the
    // warriors GUI, the arrows and elapsedTime all stay still.
    if (buildingView.Tween.cna()) {
      if (savedState != null) {
        RestoreSavedState();
      }

      if (!buildingView.B) {
        UpdateSteps(dt);
        warriorsGUI.A(dt);
        UpdateArrows(dt);
      }
    }
  }
}
