/// <summary>
/// Unit states: idle, spawn, attack and kill.
/// </summary>
public enum UEUnitState
{
    Idle, Spawn, Attack, Kill
}
