using System.Collections.Generic;
using System.Linq;
using Brarevio.Framework;
using Steamworks;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Brarevio.Tests.Play
{
    /// <summary>Endless and practice levels, loaded and played as a challenge level is.</summary>
    public class EndlessAndPracticeTests : PlayedLevel
    {
        /// <summary>
        /// The leaderboard that endless runs started at level index 0 upload to.
        /// </summary>
        const string Board = "Endless 1";
        void StartLevel(GameMode mode)
        {
            StartCommonController();
            // Level select brings up the leaderboard overlay before any level is played.
            MySingletonSteamLeaderboardController.Instance.Initialize();
            StartLevel(mode, 0);
        }

        /// <summary>Starts wave after wave until the run fails, then lets the upload and download come back.</summary>
        void PlayEndlessUntilFail()
        {
            Click(view.speedUpButton);
            // The 10-wave cap stops a run that never fails from looping forever. The assert below
            // then reports it.
            while (repository.GameStateVO.gameState.Value == GameState.Unit && repository.LevelDataVO.waveNumber.Value < 10)
            {
                Click(view.waveStartButton);
                EngineLoop.RunUntil(() => repository.GameStateVO.gameState.Value != GameState.Wave, 3000);
            }
            Assert.Equal(GameState.Fail, repository.GameStateVO.gameState.Value);
            EngineLoop.RunFrames(3);
        }

        /// <summary>The user's row as the game's leaderboard overlay shows it.</summary>
        static string ShownRow() =>
            MySingletonSteamLeaderboardController.Instance.transform.Find("Leaderboard").GetComponentsInChildren<Text>().Single(t => t.text.EndsWith(" (you)")).text;

        [Fact]
        public void AFailedEndlessRunUploadsItsWaveAndOpensTheBoard()
        {
            StartLevel(GameMode.Endless);
            Place(0, 1);
            PlayEndlessUntilFail();
            // The unit holds the first waves; the enemy's growing health beats it at the fifth.
            Assert.Equal(4, repository.LevelDataVO.waveNumber.Value);
            var entry = Assert.Single(SteamStandIn.DownloadLeaderboard(Board));
            Assert.Equal(4, entry.Score);
            Assert.Equal(1, SteamStandIn.GetUserLeaderboardRank(Board));

            var board = MySingletonSteamLeaderboardController.Instance;
            var canvas = board.GetComponent<Canvas>();
            Assert.True(canvas.enabled);
            // The row reads as rank, name and score: rank 1, "Player", 4 waves.
            Assert.Equal("#1 Player 4 (you)", ShownRow());
            // Clicking the background hides the overlay. The ranking button at the bottom opens it
            // again.
            Click(board.transform.Find("Background").GetComponent<Image>());
            Assert.False(canvas.enabled);
            Assert.True(view.bottomRankingButtonParent.activeSelf);
            Click(view.bottomRankingButton);
            Assert.True(canvas.enabled);
        }

        [Fact]
        public void ABetterRunRaisesTheRankOnTheBoard()
        {
            // One other entry already exists. The assertions below expect a 0-wave run to rank
            // under it and a 4-wave run above it.
            SteamStandIn.SetLeaderboardScore(Board, 7, "Other", 2);
            StartLevel(GameMode.Endless);
            PlayEndlessUntilFail();
            Assert.Equal("#2 Player 0 (you)", ShownRow());

            EngineLoop.Reset();
            StartLevel(GameMode.Endless);
            Place(0, 1);
            PlayEndlessUntilFail();
            Assert.Equal("#1 Player 4 (you)", ShownRow());
            // The top entry is the user's better score, 4, not the earlier 0.
            Assert.Equal(4, SteamStandIn.DownloadLeaderboard(Board)[0].Score);
        }

        [Fact]
        public void AFailedPracticeWaveReturnsToUnitPlacement()
        {
            StartLevel(GameMode.Practice);
            Place(0, 1);
            Click(view.speedUpButton);
            Click(view.waveStartButton);
            Assert.True(EngineLoop.RunUntil(() => repository.GameStateVO.gameState.Value != GameState.Wave, 3000));
            var states = new List<GameState>();
            // The subscription records every state from here on, so the brief Fail is still seen
            // after the state returns to Unit.
            repository.GameStateVO.gameState.Subscribe(states.Add);
            // The second wave is too strong for one unit.
            Click(view.waveStartButton);
            Assert.True(EngineLoop.RunUntil(() => repository.GameStateVO.gameState.Value != GameState.Wave, 3000));
            Assert.Contains(GameState.Fail, states);
            Assert.Equal(GameState.Unit, repository.GameStateVO.gameState.Value);
            // In practice the failed wave is not counted: the wave number stays 1 and the placed
            // unit remains.
            Assert.Equal(1, repository.LevelDataVO.waveNumber.Value);
            Assert.Equal(2, repository.LevelDataVO.GoalVO.health.Value);
            Assert.Single(repository.UnitsVO.GetReactiveCollection());
            Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.text == "Practice!!");
        }
    }
}
