using System;
using Brarevio.Framework;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reacts when the game reaches the clear state on the highest challenge level. It shows the ending
/// canvas, restores normal time scale, and after seven seconds sets HasEndingDisplayed and loads
/// the ending scene. Once the flag is set, later clears skip all of this. Both subscriptions are
/// tied to the current scene observer.
/// </summary>
public class OnClearStateWhenFinalChallengeObserver : IUseCase
{
    public void Observe(GameStateVO gameStateVO, GameModeVO gameModeVO)
    {
        gameStateVO.gameState.Where(s => s == GameState.Clear)
            .Subscribe(_ =>
        {
            var currentLevel = gameModeVO.currentLevel;
            var maxLevel = SingletonMonoBehaviour<RepositoryHolder>.Instance.gameDataManager.MaxChallengeLevel;
            Debug.Log("CurrentChallengeLevel: " + currentLevel);
            Debug.Log("MaxChallengeLevel: " + maxLevel);
            // Example: if the maximum challenge level is 9, clearing level 9 starts the ending and
            // clearing level 8 does nothing here.
            if (currentLevel == maxLevel)
            {   
                if (SingletonMonoBehaviour<OutGameSettingsVO>.Instance.HasEndingDisplayed) return;
                
                UnityEngine.Object.Instantiate(Resources.Load("Prefab/UI/ToEndingCanvas"));
                Time.timeScale = 1.0f;
                
                Observable.Timer(TimeSpan.FromSeconds(7)).Subscribe(_2 =>
                {
                    SingletonMonoBehaviour<OutGameSettingsVO>.Instance.HasEndingDisplayed = true;
                    // The scene loader receives level data that carries only the ending mode, plus
                    // an ending mode value for level 0.
                    var gameMode = new LevelData {gameMode = GameMode.Ending};
                    var nextGameModeVO = GameModeVOCreator.Create(GameMode.Ending, 0);
                    
                    var sceneLoader = new SceneLoaderByLevelData();
                    sceneLoader.LoadScene(gameMode, nextGameModeVO);
                }).AddTo(CurrentSceneObserver.Observer);
            }
        }).AddTo(CurrentSceneObserver.Observer);
    }
}
