/*
 * When the remove button is clicked, it deletes the edited enemy if its wave has others. If the
 * enemy is its wave's only one, it deletes the whole wave instead. A sole enemy in the sole wave
 * is refused with a cancel sound.
 */
using DalriVia.View;
using UniRx;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace Brarevio.LevelEdit
{
    class OnEnemyRemoveButtonClickedRemoveEnemyObserver
    {
        internal static void Observe(DeprecatedGraphicViewModel enemyRemoveButton, LevelDataVO levelDataVO,
            ReactiveProperty<EnemyInformationVO> editingEnemyVO)
        {
            enemyRemoveButton.GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Subscribe(_ =>
                {
                    // First throws if no wave contains the edited enemy.
                    List<EnemyInformationVO> enemyVOs = levelDataVO.OriginalWaves.Where(w => w.EnemyInformationVOs.Contains(editingEnemyVO.Value))
                        .First().EnemyInformationVOs;

                    if (1 < enemyVOs.Count)
                    {
                        int index = enemyVOs.IndexOf(editingEnemyVO.Value);
                        // The index is taken before removal and moves back by one, with 0 as the
                        // floor. When both lookups find the same list, removing the first enemy
                        // leaves the next one at 0.
                        index = Mathf.Max(index - 1, 0);
                        levelDataVO.GetCurrentOriginalWave(editingEnemyVO.Value).EnemyInformationVOs.Remove(editingEnemyVO.Value);
                        editingEnemyVO.SetValueAndForceNotify(enemyVOs[index]);
                    }
                    else if (enemyVOs.Count == 1 && 1 < levelDataVO.OriginalWaves.Count)
                    {
                        // Removing the wave steps the wave number back, not below 0, and forces a
                        // notification even when the number stays 0.
                        levelDataVO.OriginalWaves.Remove(levelDataVO.GetCurrentOriginalWave(editingEnemyVO.Value));
                        levelDataVO.waveNumber.SetValueAndForceNotify(Mathf.Max(0, levelDataVO.waveNumber.Value - 1));
                    }
                    else
                    {
                        SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Cancel, 0f, false);
                    }
                })
                .AddTo(enemyRemoveButton);
        }
    }
}
