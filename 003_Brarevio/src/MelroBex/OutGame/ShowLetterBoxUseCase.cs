/*
 * Creates the letter box canvas, forces its dialogs hidden, and then shows them on the next frame.
 * Each dialog therefore changes from hidden to shown in a later frame instead of starting out
 * shown. The canvas is returned so the caller can later pass it to
 * HideThenDestroyLetterBoxUseCase.
 */
using DalriVia.View;
using MelroBex.View;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace MelroBex.OutGame
{
    public static class ShowLetterBoxUseCase
    {
        public static Canvas Execute()
        {
            var letterBox = UnityEngine.Object.Instantiate(ScriptableObjectHolder.Instance.canvasSO.Get(CanvasType.LetterBox));
            // Dialogs are collected once, so children added after this call are neither hidden nor
            // shown here.
            var letterBoxDialogs = letterBox.GetComponentsInChildren<DeprecatedShowableViewModel>();
            letterBoxDialogs.ToList().ForEach(d => d.IsShown.Value = false);
            // AddTo ties the subscription to the canvas, so destroying the canvas before the next
            // frame cancels the show step.
            Observable.
                NextFrame().
                Subscribe(_ => letterBoxDialogs.ToList().ForEach(d => d.IsShown.Value = true)).
                AddTo(letterBox);
            return letterBox;
        }
    }
}
