/*
 * Holds the level editor's shared reactive state: the selected UI mode, camera and level data
 * objects, and maps from each terrain and checkpoint data item to its scene object.
 */
using UniRx;
using UnityEngine;

namespace Brarevio.LevelEdit
{
    internal class KFLevelEditRepository
    {
        public ReactiveProperty<KFLevelEditUIMode> selectingMode = new ReactiveProperty<KFLevelEditUIMode>();
        public CameraVO cameraVO = new CameraVO();
        public LevelDataVO levelDataVO = new LevelDataVO();
        public ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrainsViews = new ReactiveDictionary<EditableTerrainVO, EditableTerrainView>();

        public ReactiveDictionary<CheckpointVO, GameObject> checkpoints = new ReactiveDictionary<CheckpointVO, GameObject>();
    }
}
