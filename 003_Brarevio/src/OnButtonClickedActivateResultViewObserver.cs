/*
 * Toggles the result view's isShown flag each time the bottom result button is clicked and the
 * left mouse button is released, for as long as resultView exists.
 */
using UniRx;
using UniRx.Triggers;
using DalriVia.View;
using UnityEngine.UI;
using UnityEngine;

internal class OnButtonClickedActivateResultViewObserver
{
    internal static void Observe(Graphic bottomResultButton, DeprecatedChildrenShowableComponentsController resultView)
    {
        bottomResultButton
            .OnPointerClickAsObservable()
            .Where(_ => Input.GetMouseButtonUp(0))
            .Subscribe(_ => resultView.isShown.Value = !resultView.isShown.Value)
            .AddTo(resultView);
    }
}
