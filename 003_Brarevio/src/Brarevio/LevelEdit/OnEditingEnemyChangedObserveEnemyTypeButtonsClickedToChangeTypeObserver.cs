/*
 * For each newly selected enemy, replaces the type button bindings: an EnumSelector starts at the
 * enemy's type, and each plus or minus click steps it by one and writes the result to the selected
 * enemy's type. The old bindings end when their holder object is destroyed.
 */
using UnityEngine;
using UniRx;
using DalriVia.View;

namespace Brarevio.LevelEdit
{
    internal class OnEditingEnemyChangedObserveEnemyTypeButtonsClickedToChangeTypeObserver
    {
        internal static void Observe(ReactiveProperty<EnemyInformationVO> editingEnemyInformation,
                                     DeprecatedGraphicViewModel enemyTypeMinusButton,
                                     DeprecatedGraphicViewModel enemyTypePlusButton)
        {
            
            var innerObserver = new GameObject("Observer");
            editingEnemyInformation.Where(e => e != null)
                .Subscribe(e =>
                {
                    GameObject.Destroy(innerObserver);
                    innerObserver = new GameObject("Observer");
                    EnumSelector<EnemyType> selector = new EnumSelector<EnemyType>();
                    selector.Set(e.type);

                    enemyTypePlusButton.GetFlagOrInitialize(GraphicViewState.MouseClicked)
                          .Where(b => b)
                          .Subscribe(value => {
                              selector.AddIndex(1);
                              // The type is written on the enemy object itself rather than by
                              // assigning editingEnemyInformation, so observers of
                              // editingEnemyInformation are not notified of this change.
                              editingEnemyInformation.Value.type = selector.GetValue();
                          }).AddTo(innerObserver);

                    enemyTypeMinusButton.GetFlagOrInitialize(GraphicViewState.MouseClicked)
                          .Where(b => b)
                          .Subscribe(value => {
                              selector.AddIndex(-1);
                              editingEnemyInformation.Value.type = selector.GetValue();
                          }).AddTo(innerObserver);
                     }).AddTo(new GameObject("Observer"));
        }
    }
}
