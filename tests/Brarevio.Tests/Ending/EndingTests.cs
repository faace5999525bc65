using System.Linq;
using Brarevio.Framework;
using DalriVia.View;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Brarevio.Tests.Ending
{
    public class EndingTests : PlayedLevel
    {
        [Fact]
        public void ClearingTheLastLevelReachesTheEndingAndAKeyReturnsToTheTitle()
        {
            StartGame();
            var last = SingletonMonoBehaviour<RepositoryHolder>.Instance.gameDataManager.MaxChallengeLevel;
            StartLevel(GameMode.Challenge, last);
            var state = repository.GameStateVO.gameState;
            Place(0, 1);
            // Checked before the waves run, so the later true comes from this run.
            Assert.False(Object.FindObjectOfType<CommonController>().IsClearedChallenge());
            Click(view.speedUpButton);
            // Each pass runs one wave for at most 3000 frames, until the state leaves Wave; the
            // loop stops once it is no longer Unit.
            while (state.Value == GameState.Unit)
            {
                Click(view.waveStartButton);
                EngineLoop.RunUntil(() => state.Value != GameState.Wave, 3000);
            }
            Assert.Equal(GameState.Clear, state.Value);
            Assert.True(Object.FindObjectOfType<CommonController>().IsClearedChallenge());

            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<EndingController>() != null, 600));
            EngineLoop.RunFrames(200);
            Assert.True(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.HasEndingDisplayed);
            Assert.Equal("Ending", Object.FindObjectOfType<BGMPlayer>().GetSource().clip.name);
            var letterBox = Object.FindObjectsOfType<DeprecatedShowableViewModel>();
            Assert.NotEmpty(letterBox);
            Assert.All(letterBox, b => Assert.True(b.IsShown.Value));
            // A fully transparent Black image means the fade over the ending has not covered the
            // screen.
            Assert.Equal(0f, Object.FindObjectsOfType<UnityEngine.UI.Image>().Single(i => i.name == "Black").color.a);

            // The key is held for exactly one frame, after 2600 more frames of the ending.
            EngineLoop.RunFrames(2600);
            Input.SetKey(KeyCode.Space, true);
            EngineLoop.RunFrame();
            Input.SetKey(KeyCode.Space, false);
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<TitleController>() != null, 300));
            Assert.Equal(SceneLoaderByLevelData.TitleScene, SceneManager.GetActiveScene().name);
        }
    }
}
