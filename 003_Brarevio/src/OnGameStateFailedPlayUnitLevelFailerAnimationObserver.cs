/*
 * Starts the level failure animation on every unit when the state becomes Fail and stops it when
 * the state becomes anything else. Both subscriptions share one new GameObject, so they end
 * together.
 */
using System.Linq;
using UniRx;
using UnityEngine;

public static class OnGameStateFailedPlayUnitLevelFailerAnimationObserver
{
    public static void Observe(GameStateVO gameStateVO, UnitsVO unitsVO)
    {
        var obj = new GameObject("Observer");
        
        gameStateVO.gameState
            .Where (s => s == GameState.Fail)
            .Subscribe(_ => unitsVO.GetReactiveCollection().ToList().ForEach(u => u.levelFailureAnimation.Animate()))
            .AddTo(obj);

        // This branch also receives the initial non-Fail state, so StopIfAnimating runs once at
        // subscription.
        gameStateVO.gameState
            .Where (s => s != GameState.Fail)
            .Subscribe(_ => unitsVO.GetReactiveCollection().ToList().ForEach(u => u.levelFailureAnimation.StopIfAnimating()))
            .AddTo(obj);
    }
}
