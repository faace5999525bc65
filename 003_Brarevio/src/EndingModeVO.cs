/// <summary>
/// The ending loads its level from the LevelData/Ending folder.
/// </summary>
public class EndingModeVO : GameModeVO
{
    static readonly string path = "LevelData/Ending";

    public override GameMode GetGameMode()
    {
        return GameMode.Ending;
    }

    protected override string GetLevelDataBaseDirectory()
    {
        return path;
    }
}
