/*
 * On each wave number change, and once at subscription, selects the first enemy entry of the
 * current wave for editing. First throws if that wave has no enemy entries.
 */
using System.Linq;
using UniRx;
using UnityEngine;

namespace Brarevio.LevelEdit
{
    internal class OnWaveNumberChangedUpdateSelectingEnemyObserver
    {
        internal static void Observe(LevelDataVO levelDataVO, ReactiveProperty<EnemyInformationVO> editingEnemyVO)
        {
            var observer = new GameObject("Observer");

            levelDataVO.waveNumber
                .Subscribe(_ =>
                {
                    editingEnemyVO.Value = levelDataVO.GetCurrentOriginalWave().EnemyInformationVOs.First();
                })
                .AddTo(observer);
        }
    }
}
