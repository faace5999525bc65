using System.Linq;
using Brarevio.Framework;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Brarevio.Tests.Play
{
    /// <summary>A challenge level played through its own view: start dialog, terrain clicks and the wave and undo buttons.</summary>
    public class ChallengeLevelTests : PlayedLevel
    {
        /// <summary>
        /// The shared controller is started before the challenge level, so every test here enters
        /// level play the same way.
        /// </summary>
        void StartLevel(int level)
        {
            StartCommonController();
            StartLevel(GameMode.Challenge, level);
        }

        /// <summary>
        /// Plays at most two waves. A second wave is started only when the first one hands back to
        /// unit placement.
        /// </summary>
        void PlayWaves()
        {
            Click(view.speedUpButton);
            Click(view.waveStartButton);
            EngineLoop.RunUntil(() => repository.GameStateVO.gameState.Value != GameState.Wave, 3000);
            // Clear or Fail after the first wave ends the level, so no second wave is started.
            if (repository.GameStateVO.gameState.Value != GameState.Unit) return;
            Click(view.waveStartButton);
            EngineLoop.RunUntil(() => repository.GameStateVO.gameState.Value != GameState.Wave, 3000);
        }

        [Fact]
        public void PlacedUnitsClearTheLevelAndOfferTheNext()
        {
            StartLevel(1);
            Assert.False(view.bottomNextLevelButton.gameObject.activeInHierarchy);
            // The runs repeat from one seed: a decorative plant grows on the grass at (1, 0, -1).
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectsOfType<EditableTerrainView>().Any(t => t.name == "Plant(Clone)" && t.transform.position == new Vector3(1f, 0.5f, -1f)), 300));
            Place(1, -1);
            Assert.Single(repository.UnitsVO.GetReactiveCollection());
            PlayWaves();
            Assert.Equal(GameState.Clear, repository.GameStateVO.gameState.Value);
            Assert.Equal(3, repository.LevelDataVO.GoalVO.health.Value);
            Click(view.bottomNextLevelButton);
            Assert.True(EngineLoop.RunUntil(() => repository.GameModeVO.currentLevel == 2, 300));
        }

        [Fact]
        public void TheRankIsSavedOnAClear()
        {
            StartLevel(1);
            Place(0, 1);
            PlayWaves();
            // The rank of level 1 is kept in the Steam stat "rank1" as the int value of LevelRank.
            Assert.True(SteamUserStats.GetStat("rank1", out int rank));
            Assert.Equal((int) LevelRank.B, rank);
            Assert.True(EngineLoop.RunUntil(() => view.resultView.IsShown.Value, 300));
            // The rank text fades in, so it is read only after 150 frames, by which time its alpha
            // is 1.
            EngineLoop.RunFrames(150);
            Assert.Equal("B", view.resultRankText.text);
            Assert.Equal(1f, view.resultRankText.color.a);
        }

        [Fact]
        public void WithoutUnitsTheLevelFails()
        {
            StartLevel(1);
            PlayWaves();
            Assert.Equal(GameState.Fail, repository.GameStateVO.gameState.Value);
            Assert.Equal(0, repository.LevelDataVO.GoalVO.health.Value);
            // A failed level stores no rank: the stat is either not readable or still 0.
            Assert.False(SteamUserStats.GetStat("rank1", out int rank) && rank > 0);
            Assert.False(view.bottomNextLevelButton.gameObject.activeInHierarchy);
        }

        [Fact]
        public void TheStartDialogNamesTheLevelAndGoesOnOk()
        {
            StartLevel(1);
            var start = view.levelStartView;
            // Level index 1 is shown as number "2", because the dialog counts levels from one.
            Assert.Equal(new[] { "チャレンジ", "2", "ふたりめの なかま" }, new[] { start.gameModeText, start.levelNumberText, start.titleText }.Select(t => t.Text.text));
            EngineLoop.RunFrames(60);
            // After 60 frames the start dialog has closed to a y scale of 0.
            Assert.Equal(0f, start.levelStartDialog.transform.localScale.y);
        }

        [Fact]
        public void UndoingAPlacementRefundsItsCost()
        {
            StartLevel(1);
            var placedNumber = view.resultUnitIcons[UnitType.BlueKiritan].GetComponentInChildren<TMPro.TextMeshProUGUI>();
            Place(0, 1);
            // This placement uses up the one BlueKiritan that level 1 gives, so 0 are left. Undo
            // should return it.
            Assert.Equal(0, repository.ResourcesVO.GetCurrentResource(UnitType.BlueKiritan, repository.UnitsVO.GetUnitsResourceTypes()));
            Assert.Equal("1", placedNumber.text);
            Click(view.undoButton);
            Assert.Empty(repository.UnitsVO.GetReactiveCollection());
            Assert.Equal("0", placedNumber.text);
            Assert.Equal(1, repository.ResourcesVO.GetCurrentResource(UnitType.BlueKiritan, repository.UnitsVO.GetUnitsResourceTypes()));
        }

        [Fact]
        public void APlacementIsRefusedWithoutResources()
        {
            StartLevel(1);
            Place(0, 1);
            // The second placement is refused because the first one spent the only resource.
            Place(1, 1);
            Assert.Single(repository.UnitsVO.GetReactiveCollection());
        }

        [Fact]
        public void TheTutorialStartsOnTheFirstLevelOnly()
        {
            // Level index 0 is the first level, and it brings up the tutorial.
            StartLevel(0);
            Assert.NotNull(Object.FindObjectOfType<TutorialCanvas>());
            Assert.Equal(TutorialState.ToUnitPlace1, repository.TutorialVO.state.Value);
            // The reset clears the engine, so no tutorial canvas from level 0 is still present
            // when level 1 is checked.
            EngineLoop.Reset();
            StartLevel(1);
            Assert.Null(Object.FindObjectOfType<TutorialCanvas>());
        }
    }
}
