/// <summary>
/// System voice lines: a default title line and ten game start variants numbered 0 to 9.
/// </summary>
public enum SystemVoice
{
    DefaultTitle,
    GameStart0,
    GameStart1,
    GameStart2,
    GameStart3,
    GameStart4,
    GameStart5,
    GameStart6,
    GameStart7,
    GameStart8,
    GameStart9,
}
