using System.Linq;
using Brarevio.Framework;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Brarevio.Tests.Play
{
    /// <summary>A challenge level played through its own view: start dialog, terrain clicks and the wave and undo buttons.</summary>
    public class ChallengeLevelTests : Game
    {
        ILevelRepository repository;
        LevelView view;

        /// <summary>Loads the level as start-up does (common controller first), and closes the level start dialog.</summary>
        void StartLevel(int level)
        {
            SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<CommonController>(MyPrefabType.CommonController).Initialize();
            var gameModeVO = GameModeVOCreator.Create(GameMode.Challenge, level);
            new SceneLoaderByLevelData().LoadScene(new LevelDataFileLoader().LoadFromResources(gameModeVO.GetLevelDataDirectory()), gameModeVO);
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelView>() != null, 100));
            EngineLoop.RunFrames(3);
            view = Object.FindObjectOfType<LevelView>();
            repository = SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelRepository;
            Click(view.levelStartView.levelStartDialog.GetComponentInChildren<GraphicViewModel>());
            Assert.Equal(GameState.Unit, repository.GameStateVO.gameState.Value);
        }

        void Place(int x, int z)
        {
            var terrain = Object.FindObjectsOfType<EditableTerrainView>()
                .First(t => t.transform.position == new Vector3(x, 0, z) && t.GetComponent<Unit>() == null);
            terrain.hitbox.SendMessage("OnMouseEnter");
            terrain.hitbox.SendMessage("OnMouseDown");
            terrain.hitbox.SendMessage("OnMouseExit");
            EngineLoop.RunFrame();
        }

        void PlayWaves()
        {
            Click(view.speedUpButton);
            Click(view.waveStartButton);
            EngineLoop.RunUntil(() => repository.GameStateVO.gameState.Value != GameState.Wave, 3000);
            if (repository.GameStateVO.gameState.Value != GameState.Unit) return;
            Click(view.waveStartButton);
            EngineLoop.RunUntil(() => repository.GameStateVO.gameState.Value != GameState.Wave, 3000);
        }

        [Fact]
        public void PlacedUnitsClearTheLevel()
        {
            StartLevel(1);
            Place(0, 1);
            PlayWaves();
            Assert.Equal(GameState.Clear, repository.GameStateVO.gameState.Value);
            Assert.Equal(3, repository.LevelDataVO.GoalVO.health.Value);
        }

        [Fact]
        public void TheRankIsSavedOnAClear()
        {
            StartLevel(1);
            Place(0, 1);
            PlayWaves();
            Assert.True(SteamUserStats.GetStat("rank1", out int rank));
            Assert.Equal((int) LevelRank.B, rank);
        }

        [Fact]
        public void WithoutUnitsTheLevelFails()
        {
            StartLevel(1);
            PlayWaves();
            Assert.Equal(GameState.Fail, repository.GameStateVO.gameState.Value);
            Assert.Equal(0, repository.LevelDataVO.GoalVO.health.Value);
            Assert.False(SteamUserStats.GetStat("rank1", out int rank) && rank > 0);
        }

        [Fact]
        public void UndoingAPlacementRefundsItsCost()
        {
            StartLevel(1);
            Place(0, 1);
            Assert.Equal(0, repository.ResourcesVO.GetCurrentResource(UnitType.BlueKiritan, repository.UnitsVO.GetUnitsResourceTypes()));
            Click(view.undoButton);
            Assert.Empty(repository.UnitsVO.GetReactiveCollection());
            Assert.Equal(1, repository.ResourcesVO.GetCurrentResource(UnitType.BlueKiritan, repository.UnitsVO.GetUnitsResourceTypes()));
        }

        [Fact]
        public void APlacementIsRefusedWithoutResources()
        {
            StartLevel(1);
            Place(0, 1);
            Place(1, 1);
            Assert.Single(repository.UnitsVO.GetReactiveCollection());
        }

        [Fact]
        public void TheTutorialStartsOnTheFirstLevelOnly()
        {
            StartLevel(0);
            Assert.NotNull(Object.FindObjectOfType<TutorialCanvas>());
            Assert.Equal(TutorialState.ToUnitPlace1, repository.TutorialVO.state.Value);
            EngineLoop.Reset();
            StartLevel(1);
            Assert.Null(Object.FindObjectOfType<TutorialCanvas>());
        }
    }
}
