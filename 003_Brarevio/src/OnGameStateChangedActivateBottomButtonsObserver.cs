/*
 * On every game state change, activates each button whose listed states include the new state and
 * deactivates the rest. The subscription is tied to a newly created GameObject.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

internal class OnGameStateChangedActivateBottomButtonsObserver
{
    internal static void Observe(Dictionary<GameObject, List<GameState>> bottomButtons, GameStateVO gameStateVO)
    {
        gameStateVO.gameState
            .Subscribe(s => bottomButtons.ToList().ForEach(kvp => kvp.Key.SetActive(kvp.Value.Contains(s))))
            .AddTo(new GameObject("Observer"));
    }
}
