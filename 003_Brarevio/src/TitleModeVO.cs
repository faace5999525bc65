/// <summary>
/// The title screen loads its level from the LevelData/Title folder.
/// </summary>
public class TitleModeVO : GameModeVO
{
    static readonly string path = "LevelData/Title";

    public override GameMode GetGameMode()
    {
        return GameMode.Title;
    }

    protected override string GetLevelDataBaseDirectory()
    {
        return path;
    }
}
