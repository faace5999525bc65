// Replacement for UniRx.Triggers (OnDestroy trigger), written for this project.
using System;
using UnityEngine;

namespace UniRx.Triggers
{
    [DisallowMultipleComponent]
    public class ObservableDestroyTrigger : ObservableTriggerBase
    {
        bool destroyed;
        Subject<Unit> onDestroy;

        /// <summary>One Unit and completion when the GameObject is destroyed; at once if it already was.</summary>
        public IObservable<Unit> OnDestroyAsObservable()
        {
            if (destroyed) return System.Reactive.Linq.Observable.Return(Unit.Default);
            return onDestroy ??= new Subject<Unit>();
        }

        protected override void RaiseOnCompletedOnDestroy()
        {
            destroyed = true;
            onDestroy?.OnNext(Unit.Default);
            onDestroy?.OnCompleted();
        }
    }
}
