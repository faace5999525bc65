/// <summary>
/// Sound effect keys whose values follow declaration order. None sits at 11, neither first nor
/// last, so the default value of SE is Cancel rather than None.
/// </summary>
public enum SE
{
    Cancel,
    Enter,
    WaveStart,
    LevelClear,
    LevelStart,
    LevelFail,
    ZundaMochi,
    ZundaArrow,
    Punch,
    Souls,
    NextWave,
    None,
    Damage,
    Ice,
    Explosion,
    Confirm,
    FireOn,
    CoolAppSound1,
    CoolAppSound2,
    CoolAppSound3,
    AppInterfaceClick1,
    AppInterfaceClick2,
    AppInterfaceClick3,
    Laser,

    RankS,
    RankA,
    RankB,
    RankC,
    RankD,

    GreenKiritanAttack,
    EnemyDead,
}
