/*
 * Sends a respawn request to the enemy icons each time a non-null enemy is selected, including
 * once on subscribe when one is already selected.
 */
using UniRx;
using UnityEngine;

namespace Brarevio.LevelEdit
{
    internal class OnEditingEnemyChangedUpdateEnemyIconObserver
    {
        internal static void Observe(ReactiveProperty<EnemyInformationVO> editingEnemyInformation, EnemyIconsVO enemyIconsVO)
        {
            var observerGameObject = new GameObject("Object");
            editingEnemyInformation.Where(vo => vo != null)
                                   .Subscribe(vo => enemyIconsVO.spawnSubject.OnNext(true)).AddTo(observerGameObject);
        }
    }
}
