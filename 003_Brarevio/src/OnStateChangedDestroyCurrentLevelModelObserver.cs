/*
 * Every state emission, including the current value on subscription, destroys the current level
 * model object; the subscription lives on a fresh empty GameObject.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using DG.Tweening;
using Brarevio.UI;

internal class OnStateChangedDestroyCurrentLevelModelObserver
{
    internal static void Observe(ReactiveProperty<KFLevelSelectState> state, LevelSelectLevelModelsVO modelsVO)
    {
        state.Subscribe(_ =>
        {
            UnityEngine.Object.Destroy(modelsVO.currentLevelModel);
        })
        .AddTo(new GameObject("Observer"));
    }
}
