/// <summary>
/// Unit kinds: nine colored variants at values 0 to 8, then Player at 9, followed by the other
/// named units.
/// </summary>
public enum UnitType
{
    BlueKiritan,
    BlueZunko,
    BlueItako,
    RedKiritan,
    RedZunko,
    RedItako,
    GreenKiritan,
    GreenZunko,
    GreenItako,
    Player,
    Urempyo,
    OST,
    Alchemist,
    Kunoichi,
    Knight,
    MarioofDeath,
    Majyo,
    Natsumi,
    Priest,
}
