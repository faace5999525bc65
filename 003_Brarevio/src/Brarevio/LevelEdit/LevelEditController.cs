/*
 * Sets up the level editor scene in a single Initialize pass: it stores the game mode and
 * transferer in the repository, loads the given level into LevelDataVO, finds or creates the
 * editor canvas and camera, and then wires many Observe calls that bind view buttons, dials,
 * sliders and cursors to the repository's reactive values and to one another. The repository is
 * the state every observer shares. Order matters: every subscription is made before the second
 * level load, the wave restore and the first enemy selection near the end, so those writes reach
 * all observers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Brarevio;
using Brarevio.Common;
using Brarevio.LevelEdit;
using DalriVia.View;
using UniRx;
using UniRx.Triggers;
using Sirenix.OdinInspector;

namespace Brarevio.LevelEdit
{
    /// <summary>
    /// Repository is not stored; each access resolves it through the RepositoryHolder singleton, so
    /// this method and the three accessors at the end all use whichever repository that holder has
    /// at the time of the call.
    /// </summary>
    public class LevelEditController : BaseController<ILevelEditRepository>
    {
        /// <summary>リポジトリ</summary>
        protected override ILevelEditRepository Repository { get{ return SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelEditRepository; } }

        ///<summary>Initialize,TransitionのあとにENTRY_LEVEL_EDIT_SCENEでHomeから待避した各データを受け取る</summary>
        public void Initialize(LevelData  levelData, GameModeVO gameModeVO, LevelEditTransferer levelEditTransferer)
        {
            // Puts the time scale back to normal so time-scaled tweens and updates in the editor
            // run at full speed, whatever scale the previous scene left.
            Time.timeScale = 1f;
            SingletonMonoBehaviour<SoundManager>.Instance.Play(BGM.LevelEditor, 0f);

            //データを更新
            Repository.GameModeVO  = gameModeVO;
            // levelEditTransferer may be null; it is stored as given, and only the name copy and
            // the wave restore below test it before using it directly.
            Repository.Transferer  = levelEditTransferer;

            //SceneLoad時読み込み
            OnSceneStartLoadLevelUseCase.Execute(levelData, Repository.LevelDataVO);
            
            //ビュー設定
            var view = GameObject.FindObjectOfType<LevelEditorView>() ?? SingletonMonoBehaviour<PrefabHolder>.Instance.FindOrInstantiate<LevelEditorView>(MyPrefabType.LevelEditorCanvasView);
            // cameraView is kept because the slider observer further down takes both CameraVO and
            // this view.
            CameraView cameraView = new InstantiateCameraAndOnCameraVOChangedUpdateViewObserver().Observe(Repository.CameraVO);

            //アップロード画面
            view.mySteamWorkshopItemUploadScript.Initialize();

            //名前取得
            if(levelEditTransferer != null && 0 < levelEditTransferer.editName.Length)
            {
                // A non-empty edit name is copied into the current name, the saving name and the
                // name input field of the LocalWorkshopDataController; this branch needs that
                // controller to be present in the scene.
                var lwc = GameObject.FindObjectOfType<MelroBex.LocalWorkshop.LocalWorkshopDataController>();
                lwc.currentName.Value = levelEditTransferer.editName;
                lwc.savingName.Value = levelEditTransferer.editName;
                lwc.nameInputView.text = levelEditTransferer.editName;
            }

            //モード設定
            OnLevelEditModeChangedSetModeTextObserver                              .Observe(Repository.LevelEditorMode, view.modeText);
            OnLevelEditModeChangedSetColorObserver                                 .Observe(Repository.LevelEditorMode, view.modeButtons);
            OnEnumChangedActivateGameObjectObserver<LevelEditMode>                 .Observe(Repository.LevelEditorMode, view.modeMenues);
            OnAvailableUnitTypesUpdatedSetUnitButtonColorsObserver                 .Observe(Repository.LevelDataVO.AvailableUnits, view.unitButtons);
            // Many observers here and further down take editingEnemyInformation, so the forced
            // notify at the end of this method runs every one of them for the first selected
            // enemy.
            OnEditingEnemyChangedUpdateEnemyIconObserver                           .Observe(Repository.editingEnemyInformation, Repository.EnemyIconsVO);
            OnEditingEnemyTypeChangedUpdateEnemyIconObserver                       .Observe(Repository.editingEnemyInformation, Repository.EnemyIconsVO);
            OnEditingEnemyDelayChangedUpdateEnemyIconObserver                      .Observe(Repository.editingEnemyInformation, Repository.EnemyIconsVO);
            OnEditingEnemyChangedRotateEnemyIconObserver                           .Observe(Repository.editingEnemyInformation, Repository.EnemyIconsVO);
            OnWaveNumberChangedObserveEditingResourceObserver                      .Observe(Repository.LevelDataVO, Repository.editingResourceVO);
            OnEditingResourceChangedObserveResourceDialsObserver                   .Observe(Repository.editingResourceVO, view.resourceDials, Repository.LevelDataVO); //編集中のリソースの変更のみに反応
            
            //UI関連配線
            OnStartButtonClickedStartLevelObserver                                 .Observe(view.startButton, Repository.LevelDataVO, Repository.Transferer);
            OnModeButtonsClickedSetModeObserver                                    .Observe(view.modeButtons, Repository.LevelEditorMode);
            OnEraserButtonsClickedSetCursorVOAsEraserObserver                      .Observe(view.eraserButtons, Repository.CursorVO);
            OnUnitButtonClickedSetUnitTypeObserver                                 .Observe(view.unitButtons, Repository.LevelDataVO.AvailableUnits, Repository.CursorVO);
            OnResetButtonClickedResetObserver                                      .Observe(view.resetButton, Repository.LevelDataVO);
            OnSaveButtonClickedSaveObserver                                        .Observe(view.saveButton, Repository.LevelDataVO);
            OnLoadButtonClickedLoadObserver                                        .Observe(view.loadButton);
            OnUploadDialogActivatedSaveLevelDataObserver                           .Observe(view.uploadDialog, Repository.LevelDataVO);
            OnLevelSelectButtonClickedLoadLevelSelectSceneObserver                 .Observe(view.levelSelectButton);
            OnTerrainButtonClickedSetTerrainCursorObserver                         .Observe(view.terrainButtons, Repository.CursorVO);
            new OnSliderValueChangedUpdateCameraVOObserver()                       .Observe(Repository.CameraVO, cameraView, view.cameraZoomSlider, view.cameraHeightSlider);
            OnEnemyAddButtonClickedAddEnemyObserver                                .Observe(view.enemyAddButton, Repository.LevelDataVO, Repository.editingEnemyInformation);
            OnEnemyRemoveButtonClickedRemoveEnemyObserver                          .Observe(view.enemyRemoveButton, Repository.LevelDataVO, Repository.editingEnemyInformation);
            OnMouseTargetSetterViewOveredSetMousePointerFlagObserver               .Observe(view.mousePointerTargetSetterViews, Repository.MousePointerVO);
            OnWaveButtonsClickedSetWaveNumberObserver                              .Observe(Repository.editingEnemyInformation, Repository.LevelDataVO, view.waveMinusButton, view.wavePlusButton);
            OnScreenshotButtonClickedTakeScreenshotObserver                        .Observe(view.screenshotButton, view.mySteamWorkshopItemUploadScript);
            OnUploadButtonClickedUploadObserver                                    .Observe(view.uploadButton, Repository.LevelDataVO, view.mySteamWorkshopItemUploadScript);
            // The three move buttons share one observer: up uses the defaults, down sets
            // isVerticalDown, and right sets isHorizontal with CameraVO so its direction follows
            // the camera yaw; each click moves terrains and checkpoints together.
            OnButtonClickedMoveObjectObserver                                      .Observe(view.moveUpButton, Repository.terrainsViews, Repository.checkpoints, Repository.EnemyIconsVO);
            OnButtonClickedMoveObjectObserver                                      .Observe(view.moveDownButton, Repository.terrainsViews, Repository.checkpoints, Repository.EnemyIconsVO, true);
            OnButtonClickedMoveObjectObserver                                      .Observe(view.moveRightButton, Repository.terrainsViews, Repository.checkpoints, Repository.EnemyIconsVO, false, true, Repository.CameraVO);
            // This pair keeps terrainsViews in step with additions to and removals from
            // TerrainVOs, and the observers below that take terrainsViews react to the entries it
            // adds.
            OnTerrainVOAddedInstantiateAndAddTerrainViewObserver                   .Observe(Repository.LevelDataVO.TerrainVOs.GetReactiveCollection(), Repository.terrainsViews);
            OnTerrainVORemovedDestroyAndRemoveTerrainViewObserver                  .Observe(Repository.LevelDataVO.TerrainVOs.GetReactiveCollection(), Repository.terrainsViews);
            OnRemoveCheckpointButtonClickedRemoveCheckpointObserver                .Observe(view.removeCheckpointButton, Repository.LevelDataVO.CheckpointVOs);
            OnEnemyNumberButtonSetEditingEnemyVOObserver                           .Observe(Repository.editingEnemyInformation, Repository.LevelDataVO, view.enemyNumberMinusButton, view.enemyNumberPlusButton);
            OnEditingEnemyChangedObserveEnemyTypeButtonsClickedToChangeTypeObserver.Observe(Repository.editingEnemyInformation, view.enemyTypeMinusButton, view.enemyTypePlusButton);
            OnTerrainViewAddedObservePositionObserver                              .Observe(Repository.terrainsViews);
            OnTerrainViewAddedSetPlaceTerrainTriggersObserver                      .Observe(Repository.LevelDataVO.TerrainVOs.GetReactiveCollection(), Repository.terrainsViews, Repository.LevelEditorMode, Repository.CursorVO);
            OnTerrainViewAddedInstantiateAndMoveTerrainCursorTriggerObserver       .Observe(Repository.terrainsViews, Repository.LevelEditorMode, Repository.CursorVO);
            OnTerrainViewAddedInstantiateAndMoveTerrainEraserCursorTriggerObserver .Observe(Repository.terrainsViews, Repository.LevelEditorMode, Repository.CursorVO);
            OnTerrainViewAddedSetCheckpointAddTriggersObserver                     .Observe(Repository.LevelDataVO.CheckpointVOs.GetReactiveCollection(), Repository.checkpoints, Repository.terrainsViews, Repository.LevelEditorMode);
            OnTerrainViewAddedPlaySoundObserver                                    .Observe(Repository.terrainsViews);
            // CheckpointVOs feeds three observers: one builds entries in checkpoints, one sends
            // enemy icon respawns when index 0 is added or removed, and one moves or hides the
            // goal view for higher indexes.
            OnCheckpointVOAddedInstantiateAndAddCheckpointViewObserver             .Observe(Repository.LevelDataVO.CheckpointVOs.GetReactiveCollection(), Repository.checkpoints);
            OnCheckpointVOsChangedReplaceEnemyIconsVOObserver                      .Observe(Repository.LevelDataVO.CheckpointVOs.GetReactiveCollection(), Repository.EnemyIconsVO);
            OnCheckpointVOsChangedReplaceGoalViewsObserver                         .Observe(Repository.LevelDataVO.CheckpointVOs.GetReactiveCollection(), Repository.LevelDataVO.GoalVO);
            OnCheckpointsAddedObservePositionObserver                              .Observe(Repository.checkpoints);
            OnWaveNumberChangedUpdateSelectingEnemyObserver                        .Observe(Repository.LevelDataVO, Repository.editingEnemyInformation);

            //アップロードダイアログの表示非表示
            OnRaycastableViewModelChangedSwitchObjectActiveObserver .Observe(view.showUploadDialogButtons, view.hideUploadDialogButtons, new List<GameObject>{view.uploadDialog}, GraphicViewState.MouseClicked);
            
            //カーソル表示
            LevelEditCursorView cursor = new GameObject("LevelEditCursorView").AddComponent<LevelEditCursorView>();

            //レベルエディタ更新時にウェーブ再スポーンobserve
            new EnemyIconsObserver().Observe(Repository.LevelDataVO, Repository.EnemyIconsVO);

            //ウェーブが変わったとき反応
            OnWaveNumberChangedUpdateTextObserver                   .Observe(Repository.LevelDataVO.waveNumber, Repository.LevelDataVO, view.waveText);
            OnWaveNumberChangedSpawnEnemyIconsAndShowUIObserver     .Observe(Repository.LevelDataVO.waveNumber, Repository.EnemyIconsVO);

            //エディット対象の新規反応
            OnEditingEnemyChangedObserveHealthDialsViewObserver     .Observe(Repository.editingEnemyInformation, view.healthDials);
            OnEditingEnemyChangedObserveDelayDialsViewObserver      .Observe(Repository.editingEnemyInformation, view.delayDials);
            OnEditingEnemyInformationVOChangedUpdateViewObserverObserver.Observe(Repository.editingEnemyInformation,
                                                                                 Repository.LevelDataVO,
                                                                                 view.healthDials,
                                                                                 view.delayDials,
                                                                                 view.enemyNumberText,
                                                                                 view.enemyTypeText);

            //フィールド初期化
            new SubstructureInitializeUseCase().Initialize(view.subStructure);
            new InitializeLevelEditorCursorUseCase().Initialize(cursor);
            // Demo restrictions run after all wiring, so they act on a view whose controls already
            // have observers attached.
            if(CommonRepository.GameDataManager.isDemo)
                new DemoRestrictionUseCase().InitializeLevelEditView(view);

            //SceneLoad時読み込み
            OnSceneStartLoadLevelUseCase.Execute(levelData, Repository.LevelDataVO);

            // SetValueAndForceNotify runs the waveNumber observers even when the restored wave
            // equals the current one, so wave text and enemy icons refresh in either case; with no
            // transferer the wave stays as loaded.
            if (levelEditTransferer != null) Repository.LevelDataVO.waveNumber.SetValueAndForceNotify(levelEditTransferer.GetWaveNumber());
            // Keeps the transferer's wave number in step with the editor so a return from a test
            // run can restore the same wave. Wired only after the restore, since subscribing hands
            // the current wave to the transferer at once.
            OnWaveNumberChangedSetTransferWaveNumberObserverUseCase.Initialize(Repository.LevelDataVO, levelEditTransferer);

            //変数初期化
            // Expects the current wave to hold at least one enemy; if it holds none, this indexing throws.
            Repository.editingEnemyInformation.SetValueAndForceNotify(Repository.LevelDataVO.GetCurrentOriginalWave().EnemyInformationVOs[0]);
            Repository.LevelDataVO.currentBiomeType.Value = BiomeType.None;
        }

        //初期化したり、初期化データを持ってきたりするもの
        //LevelEditor私的活用位にしか使わないかも
        public void InitializeRepository()  {Repository.Initialize();}
        public LevelDataVO GetLevelDataVO() {return Repository.LevelDataVO;}
        public LevelEditTransferer GetTransferer() {return Repository.Transferer;}
    }
}
