// Replacement for UniRx (the UnityEngine.UI component extensions), written for this project.
using System;
using UnityEngine.UI;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class UnityUIComponentExtensions
    {
        /// <summary>Each click (each invoke of onClick), while subscribed.</summary>
        public static IObservable<Unit> OnClickAsObservable(this Button button) => button.onClick.AsObservable();

        /// <summary>The current value at once, then each change.</summary>
        public static IObservable<float> OnValueChangedAsObservable(this Slider slider) =>
            Rx.Defer(() => Rx.StartWith(slider.onValueChanged.AsObservable(), slider.value));

        /// <summary>The current text at once, then each change.</summary>
        public static IObservable<string> OnValueChangedAsObservable(this InputField inputField) =>
            Rx.Defer(() => Rx.StartWith(inputField.onValueChanged.AsObservable(), inputField.text));
    }
}
