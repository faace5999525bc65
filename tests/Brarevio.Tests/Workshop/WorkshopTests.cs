using System.IO;
using System.Linq;
using Brarevio.LevelEdit;
using DalriVia.View;
using MelroBex.LocalWorkshop;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Brarevio.Tests.Workshop
{
    public class WorkshopTests : Game
    {
        LevelEditorView view;
        LocalWorkshopDataController local;

        void OpenEditor()
        {
            StartGame();
            var gameModeVO = GameModeVOCreator.Create(GameMode.LevelEditor);
            new SceneLoaderByLevelData().LoadScene(new LevelDataFileLoader().LoadFromResources(gameModeVO.GetLevelDataDirectory()), gameModeVO, 0.5f);
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelEditController>() != null, 300));
            EngineLoop.RunFrames(40);
            view = Object.FindObjectOfType<LevelEditorView>();
        }

        static void Press(DeprecatedGraphicViewModel button)
        {
            Click(button);
            ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerExitHandler);
        }

        /// <summary>Opens the editor's upload dialog, with the local workshop panel in it.</summary>
        void OpenDialog()
        {
            OpenEditor();
            Press(view.showUploadDialogButtons[0]);
            EngineLoop.RunFrames(10);
            local = view.uploadDialog.GetComponent<LocalWorkshopDataController>();
        }

        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);

        /// <summary>The shown dialog with the given first text.</summary>
        static Brarevio.Example.DialogView Dialog(string text) =>
            Object.FindObjectsOfType<Brarevio.Example.DialogView>().Single(d => d.dialogViewModel.IsShown.Value && d.texts[0].Text.text == text);

        static string LocalDir(string name) => MySteamUtil.GetDirectory(DataDirectory.Local) + "/" + name;

        [Fact]
        public void AnItemIsSavedListedAndDeleted()
        {
            OpenDialog();
            local.nameInputView.text = "Hill";
            Press(Field<DeprecatedGraphicViewModel>(local, "saveButton"));
            EngineLoop.RunFrames(10);
            Assert.True(File.Exists(LocalDir("Hill") + "/LevelData.txt"));
            Assert.True(File.Exists(LocalDir("Hill") + "/icon.png"));

            Press(Field<DeprecatedGraphicViewModel>(local, "loadButton"));
            EngineLoop.RunFrames(2);
            var items = Field<Transform>(local, "itemViewsParent").GetComponentsInChildren<WorkshopLevelItemView>();
            Assert.Equal(new[] { "Hill" }, items.Select(i => i.text.text));

            Press(Field<DeprecatedGraphicViewModel>(local, "deleteButton"));
            var delete = Dialog("Hill\nをしょうきょしますか？");
            Click(delete.buttomParent.GetChild(0).GetComponent<Brarevio.Framework.GraphicViewModel>());
            Assert.False(Directory.Exists(LocalDir("Hill")));
        }
    }
}
