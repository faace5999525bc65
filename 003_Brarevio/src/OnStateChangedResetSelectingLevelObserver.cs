/*
 * Every state emission, including the initial one, forces both the challenge and endless levels to
 * -1. Subscribers are notified even when a level already holds -1, so level-driven views see the
 * reset each time.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using DG.Tweening;
using Brarevio.UI;

internal class OnStateChangedResetSelectingLevelObserver
{
    internal static void Observe(ReactiveProperty<KFLevelSelectState> state, IntReactiveProperty challengeLevel, IntReactiveProperty endlessLevel)
    {
        state.Subscribe(_ =>
        {
            challengeLevel.SetValueAndForceNotify(-1);
            endlessLevel.SetValueAndForceNotify(-1);
        })
        .AddTo(new GameObject("Observer"));
    }
}
