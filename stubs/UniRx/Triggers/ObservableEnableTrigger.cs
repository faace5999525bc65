// Replacement for UniRx.Triggers (OnEnable/OnDisable triggers), written for this project.
using UnityEngine;

namespace UniRx.Triggers
{
    [DisallowMultipleComponent]
    public class ObservableEnableTrigger : ObservableTriggerBase
    {
        Subject<Unit> onEnable;
        Subject<Unit> onDisable;

        void OnEnable() => onEnable?.OnNext(Unit.Default);

        void OnDisable() => onDisable?.OnNext(Unit.Default);

        public System.IObservable<Unit> OnEnableAsObservable() => onEnable ??= new Subject<Unit>();

        public System.IObservable<Unit> OnDisableAsObservable() => onDisable ??= new Subject<Unit>();

        protected override void RaiseOnCompletedOnDestroy()
        {
            onEnable?.OnCompleted();
            onDisable?.OnCompleted();
        }
    }
}
