/*
 * Once the game state turns to Clear, reads the current level index and the goal's rank and passes
 * both to the common controller's OverwriteCurrentRankSafely. The subscription lives on a new
 * GameObject named Observer.
 */
using DalriVia.View;
using UniRx;
using UnityEngine;

public class OnClearStateWhenChallengeSaveDataObserver : IUseCase, IView
{
    public void Observe(LevelView levelView, GameStateVO gameStateVO, LevelDataVO levelDataVO, GameModeVO gameModeVO)
    {
        GameObject observer = new GameObject("Observer");
        gameStateVO.gameState
            .Where(s => s == GameState.Clear)
            .Subscribe(_ =>
            {
                int currentLevel = gameModeVO.currentLevel;
                LevelRank currentRank = levelDataVO.GoalVO.GetRank();
                this.GetCommonController<CommonController>().OverwriteCurrentRankSafely(currentLevel, currentRank);
            })
            .AddTo(observer);
    }
}
