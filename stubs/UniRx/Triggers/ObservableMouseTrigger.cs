// Replacement for UniRx.Triggers (OnMouse* triggers), written for this project.
using System;
using UnityEngine;

namespace UniRx.Triggers
{
    [DisallowMultipleComponent]
    public class ObservableMouseTrigger : ObservableTriggerBase
    {
        Subject<Unit> onMouseDown;
        Subject<Unit> onMouseEnter;
        Subject<Unit> onMouseOver;
        Subject<Unit> onMouseExit;

        void OnMouseDown() => onMouseDown?.OnNext(Unit.Default);

        void OnMouseEnter() => onMouseEnter?.OnNext(Unit.Default);

        void OnMouseOver() => onMouseOver?.OnNext(Unit.Default);

        void OnMouseExit() => onMouseExit?.OnNext(Unit.Default);

        public IObservable<Unit> OnMouseDownAsObservable() => onMouseDown ??= new Subject<Unit>();

        public IObservable<Unit> OnMouseEnterAsObservable() => onMouseEnter ??= new Subject<Unit>();

        public IObservable<Unit> OnMouseOverAsObservable() => onMouseOver ??= new Subject<Unit>();

        public IObservable<Unit> OnMouseExitAsObservable() => onMouseExit ??= new Subject<Unit>();

        protected override void RaiseOnCompletedOnDestroy()
        {
            onMouseDown?.OnCompleted();
            onMouseEnter?.OnCompleted();
            onMouseOver?.OnCompleted();
            onMouseExit?.OnCompleted();
        }
    }
}
