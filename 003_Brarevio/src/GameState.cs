/// <summary>
/// Phases of the game flow, from level select through units and waves to clear or fail.
/// </summary>
public enum GameState
{
    LevelSelect,
    Option,
    Unit,
    Wave,
    LevelEditor,
    Clear,
    Fail,
    Start,
}
