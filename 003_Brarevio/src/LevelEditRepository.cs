/*
 * Holds the mutable state of the level editor: camera, cursor, edit mode, level data, units, and
 * the terrain views, checkpoints and enemy or resource entries being edited. No property has an
 * initializer, so every one is null until Initialize runs. RepositoryHolder calls Initialize once
 * right after construction.
 */
using UnityEngine;
using UnityEngine.UI;

using UniRx;

public class LevelEditRepository : BaseRepository, ILevelEditRepository
{
	public GameModeVO GameModeVO { get; set; }
	public LevelEditCursorVO CursorVO { get; private set; }
	public CameraVO CameraVO { get; private set; }
	public ReactiveProperty<LevelEditMode> LevelEditorMode { get; private set; }
	public MousePointerVO MousePointerVO { get; private set; }

	public CheckpointEditReactiveStack CheckpointEditReactiveStack { get; private set; }

	public EnemyIconsVO EnemyIconsVO { get; private set; }

	public LevelDataVO LevelDataVO { get; set; }

	public ReactiveCollection<UnitVO> UnitVOs { get; private set; }


	public ResourceEditVO ResourceEditVO { get; private set; }

	public ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrainsViews { get; private set; }
	public ReactiveDictionary<CheckpointVO, GameObject> checkpoints { get; private set; }
	public ReactiveProperty<EnemyInformationVO> editingEnemyInformation { get; private set; }
	public ReactiveProperty<WaveResourceVO> editingResourceVO { get; private set; }

	public LevelEditTransferer Transferer { get; set; }


	public void Initialize()
	{
		// Always starts in a LevelEditModeVO, though the public setter lets callers swap the mode
		// later.
		GameModeVO = new LevelEditModeVO();
		CameraVO = new CameraVO();
		CursorVO = new LevelEditCursorVO();
		LevelEditorMode = new ReactiveProperty<LevelEditMode>();
		MousePointerVO = new MousePointerVO();
		CheckpointEditReactiveStack = new CheckpointEditReactiveStack();

		// Icons start with rotation stopped in the editor.
		EnemyIconsVO = new EnemyIconsVO() { isStopRotate = true };
		LevelDataVO = new LevelDataVO();
		UnitVOs = new ReactiveCollection<UnitVO>();
		ResourceEditVO = new ResourceEditVO();

		// Keys are terrain and checkpoint VOs and values are their scene objects, so each VO maps
		// to exactly one view.
		terrainsViews = new ReactiveDictionary<EditableTerrainVO, EditableTerrainView>();
		checkpoints = new ReactiveDictionary<CheckpointVO, GameObject>();
		editingEnemyInformation = new ReactiveProperty<EnemyInformationVO>();
		editingResourceVO = new ReactiveProperty<WaveResourceVO>();
		// Transferer also has a public setter so another scene's repository can hand its instance
		// over.
		Transferer = new LevelEditTransferer();
	}
}
