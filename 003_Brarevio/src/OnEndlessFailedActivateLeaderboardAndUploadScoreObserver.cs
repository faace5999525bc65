/*
 * When the game state turns to Fail, uploads the reached wave number as the score to the Steam
 * leaderboard for the current endless level. Once the upload callback runs, it downloads scores
 * around the user, switches the leaderboard panel on and sets its current name to that board.
 */
using Brarevio.Framework;
using LapinerTools.Steam.UI;
using UniRx;
using UnityEngine;

public class OnEndlessFailedActivateLeaderboardAndUploadScoreObserver
{
    public void Observe(GameStateVO gameStateVO, LevelDataVO levelDataVO, GameModeVO gameModeVO)
    {
        GameObject observer = new GameObject("Observer");
        gameStateVO.gameState
            .Where(s => s == GameState.Fail)
            .Subscribe(_ =>
            {
                var leaderboardController = Brarevio.Framework.SingletonMonoBehaviour<MySingletonSteamLeaderboardController>.Instance;
                
                int score = levelDataVO.waveNumber.Value;
                // Levels are counted from zero, so currentLevel 0 posts to the board named Endless
                // 1.
                string leaderboardName = "Endless " + (gameModeVO.currentLevel + 1);
                SteamLeaderboardsUI.UploadScore(leaderboardName, score, (leaderboardArgs) =>
                {
                    SteamLeaderboardsUI.Instance.DownloadScoresAroundUser(leaderboardName, 1000);
                    Brarevio.Framework.SingletonMonoBehaviour<MySingletonSteamLeaderboardController>.Instance.Togglable.ToggleSubject.OnNext(true);
                    leaderboardController.currentName.Value = leaderboardName;
                });
            })
            .AddTo(observer);
    }
}
