/*
 * Two factories that instantiate a dialog canvas prefab by canvas type, find the DialogView inside
 * it, and write the message into the first TextMeshProUGUI found under that view. They differ only
 * in the canvas type. If a view has several text components, only the first in hierarchy order
 * receives msg.
 */
using Brarevio.Example;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;

namespace MelroBex
{
    public static class DialogCreateUseCase
    {
        public static DialogView Execute(string msg)
        {
            var view = Object.Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.canvasSO.Get(View.CanvasType.DialogView)).GetComponentInChildren<DialogView>();
            view.GetComponentInChildren<TextMeshProUGUI>().SetText(msg);
            return view;
        }
    }

    public static class TwoTextDialogCreateUseCase
    {
        public static DialogView Execute(string msg)
        {
            // MonoBehaviour.Instantiate is the same inherited Object.Instantiate used in the first
            // factory.
            var view = MonoBehaviour.Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.canvasSO.Get(View.CanvasType.TwoTextDialogView)).GetComponentInChildren<DialogView>();
            view.GetComponentInChildren<TextMeshProUGUI>().SetText(msg);
            return view;
        }
    }
}
