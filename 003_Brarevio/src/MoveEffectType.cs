/// <summary>
/// Movement effects: stay, up, down, or none.
/// </summary>
public enum MoveEffectType
{
    Stay, Up, Down, None
}
