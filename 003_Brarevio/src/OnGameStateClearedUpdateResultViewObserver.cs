using System;
using UniRx;
using Brarevio.Framework;
using DG.Tweening;
using TMPro;
using UnityEngine;

internal class OnGameStateClearedUpdateResultViewObserver
{
    internal static void Observe(ShowableViewModel resultView, TextMeshProUGUI rankText, GameStateVO gameStateVO, GoalVO goalVO)
    {
        // Holds the pending 2-second timer so a state change before it fires can cancel it.
        IDisposable disposable = null;

        gameStateVO.gameState
            .Subscribe(s => {
                if(s == GameState.Clear)
                {
                    // The result view appears 2 seconds after Clear and the rank fades in with it.
                    // A second Clear starts a new timer without disposing the previous one.
                    disposable = Observable.Timer(TimeSpan.FromSeconds(2))
                        .Subscribe(_ => {
                            resultView.IsShown.Value = true;
                            rankText.DOFade(1f, 0.5f);
                        });
                }
                else
                {
                    if(disposable != null)
                        disposable.Dispose();
                    resultView.IsShown.Value = false;
                }
            })
            .AddTo(resultView);

        // Rank text and colour refresh on every goal health change, so they match the rank when
        // the view opens.
        goalVO.health
            .Subscribe(_ => {
                rankText.text = goalVO.GetRank().ToString();
                
                var rankColor = SingletonMonoBehaviour<MyUtility>.Instance.GetRankColor(goalVO.GetRank());
                // Alpha is set to 0, so the rank text stays transparent until the result view shows.
                rankColor.a = 0f;
                rankText.color = rankColor;

                var color = SingletonMonoBehaviour<MyUtility>.Instance.GetRankColor(goalVO.GetRank());
                color.a = 0f;
                rankText.color = color;
            })
            .AddTo(resultView);
            
    }
}
