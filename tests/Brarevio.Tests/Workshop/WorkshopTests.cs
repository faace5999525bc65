using System.IO;
using System.Linq;
using Brarevio.LevelEdit;
using DalriVia.View;
using MelroBex.LocalWorkshop;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Brarevio.UI;
using LapinerTools.uMyGUI;
using Steamworks;
using Xunit;

namespace Brarevio.Tests.Workshop
{
    /// <summary>The local workshop and the upload dialog in the editor, and the workshop browser in level select, over the Steam stand-in.</summary>
    public class WorkshopTests : EditedLevel
    {
        /// <summary>
        /// Set by OpenDialog. Save and Upload both need it to be set first.
        /// </summary>
        LocalWorkshopDataController local;

        /// <summary>Opens the editor's upload dialog, with the local workshop panel in it.</summary>
        void OpenDialog()
        {
            OpenEditor();
            Press(view.showUploadDialogButtons[0]);
            EngineLoop.RunFrames(10);
            local = view.uploadDialog.GetComponent<LocalWorkshopDataController>();
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name leaves GetField with null, and a
        /// wrong type fails the cast.
        /// </summary>
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);

        /// <summary>The shown dialog with the given first text.</summary>
        static Brarevio.Example.DialogView Dialog(string text) =>
            Object.FindObjectsOfType<Brarevio.Example.DialogView>().Single(d => d.dialogViewModel.IsShown.Value && d.texts[0].Text.text == text);

        static string LocalDir(string name) => MySteamUtil.GetDirectory(DataDirectory.Local) + "/" + name;

        /// <summary>Saves the open level as a local item under the name.</summary>
        void Save(string name)
        {
            local.nameInputView.text = name;
            Press(Field<DeprecatedGraphicViewModel>(local, "saveButton"));
            EngineLoop.RunFrames(10);
        }

