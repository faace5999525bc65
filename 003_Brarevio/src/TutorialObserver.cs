/*
 * Runs the first challenge level's tutorial as UniRx subscriptions that move a shared TutorialVO
 * state forward. Every state change spawns a tutorial canvas that fades out on the next different
 * state. Placing units, starting waves and returning to placement advance the state while the
 * tutorial hides and reveals level UI. Clearing the level marks the tutorial finished, which stops
 * every handler and shows all the UI again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;

public static class TutorialObserver
{
    enum TutorialUI
    {
        MenuChangeButton,
        StartButton,
        SpeedDownButton, SpeedText, SpeedUpButton,
        UndoButton, RedoButton,
        CameraZoomSlider, CameraHeightSlider,
        UnitIcons,
        BlueResourceText, RedResourceText, GreenResourceText,
    }

    public static void Observe(LevelView levelView, TutorialVO tutorialVO, UnitsVO unitsVO, GameModeVO gameModeVO, GameStateVO gameStateVO)
    {
        // Runs only in challenge mode, at level index 0 or below, and while the tutorial is
        // unfinished.
        if (gameModeVO.GetGameMode() != GameMode.Challenge) return;
        if (0 < gameModeVO.currentLevel) return;
        if (SingletonMonoBehaviour<OutGameSettingsVO>.Instance.HasFinishedTutorial) return;

        var uis = new Dictionary<TutorialUI, GameObject>()
        {
            { TutorialUI.MenuChangeButton, levelView.switchMenuButton.gameObject },
            { TutorialUI.StartButton, levelView.waveStartButton.gameObject },
            { TutorialUI.SpeedDownButton, levelView.speedDownButton.gameObject },
            { TutorialUI.SpeedText, levelView.timeScaleView.gameObject },
            { TutorialUI.SpeedUpButton, levelView.speedUpButton.gameObject },
            { TutorialUI.UndoButton, levelView.undoButton.gameObject },
            { TutorialUI.RedoButton, levelView.redoButton.gameObject },
            { TutorialUI.CameraZoomSlider, levelView.cameraZoomSlider.gameObject },
            { TutorialUI.CameraHeightSlider, levelView.cameraHeightSlider.gameObject },
            { TutorialUI.UnitIcons, levelView.unitSelectorView.gameObject },
            { TutorialUI.BlueResourceText, levelView.resourceView.blueView.gameObject },
            { TutorialUI.RedResourceText, levelView.resourceView.redView.gameObject },
            { TutorialUI.GreenResourceText, levelView.resourceView.greenView.gameObject },
        };
        // Hides all thirteen mapped objects until a step reveals them.
        uis.Values.ToList().ForEach(g => g.SetActive(false));

        // A ReactiveProperty sends its current value on subscribe, so a canvas is also made for
        // the state already set; each canvas's inner subscription ends when that canvas is
        // destroyed.
        tutorialVO.state
            .Where(s => !SingletonMonoBehaviour<OutGameSettingsVO>.Instance.HasFinishedTutorial)
            .Subscribe(s =>
            {
                var canvas = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<TutorialCanvas>(MyPrefabType.TutorialCanvasBase);
                // At subscription the current value equals s, so only a later, different state
                // dismisses this canvas.
                tutorialVO.state.Where(s2 => s2 != s).Subscribe(_ => canvas.TweenAndDestroy()).AddTo(canvas);
            })
            .AddTo(levelView);

        // Forcing notification makes the first step's canvas appear even if the state already held
        // this value.
        tutorialVO.state.SetValueAndForceNotify(TutorialState.ToUnitPlace1);
        unitsVO.GetReactiveCollection().ObserveCountChanged()
            .Where(s => !SingletonMonoBehaviour<OutGameSettingsVO>.Instance.HasFinishedTutorial)
            .Subscribe(e =>
            {
                // Only unit counts of exactly 1 and 2 act, each hiding everything but the start
                // button.
                if (e == 1)
                {
                    uis.Values.ToList().ForEach(g => g.SetActive(false));
                    uis[TutorialUI.StartButton].SetActive(true);
                    tutorialVO.state.SetValueAndForceNotify(TutorialState.ToWaveStart1);
                }
                else if (e == 2)
                {
                    uis.Values.ToList().ForEach(g => g.SetActive(false));
                    uis[TutorialUI.StartButton].SetActive(true);
                    tutorialVO.state.SetValueAndForceNotify(TutorialState.ToWaveStart2);
                }
            })
            .AddTo(levelView);

        gameStateVO.gameState
            .Where(s => !SingletonMonoBehaviour<OutGameSettingsVO>.Instance.HasFinishedTutorial)
            .Where(s => s == GameState.Wave)
            .Subscribe(s =>
            {
                // The first wave hides everything again; the second only advances the state.
                if (tutorialVO.state.Value == TutorialState.ToWaveStart1)
                {
                    uis.Values.ToList().ForEach(g => g.SetActive(false));
                    tutorialVO.state.SetValueAndForceNotify(TutorialState.ToWaitWaveFinish1);
                }
                else if (tutorialVO.state.Value == TutorialState.ToWaveStart2)
                {
                    tutorialVO.state.SetValueAndForceNotify(TutorialState.ToWaitWaveFinish2);
                }
            })
            .AddTo(levelView);
        gameStateVO.gameState
            .Where(s => !SingletonMonoBehaviour<OutGameSettingsVO>.Instance.HasFinishedTutorial)
            .Where(s => s == GameState.Unit)
            .Subscribe(s =>
            {
                // Only the return to placement after the first wave advances; later placement
                // phases change nothing.
                if (tutorialVO.state.Value == TutorialState.ToWaitWaveFinish1)
                {
                    tutorialVO.state.SetValueAndForceNotify(TutorialState.ToUnitPlace2);
                }
            })
            .AddTo(levelView);
        gameStateVO.gameState
            .Where(s => !SingletonMonoBehaviour<OutGameSettingsVO>.Instance.HasFinishedTutorial)
            .Where(s => s == GameState.Clear)
            .Subscribe(_ =>
            {
                // Setting the flag closes every filter above, so no handler acts once the level is
                // cleared.
                SingletonMonoBehaviour<OutGameSettingsVO>.Instance.HasFinishedTutorial = true;
                uis.Values.ToList().ForEach(ui => ui.SetActive(true));
            })
            .AddTo(levelView);
    }
}
