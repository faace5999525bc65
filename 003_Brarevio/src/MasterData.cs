using System.Collections.Generic;
using System.Linq;

public class MasterData
{
  public static Dictionary<LevelSelectMenuMode, LocalizationPhrase> levelSelectMenuNames
  {
    get;
    private set;
  }

  public static Dictionary<LevelEditMode, string> levelEditMode
  {
    get;
    private set;
  }

  public static Dictionary<EnemyType, string> EnemyNames
  {
    get;
    private set;
  }

  public static Dictionary<UnitType, string> UnitNames
  {
    get;
    private set;
  }

  public static Dictionary<GameMode, string> GameModeNames
  {
    get;
    private set;
  }

  /// <summary>
  /// Enemy and unit-add terrain types, listed as not saved. The list is public and mutable.
  /// </summary>
  public static List<EditableTerrainType> notSavedTerrainType = new[]
  {
    EditableTerrainType.EnemyFire,
    EditableTerrainType.EnemyDarkRoad,
    EditableTerrainType.EnemyDarkWall,
    EditableTerrainType.EnemyIceCube,
    EditableTerrainType.EnemyThunder,
    EditableTerrainType.EnemyWater,
    EditableTerrainType.EnemyWindRoad,
    EditableTerrainType.EnemyWindWall,
    EditableTerrainType.EnemyWood,
    EditableTerrainType.UnitAddBomb,
    EditableTerrainType.UnitAddCircle1,
    EditableTerrainType.UnitAddCircle2,
    EditableTerrainType.UnitAddCircle3,
    EditableTerrainType.UnitAddCircle4,
    EditableTerrainType.UnitAddCross1,
    EditableTerrainType.UnitAddCross2,
    EditableTerrainType.UnitAddCross3,
    EditableTerrainType.UnitAddCross4,
    EditableTerrainType.UnitAddLine,
    EditableTerrainType.UnitAddPiercing,
    EditableTerrainType.UnitAddRandom1,
    EditableTerrainType.UnitAddRandom2,
    EditableTerrainType.UnitAddRandom3,
    EditableTerrainType.UnitAddRandom4,
    EditableTerrainType.UnitAddStar,
    EditableTerrainType.UnitAddSuicide
  }.ToList();

  /// <summary>
  /// Only Player has an entry, so indexing with another UnitType throws KeyNotFoundException.
  /// readonly fixes only the reference, and the entries and their lists are shared by every reader.
  /// </summary>
  public static readonly Dictionary<UnitType, UEUnitVO> initialUnitVOs = new Dictionary<UnitType, UEUnitVO>()
  {
    {
      UnitType.Player,
      new UEUnitVO()
      {
        regularEquipment = new[] { UnitEquipmentType.EquipmentGrab }.ToList(),
        specialEquipment = new[]{UnitEquipmentType.EquipmentSpecialStar}.ToList(),
        enhancement = UnitEnhancementType.One
      }
    }
  };
}
