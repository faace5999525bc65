/*
 * Each time the game state becomes Clear, registers a wave command on the command stack. Redoing
 * that command restores the goal health captured at creation, advances the wave number and returns
 * to Unit state. Undoing it restores the same health, decrements the wave and returns to Wave.
 */
using System;
using UniRx;
using UnityEngine;

public class EndlessLoopUseCase
{
    public void Initialize(
        LevelView view,
        GameStateVO gameStateVO,
        LevelDataVO levelDataVO,
        CommandStackVO commandStackVO)
    {
        gameStateVO.gameState
            .Where(s => s == GameState.Clear)
            .Subscribe(_ => commandStackVO.Register(CreateEndlessLoopCommand(levelDataVO, gameStateVO)))
            .AddTo(view);
    }

    WaveCommand CreateEndlessLoopCommand(LevelDataVO levelDataVO, GameStateVO gameStateVO)
    {
        // The goal's health is captured when Clear is reached, so redo and undo both reset it to
        // that value.
        var waveCommand = new WaveCommand(levelDataVO.GoalVO.health.Value);

        waveCommand.SetRepeatUndo(true);

        waveCommand.redo = () =>
        {
            Debug.Log("Redo: EndlessLoop");
            levelDataVO.GoalVO.SetHealth(waveCommand.health);
            levelDataVO.waveNumber.Value++;
            gameStateVO.gameState.Value = GameState.Unit;
            SoundManager.Instance.Play(SE.WaveStart);
        };

        waveCommand.undo = () =>
        {
            Debug.Log("Undo: EndlessLoop");
            levelDataVO.GoalVO.SetHealth(waveCommand.health);
            levelDataVO.waveNumber.Value--;
            gameStateVO.gameState.Value = GameState.Wave;
        };

        return waveCommand;
    }
}
