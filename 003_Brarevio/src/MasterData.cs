/*
 * Static lookup tables for the game: display names per level-edit mode, enemy type, unit type and
 * game mode, the terrain types kept out of saves, and the starting stats of each unit type. All
 * are built at type initialization except levelSelectMenuNames. All are public and mutable through
 * their contents.
 */
using System.Collections.Generic;
using System.Linq;

public class MasterData
{
  /// <summary>
  /// Has no initializer, and its setter is private to this class, so reading it before it is
  /// assigned gives null.
  /// </summary>
  public static Dictionary<LevelSelectMenuMode, LocalizationPhrase> levelSelectMenuNames
  {
    get;
    private set;
  }

  /// <summary>
  /// Built from Enum.GetValues, so every LevelEditMode has an entry whose text is the value's own
  /// name; EnemyNames below works the same way.
  /// </summary>
  public static Dictionary<LevelEditMode, string> levelEditMode
  {
    get;
    private set;
  } = System.Enum.GetValues(typeof(LevelEditMode)).Cast<LevelEditMode>().ToDictionary(m => m, m => m.ToString());

  public static Dictionary<EnemyType, string> EnemyNames
  {
    get;
    private set;
  } = System.Enum.GetValues(typeof(EnemyType)).Cast<EnemyType>().ToDictionary(t => t, t => t.ToString());

  /// <summary>
  /// Only the nine coloured units have names. UnitType.Player has no entry here, so indexing it
  /// throws KeyNotFoundException.
  /// </summary>
  public static Dictionary<UnitType, string> UnitNames
  {
    get;
    private set;
  } = new Dictionary<UnitType, string>
  {
    { UnitType.BlueKiritan, "あおきりたん" },
    { UnitType.BlueZunko, "あおずんこ" },
    { UnitType.BlueItako, "あおいたこ" },
    { UnitType.RedKiritan, "あかきりたん" },
    { UnitType.RedZunko, "あかずんこ" },
    { UnitType.RedItako, "あかいたこ" },
    { UnitType.GreenKiritan, "みどりきりたん" },
    { UnitType.GreenZunko, "みどりずんこ" },
    { UnitType.GreenItako, "みどりいたこ" },
  };

  /// <summary>
  /// Only three modes are listed, so GameMode.None, which the level loader uses for a missing
  /// level, has no name.
  /// </summary>
  public static Dictionary<GameMode, string> GameModeNames
  {
    get;
    private set;
  } = new Dictionary<GameMode, string>
  {
    { GameMode.Challenge, "チャレンジ" },
    { GameMode.Endless, "エンドレス" },
    { GameMode.Practice, "プラクティス" },
  };

  /// <summary>
  /// Lists the enemy and UnitAdd terrain types. It is a plain public static List, so any change
  /// through it is seen by every reader.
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
  /// The nine placeable units and Player. Kiritan strikes the nearest enemy in front at once,
  /// Zunko shoots the nearest enemy around her, Itako strikes every enemy around her; red adds slip
  /// damage and green a move effect. A type without an entry throws KeyNotFoundException.
  /// readonly fixes only the reference, and the entries and their lists are shared by every reader.
  /// </summary>
  public static readonly Dictionary<UnitType, UEUnitVO> initialUnitVOs = new Dictionary<UnitType, UEUnitVO>()
  {
    { UnitType.BlueKiritan, Kiritan(AttackEffectType.None, MoveEffectType.None) },
    { UnitType.BlueZunko, Zunko(AttackEffectType.None, MoveEffectType.None) },
    { UnitType.BlueItako, Itako(AttackEffectType.None, MoveEffectType.None) },
    { UnitType.RedKiritan, Kiritan(AttackEffectType.SlipDamage, MoveEffectType.None) },
    { UnitType.RedZunko, Zunko(AttackEffectType.SlipDamage, MoveEffectType.None) },
    { UnitType.RedItako, Itako(AttackEffectType.SlipDamage, MoveEffectType.None) },
    { UnitType.GreenKiritan, Kiritan(AttackEffectType.None, MoveEffectType.Up) },
    { UnitType.GreenZunko, Zunko(AttackEffectType.None, MoveEffectType.Stay) },
    { UnitType.GreenItako, Itako(AttackEffectType.None, MoveEffectType.Down) },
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

  // Attack cooldowns count physics frames, ranges are in cells.
  static UEUnitVO Kiritan(AttackEffectType attackEffectType, MoveEffectType moveEffectType)
  {
    // Kiritan deals 150 per 8 frames, about 18.8 per frame on one target, against Zunko's 100 per
    // 12, about 8.3, and Itako's 60 per 10, which is 6.
    return new UEUnitVO { attackDamage = 150, attackCooldown = 8, attackRange = 0.5f, enemyFindType = EnemyFindType.Front,
      enemySearchType = EnemySearchType.Nearest, attackEffectType = attackEffectType, moveEffectType = moveEffectType };
  }

  static UEUnitVO Zunko(AttackEffectType attackEffectType, MoveEffectType moveEffectType)
  {
    // Zunko and Itako share range 3 and EnemyFindType.All; they differ only in damage, cooldown
    // and search type.
    return new UEUnitVO { attackDamage = 100, attackCooldown = 12, attackRange = 3f, enemyFindType = EnemyFindType.All,
      enemySearchType = EnemySearchType.Nearest, attackEffectType = attackEffectType, moveEffectType = moveEffectType };
  }

  static UEUnitVO Itako(AttackEffectType attackEffectType, MoveEffectType moveEffectType)
  {
    // EnemySearchType.Multiple is Itako's only targeting difference from Zunko. Her per-target
    // rate is the lowest, so she gains only when several enemies are in range.
    return new UEUnitVO { attackDamage = 60, attackCooldown = 10, attackRange = 3f, enemyFindType = EnemyFindType.All,
      enemySearchType = EnemySearchType.Multiple, attackEffectType = attackEffectType, moveEffectType = moveEffectType };
  }
}
