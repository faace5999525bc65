using System.Linq;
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
            // The field names the scene data type; nameof keeps it in step with the class name.
            canvas.GetComponentInChildren<InputField>().text = nameof(LevelSceneData);

            Click(canvas.GetComponentInChildren<Button>());
            Assert.NotNull(Object.FindObjectOfType<OutGameController>());
            // Kept so that the later search can tell a new shield from this one.
            var fadeOutShield = canvas.transform.Find("TransparentShield");
            EngineLoop.RunFrames(10);
            // Ten frames in, the fade out still holds the first scene.
            Assert.Equal(SceneManager.FirstSceneName, SceneManager.GetActiveScene().name);

            // The loaded action puts up the fade-in shield, and runs only once the level scene is active.
            Assert.True(EngineLoop.RunUntil(() => canvas.transform.Cast<Transform>().Any(t => t.name == "TransparentShield" && t != fadeOutShield), 120));
            Assert.Equal("003_Level", SceneManager.GetActiveScene().name);

            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<ExampleLevelController>() != null, 120));
            Assert.Equal("003_Level", SceneManager.GetActiveScene().name);
            Assert.NotNull(Object.FindObjectOfType<Camera>());
        }
    }
}
