/*
 * State store for level play: camera, resources, units, enemies, projectiles, time scale, game
 * state, tutorial and menu. Several members are UniRx reactive properties that observers can
 * subscribe to. Only some members have setters, and callers can replace those members outright.
 */
using UniRx;
using UnityEngine;

public interface ILevelRepository : IRepository
{
    GameModeVO GameModeVO { get; set; }
    UnitCursorVO UnitCursorVO { get; }
    CameraVO CameraVO { get; }
    ResourcesVO ResourcesVO { get; }
    UnitSelecterVO UnitSelectorVO { get; set; }
    TimeScaleVO TimeScaleVO { get; }
    FrameUpdaterVO FrameUpdaterVO { get; }
    GameStateVO GameStateVO { get; }
    LevelDataVO LevelDataVO { get; }
    EnemyIconsVO EnemyIconsVO { get; }
    CommandStackVO CommandStackVO { get; }
    UnitsVO UnitsVO { get; }
    TerrainViewsVO TerrainViewsVO { get; }
    EnemiesVO EnemiesVO { get; }
    ProjectilesVO ProjectilesVO { get; }
    MousePointerVO MousePointerVO { get; }
    LevelEditTransferer LevelEditTransferer { get; set; }
    ReactiveCollection<UEUnitVO> UEUnitVOs { get; set; }
    TutorialVO TutorialVO { get; set; }
    ReactiveProperty<LevelUIMenu> CurrentMenuType { get; set; }
    IntReactiveProperty CurrentTipsNumber { get; set; }
    /// <summary>
    /// The current background music track, as a reactive property so a change can be observed.
    /// </summary>
    ReactiveProperty<BGM> currentBGM { get; set; }
    void Initialize();
}
