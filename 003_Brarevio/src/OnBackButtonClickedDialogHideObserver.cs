/*
 * Wires a back button so that a left-click release hides the dialog and every sub-button in the
 * dictionary. The subscription is tied to the dialog's lifetime through AddTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarevio.UI;
using DalriVia.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

internal class OnBackButtonClickedDialogHideObserver
{
    internal static void Observe(GameObject dialog, TextButtonView textButtonView, Dictionary<LevelSelectSubButtonType, TextButtonView> subButtons)
    {
        textButtonView.hitbox
            .OnPointerClickAsObservable()
            .Where(_ => Input.GetMouseButtonUp(0))
            .Subscribe(_ => {
                dialog.SetActive(false);
                // The dictionary values are copied to a list before each one is hidden.
                subButtons.Values.ToList().ForEach(b => b.gameObject.SetActive(false));
            })
            .AddTo(dialog);
    }
}
