public enum EditableTerrainType
{   
    /// <summary>
    /// The trailing counts mark every fifth value and must stay true. New kinds go at the end,
    /// because None is 7 rather than 0.
    /// </summary>
    Grass,//0
    Sand,
    Stone,
    TreeSmall,
    Plant,
    BlueKiritan,//5
    TreeTall,
    None,
    BlueZunko,
    BlueItako,
    RedKiritan,//10
    RedZunko,
    RedItako,
    GreenKiritan,
    GreenZunko,
    GreenItako,//15
    GreenKiritanOption,
    RedZunkoOption,
    RiverTree,
    MushroomRed,
    MushroomBrown,//20
    WoodBox,
}
