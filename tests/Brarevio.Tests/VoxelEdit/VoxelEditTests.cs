using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

namespace Brarevio.Tests.VoxelEdit
{
    /// <summary>The voxel unit editor, started as the host starts it, on BlueKiritan's built-in parts.</summary>
    public class VoxelEditTests : Game
    {
        /// <summary>
        /// The editor's front faces -Z, so the voxel in front of the origin is at grid (0, 0, -1).
        /// </summary>
        static readonly Vector3 Front = Vector3.back;

        /// <summary>
        /// Waits up to 60 for the view to appear, then runs one more frame before returning it.
        /// </summary>
        static VEView StartEditor()
        {
            Host.Program.OpenFirstScene(new[] { "voxel" });
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<VEView>() != null, 60));
            EngineLoop.RunFrame();
            return Object.FindObjectOfType<VEView>();
        }

        /// <summary>
        /// The key is down for one frame and up for the next, so the editor sees exactly one press.
        /// </summary>
        static void Press(KeyCode key)
        {
            Input.SetKey(key, true);
            EngineLoop.RunFrame();
            Input.SetKey(key, false);
            EngineLoop.RunFrame();
        }

        /// <summary>The editor's cube for the voxel at the grid position, or null.</summary>
        static BoxCollider Voxel(Vector3 grid) =>
            Object.FindObjectsOfType<BoxCollider>().FirstOrDefault(c => Vector3.Distance(c.transform.position, grid / 16f) < 0.001f);

        /// <summary>Points the mouse at the voxel's face and clicks it.</summary>
        static void ClickVoxel(Vector3 grid, Vector3 face) => ClickAt(Voxel(grid).transform.position + face / 32f);

        /// <summary>
        /// The saved file for BlueKiritan's Spine part, the part that the editor has open in these
        /// tests.
        /// </summary>
        static string SpineFile => MySteamUtil.GetDirectory(DataDirectory.VoxelEdit) + "/BlueKiritan/Spine.txt";

        static VEPartVOSaveData SavedSpine() => JsonUtility.FromJson<VEPartVOSaveData>(File.ReadAllText(SpineFile));

        [Fact]
        public void AVoxelAddedToAPartIsSavedAndLoadedBack()
        {
            var view = StartEditor();
            Click(view.toPartModeButton.hitbox);

            ClickVoxel(Vector3.zero, Front);
            Assert.NotNull(Voxel(Front));

            // Alpha1 writes the part file. Alpha2 goes back to the built-in part, and Alpha3 reads
            // the file again.
            Press(KeyCode.Alpha1);
            Assert.Contains(SavedSpine().voxelVOs, v => v.position == Front);

            Press(KeyCode.Alpha2);
            Assert.Null(Voxel(Front));
            Press(KeyCode.Alpha3);
            Assert.NotNull(Voxel(Front));
        }

        [Fact]
        public void AnEditedPaletteColourIsSavedAndReloaded()
        {
            var view = StartEditor();
            Click(view.toPartModeButton.hitbox);
            Click(view.colorPaletteViews[1].hitbox);
            // Hue 0.5 with saturation 1 and value 1 is (0, 1, 1), which is Color.cyan as checked
            // below.
            view.hueSlider.value = 0.5f;
            view.saturationSlider.value = 1f;
            view.valueSlider.value = 1f;
            Press(KeyCode.Alpha1);
            Assert.True(File.Exists(MySteamUtil.GetDirectory(DataDirectory.ColorPalette) + "/BlueKiritan.txt"));

            EngineLoop.Reset();
            view = StartEditor();
            Click(view.toPartModeButton.hitbox);
            Click(view.colorPaletteViews[1].hitbox);
            // The hue is compared to three decimal places.
            Assert.Equal(0.5f, view.hueSlider.value, 3);
            Assert.Equal(Color.cyan, PaletteHolder.Instance.GetMaterial(UnitType.BlueKiritan, 1).color);
        }

        [Fact]
        public void EraseAndPaintChangeTheClickedVoxel()
        {
            var view = StartEditor();
            Click(view.toPartModeButton.hitbox);

            // R switches to erasing, so the click removes the voxel at the origin. G switches to
            // painting.
            Press(KeyCode.R);
            ClickVoxel(Vector3.zero, Front);
            Press(KeyCode.G);
            Click(view.colorPaletteViews[2].hitbox);
            ClickVoxel(Vector3.up, Front);
            Press(KeyCode.Alpha1);

            var saved = SavedSpine().voxelVOs;
            Assert.DoesNotContain(saved, v => v.position == Vector3.zero);
            Assert.Equal(2, saved.Single(v => v.position == Vector3.up).colorNumber);
            Assert.Equal(3, saved.Single(v => v.position == 2 * Vector3.up).colorNumber);
        }

        [Fact]
        public void ReloadingLocalDataWithoutAFileFallsBackToTheBuiltIn()
        {
            var view = StartEditor();
            Click(view.toPartModeButton.hitbox);
            ClickVoxel(Vector3.zero, Front);

            // With no saved file, Alpha3 rebuilds the built-in part: the added front voxel is gone
            // and the origin voxel is back.
            Press(KeyCode.Alpha3);
            Assert.Null(Voxel(Front));
            Assert.NotNull(Voxel(Vector3.zero));
        }

        [Fact]
        public void ChangingThePartInAllModeKeepsEveryPartShown()
        {
            var view = StartEditor();
            Click(view.toPartModeButton.hitbox);
            Click(view.partPlusButton.hitbox);
            // The part after Spine is Head. The Spine voxels stay shown in this mode.
            Assert.Equal("Head", view.partText.texts[0].text);
            Assert.NotNull(Voxel(Vector3.zero));
        }

        [Fact]
        public void ASavedOneVoxelPartIsBuiltAtItsVoxelInItsColour()
        {
            StartEditor();
            // The left arm's one voxel sits at grid (-1, 2, 0) and uses palette colour 1.
            Press(KeyCode.Alpha1);
            var leftArm = UnitHolder.Instance.GetComponentsInChildren<VEUnitView>(true)
                .Select(u => u.transform.Find("Spine/LeftArm/LeftArm")).Single(t => t != null).GetChild(0);
            Assert.Equal(new Vector3(-1, 2, 0), leftArm.localPosition);
            Assert.Equal(PaletteHolder.Instance.GetMaterial(UnitType.BlueKiritan, 1), leftArm.GetComponent<MeshRenderer>().sharedMaterial);
        }

        [Fact]
        public void AButtonZoomsWhenClickedAndLeftAndKeepsItsSize()
        {
            var button = StartEditor().animationPlayButton;
            var size = button.transform.localScale;

            // The second click lands while the first click's zoom still runs.
            Click(button.hitbox);
            Click(button.hitbox);
            EngineLoop.RunFrames(30);
            Assert.Equal(size, button.transform.localScale);

            // Leaving the button zooms it once more, and after 30 frames it is back to its first
            // size.
            ExecuteEvents.Execute(button.hitbox.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerExitHandler);
            EngineLoop.RunFrame();
            Assert.True(button.transform.localScale.x > size.x);
            EngineLoop.RunFrames(30);
            Assert.Equal(size, button.transform.localScale);
        }

        [Fact]
        public void EscapeGoesBackToLevelSelect()
        {
            StartEditor();
            Press(KeyCode.Escape);
            Assert.True(EngineLoop.RunUntil(() => SceneManager.GetActiveScene().name == SceneLoaderByLevelData.LevelSelectScene, 120));
            // After leaving the editor, Alpha1 writes nothing, so no Spine file appears.
            Press(KeyCode.Alpha1);
            Assert.False(File.Exists(SpineFile));
        }
    }
}
