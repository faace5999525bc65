/*
 * Practice game mode: reports GameMode.Practice and reads level data from LevelData/Practice.
 */
using UniRx;
using UnityEngine;

public class PracticeModeVO : GameModeVO
{
    private static readonly string path = "LevelData/Practice";

    public override GameMode GetGameMode()
    {
        return GameMode.Practice;
    }

    protected override string GetLevelDataBaseDirectory()
    {
        return path;
    }
}
