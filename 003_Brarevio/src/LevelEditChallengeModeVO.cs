/*
 * Level-edit challenge mode; it has no level data directory, and asking for one logs an error.
 */
using UnityEngine;

public class LevelEditChallengeModeVO : GameModeVO
{

    public override GameMode GetGameMode()
    {
        return GameMode.LevelEditChallenge;
    }

    protected override string GetLevelDataBaseDirectory()
    {
        Debug.LogError("Unexpected Case");
        return "";
    }
}
