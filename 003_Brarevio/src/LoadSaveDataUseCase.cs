/*
 * Initializes the given level data value from saved level data in a single call.
 */
using UniRx;
using UnityEngine;

public class LoadSaveDataUseCase : ILevelEditorUseCase
{
    public void Initialize(LevelDataVO levelDataVO, LevelData levelData)
    {   
        levelDataVO.Initialize(levelData,0);
    }
}
