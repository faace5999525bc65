/*
 * When a non-null enemy is selected, its icon in enemyIconsVO.icons gets MyTweener's RotateEndless
 * tween and every other icon's tweens are killed, so only the selected enemy's icon turns.
 */
using UniRx;
using UnityEngine;
using Brarevio.Common;
using DG.Tweening;
using System.Linq;

namespace Brarevio.LevelEdit
{
    internal class OnEditingEnemyChangedRotateEnemyIconObserver
    {
        internal static void Observe(ReactiveProperty<EnemyInformationVO> editingEnemyInformation, EnemyIconsVO enemyIconsVO)
        {
            var observerGameObject = new GameObject("Object");
            editingEnemyInformation
                .Where(vo => vo != null)
                .Subscribe(vo => 
                {
                    enemyIconsVO.icons.ToList()
                        .ForEach(kvp => {
                            // Icons are matched to the selection with ==; for the others
                            // DOKill(true) completes their tweens before killing them, leaving
                            // each at its tween's end state.
                            if(kvp.Key == vo)
                                MyTweener.Tween(kvp.Value.transform, TweenType.RotateEndless, true);
                            else
                                kvp.Value.transform.DOKill(true);
                        });
                })
                .AddTo(observerGameObject);
        }
    }
}
