/*
 * Builds a playable level scene from the given level data and game mode. It stores the mode and
 * the editor transfer object in the shared level repository, loads the data and instantiates the
 * level view. It then links repository value objects to view parts, and to each other, through a
 * long series of observers and use cases. A switch on the game mode adds the observers that only
 * some modes need. Only after all of that does it initialize the level data, apply the editor's
 * wave number and start the opening camera, structure and dialog sequence.
 */
using System;
using System.Linq;
using UniRx.Async;
using DG.Tweening;
using Brarevio;
using Brarevio.Framework;
using Brarevio.LevelEdit;
using Brarevio.UI;
using UnityEngine;
using Brarevio.ProductionExperiment;
using UnityEngine.UI;
using UniRx;
using Image = UnityEngine.UI.Image;
using Object = UnityEngine.Object;

public class LevelController : BaseController<ILevelRepository>
{
    /// <summary>
    /// Looked up through the RepositoryHolder singleton on every access, so each Repository use
    /// below reads whatever level repository the holder has at that moment.
    /// </summary>
    protected override ILevelRepository Repository => SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelRepository;
    /// <summary>
    /// Order matters here: the mode and transfer fields are written first because later steps read
    /// them (the BGM observer and the mode switch both read GameModeVO), and observers are
    /// registered before LevelDataVO.Initialize so they are already listening when it runs.
    /// </summary>
    public void Initialize(LevelData levelData, GameModeVO gameModeVO, LevelEditTransferer levelEditTransferer)
    {
        // Time.timeScale is global and survives scene loads, so a value left by an earlier scene
        // (for example a pause) is cleared before anything starts.
        Time.timeScale = 1;
        Repository.LevelEditTransferer = levelEditTransferer;
        Repository.GameModeVO = gameModeVO;
        OnSceneStartLoadLevelUseCase.Execute(levelData, Repository.LevelDataVO);
        var levelView = new InstantiateLevelViewUseCase().Instantiate();
        // The cast requires the repository to be the concrete LevelRepository; any other
        // ILevelRepository implementation throws InvalidCastException here.
        levelView.DataStore = (LevelRepository) Repository;
        levelView.Initialize();
        // First Canvas under the view; its transform is only handed to the wave number observers
        // in the Challenge, LevelEditChallenge, Endless and LevelEditEndless branches, which fail
        // with a null reference if the view has no Canvas.
        var canvas = levelView.GetComponentInChildren<Canvas>();
        // These three start hidden; the edit button is only wired in the two level-edit branches
        // below, and the ranking button parent only in Endless, where an observer toggles it by
        // game state.
        levelView.toEditButton.gameObject.SetActive(false);
        levelView.bottomRankingButtonParent.gameObject.SetActive(false);
        levelView.tipsView.gameObject.SetActive(false);
        // The camera view created here is passed to the slider observer further down, so this call
        // has to come first.
        var cameraView = new InstantiateCameraAndOnCameraVOChangedUpdateViewObserver().Observe(Repository.CameraVO);
        OnMenuStateChangedActivateSwitchMenuObserver.Observe(levelView.menues, levelView.switchMenuDialog, Repository.CurrentMenuType);
        OnGameStateChangedActivateBottomButtonsObserver.Observe(levelView.bottomButtons, Repository.GameStateVO);
        OnCurrentTipsNumberChangedSetTipsTextsObserver.Observe(Repository.CurrentTipsNumber, levelView.tipsTitle, levelView.tipsText);
        OnCurrentBGMChangedPlayBGMObserver.Observe(Repository.currentBGM);
        OnEnumChangedSetGameObjectActiveObserver<BiomeType>.Observe(Repository.LevelDataVO.currentBiomeType, levelView.subStructure.biomes);
        OnSwitchMenuButtonClickedMenuStateChangeObserver.Observe(levelView.switchMenuButton, Repository.CurrentMenuType);
        new OnSliderValueChangedUpdateCameraVOObserver().Observe(Repository.CameraVO, cameraView, levelView.cameraZoomSlider, levelView.cameraHeightSlider);
        new OnDetailButtonsClickedObserver().Initialize(levelData, gameModeVO);
        // The top and bottom undo buttons observe the same CommandStackVO, so both act on one
        // command stack.
        OnButtonClickedUndoObserver.Observe(levelView.undoButton, Repository.CommandStackVO);
        OnButtonClickedUndoObserver.Observe(levelView.bottomUndoButton, Repository.CommandStackVO);
        OnRandomTipsButtonClickedShowHowToPlayDialogObserver.Observe(levelView.detailRandomTipsButton, levelView.howToPlayDialog,
            levelView.hotToPlayDialogShield);
        OnGameFinishedResetTimeScaleObserver.Observe(Repository.GameStateVO, Repository.TimeScaleVO, Repository.LevelDataVO);
        OnGameStateChangedSetBGMObserver.Observe(Repository.GameStateVO, Repository.GameModeVO, Repository.LevelDataVO, Repository.currentBGM);
        OnGameStateIsNotStartSetCameraMovableObserver.Observe(Repository.GameStateVO, Repository.CameraVO);
        OnExistsTipsInitializeTipsViewsObserver.Observe(levelView.toTipsButtonParent, levelView.toTipsButton, levelView.tipsView, levelView.tipsBackButton, 
            Repository.CurrentTipsNumber, Repository.GameModeVO, Repository.GameStateVO);
        
        // Terrain handling receives the level data, command stack, terrain views, pointer, cursor,
        // resources, selector, units and game state together, before the cursor and pointer use
        // cases below that take some of the same objects.
        TerrainsVOUseCase.Execute(
            Repository.LevelDataVO, Repository.CommandStackVO, Repository.TerrainViewsVO, Repository.MousePointerVO,
            Repository.UnitCursorVO, Repository.ResourcesVO, Repository.UnitSelectorVO, Repository.UnitsVO,
            Repository.GameStateVO);
        new CommandsObserver().Initialize();
        new InitializeResourcesUseCase().Initialize();
        new OnGameStateChangedObserver().Initialize(Repository.LevelDataVO);
        InitializeUnitVOWhenWaveStartObserver.Observe(Repository.UEUnitVOs, Repository.GameStateVO);
        new InitializeUnitSelecterViewUseCase().Initialize();
        // A bare GameObject named UnitCursor is created at runtime and given the cursor view
        // component, which UnitCursorUseCase then drives from the cursor and selector value
        // objects.
        var unitCursorView = new GameObject("UnitCursor").AddComponent<UnitCursorView>();
        new UnitCursorUseCase().Initialize(unitCursorView, Repository.UnitCursorVO, Repository.UnitSelectorVO);
        new MousePointerStateUseCase().Initialize(Repository.MousePointerVO, levelView.mousePointerTargetSetterView);
        new FrameUpdateUseCase().Initialize();
        // The goal is placed at the position of the last checkpoint; Enumerable.Last throws
        // InvalidOperationException if the checkpoint collection is empty at this point.
        new InitializeGoalUseCase().Initialize(Repository.LevelDataVO.GoalVO, Repository.LevelDataVO.CheckpointVOs.GetReactiveCollection().Last().position);
        new InitializeDummyEnemyUseCase().Initialize(Repository.GameStateVO, Repository.LevelDataVO);
        new InitializeCheckpointsSetterUseCase().Initialize();
        new ProjectilesVOUseCase().Initialize();
        new EnemyIconsObserver().Observe(Repository.LevelDataVO, Repository.EnemyIconsVO);
        OnCurrentEnemyRemovedUpdateEnemyIconsObserver.Observe(Repository.EnemiesVO, Repository.EnemyIconsVO);
        
        //見た目を操作する以外のイベントは、下記初期化関数で登録している
        new SubstructureInitializeUseCase().Initialize(levelView.subStructure);
        // Mode-specific wiring: both level-edit modes first copy the wave number from the transfer
        // object, both endless modes start EndlessLoopUseCase, Practice only starts
        // PracticeModeUseCase, None, LevelEditor, LevelSelect and Title add nothing, and any other
        // value only logs.
        switch (Repository.GameModeVO.GetGameMode())
        {
            case GameMode.Challenge:
                new OnGameStateIsUnitShowWaveNumberObserver().Observe(canvas.transform, Repository.GameStateVO, Repository.LevelDataVO);
                new OnClearStateWhenChallengeSaveDataObserver().Observe(levelView, Repository.GameStateVO, Repository.LevelDataVO,
                    Repository.GameModeVO);
                new OnClearStateWhenFinalChallengeObserver().Observe(Repository.GameStateVO, Repository.GameModeVO);
                OnClickedNextLevelButtonLoadNextLevelObserver.Observe(levelView.bottomNextLevelButton, Repository.GameModeVO);
                new OnChallengeFinishedDisplayUIObserver().Observe(Repository.GameStateVO);
                OnGameStateFailedPlayUnitLevelFailerAnimationObserver.Observe(Repository.GameStateVO, Repository.UnitsVO);
                OnGameStateClearedPlayUnitAnimationObserver.Observe(Repository.GameStateVO, Repository.UnitsVO);
                TutorialObserver.Observe(levelView, Repository.TutorialVO, Repository.UnitsVO, Repository.GameModeVO, Repository.GameStateVO);
                break;
            case GameMode.LevelEditChallenge:
                // Runs before this branch registers its wave number observer.
                InitializeWaveNumberByTransferWaveNumberUseCase.Execute(Repository.LevelDataVO, Repository.LevelEditTransferer);
                new OnGameStateIsUnitShowWaveNumberObserver().Observe(canvas.transform,  Repository.GameStateVO, Repository.LevelDataVO);
                new OnChallengeFinishedDisplayUIObserver().Observe(Repository.GameStateVO);
                OnGameStateFailedPlayUnitLevelFailerAnimationObserver.Observe(Repository.GameStateVO, Repository.UnitsVO);
                OnGameStateClearedPlayUnitAnimationObserver.Observe(Repository.GameStateVO, Repository.UnitsVO);
                OnToEditButtonClickedToEditModeObserver.Observe(Repository.LevelDataVO, levelView.toEditButton, Repository.LevelEditTransferer);
                break;
            case GameMode.Endless:
                new EndlessLoopUseCase().Initialize(levelView, Repository.GameStateVO, Repository.LevelDataVO, Repository.CommandStackVO);
                new OnEndlessFailedActivateLeaderboardAndUploadScoreObserver().Observe(Repository.GameStateVO, Repository.LevelDataVO, Repository.GameModeVO);
                new OnGameStateIsUnitShowWaveNumberObserver().Observe(canvas.transform, Repository.GameStateVO, Repository.LevelDataVO);
                OnGameStateFailedPlayUnitLevelFailerAnimationObserver.Observe(Repository.GameStateVO, Repository.UnitsVO);
                OnGameStateClearedPlayUnitAnimationObserver.Observe(Repository.GameStateVO, Repository.UnitsVO);
                OnGameStateChangedActivateRankingButtonObserver.Observe(levelView.bottomRankingButtonParent, Repository.GameStateVO);
                OnLeaderboardButtonClickedShowAndHideLeaderboardObjectObserver.Observe(levelView.bottomRankingButton);
                break;
            case GameMode.LevelEditEndless:
                InitializeWaveNumberByTransferWaveNumberUseCase.Execute(Repository.LevelDataVO, Repository.LevelEditTransferer);
                new EndlessLoopUseCase().Initialize(levelView, Repository.GameStateVO, Repository.LevelDataVO, Repository.CommandStackVO);
                new LevelEditEndlessEndUseCase().Initialize(Repository.GameStateVO);
                new OnGameStateIsUnitShowWaveNumberObserver().Observe(canvas.transform, Repository.GameStateVO, Repository.LevelDataVO);
                OnGameStateFailedPlayUnitLevelFailerAnimationObserver.Observe(Repository.GameStateVO, Repository.UnitsVO);
                OnGameStateClearedPlayUnitAnimationObserver.Observe(Repository.GameStateVO, Repository.UnitsVO);
                OnToEditButtonClickedToEditModeObserver.Observe(Repository.LevelDataVO, levelView.toEditButton, Repository.LevelEditTransferer);
                break;
            case GameMode.Practice:
                new PracticeModeUseCase().Initialize(Repository.GameStateVO, Repository.CommandStackVO);
                break;
            case GameMode.None:
                break;
            case GameMode.LevelEditor:
                break;
            case GameMode.LevelSelect:
                break;
            case GameMode.Title:
                break;
            default:
                Debug.Log("UnexpectedCase");
                break;
        }
        // Level data is applied after every observer above is registered, so any change
        // notifications it raises reach them.
        Repository.LevelDataVO.Initialize(levelData);
        // Only set when the level came from the editor; SetValueAndForceNotify makes waveNumber
        // subscribers fire even if the value is unchanged.
        if (levelEditTransferer != null)
        {
            Repository.LevelDataVO.waveNumber.SetValueAndForceNotify(levelEditTransferer.GetWaveNumber());
        }
        // Subscribers of spawnSubject receive false and then true, in that order.
        Repository.EnemyIconsVO.spawnSubject.OnNext(false);
        Repository.EnemyIconsVO.spawnSubject.OnNext(true);
        // Opening sequence: camera tween, level structure animation and random plants, then the
        // start dialog, which the use case may skip depending on mode and level data.
        OnLevelStartTweenCameraUseCase.Execute(Repository.CameraVO, Repository.GameStateVO);
        OnLevelStartAnimateLevelStructureUseCase.Execute(Repository.TerrainViewsVO);
        InstantiatePlantRandomlyUseCase.Execute(
            Repository.LevelDataVO.TerrainVOs);
        OnLevelStartShowLevelStartDialogOrSkipUseCase.Execute(Repository.GameModeVO, Repository.LevelDataVO, Repository.GameStateVO,levelView.levelStartView, Repository.CurrentMenuType);
        
    }
    /// <summary>
    /// Delegates to the repository's own Initialize; Initialize(...) above never calls it, so the
    /// caller decides when this runs.
    /// </summary>
    public void InitializeRepository()
    {
        Repository.Initialize();
    }
    
    /// <summary>
    /// These accessors read through the same singleton-held repository that Initialize wired up.
    /// </summary>
    public EditableTerrainVOReactiveStack GetTerrainVOs()
    {
        return Repository.LevelDataVO.TerrainVOs;
    }
    public TerrainViewsVO GetTerrainViewsVO()
    {
        return Repository.TerrainViewsVO;
    }
    public TimeScaleVO GetTimeScaleVO()
    {
        return Repository.TimeScaleVO;
    }
    
    public UnitsVO GetUnitsVO()
    {
        return Repository.UnitsVO;
    }
}
