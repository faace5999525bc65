/*
 * Base for game modes: the level data path is the mode's base directory plus the level number, for
 * example LevelData/Challenge/3.
 */
using UnityEngine;

public abstract class GameModeVO
{
    public int currentLevel = 0;

    public abstract GameMode GetGameMode();
    protected abstract string GetLevelDataBaseDirectory();
    
    public string GetLevelDataDirectory()
    {
        return GetLevelDataBaseDirectory() + "/" + currentLevel.ToString();
    }
}
