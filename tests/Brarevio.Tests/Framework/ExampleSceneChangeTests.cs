using Brarevio.Example;
using Brarevio.Framework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Brarevio.Tests.Framework
{
    public class ExampleSceneChangeTests : Game
    {
        [Fact]
        public void TheDebugSceneLoaderFadesOutThenBuildsTheLevelScene()
        {
            var canvas = SingletonCanvas.Instance;
            canvas.ToggleDebugCanvas();
            canvas.GetComponentInChildren<InputField>().text = nameof(LevelSceneData);

            Click(canvas.GetComponentInChildren<Button>());
            Assert.NotNull(Object.FindObjectOfType<OutGameController>());
            EngineLoop.RunFrames(10);
            Assert.Equal(SceneManager.FirstSceneName, SceneManager.GetActiveScene().name);

            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<ExampleLevelController>() != null, 120));
            Assert.Equal("003_Level", SceneManager.GetActiveScene().name);
            Assert.NotNull(Object.FindObjectOfType<Camera>());
        }
    }
}
