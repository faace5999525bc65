/// <summary>
/// Enemy kinds; values follow declaration order, with Normal at 0 and Jet at 4.
/// </summary>
public enum EnemyType
{
    Normal,//0
    Walker,
    Climber,
    JellyFish,
    Jet,//4
    Armor,
    Jumper,
    ArmorJet,
    Tank1,
    Tank2
}
