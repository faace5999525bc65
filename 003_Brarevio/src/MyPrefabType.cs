/// <summary>
/// Prefab keys with explicit values from 0 to 41, each number used once. Because the numbers are
/// explicit, each value stays fixed even if members are reordered. Changing a member's number
/// instead changes what any stored number refers to, so a new prefab must take the next unused
/// value.
/// </summary>
public enum MyPrefabType
{
    MyToolTip = 0,
    SaveDeleteDialogAsCenterUIAnimation = 1,
    DummyEnemy = 2,
    DummyEnemyController = 3,
    LevelEdit_Cursor = 4,
    Grass = 5,
    Sand = 6,
    Stone = 7,
    TreeSmall = 8,
    Plant = 9,
    Transparent = 10,
    CameraView = 11,
    LevelEditorCanvasView = 12,
    LevelSelectObjects = 13,
    LevelSelectUI = 14,
    LevelTileView = 15,
    LevelController = 16,
    LevelView = 17,
    LevelSelectController = 18,
    TooltipView = 19,
    LevelEditorCheckpoint = 20,
    EditorBrushUICamera = 21,
    TreeTall = 22,
    TitleView = 23,
    TitleStructure = 24,
    CommonView = 25,
    CommonController = 26,
    SlipDamageEffect = 27,
    GeneratableSlider = 28,
    GeneratableUICanvas = 29,
    GeneratableButton = 30,
    GreenKiritanOption = 31,
    UnitInfoDialog = 32,
    EnemyInfoDialog = 33,
    TutorialCanvasBase = 34,
    LeftMenuTooltipCanvas = 35,
    BlackCanvas = 36,
    IconButtonView = 37,
    TextButtonView = 38,
    Substructure = 39,
    KFLevelEditView = 40,
    RedZunkoOption = 41,
}
