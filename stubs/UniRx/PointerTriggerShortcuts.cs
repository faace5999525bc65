// Replacement for UniRx (a pointer trigger reachable with only `using UniRx;`), written for this project.
using System;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UniRx
{
    /// <summary>
    /// Two game files call OnPointerDownAsObservable on a UI graphic while importing only UniRx. This overload takes any
    /// Component, so in files that also import UniRx.Triggers the UIBehaviour overload there stays the better match.
    /// </summary>
    public static class PointerTriggerShortcuts
    {
        public static IObservable<PointerEventData> OnPointerDownAsObservable(this Component component) =>
            component == null
                ? System.Reactive.Linq.Observable.Empty<PointerEventData>()
                : ObservableTriggerBase.GetOrAdd<ObservablePointerDownTrigger>(component.gameObject).OnPointerDownAsObservable();
    }
}
