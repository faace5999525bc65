/// <summary>
/// Challenge game mode, whose level files sit under LevelData/Challenge/&lt;level number&gt;.
/// </summary>
public class ChallengeModeVO : GameModeVO
{
    static readonly string path = "LevelData/Challenge";

    public override GameMode GetGameMode()
    {
        return GameMode.Challenge;
    }

    protected override string GetLevelDataBaseDirectory()
    {
        return path;
    }
}
