/// <summary>
/// Time scale modes: normal, fast and very fast.
/// </summary>
public enum TimeSceleMode
{
    Normal,
    Fast,
    VeryFast,
}
