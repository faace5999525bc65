/*
 * Lets the minus and plus buttons step the selection through the current wave's enemies. An
 * integer index mirrors the selected enemy's position. Changing that index selects the enemy at
 * that position, and an index out of range is clamped back into range.
 */
using DalriVia.View;
using UniRx;
using UnityEngine;
using System.Collections.Generic;

namespace Brarevio.LevelEdit
{
    class OnEnemyNumberButtonSetEditingEnemyVOObserver
    {
        internal static void Observe(ReactiveProperty<EnemyInformationVO> editingEnemyVO, LevelDataVO levelDataVO,
            DeprecatedGraphicViewModel enemyNumberMinusButton, DeprecatedGraphicViewModel enemyNumberPlusButton)
        {
            GameObject observer = new GameObject("Observer");
            IntReactiveProperty enemyIndex = new IntReactiveProperty();
            editingEnemyVO.Where(vo => vo != null).Subscribe(vo =>
            {
                List<EnemyInformationVO> enemyVOs = levelDataVO.GetCurrentOriginalWave(editingEnemyVO.Value).EnemyInformationVOs;
                // If the enemy is not in the current wave, IndexOf gives -1, which the clamp below
                // turns into 0.
                enemyIndex.Value = enemyVOs.IndexOf(vo);
            }).AddTo(observer);

            enemyIndex
                .Where(_ => editingEnemyVO.Value != null)
                .Subscribe(i =>
                {
                    List<EnemyInformationVO> enemyVOs = levelDataVO.GetCurrentOriginalWave(editingEnemyVO.Value).EnemyInformationVOs;
                    // An index that is valid selects that enemy. Selecting it feeds back into the
                    // handler above with the same index, which does not notify again.
                    if (0 <= i && i < enemyVOs.Count)
                    {
                        editingEnemyVO.Value = enemyVOs[i];
                    }
                    else
                    {
                        // Clamping re-enters this handler with a valid index. For example, with 4
                        // enemies, 4 becomes 3 and -1 becomes 0. An empty list settles at 0.
                        enemyIndex.Value = Mathf.Max(Mathf.Min(enemyVOs.Count - 1, i), 0);
                    }
                }).AddTo(observer);

            // The buttons only step the index. The subscriber above does the selecting and the
            // clamping.
            enemyNumberMinusButton.GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Subscribe(value => enemyIndex.Value--)
                .AddTo(observer);
            enemyNumberPlusButton.GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Subscribe(value => enemyIndex.Value++)
                .AddTo(observer);
        }
    }
}
