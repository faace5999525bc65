using System;
using UniRx;
using UnityEngine;

internal class OnGameFinishedResetTimeScaleObserver
{
    internal static void Observe(GameStateVO gameStateVO, TimeScaleVO timeScaleVO, LevelDataVO levelDataVO)
    {
        // Endless mode never switches to Result time scale; other modes do on Clear or Fail.
        gameStateVO.gameState
            .Where(s => levelDataVO.GameMode != GameMode.Endless)
            .Where(s => s == GameState.Clear || s == GameState.Fail)
            .Subscribe(_ => timeScaleVO.AddTimeScaleMode(TimeScaleMode.Result))
            .AddTo(new GameObject("Observer"));
    }
}
