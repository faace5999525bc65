/// <summary>
/// Endless game mode, whose level files sit under LevelData/Endless/&lt;level number&gt;.
/// </summary>
public class EndlessModeVO : GameModeVO
{
    static readonly string path = "LevelData/Endless";

    public override GameMode GetGameMode()
    {
        return GameMode.Endless;
    }

    protected override string GetLevelDataBaseDirectory()
    {
        return path;
    }
}
