/*
 * Keeps a TextViewModel's displayed text translated. The view model's TranslationKey is looked up
 * in the localisation list once at setup, again whenever the language setting changes, and again
 * when the view model signals a text change. InitializeIfNot runs from Awake and is also public;
 * the flag makes every call after the first a no-op, so the subscriptions are never doubled.
 */
using DalriVia;
using UniRx;
using UnityEngine;

namespace MelroBex
{
    [RequireComponent(typeof(TextViewModel))]
    public class OnTextChangedLocalizeTextOC : MonoBehaviour
    {
        private TextViewModel textViewModel;
        private bool isInitialized = false;

        private void Awake()
        {
            InitializeIfNot();
        }

        public void InitializeIfNot()
        {
            if (isInitialized) return;

            textViewModel = GetComponent<TextViewModel>();

            // ReactiveProperty emits its current value on subscribe, so this also runs a lookup as
            // soon as it is wired.
            SingletonMonoBehaviour<OutGameSettingsVO>.Instance.languageReactiveProperty
                .Subscribe(_ =>
                {
                    UpdateTextWhenKeyUpdated(textViewModel.TranslationKey);
                })
                .AddTo(this);

            textViewModel.OnTextChangedSubject
                .Subscribe(key =>
                {
                    UpdateTextWhenKeyUpdated(textViewModel.TranslationKey);
                })
                .AddTo(this);

            UpdateTextWhenKeyUpdated(textViewModel.TranslationKey);
            isInitialized = true;
        }

        private void UpdateTextWhenKeyUpdated(string key)
        {
            var translation = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.localizeTextListSO
                .FindTranslation(key, SingletonMonoBehaviour<OutGameSettingsVO>.Instance.languageReactiveProperty
                    .Value);

            // A null or empty translation leaves the current text unchanged.
            if (translation != "" && translation != null)
                textViewModel.Text.text = translation;
        }
    }
}
