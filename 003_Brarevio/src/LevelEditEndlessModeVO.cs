/*
 * Game-mode value for endless level editing; it has no level data directory, so asking for one
 * logs an error and returns an empty string.
 */
using UnityEngine;

public class LevelEditEndlessModeVO : GameModeVO
{
    public override GameMode GetGameMode()
    {
        return GameMode.LevelEditEndless;
    }

    protected override string GetLevelDataBaseDirectory()
    {
        Debug.LogError("Unexpected Case");
        return "";
    }
}
