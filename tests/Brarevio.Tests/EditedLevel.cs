using Brarevio.LevelEdit;
using DalriVia.View;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Brarevio.Tests
{
    /// <summary>
    /// The level editor, opened as level select's start button opens it and driven through its own buttons.
    /// </summary>
    public abstract class EditedLevel : Game
    {
        protected ILevelEditRepository repository;
        protected LevelEditorView view;
        protected LevelEditController controller;

        /// <summary>Opens the editor as the level select's start button does: the editor level from Resources.</summary>
        protected void OpenEditor()
        {
            StartGame();
            var gameModeVO = GameModeVOCreator.Create(GameMode.LevelEditor);
            new SceneLoaderByLevelData().LoadScene(new LevelDataFileLoader().LoadFromResources(gameModeVO.GetLevelDataDirectory()), gameModeVO, 0.5f);
            WaitForEditor();
        }

        /// <summary>Waits for an editor other than the one open now (a scene load replaces it).</summary>
        protected void WaitForEditor()
        {
            var before = controller;
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelEditController>() is var c && c != null && c != before, 300));
            EngineLoop.RunFrames(40);
            controller = Object.FindObjectOfType<LevelEditController>();
            view = Object.FindObjectOfType<LevelEditorView>();
            repository = SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelEditRepository;
        }

        /// <summary>Clicks the button and moves the pointer off it again, as the player does on the way to the next one.</summary>
        protected static void Press(DeprecatedGraphicViewModel button)
        {
            Click(button);
            ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerExitHandler);
        }
    }
}
