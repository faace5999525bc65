/*
 * Keeps the enemy icons in step with the type of the enemy being edited. Each new selection swaps
 * in a per-frame watch on that enemy's type, and the previous selection's watch is disposed. On
 * the first value and on every change, it signals the icon spawner and spins the edited enemy's
 * icon.
 */
using DalriVia.View;
using UniRx;
using UnityEngine;
using System.Linq;

namespace Brarevio.LevelEdit
{
    class OnEditingEnemyTypeChangedUpdateEnemyIconObserver
    {
        internal static void Observe(ReactiveProperty<EnemyInformationVO> editingEnemyInformation,
            EnemyIconsVO enemyIconsVO)
        {
            GameObject observer = new GameObject("Observer");
            SerialDisposable watcher = new SerialDisposable().AddTo(observer);
            editingEnemyInformation
                .Where(vo => vo != null)
                .Subscribe(vo =>
                {
                    // Watches only the enemy being edited: a new selection disposes the watcher of
                    // the one before.
                    watcher.Disposable = vo.ObserveEveryValueChanged(i => i.type)
                        .Subscribe(_ =>
                        {
                            // The spawn signal is handled synchronously, before the icon lookup
                            // below runs.
                            enemyIconsVO.spawnSubject.OnNext(true);
                            // The filter keeps only the edited enemy's icon, which gets the
                            // endless rotation.
                            enemyIconsVO.icons
                            .ToList()
                            .Where(kvp => kvp.Key == editingEnemyInformation.Value)
                            .ToList()
                            .ForEach(kvp =>
                            {
                                MyTweener.Tween(kvp.Value.transform, TweenType.RotateEndless, true);
                            });
                        });
                }).AddTo(observer);
        }
    }
}
