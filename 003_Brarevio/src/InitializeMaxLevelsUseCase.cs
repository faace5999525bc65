/*
 * Records how many levels the challenge and endless modes have by probing Resources. For each mode
 * it loads LevelData text assets from index 0 upward. The last index found before the first
 * missing one is stored in the game data manager.
 */
using System.Collections.Generic;
using UnityEngine;

public static class InitializeMaxLevelsUseCase
{
    public static void Execute(GameDataManager gameDataManager)
    {
        var gameModes = new List<GameMode>() {GameMode.Challenge, GameMode.Endless};

        foreach (var gameMode in gameModes)
        {
            InitializeMaxLevels(gameMode, gameDataManager);
        }
    }

    
    private static void InitializeMaxLevels(GameMode gameMode, GameDataManager gameDataManager)
    {
        // Probing stops at 100, so if all 100 indices load, no maximum is set for that mode.
        for(int i = 0; i < 100; i++)
        {
            var levelData =
                Resources.Load<TextAsset>(GameModeVOCreator.Create(gameMode, i).GetLevelDataDirectory() + "/LevelData");
            if (levelData == null)
            {
                switch (gameMode)
                {
                    case GameMode.Challenge:
                        // Example: if indices 0 through 4 load and 5 is missing, 4 is stored; if
                        // index 0 is missing, -1 is stored.
                        gameDataManager.SetMaxChallengeLevel(i - 1);
                        break;
                    case GameMode.Endless:
                        gameDataManager.SetMaxEndlessLevel(i - 1);
                        break;
                    default:
                        Debug.Log("UnexpectedCase");
                        break;
                }
                break;
            }
        }
        
    }
    
}
