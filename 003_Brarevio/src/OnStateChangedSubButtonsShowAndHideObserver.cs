/*
 * Shows sub buttons only in the Practice and LevelEdit states. There, each button is visible when
 * its info state equals the current state; for example, a button tagged Practice shows in Practice
 * but not in LevelEdit. Start, Progress, Challenge, Endless and Settings hide every sub button,
 * and unlisted states change nothing.
 */
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using System.Linq;
using Brarevio.UI;

internal class OnStateChangedSubButtonsShowAndHideObserver
{
    internal static void Observe(Dictionary<LevelSelectSubButtonType, TextButtonView> subButtons,
        Dictionary<LevelSelectSubButtonType, LevelSelectButtonInfo> subButtonsInfo,
        ReactiveProperty<KFLevelSelectState> state)
    {
        // This empty scene object owns the subscription, which ends only if it is destroyed.
        var gameObject = new GameObject("Observer");

        state.Subscribe(s =>
        {
            switch (s)
            {
                case KFLevelSelectState.Start:
                case KFLevelSelectState.Progress:
                case KFLevelSelectState.Challenge:
                case KFLevelSelectState.Endless:
                case KFLevelSelectState.Settings:
                    {
                        subButtons.Values.ToList().ForEach(v => v.gameObject.SetActive(false));
                    }
                    break;
                case KFLevelSelectState.Practice:
                case KFLevelSelectState.LevelEdit:
                    {
                        // Iterates the button keys and indexes subButtonsInfo, so each button
                        // needs an info entry or a KeyNotFoundException is thrown.
                        subButtons.ToList()
                        .ForEach(kvp =>
                        {
                            kvp.Value.gameObject.SetActive(subButtonsInfo[kvp.Key].state == s);
                        });
                    }
                    break;
            }
        })
        .AddTo(gameObject);
    }
}