        /// <summary>Goes back to level select, opens the workshop browser with its button and gives the Play button of the titled entry.</summary>
        Button OpenBrowser(string title)
        {
            Press(view.levelSelectButton);
            // Level select must have loaded and reached Progress, waiting up to 600, before its
            // sub buttons are used.
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelSelectController>() != null
                && SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelSelectRepository.state.Value == KFLevelSelectState.Progress, 600));
            Click(Object.FindObjectOfType<KFLevelSelectView>().subButtons[LevelSelectSubButtonType.LevelEditWorkshop].hitbox);
            // Reloading makes the browser list the workshop items as they are now.
            Press(Object.FindObjectOfType<OnClickedReloadWorkshopItemsComponent>().GetComponent<DeprecatedGraphicViewModel>());
            return PlayButton(title);
        }

        /// <summary>The Play button of the titled entry in the open workshop browser.</summary>
        static Button PlayButton(string title) =>
            Object.FindObjectOfType<MySingletonSteamWorkshopBrowse>().transform.Find("Window/Elements").GetComponentsInChildren<Text>()
                .Single(t => t.text == title).GetComponentInChildren<Button>();

        /// <summary>Presses the local workshop's upload button and confirms the upload in its dialog.</summary>
        void Upload()
        {
            Press(Field<DeprecatedGraphicViewModel>(local, "uploadButton"));
            // Child 0 of the dialog's button row is the confirm button.
            Click(Dialog("Steamにアップロードしますか？").buttomParent.GetChild(0).GetComponent<Brarevio.Framework.GraphicViewModel>());
        }

        [Fact]
        public void AnItemIsSavedListedAndDeleted()
        {
            OpenDialog();
            Save("Hill");
            Assert.True(File.Exists(LocalDir("Hill") + "/LevelData.txt"));
            Assert.True(File.Exists(LocalDir("Hill") + "/icon.png"));

            Press(Field<DeprecatedGraphicViewModel>(local, "loadButton"));
            EngineLoop.RunFrames(2);
            var items = Field<Transform>(local, "itemViewsParent").GetComponentsInChildren<WorkshopLevelItemView>();
            Assert.Equal(new[] { "Hill" }, items.Select(i => i.text.text));

            Press(Field<DeprecatedGraphicViewModel>(local, "deleteButton"));
            // The delete dialog shows the item name, a line break, then the question.
            var delete = Dialog("Hill\nをしょうきょしますか？");
            Click(delete.buttomParent.GetChild(0).GetComponent<Brarevio.Framework.GraphicViewModel>());
            Assert.False(Directory.Exists(LocalDir("Hill")));
            Assert.Empty(Field<Transform>(local, "itemViewsParent").GetComponentsInChildren<WorkshopLevelItemView>());
        }

        [Fact]
        public void AnUploadedItemIsFoundInTheBrowserAndPlayed()
        {
            OpenDialog();
            // Enemy mode with a wave added gives the level a second wave, which is checked as 2
            // waves after play.
            Press(view.modeButtons[LevelEditMode.Enemy]);
            Press(view.wavePlusButton);
            Save("Hill");
            Upload();
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectsOfType<Brarevio.Example.DialogView>()
                .Any(d => d.dialogViewModel.IsShown.Value && d.texts[0].Text.text == "アップロードしゅうりょう"), 100));

            Click(OpenBrowser("Hill"));
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelView>() != null, 300));
            EngineLoop.RunFrames(40);
            var level = SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelRepository;
            Assert.Equal("003_Level", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.Equal(GameMode.LevelEditChallenge, level.GameModeVO.GetGameMode());
            Assert.Equal(2, level.LevelDataVO.OriginalWaves.Count);
        }

        [Fact]
        public void AFailedUploadClosesItsProgressAndSaysWhy()
        {
            OpenDialog();
            Save("Hill");
            Upload();
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectsOfType<Brarevio.Example.DialogView>()
                .Any(d => d.dialogViewModel.IsShown.Value && d.texts[0].Text.text == "アップロードしゅうりょう"), 100));
            Click(Dialog("アップロードしゅうりょう").buttomParent.GetChild(0).GetComponent<Brarevio.Framework.GraphicViewModel>());

            // The item is removed on Steam, so updating it from the local level fails.
            var id = SteamStandIn.ListWorkshopItems().Single().PublishedFileId;
            SteamStandIn.DeleteWorkshopItem(id);
            Upload();
            EngineLoop.RunFrames(10);
            // The error dialog names the missing item by its published id.
            Assert.NotNull(Dialog("Upload: there is no workshop item " + id + "."));
            Assert.DoesNotContain(Object.FindObjectsOfType<Brarevio.Example.DialogView>(), d => d.dialogViewModel.IsShown.Value && d.texts[0].Text.text == "アップロード ちゅう");
            // No progress dialog or ProgressObserver is left behind after the failure.
            Assert.DoesNotContain(Object.FindObjectsOfType<Transform>(), t => t.name == "ProgressObserver");
        }

        [Fact]
        public void TheEditorsUploadDialogUploadsTheNamedLevelWithItsTags()
        {
            OpenEditor();
            Press(view.modeButtons[LevelEditMode.Enemy]);
            Press(view.wavePlusButton);
            Press(view.showUploadDialogButtons[0]);
            // The screenshot is taken first, so the first upload press fails only because the name
            // is missing.
            Press(view.screenshotButton);
            Press(view.uploadButton);
            EngineLoop.RunFrames(5);
            Assert.Equal("Please enter a name for the item.", Object.FindObjectOfType<uMyGUI_PopupText>().Text);
            Assert.Empty(SteamStandIn.ListWorkshopItems());

            var panel = view.uploadDialog.transform.Find("Upload");
            panel.Find("Name").GetComponent<InputField>().text = "Hill";
            panel.Find("Description").GetComponent<InputField>().text = "Green";
            Press(view.uploadButton);
            EngineLoop.RunFrames(5);
            var item = SteamStandIn.ListWorkshopItems().Single();
            Assert.Equal(("Hill", "Green"), (item.Name, item.Description));
            // An upload is tagged "Levels" and with the running application version.
            Assert.Equal(new[] { "Levels", Application.version }, item.Tags);
            Assert.True(File.Exists(item.IconPath));
            // Two distinct wave numbers in the uploaded file match the wave that was added.
            Assert.Equal(2, JsonUtility.FromJson<LevelData>(File.ReadAllText(item.ContentFolder + "/LevelData.txt")).enemyWaveNumber.Distinct().Count());
        }

        [Fact]
        public void AnItemWithErrorsIsRefusedAtUpload()
        {
            OpenDialog();
            local.nameInputView.text = "Hill";
            Press(Field<DeprecatedGraphicViewModel>(local, "uploadButton"));
            // Both missing steps are listed, one per line, and no confirm dialog follows.
            Assert.NotNull(Dialog("ステージを セーブしてください\nスクリーンショットを さつえいしてください"));
            EngineLoop.RunFrames(5);
            Assert.DoesNotContain(Object.FindObjectsOfType<Brarevio.Example.DialogView>(), d => d.dialogViewModel.IsShown.Value && d.texts[0].Text.text == "Steamにアップロードしますか？");
            Assert.Empty(SteamStandIn.ListWorkshopItems());
        }

        [Fact]
        public void AnItemWithInvalidDataIsRefusedAtPlay()
        {
            var content = Path.Combine(dataFolder, "broken");
            Directory.CreateDirectory(content);
            // A LevelEditor-mode level with an empty checkpoint list is readable, but play refuses
            // it.
            File.WriteAllText(content + "/LevelData.txt", JsonUtility.ToJson(new LevelData { gameMode = GameMode.LevelEditor, checkpoints = new System.Collections.Generic.List<Vector3>() }));
            SteamStandIn.CreateWorkshopItem("Broken", "", null, content, null);
            var cut = Path.Combine(dataFolder, "cut");
            Directory.CreateDirectory(cut);
            // JSON that is cut short and cannot be parsed.
            File.WriteAllText(cut + "/LevelData.txt", "{\"gameMode\":");
            SteamStandIn.CreateWorkshopItem("Cut", "", null, cut, null);
            OpenEditor();

            var play = OpenBrowser("Broken");
            var cancel = SingletonMonoBehaviour<SoundManager>.Instance.GetComponentsInChildren<AudioSource>().Single(a => a.clip != null && a.clip.name == "Cancel");
            Assert.False(cancel.isPlaying);
            Click(play);
            // The refusal plays the Cancel sound and stays in level select.
            Assert.True(cancel.isPlaying);
            EngineLoop.RunFrames(100);
            Assert.Equal("002_LevelSelect", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

            // A level file cut short cannot be read: the click says so.
            Click(PlayButton("Cut"));
            // The popup reads as the item title, a line break, then "not found!".
            Assert.Equal("Cut\nnot found!", Object.FindObjectOfType<uMyGUI_PopupText>().Text);
        }
    }
}
