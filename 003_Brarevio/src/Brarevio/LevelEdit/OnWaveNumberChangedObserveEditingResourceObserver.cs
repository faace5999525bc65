/*
 * On each wave number change, and once at subscription, points the editing resource property at
 * that wave's resource object, using the number as an index into the level's waves.
 */
using UniRx;
using UnityEngine;

namespace Brarevio.LevelEdit
{
    internal class OnWaveNumberChangedObserveEditingResourceObserver
    {
        internal static void Observe(LevelDataVO levelDataVO, ReactiveProperty<WaveResourceVO> editingResourceVO)
        {
            var observer = new GameObject("Oberver");

            levelDataVO.waveNumber
                .Subscribe(w =>
                {
                    editingResourceVO.Value = levelDataVO.OriginalWaves[w].WaveResourceVO;
                })
                .AddTo(observer);
        }
    }
}
