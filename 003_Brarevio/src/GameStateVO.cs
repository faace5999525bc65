/*
 * Reactive game state, starting at GameState.Start.
 */
using UniRx;
using UnityEngine;

public class GameStateVO : IVO
{
    public ReactiveProperty<GameState> gameState = new ReactiveProperty<GameState>(GameState.Start);
}
