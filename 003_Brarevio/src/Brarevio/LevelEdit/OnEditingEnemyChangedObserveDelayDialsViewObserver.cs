/*
 * For each newly selected enemy, drops the previous delay bindings by destroying their holder
 * object and binds the dial to a fresh IntReactiveProperty that writes back to that enemy's delay.
 */
using UniRx;
using UnityEngine;
using Brarevio;

namespace Brarevio.LevelEdit
{
    internal class OnEditingEnemyChangedObserveDelayDialsViewObserver
    {
        internal static void Observe(ReactiveProperty<EnemyInformationVO> editingEnemyInformation, DialsView dials)
        {

            var rpObserver = new GameObject("Observer");
            editingEnemyInformation.Where(e => e != null)
               .Subscribe(e =>
               {
                  GameObject.Destroy(rpObserver);
                  rpObserver = new GameObject("Observer");
                  dials.SetNumber(e.delay);

                  var delayProperty = new IntReactiveProperty(e.delay);
                  // Destroy takes effect at the end of the frame, so old subscriptions can outlive
                  // a switch briefly; this check stops them writing to an enemy that is no longer
                  // selected.
                  delayProperty.Where(_ => editingEnemyInformation.Value == e)
                      .Subscribe(i =>{
                          e.delay = i;
                          dials.SetNumber(e.delay);
                      }).AddTo(rpObserver);
                  dials.ObserveIntReactiveProperty(delayProperty, rpObserver, 0);
               }).AddTo(new GameObject("Observer"));
        }
    }
}
