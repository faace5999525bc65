/*
 * Extension methods that write text to a TextViewModel. One also stores the text as the
 * translation key and announces it; the other writes the text alone.
 */
using DalriVia;
using TMPro;
using UnityEngine;

namespace MelroBex
{
    public static class LocalizeTextUseCase
    {
        public static void SetTextAndTranslationKey(this TextViewModel textViewModel, string text)
        {
            var onTextChangedLocalizeTextOC = textViewModel.GetComponent<OnTextChangedLocalizeTextOC>();
            if(onTextChangedLocalizeTextOC == null)
            {
                // Added only when absent, so repeated calls reuse one component.
                onTextChangedLocalizeTextOC = textViewModel.gameObject.AddComponent<OnTextChangedLocalizeTextOC>();
            }
            onTextChangedLocalizeTextOC.InitializeIfNot();
            textViewModel.InitializeIfNot();
            textViewModel.TranslationKey = text;
            textViewModel.Text.text =  text;
            // Pushed after the key and text are set, so subscribers see both values updated.
            textViewModel.OnTextChangedSubject.OnNext(text);

        }

        public static void SetTextWithoutAutoLocalization(this TextViewModel textViewModel, string text)
        {
            textViewModel.Text.text = text;
        }
    }
}
