// Replacement for UniRx.Triggers (pointer triggers: Enter, Exit, Down, Click), written for this project.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UniRx.Triggers
{
    [DisallowMultipleComponent]
    public class ObservablePointerEnterTrigger : ObservableTriggerBase, IPointerEnterHandler
    {
        Subject<PointerEventData> onPointerEnter;

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData) => onPointerEnter?.OnNext(eventData);

        public IObservable<PointerEventData> OnPointerEnterAsObservable() => onPointerEnter ??= new Subject<PointerEventData>();

        protected override void RaiseOnCompletedOnDestroy() => onPointerEnter?.OnCompleted();
    }

    [DisallowMultipleComponent]
    public class ObservablePointerExitTrigger : ObservableTriggerBase, IPointerExitHandler
    {
        Subject<PointerEventData> onPointerExit;

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData) => onPointerExit?.OnNext(eventData);

        public IObservable<PointerEventData> OnPointerExitAsObservable() => onPointerExit ??= new Subject<PointerEventData>();

        protected override void RaiseOnCompletedOnDestroy() => onPointerExit?.OnCompleted();
    }

    [DisallowMultipleComponent]
    public class ObservablePointerDownTrigger : ObservableTriggerBase, IPointerDownHandler
    {
        Subject<PointerEventData> onPointerDown;

        void IPointerDownHandler.OnPointerDown(PointerEventData eventData) => onPointerDown?.OnNext(eventData);

        public IObservable<PointerEventData> OnPointerDownAsObservable() => onPointerDown ??= new Subject<PointerEventData>();

        protected override void RaiseOnCompletedOnDestroy() => onPointerDown?.OnCompleted();
    }

    [DisallowMultipleComponent]
    public class ObservablePointerClickTrigger : ObservableTriggerBase, IPointerClickHandler
    {
        Subject<PointerEventData> onPointerClick;

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData) => onPointerClick?.OnNext(eventData);

        public IObservable<PointerEventData> OnPointerClickAsObservable() => onPointerClick ??= new Subject<PointerEventData>();

        protected override void RaiseOnCompletedOnDestroy() => onPointerClick?.OnCompleted();
    }
}
