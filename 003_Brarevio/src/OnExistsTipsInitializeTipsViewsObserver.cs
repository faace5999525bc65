/*
 * Sets up the in-level tips panel. The back button always closes it, while the open button and its
 * container are wired only in challenge mode when a tip exists for the current level. All
 * subscriptions are bound to the button container's view model.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using Brarevio.Framework;

internal class OnExistsTipsInitializeTipsViewsObserver
{
    internal static void Observe(ShowableViewModel toTipsButtonParent, Graphic toTipsButton, GameObject tipsView, Graphic tipsBackButton, IntReactiveProperty tipsNumber, GameModeVO gameModeVO, GameStateVO gameStateVO)
    {
        tipsBackButton
            .OnPointerClickAsObservable()
            .Where(_ => Input.GetMouseButtonUp(0))
            .Subscribe(_ => tipsView.SetActive(false))
            .AddTo(toTipsButtonParent);

        // The tips key is the current level number, the same key that is later pushed into
        // tipsNumber.
        if(gameModeVO.GetGameMode() == GameMode.Challenge && SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.tipsListSO.tips.ContainsKey(gameModeVO.currentLevel))
        {
            gameStateVO.gameState
                .Subscribe(s => toTipsButtonParent.IsShown.Value = (s == GameState.Unit))
                .AddTo(toTipsButtonParent);

            toTipsButton
                .OnPointerClickAsObservable()
                .Where(_ => Input.GetMouseButtonUp(0))
                .Subscribe(_ => {
                    tipsView.SetActive(true);
                    // Force-notify reruns the tip text setup even when the number has not changed
                    // since the last open.
                    tipsNumber.SetValueAndForceNotify(gameModeVO.currentLevel);
                })
                .AddTo(toTipsButtonParent);
        }
    }
}
