/*
 * For each newly selected enemy, rebinds the health dial: it shows initialHealth in hundreds, and
 * a fresh IntReactiveProperty edited by the dial writes the dial value times 100 back to that
 * enemy.
 */
using UniRx;
using UnityEngine;
using Brarevio;

namespace Brarevio.LevelEdit
{
    internal class OnEditingEnemyChangedObserveHealthDialsViewObserver
    {
        internal static void Observe(ReactiveProperty<EnemyInformationVO> editingEnemyInformation, DialsView healthDials)
        {
            var rpObserver = new GameObject("Observer");
            editingEnemyInformation.Where(e => e != null)
               .Subscribe(e =>
               {
                  GameObject.Destroy(rpObserver);
                  rpObserver = new GameObject("Observer");
                  healthDials.SetNumber(e.initialHealth / 100);

                  var healthProperty = new IntReactiveProperty(e.initialHealth / 100);
                  healthProperty.Where(_ => editingEnemyInformation.Value == e)
                      .Subscribe(i =>{
                          e.initialHealth = i * 100;
                          healthDials.SetNumber(e.initialHealth / 100);
                      })
                      .AddTo(rpObserver);
                  healthDials.ObserveIntReactiveProperty(healthProperty, rpObserver, 1);
               }).AddTo(new GameObject("Observer"));
        }
    }
}
