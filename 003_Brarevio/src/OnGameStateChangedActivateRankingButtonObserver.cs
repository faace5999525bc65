/*
 * Shows the ranking button container only while the game state is Fail and hides it in all other
 * states, including the initial one.
 */
using UniRx;
using UnityEngine;

internal class OnGameStateChangedActivateRankingButtonObserver
{
    internal static void Observe(GameObject bottomRankingButtonParent, GameStateVO gameStateVO)
    {
        gameStateVO.gameState
            .Subscribe(s => bottomRankingButtonParent.SetActive(s == GameState.Fail))
            .AddTo(bottomRankingButtonParent);
    }
}
