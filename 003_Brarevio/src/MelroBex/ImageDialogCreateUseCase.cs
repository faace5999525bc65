/*
 * Follows the same steps as DialogCreateUseCase but with the ImageDialogView canvas: instantiate
 * it, find the DialogView, and put msg into its first TextMeshProUGUI child.
 */
using Brarevio.Example;
using TMPro;
using UnityEngine;

namespace MelroBex
{
    public static class ImageDialogCreateUseCase
    {
        public static DialogView Execute(string msg)
        {
            var view = MonoBehaviour.Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.canvasSO.Get(View.CanvasType.ImageDialogView)).GetComponentInChildren<DialogView>();
            view.GetComponentInChildren<TextMeshProUGUI>().SetText(msg);
            return view;
        }
    }
}
