/*
 * When the game state becomes Clear, runs the level clear animation on the base view transform of
 * every unit in the units collection. The subscription lasts for the current scene's lifetime.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using DalriVia;
using Brarevio.UI;
using Brarevio.Framework;

internal class OnGameStateClearedPlayUnitAnimationObserver
{
    internal static void Observe(GameStateVO gameStateVO, UnitsVO unitsVO)
    {
        gameStateVO.gameState
            .Where (s => s == GameState.Clear)
            .Subscribe(_ => unitsVO.GetReactiveCollection().ToList().ForEach(u => LevelClearAnimateUseCase.Execute(u.baseView.transform)))
            .AddTo(CurrentSceneObserver.Observer);
    }
}
