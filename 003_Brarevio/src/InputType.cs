/// <summary>
/// Input action codes with explicit values from 0 to 7, two of them named NotInUse; there is no
/// access modifier, so the enum is internal to its assembly.
/// </summary>
enum InputType
{
    LevelSelect = 0,
    RestartLevel = 1,
    NotInUse0 = 2,
    ShowMenu = 3,
    NotInUse1 = 4,
    Cansell =5,
    UnitSelect = 6,
    None = 7,
}
