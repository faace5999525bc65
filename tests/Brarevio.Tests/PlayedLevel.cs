using System.Linq;
using Brarevio.Framework;
using UnityEngine;
using Xunit;

namespace Brarevio.Tests
{
    /// <summary>
    /// A level loaded as the program loads it and played through its own view: the start dialog, then
    /// clicks on the terrain and the buttons.
    /// </summary>
    public abstract class PlayedLevel : Game
    {
        protected ILevelRepository repository;
        protected LevelView view;

        /// <summary>Brings up the common controller as start-up does.</summary>
        protected static void StartCommonController() =>
            SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<CommonController>(MyPrefabType.CommonController).Initialize();

        /// <summary>Loads the level with the loader's data, and closes the level start dialog.</summary>
        protected void StartLevel(GameMode mode, int level)
        {
            var gameModeVO = GameModeVOCreator.Create(mode, level);
            new SceneLoaderByLevelData().LoadScene(new LevelDataFileLoader().LoadFromResources(gameModeVO.GetLevelDataDirectory()), gameModeVO);
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelView>() != null, 100));
            EngineLoop.RunFrames(3);
            view = Object.FindObjectOfType<LevelView>();
            repository = SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelRepository;
            Click(view.levelStartView.levelStartDialog.GetComponentInChildren<GraphicViewModel>());
            Assert.Equal(GameState.Unit, repository.GameStateVO.gameState.Value);
        }

        /// <summary>Places the selected unit on the free terrain at (x, 0, z): a click on its top.</summary>
        protected static void Place(int x, int z) => ClickAt(new Vector3(x, 0.5f, z));
    }
}
