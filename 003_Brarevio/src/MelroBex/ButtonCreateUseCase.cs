/*
 * Instantiates the SimpleButton prefab from the view ScriptableObject. It sets the label through
 * LocalizeTextUseCase, which stores the text together with its translation key, and runs the given
 * action on each click. The click subscription is tied to the created button, so it ends when the
 * button is destroyed. The returned transform is not parented here.
 */
using System;
using Brarevio.Example;
using DalriVia;
using UniRx;
using UnityEngine;

namespace MelroBex
{
    public static class ButtonCreateUseCase
    {
        public static Transform Execute(string buttonText, Action onClickedAction)
        {
            Transform createdButton = MonoBehaviour.Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>
                .Instance.viewSO
                .GetByEnum(ViewType.SimpleButton));

            LocalizeTextUseCase.SetTextAndTranslationKey(createdButton.GetComponentInChildren<TextViewModel>(), buttonText);

            createdButton.GetComponentInChildren<Brarevio.Framework.GraphicViewModel>()
                .GetFlag(Brarevio.Framework.GraphicViewFlag.MouseClicked)
                .Where(b => b)
                .Subscribe(_ =>
                {
                    onClickedAction.Invoke();
                })
                .AddTo(createdButton);

            return createdButton;
        }
    }
}
