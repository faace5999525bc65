/*
 * Binds the in-level HUD to a LevelRepository and exposes its scene references to other code. Once
 * DataStore is set, Initialize fills the result screen's level number, links the result view to
 * game state and goal, colors the result unit icons and keeps their per-type counts tied to the
 * unit collection. If nothing has set DataStore by Start, a debug repository is built so the scene
 * can run alone.
 */
using MelroBex;
using MelroBex.InGame;
using Brarevio.Framework;
using DalriVia;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using System.Linq;
using DalriVia.View;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;


public class LevelView : SerializedMonoBehaviour, ILevelView, IView {
    public Dictionary<DeprecatedShowableViewModel, LevelUIMenu> menues;

    public DeprecatedShowableViewModel switchMenuDialog;
    public Graphic switchMenuButton;
    public ResourcesView resourceView;
    public Graphic waveStartButton;
    public Graphic waveStartButtonImage;
    public Graphic toEditButton;
    public Graphic undoButton;
    public Graphic redoButton;
    public Graphic speedUpButton;
    public Graphic speedDownButton;

    public CommonTextView timeScaleView;
    public UnitSelecterView unitSelectorView;

    public GameObject normalMenu;
    public GameObject detailMenu;
    public OnMouseConfirmClickedDelegateOC detailLevelSelectButton;
    public OnMouseConfirmClickedDelegateOC detailRestartButton;
    public Graphic detailRandomTipsButton;

    public MousePointerTargetSetterView mousePointerTargetSetterView;
    public Slider cameraZoomSlider;
    public Slider cameraHeightSlider;

    public Dictionary<GameObject, List<GameState>> bottomButtons;
    public GameObject bottomRankingButtonParent;
    public Graphic bottomResultButton;
    public Graphic bottomNextLevelButton;
    public Graphic bottomRankingButton;
    public Graphic bottomUndoButton;

    // levelStart
    public LevelStartView levelStartView;

    // result
    public ShowableViewModel resultView;
    public TextViewModel resultChallengeNumberText;
    public TextMeshProUGUI resultRankText;
    
    public Dictionary<UnitType, Transform> resultUnitIcons;
    public ShowableViewModel toTipsButtonParent;
    public Graphic toTipsButton;
    public GameObject tipsView;
    public TextMeshProUGUI tipsTitle;
    public TextMeshProUGUI tipsText;
    public Graphic tipsBackButton;
    
    public SubStructureInitializer subStructure;
    public ShowableViewModel howToPlayDialog;
    public GraphicViewModel hotToPlayDialogShield;

    /// <summary>
    /// Only the setter is public, so the repository can be injected but not read back by other
    /// classes.
    /// </summary>
    public LevelRepository DataStore { private get; set; }
    void Start()
    {
        // A repository assigned before Start skips this branch, and then Initialize must be called
        // by whoever assigned it.
        if (DataStore == null)
        {
            Debug.LogWarning("LevelView DebugMode");
            
            DataStore = new LevelRepository()
            {
                GameModeVO = GameModeVOCreator.Create(GameMode.Challenge, 3),
            };
            
            // The debug repository uses challenge mode and a goal health of 2.
            DataStore.LevelDataVO.GoalVO.health.Value = 2;
            Initialize();
        }
    }

    public void Initialize()
    {
        // The stored level is shown plus one: a currentLevel of 2 displays as 3.
        LocalizeTextUseCase.SetTextAndTranslationKey(resultChallengeNumberText, (DataStore.GameModeVO.currentLevel + 1).ToString());
        OnGameStateClearedUpdateResultViewObserver.Observe(resultView, resultRankText, DataStore.GameStateVO, DataStore.LevelDataVO.GoalVO);
        SetResultUnitIconColorUseCase.Execute(resultUnitIcons);
        var setText = new SetResultUnitNumbersUseCase();
        // SetTexts only caches label components; numbers are written only when the unit
        // collection's count changes.
        setText.SetTexts(resultUnitIcons);
        // Counts are recomputed whenever a unit is added or removed.
        DataStore.UnitsVO.GetReactiveCollection().ObserveCountChanged().Subscribe(_ => {
            setText.Execute(DataStore.UnitsVO.GetReactiveCollection());
        }).AddTo(this);
    }
}
/// <summary>
/// Colors the first Image under each result icon with the resource color of that icon's unit type.
/// </summary>
class SetResultUnitIconColorUseCase {
    internal static void Execute(Dictionary<UnitType, Transform> icons) {
        icons.ToList().ForEach(kvp => {
            kvp.Value.GetComponentInChildren<Image>().color = SingletonMonoBehaviour<MyUtility>.Instance.GetResourceColor(kvp.Key);
        });
    }
}
/// <summary>
/// Caches each result icon's count label and rewrites the labels from a unit collection.
/// </summary>
class SetResultUnitNumbersUseCase {
    Dictionary<UnitType, TextMeshProUGUI> texts = new Dictionary<UnitType, TextMeshProUGUI>();

    public void SetTexts(Dictionary<UnitType, Transform> icons) {
        // Replacing the map drops labels from any earlier call; each key gets the first
        // TextMeshProUGUI under its icon.
        texts = new Dictionary<UnitType, TextMeshProUGUI>();
        icons.ToList().ForEach(kvp => {
            texts[kvp.Key] = icons[kvp.Key].GetComponentInChildren<TextMeshProUGUI>();
        });
    }

    internal void Execute(ReactiveCollection<Unit> units) {
        texts.ToList().ForEach(kvp => {
            // Each type is counted by a full pass over the units, so types with no units show 0
            // and units of unmapped types are not shown.
            var count = units.Where(u => u.unitType == kvp.Key).Count();
            kvp.Value.SetText($"{count}");
        });
    }
}
