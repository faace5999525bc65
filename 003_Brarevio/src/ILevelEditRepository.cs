/*
 * State store for the level editor: cursor, pointer, camera, mode, level data, units and
 * resources. Terrain values map to their views and checkpoints map to their game objects. It also
 * holds the enemy information and wave resource currently being edited. Most of these members are
 * UniRx reactive types, so observers can subscribe to changes.
 */
using UniRx;

public interface ILevelEditRepository : IRepository
{
    GameModeVO GameModeVO { get; set; }
    LevelEditCursorVO CursorVO { get; }
    MousePointerVO MousePointerVO { get; }
    CameraVO CameraVO { get; }
    ReactiveProperty<LevelEditMode> LevelEditorMode { get; }
    EnemyIconsVO EnemyIconsVO { get; }
    LevelDataVO LevelDataVO { get; set; }
    ReactiveCollection<UnitVO> UnitVOs { get; }
    ResourceEditVO ResourceEditVO { get; }
    /// <summary>
    /// Each terrain value object is a key to its view, so a view can be found from its data.
    /// </summary>
    ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrainsViews { get; }
    ReactiveDictionary<CheckpointVO, UnityEngine.GameObject> checkpoints { get; }
    ReactiveProperty<EnemyInformationVO> editingEnemyInformation { get; }
    ReactiveProperty<WaveResourceVO> editingResourceVO { get; }
    LevelEditTransferer Transferer { get; set; }
    void Initialize();
}
