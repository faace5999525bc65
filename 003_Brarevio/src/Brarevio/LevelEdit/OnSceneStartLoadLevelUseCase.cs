/*
 * At scene start, fills the shared level data object from the given level.
 */
using UnityEngine;

namespace Brarevio.LevelEdit
{
    internal class OnSceneStartLoadLevelUseCase
    {
        internal static void Execute(LevelData levelData, LevelDataVO levelDataVO)
        {
            levelDataVO.Initialize(levelData, 0);
        }
    }
}
