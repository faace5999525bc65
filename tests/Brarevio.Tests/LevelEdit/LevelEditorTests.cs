using System.IO;
using System.Linq;
using Brarevio.LevelEdit;
using DalriVia.View;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Brarevio.Tests.LevelEdit
{
    /// <summary>The level editor driven through its own buttons and the mouse triggers on its terrain.</summary>
    public class LevelEditorTests : EditedLevel
    {
        /// <summary>
        /// Serializes the level to JSON, so that two states can be compared as strings.
        /// </summary>
        string Level() => JsonUtility.ToJson(LevelData.FromLevelDataVO(repository.LevelDataVO));

        /// <summary>Clicks the top of the terrain at (x, y, z).</summary>
        static void ClickTerrain(int x, int y, int z)
        {
            // Half a unit up hits the top face of the block at height y; the 40 frames let the
            // edit land.
            ClickAt(new Vector3(x, y + 0.5f, z));
            EngineLoop.RunFrames(40);
        }

        [Fact]
        public void ABuiltLevelIsSavedAndLoadedAgain()
        {
            OpenEditor();
            Assert.False(view.wavePlusButton.gameObject.activeInHierarchy);
            ClickTerrain(1, 0, 1);
            Assert.Equal(10, repository.LevelDataVO.TerrainVOs.GetReactiveCollection().Count);
            static bool CursorShown() => Object.FindObjectsOfType<Transform>().Any(t => t.name == "TerrainCursor");
            Assert.True(CursorShown());
            // With the mouse at the screen origin, off the terrain, the cursor must hide.
            Input.mousePosition = Vector3.zero;
            EngineLoop.RunFrame();
            Assert.False(CursorShown());
            Press(view.modeButtons[LevelEditMode.Route]);
            Assert.Equal("Route", view.modeText.text);
            ClickTerrain(1, 0, -1);
            // The checkpoint sits one above the clicked block: clicking (1, 0, -1) gives (1, 1,
            // -1).
            Assert.Equal(new Vector3(1, 1, -1), repository.LevelDataVO.CheckpointVOs.GetCheckpoints().Last());
            Press(view.modeButtons[LevelEditMode.Enemy]);
            Press(view.wavePlusButton);
            Press(view.resourceDials[ResourceType.Blue].dials[0].plusButton);
            Press(view.modeButtons[LevelEditMode.Unit]);
            Press(view.unitButtons[UnitType.RedKiritan]);
            Assert.Contains(UnitType.RedKiritan, repository.LevelDataVO.AvailableUnits.UnitTypes);
            var built = Level();
            Press(view.saveButton);
            Assert.True(File.Exists(MySteamUtil.GetDirectory(DataDirectory.Local) + "/LevelData.txt"));

            // Toggling the unit off again changes the level, so matching JSON after the load shows
            // the save was read back.
            Press(view.unitButtons[UnitType.RedKiritan]);
            Press(view.loadButton);
            WaitForEditor();
            Assert.Equal(built, Level());
        }

        [Fact]
        public void TheEditedLevelIsTestPlayedAndEditedAgain()
        {
            OpenEditor();
            Press(view.modeButtons[LevelEditMode.Enemy]);
            Press(view.wavePlusButton);
            var edited = Level();
            Press(view.startButton);
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelView>() != null, 300));
            EngineLoop.RunFrames(40);
            var level = SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelRepository;
            Assert.Equal(GameMode.LevelEditChallenge, level.GameModeVO.GetGameMode());
            Assert.Equal(1, level.LevelDataVO.waveNumber.Value);

            Click(Object.FindObjectOfType<LevelView>().toEditButton);
            WaitForEditor();
            Assert.Equal(1, repository.LevelDataVO.waveNumber.Value);
            // Back from test play, only the game mode differs, from 3 to 6 in the JSON.
            Assert.Equal(edited.Replace("\"gameMode\":3", "\"gameMode\":6"), Level());
            Press(view.modeButtons[LevelEditMode.Enemy]);
            Press(view.enemyAddButton);
            // The editor resumes on wave 2: a new wave starts with one enemy, and this add makes
            // two.
            Assert.Equal(2, repository.LevelDataVO.OriginalWaves[1].EnemyInformationVOs.Count);
        }

        [Fact]
        public void AnEnemyAddedToWave2ShowsInWave2Only()
        {
            OpenEditor();
            Press(view.modeButtons[LevelEditMode.Enemy]);
            Press(view.wavePlusButton);
            Press(view.enemyAddButton);
            // The new wave 2 starts with one enemy, and the add lands there: one in wave 1, two in
            // wave 2.
            Assert.Equal(new[] { 1, 2 }, repository.LevelDataVO.OriginalWaves.Select(w => w.EnemyInformationVOs.Count));
            Assert.Equal(2, repository.EnemyIconsVO.icons.Count);
            // Back on wave 1, only its own enemy shows an icon.
            Press(view.waveMinusButton);
            Assert.Single(repository.EnemyIconsVO.icons);
        }

        [Fact]
        public void SelectingEnemiesBackAndForthLeavesNothingBehind()
        {
            OpenEditor();
            Press(view.modeButtons[LevelEditMode.Enemy]);
            Press(view.enemyAddButton);
            EngineLoop.RunFrames(40);
            // Counts every transform, so any object left behind by the switching shows up.
            static int Objects() => Object.FindObjectsOfType<Transform>().Length;
            var before = Objects();
            Press(view.enemyNumberMinusButton);
            Assert.Same(repository.LevelDataVO.OriginalWaves[0].EnemyInformationVOs[0], repository.editingEnemyInformation.Value);
            Press(view.enemyNumberPlusButton);
            EngineLoop.RunFrames(40);
            Assert.Equal(before, Objects());
        }

        [Fact]
        public void ResetGivesTheDefaultLevel()
        {
            OpenEditor();
            ClickTerrain(1, 0, 1);
            Press(view.modeButtons[LevelEditMode.Enemy]);
            Press(view.wavePlusButton);
            Press(view.resetButton);
            WaitForEditor();
            // Reset gives a fresh LevelData with only the mode and the biome set.
            Assert.Equal(JsonUtility.ToJson(new LevelData { gameMode = GameMode.LevelEditor, biomeType = BiomeType.None }), Level());
        }

        [Fact]
        public void LoadingWithoutASavedLevelKeepsTheEditor()
        {
            OpenEditor();
            // Nothing has been saved in this test, so the load must leave the same editor working.
            Press(view.loadButton);
            EngineLoop.RunFrames(100);
            Assert.Same(controller, Object.FindObjectOfType<LevelEditController>());
            Press(view.modeButtons[LevelEditMode.Enemy]);
            Press(view.wavePlusButton);
            Assert.Equal(2, repository.LevelDataVO.OriginalWaves.Count);
        }
    }
}
