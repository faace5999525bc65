/// <summary>
/// Game modes for play types, editor play, menus, title and ending; None is 0, so it is the default
/// value.
/// </summary>
public enum GameMode
{
    None,
    Challenge,
    Endless,
    LevelEditor,
    Practice,
    LevelEditorPlay,
    LevelEditChallenge,
    LevelSelect,
    Title,
    LevelEditEndless,
    Ending,
}
