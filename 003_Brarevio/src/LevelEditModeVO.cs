/// <summary>
/// Level editor mode, whose level files sit under LevelData/LevelEditor/&lt;level number&gt;.
/// </summary>
public class LevelEditModeVO : GameModeVO
{
    static readonly string path = "LevelData/LevelEditor";
    
    public override GameMode GetGameMode()
    {
        return GameMode.LevelEditor;
    }

    protected override string GetLevelDataBaseDirectory()
    {
        return path;
    }
}
