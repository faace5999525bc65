/*
 * When the add button is clicked, it appends a copy of the edited enemy to the same wave, 10 delay
 * units later. It then re-sorts the waves by delay and selects the copy.
 */
using DalriVia.View;
using UniRx;
using UnityEngine;
using System.Linq;

namespace Brarevio.LevelEdit
{
    class OnEnemyAddButtonClickedAddEnemyObserver
    {
        internal static void Observe(DeprecatedGraphicViewModel enemyAddButton, LevelDataVO levelDataVO, ReactiveProperty<EnemyInformationVO> editingEnemyVO)
        {
            enemyAddButton.GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Subscribe(_ =>
                {
                    // The wave is looked up from the current enemy before the copy exists.
                    var wave = levelDataVO.GetCurrentOriginalWave(editingEnemyVO.Value);
                    var current = editingEnemyVO.Value;
                    var next = (EnemyInformationVO)current.Clone();
                    // For example, an enemy with delay 30 gets a copy at 40.
                    next.delay = current.delay + 10;
                    wave.EnemyInformationVOs.Add(next);
                    levelDataVO.OriginalWaves.ForEach(w => w.OrderEnemyByDelay());
                    // Selecting the copy triggers every observer of the edited enemy.
                    editingEnemyVO.SetValueAndForceNotify(next);
                }).AddTo(enemyAddButton);
        }
    }
}
