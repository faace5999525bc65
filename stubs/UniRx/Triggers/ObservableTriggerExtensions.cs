// Replacement for UniRx.Triggers (the *AsObservable extension methods), written for this project.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx.Triggers
{
    /// <summary>Each method adds the matching trigger component to the GameObject if it has none yet.</summary>
    public static class ObservableTriggerExtensions
    {
        // ---- lifecycle: Component and GameObject ----------------------------------------------------------------

        public static IObservable<Unit> OnEnableAsObservable(this Component component) =>
            component == null ? Rx.Empty<Unit>() : OnEnableAsObservable(component.gameObject);

        public static IObservable<Unit> OnEnableAsObservable(this GameObject gameObject) =>
            gameObject == null ? Rx.Empty<Unit>() : ObservableTriggerBase.GetOrAdd<ObservableEnableTrigger>(gameObject).OnEnableAsObservable();

        public static IObservable<Unit> OnDisableAsObservable(this Component component) =>
            component == null ? Rx.Empty<Unit>() : OnDisableAsObservable(component.gameObject);

        public static IObservable<Unit> OnDisableAsObservable(this GameObject gameObject) =>
            gameObject == null ? Rx.Empty<Unit>() : ObservableTriggerBase.GetOrAdd<ObservableEnableTrigger>(gameObject).OnDisableAsObservable();

        /// <summary>One Unit and completion when the GameObject is destroyed; at once if it already is.</summary>
        public static IObservable<Unit> OnDestroyAsObservable(this Component component) =>
            component == null ? Rx.Return(Unit.Default) : OnDestroyAsObservable(component.gameObject);

        public static IObservable<Unit> OnDestroyAsObservable(this GameObject gameObject) =>
            gameObject == null ? Rx.Return(Unit.Default) : ObservableTriggerBase.GetOrAdd<ObservableDestroyTrigger>(gameObject).OnDestroyAsObservable();

        // ---- mouse (OnMouse* messages): Component ---------------------------------------------------------------

        public static IObservable<Unit> OnMouseDownAsObservable(this Component component) =>
            component == null ? Rx.Empty<Unit>() : ObservableTriggerBase.GetOrAdd<ObservableMouseTrigger>(component.gameObject).OnMouseDownAsObservable();

        public static IObservable<Unit> OnMouseEnterAsObservable(this Component component) =>
            component == null ? Rx.Empty<Unit>() : ObservableTriggerBase.GetOrAdd<ObservableMouseTrigger>(component.gameObject).OnMouseEnterAsObservable();

        public static IObservable<Unit> OnMouseOverAsObservable(this Component component) =>
            component == null ? Rx.Empty<Unit>() : ObservableTriggerBase.GetOrAdd<ObservableMouseTrigger>(component.gameObject).OnMouseOverAsObservable();

        public static IObservable<Unit> OnMouseExitAsObservable(this Component component) =>
            component == null ? Rx.Empty<Unit>() : ObservableTriggerBase.GetOrAdd<ObservableMouseTrigger>(component.gameObject).OnMouseExitAsObservable();

        // ---- pointer (EventSystems handlers): UIBehaviour -------------------------------------------------------

        public static IObservable<PointerEventData> OnPointerEnterAsObservable(this UIBehaviour component) =>
            component == null ? Rx.Empty<PointerEventData>() : ObservableTriggerBase.GetOrAdd<ObservablePointerEnterTrigger>(component.gameObject).OnPointerEnterAsObservable();

        public static IObservable<PointerEventData> OnPointerExitAsObservable(this UIBehaviour component) =>
            component == null ? Rx.Empty<PointerEventData>() : ObservableTriggerBase.GetOrAdd<ObservablePointerExitTrigger>(component.gameObject).OnPointerExitAsObservable();

        public static IObservable<PointerEventData> OnPointerDownAsObservable(this UIBehaviour component) =>
            component == null ? Rx.Empty<PointerEventData>() : ObservableTriggerBase.GetOrAdd<ObservablePointerDownTrigger>(component.gameObject).OnPointerDownAsObservable();

        public static IObservable<PointerEventData> OnPointerClickAsObservable(this UIBehaviour component) =>
            component == null ? Rx.Empty<PointerEventData>() : ObservableTriggerBase.GetOrAdd<ObservablePointerClickTrigger>(component.gameObject).OnPointerClickAsObservable();
    }
}
