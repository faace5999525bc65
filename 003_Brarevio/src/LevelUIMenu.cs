/// <summary>
/// Level UI menu layouts: normal, detail, or none.
/// </summary>
public enum LevelUIMenu
{
    Normal,
    Detail,
    None
}
