/// <summary>
/// Voice kinds: select, spawn, kill, attack and win.
/// </summary>
public enum VoiceType
{
    Select,
    Spawn,
    Kill,
    Attack,
    Win,
}
