/// <summary>
/// Kinds of editable terrain cells: ground, plants, colored units, enemies and unit additions. None
/// sits at 7 rather than at the start or end. Values follow declaration order and have no explicit
/// numbers, so inserting or reordering a member shifts the value of every later member.
/// </summary>
public enum EditableTerrainType
{   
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
    EnemyFire,
    EnemyDarkRoad,
    EnemyDarkWall,
    EnemyIceCube,//25
    EnemyThunder,
    EnemyWater,
    EnemyWindRoad,
    EnemyWindWall,
    EnemyWood,//30
    UnitAddBomb,
    UnitAddCircle1,
    UnitAddCircle2,
    UnitAddCircle3,
    UnitAddCircle4,//35
    UnitAddCross1,
    UnitAddCross2,
    UnitAddCross3,
    UnitAddCross4,
    UnitAddLine,//40
    UnitAddPiercing,
    UnitAddRandom1,
    UnitAddRandom2,
    UnitAddRandom3,
    UnitAddRandom4,//45
    UnitAddStar,
    UnitAddSuicide,
}
