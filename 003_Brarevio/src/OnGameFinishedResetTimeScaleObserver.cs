using System;
using UniRx;
using UnityEngine;

internal class OnGameFinishedResetTimeScaleObserver
{
    internal static void Observe(GameStateVO gameStateVO, TimeScaleVO timeScaleVO, LevelDataVO levelDataVO)
    {
        // Endless mode keeps its time scale; other modes reset it to normal on Clear or Fail.
        gameStateVO.gameState
            .Where(s => levelDataVO.GameMode != GameMode.Endless)
            .Where(s => s == GameState.Clear || s == GameState.Fail)
            .Subscribe(_ => timeScaleVO.timeScaleMode.Value = TimeSceleMode.Normal)
            .AddTo(new GameObject("Observer"));
    }
}
