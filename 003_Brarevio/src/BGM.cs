/// <summary>
/// Background music tracks, one member for each screen or game situation.
/// </summary>
public enum BGM {
    Title,
    LevelSelect,
    Level,
    LevelEditor,
    Ending,
    LevelClear,
    LevelFail,
    Boss,
}
