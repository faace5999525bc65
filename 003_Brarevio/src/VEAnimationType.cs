/// <summary>
/// Animation kinds with explicit values, from Idle at 0 to Kill at 4.
/// </summary>
public enum VEAnimationType
{
    Idle = 0,
    Spawn0=1,
    Spawn1=2,
    Attack=3,
    Kill=4,
}
