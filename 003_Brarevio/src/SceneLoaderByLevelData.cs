using System;
using Brarevio.LevelEdit;
using UniRx;
using UnityEngine;

/// <summary>
/// Loads the scene for a level's game mode, then creates that scene's controller and initializes it
/// with the level.
/// </summary>
public class SceneLoaderByLevelData
{
    public const string TitleScene = "FirstScene";
    public const string LevelSelectScene = "002_LevelSelect";
    public const string LevelScene = "003_Level";

    /// <summary>
    /// The delay runs before the load, so the current scene can finish its fade.
    /// </summary>
    public void LoadScene(LevelData levelData, GameModeVO gameModeVO, float delay = 0, LevelEditTransferer levelEditTransferer = null)
    {
        // A transferer names the mode it hands the level over to (the editor, or an editor test-play).
        var gameMode = levelEditTransferer != null ? levelEditTransferer.GetGameMode() : levelData.gameMode;
        Observable.Timer(TimeSpan.FromSeconds(delay))
            .Subscribe(_ => new SceneLoadObserver().LoadSceneAsyncAsObservable(
                GetSceneName(gameMode),
                () => InitializeController(gameMode, levelData, gameModeVO, levelEditTransferer)));
    }

    private static string GetSceneName(GameMode gameMode)
    {
        switch (gameMode)
        {
            case GameMode.Title:
                return TitleScene;
            case GameMode.LevelSelect:
                return LevelSelectScene;
            default:
                return LevelScene;
        }
    }

    private static void InitializeController(GameMode gameMode, LevelData levelData, GameModeVO gameModeVO, LevelEditTransferer levelEditTransferer)
    {
        switch (gameMode)
        {
            case GameMode.Title:
                new GameObject("TitleController").AddComponent<TitleController>().Initialize();
                break;
            case GameMode.LevelSelect:
                SingletonMonoBehaviour<PrefabHolder>.Instance
                    .Instantiate<LevelSelectController>(MyPrefabType.LevelSelectController)
                    .Initialize();
                break;
            case GameMode.LevelEditor:
                var levelEditController = new GameObject("LevelEditController").AddComponent<LevelEditController>();
                levelEditController.InitializeRepository();
                levelEditController.Initialize(levelData, gameModeVO, levelEditTransferer);
                break;
            case GameMode.Ending:
                new GameObject("EndingController").AddComponent<EndingController>();
                break;
            default:
                var levelController = SingletonMonoBehaviour<PrefabHolder>.Instance
                    .Instantiate<LevelController>(MyPrefabType.LevelController);
                levelController.InitializeRepository();
                levelController.Initialize(levelData, gameModeVO, levelEditTransferer);
                break;
        }
    }
}
