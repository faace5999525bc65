/*
 * Calls Undo on the command stack each time the button is clicked and the left mouse button is
 * released, for as long as the button exists.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using UnityEngine;

internal class OnButtonClickedUndoObserver
{
    internal static void Observe(Graphic button, CommandStackVO commandStackVO)
    {
        button
            .OnPointerClickAsObservable()
            .Where(_ => Input.GetMouseButtonUp(0))
            .Subscribe(_ => commandStackVO.Undo())
            .AddTo(button);
    }
}
