/*
 * Sets up the level-select scene asynchronously. It initializes the repository, adds a black
 * canvas and hides the workshop browser. It finds or creates the substructure and level-select
 * view and builds the sub buttons. It then registers observers that tie the repository's state,
 * selected levels, selected unit and enemy, camera and outgame settings to the view. After
 * starting the BGM and a letterbox it waits one second, raises the camera over 1.25 s and waits
 * for that to finish. Only then does it switch to the Progress state, enable camera input and show
 * the menus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Async;
using DG.Tweening;
using Brarevio.Framework;
using Brarevio.UI;
using MelroBex;
using MelroBex.OutGame;
using MelroBex.View;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class LevelSelectController : MonoBehaviour
{
    /// <summary>
    /// Resolved through the RepositoryHolder singleton on each access.
    /// </summary>
    protected LevelSelectRepository Repository => SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelSelectRepository;
    public async UniTask Initialize()
    {
        // Runs before anything below reads or subscribes to the repository.
        Repository.Initialize();
        //1fのとき。、cameraViewやslider掴むと上に行っちゃう
        Time.timeScale = 1;
        Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.canvasSO.Get(CanvasType.Black));
        // The workshop browser singleton is hidden on entry; the LevelEditWorkshop button observer
        // below receives this same instance.
        SingletonMonoBehaviour<MySingletonSteamWorkshopBrowse>.Instance.Hide();
        //プレハブでシーンに配置しようとしたところnullになるので、インスタンスかしてる
        MySingletonSteamLeaderboardController.Instance.Initialize();
        // Used for the challenge unlock limit below; a CommonController must exist in the scene or
        // that call throws NullReferenceException.
        var commonController = FindObjectOfType<CommonController>();
        // Reuses the substructure already in the scene when one exists, otherwise instantiates it
        // from the prefab holder; the view below is found or created the same way.
        var subStructure = FindObjectOfType<SubStructureInitializer>() 
                           ?? SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<SubStructureInitializer>(MyPrefabType.Substructure);
        new SubstructureInitializeUseCase().Initialize(subStructure);
        
        var levelSelectView = FindObjectOfType<KFLevelSelectView>()
                              ?? Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.levelSelectSO.levelSelectView);
        new LevelSelectExtraDialogUseCase().Initialize(levelSelectView.transform);
        //challenge dialog
        levelSelectView.subButtons = new Dictionary<LevelSelectSubButtonType, TextButtonView>();
        LevelSelectSubButtonInitializeUseCase.Execute(levelSelectView.subButtonsInfo, levelSelectView.subButtons, 
            levelSelectView.subButtonsGrid);
        ProgressModelInitializeUseCase.Execute(Repository.modelsVO, Repository.unitModels, Repository.enemyModels);
        
        // Challenge and endless dialogs are built by the same use case; challenge passes the
        // player's max cleared level from CommonController as the fourth argument, while endless
        // passes MaxEndlessLevel for both limits.
        ChallengeAndEndlessDialogButtonsInitializeUseCase.Execute(
            levelSelectView.challengeButtonsParent, Repository.challengeLevel, SingletonMonoBehaviour<RepositoryHolder>.Instance.gameDataManager.MaxChallengeLevel,
            commonController.GetMaxClearedLevel(), isChallengeMode:true);
        ChallengeAndEndlessDialogButtonsInitializeUseCase.Execute(
            levelSelectView.endlessButtonsParent, Repository.endlessLevel, SingletonMonoBehaviour<RepositoryHolder>.Instance.gameDataManager.MaxEndlessLevel, 
            SingletonMonoBehaviour<RepositoryHolder>.Instance.gameDataManager.MaxEndlessLevel, isChallengeMode:false);
        
        // The camera view returned here is needed by the slider observer on the next line, and fov
        // is set only after both are wired.
        var cameraView = new InstantiateCameraAndOnCameraVOChangedUpdateViewObserver().Observe(Repository.CameraVO);
        new OnSliderValueChangedUpdateCameraVOObserver().Observe(Repository.CameraVO, cameraView, levelSelectView.cameraZoomSlider, levelSelectView.cameraHeightSlider);
        Repository.CameraVO.fov.Value = 18f;
        OnMenuButtonsClickedStateChangeObserver.Observe(Repository.state, levelSelectView.menueButtons);
        OnBackButtonClickedDialogShowObserver.Observe(levelSelectView.dialogs[KFLevelSelectState.Challenge],
            levelSelectView.subButtons[LevelSelectSubButtonType.ChallengeBack], levelSelectView.subButtons);
        OnBackButtonClickedDialogShowObserver.Observe(levelSelectView.dialogs[KFLevelSelectState.Endless],
            levelSelectView.subButtons[LevelSelectSubButtonType.EndlessBack], levelSelectView.subButtons);
        // The single InfoBack button is registered for both the unit and the enemy info dialog.
        OnBackButtonClickedDialogHideObserver.Observe(levelSelectView.unitInfoDialogView.gameObject, levelSelectView.subButtons[LevelSelectSubButtonType.InfoBack], levelSelectView.subButtons);
        OnBackButtonClickedDialogHideObserver.Observe(levelSelectView.enemyInfoDialogView.gameObject, levelSelectView.subButtons[LevelSelectSubButtonType.InfoBack], levelSelectView.subButtons);
        // Challenge and endless play buttons pass their selected level property and a new mode VO;
        // all four play buttons write into the same toLoadLevelData.
        OnStartButtonClickedLevelStartObserver.Observe(levelSelectView.subButtons[LevelSelectSubButtonType.ChallengePlay], 
            Repository.challengeLevel, new ChallengeModeVO(), Repository.toLoadLevelData);
        OnStartButtonClickedLevelStartObserver.Observe(levelSelectView.subButtons[LevelSelectSubButtonType.EndlessPlay], 
            Repository.endlessLevel, new EndlessModeVO(), Repository.toLoadLevelData);
        // Practice and level-edit play buttons pass null instead of a level property.
        OnStartButtonClickedLevelStartObserver.Observe(levelSelectView.subButtons[LevelSelectSubButtonType.PracticePlay], null, new PracticeModeVO(), Repository.toLoadLevelData);
        OnStartButtonClickedLevelStartObserver.Observe(levelSelectView.subButtons[LevelSelectSubButtonType.LevelEditPlay], null, new LevelEditModeVO(), Repository.toLoadLevelData);
        OnLevelEditWorkshopButtonClickedShowWorkshopWindowObserver.Observe(levelSelectView.subButtons[LevelSelectSubButtonType.LevelEditWorkshop],
            SingletonMonoBehaviour<MySingletonSteamWorkshopBrowse>.Instance);
        OnButtonsClickedShowAndHideGameModeInfoDialogObserver.Observe(levelSelectView.subButtons,
            levelSelectView.gameModeInfoDialogView);
        OnRankingButtonClickedShowObserver.Observe(levelSelectView.subButtons[LevelSelectSubButtonType.EndlessRanking], Repository.endlessLevel);
        OnUnitModelTriggerClickedSelectUnitObserver.Observe(Repository.unitModels, Repository.selectedUnitTypeInfo,
            levelSelectView.unitInfoDialogView,levelSelectView.enemyInfoDialogView);
        OnUnitModelInteractAnimateObserver.Observe(Repository.unitModels, Repository.state);
        OnEnemyModelTriggerClickedSelectEnemyObserver.Observe(Repository.enemyModels, Repository.selectedEnemyTypeInfo,
            Repository.state, levelSelectView.unitInfoDialogView, levelSelectView.enemyInfoDialogView);
        OnWindowModeChangedObserver.Observe(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.screenModeReactiveProperty, levelSelectView.screenModeSelector);
        OnGraphicModeChangedObserver.Observe(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.graphicsQualityModeReactiveProperty, levelSelectView.graphicModeSelector);
        OnLanguageChangedObserver.Observe(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.languageReactiveProperty, levelSelectView.languageSelector);
        OnStateChangedMenuTextChangeObserver.Observe(Repository.state, levelSelectView.menuText);
        OnStateChangedDialogShowAndHideObserver.Observe(Repository.state, levelSelectView.dialogs);
        OnStateChangedSubButtonsShowAndHideObserver.Observe(levelSelectView.subButtons, levelSelectView.subButtonsInfo, Repository.state);
        OnSelectedLevelChangedSubButtonsShowAndHideObserver.Observe(levelSelectView.subButtons, levelSelectView.subButtonsInfo, 
            Repository.state, Repository.challengeLevel, Repository.endlessLevel);
        OnSelectedUnitOrEnemyChangedSubButtonsShowObserver.Observe(levelSelectView.subButtons, levelSelectView.subButtonsInfo, Repository.selectedUnitTypeInfo, Repository.selectedEnemyTypeInfo);
        OnSelectingLevelChangedDialogHideObserver.Observe(levelSelectView.dialogs[KFLevelSelectState.Challenge], Repository.challengeLevel);
        OnSelectingLevelChangedDialogHideObserver.Observe(levelSelectView.dialogs[KFLevelSelectState.Endless], Repository.endlessLevel);
        OnSelectedUnitChangedShowUnitInfoObserver.Observe(Repository.selectedUnitTypeInfo, levelSelectView.unitInfoDialogView);
        OnSelectedEnemyChangedShowEnemyInfoObserver.Observe(Repository.selectedEnemyTypeInfo, levelSelectView.enemyInfoDialogView);
        OnStateChangedHideUnitAndEnemyInfoDialogObserver.Observe(Repository.state, levelSelectView.unitInfoDialogView, levelSelectView.enemyInfoDialogView);
        OnStateChangedSetGameModeInfoDialogViewAndHideObserver.Observe(Repository.state, levelSelectView.gameModeInfoDialogView);
        OnLoadLevelDataChangedShowLevelModelObserver.Observe(Repository.toLoadLevelData, Repository.modelsVO);
        OnStateChangedDestroyCurrentLevelModelObserver.Observe(Repository.state, Repository.modelsVO);
        OnStateChangedResetSelectingLevelObserver.Observe(Repository.state, Repository.challengeLevel, Repository.endlessLevel);
        OnStateChangedProgressModelShowAndHideObserver.Observe(Repository.state, Repository.modelsVO);
        OnSliderValueChangedSetReactivePropertyObserver.Observe(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.bgmVolume, levelSelectView.bgmVolumeSlider);
        OnSliderValueChangedSetReactivePropertyObserver.Observe(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.seVolume, levelSelectView.seVolumeSlider);
        OnSliderValueChangedSetReactivePropertyObserver.Observe(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.voiceVolume, levelSelectView.voiceVolumeSlider);
        OnShutdownButtonClickedObserver.Observe(levelSelectView.shutdownButton);
        
        // Each mode VO is created once here with the fixed arguments shown and reused by the
        // observer for every later level change.
        OnLevelChangedSetLevelDataObserver.Observe(Repository.challengeLevel, Repository.toLoadLevelData, GameModeVOCreator.Create(GameMode.Challenge, -1));
        OnLevelChangedSetLevelDataObserver.Observe(Repository.endlessLevel, Repository.toLoadLevelData, GameModeVOCreator.Create(GameMode.Endless, -1));
        OnStateChangedSetLevelDataObserver.Observe(Repository.state, Repository.toLoadLevelData);
        
        // BGM starts before the one-second wait, so it plays during the intro.
        SingletonMonoBehaviour<SoundManager>.Instance.Play(BGM.LevelSelect);
        //演出系
        var letterbox = ShowLetterBoxUseCase.Execute();
        //プレイヤーが最初からインフォボタン押せるとおかしなことになる
        levelSelectView.subButtons[LevelSelectSubButtonType.InfoBack].gameObject.SetActive(false);
        //1秒間Wait
        await Observable.Timer(TimeSpan.FromSeconds(1)).First();
        //カメラをせり上げて向こう側見えるようにする
        var toCameraHeight = 1.4f;
        // The tween lasts 1 second after a 0.25 s delay, so the camera ends after 1.25 s, which the
        // wait below matches.
        var tweenDuration = 1f;
        var tweenDelay = 0.25f;
        // The tween starts from the getter value.
        DOTween.To(() => { return Repository.CameraVO.height.Value; },
                x => { Repository.CameraVO.height.Value = x; }, toCameraHeight, tweenDuration)
            .SetEase(Ease.InOutSine).SetDelay(tweenDelay);
        //若干Ui出るの早い
        await Observable.Timer(TimeSpan.FromSeconds(tweenDuration + tweenDelay)).First();
        
        //操作を可能にする
        Repository.state.SetValueAndForceNotify(KFLevelSelectState.Progress);
        // isStopInput is cleared only here, after both waits and the switch to Progress.
        Repository.CameraVO.isStopInput = false;
        // The letterbox is hidden now and destroyed with a destroyDelay of 5.
        HideThenDestroyLetterBoxUseCase.Execute(letterbox, destroyDelay:5);
        // Every menu dialog is shown at once by setting its IsShown property.
        levelSelectView.menuDialogs.ForEach(d => d.IsShown.Value = true);
        // The extra dialog button is visible only when CommonController reports a cleared
        // challenge; the controller is looked up again here rather than reusing commonController.
        levelSelectView.openExtraDialogButton.gameObject.SetActive(
            FindObjectOfType<CommonController>().IsClearedChallenge()
        );
    }
}
