/*
 * Turns a row of digit dials into an editor for one integer, where dial i stands for the 10^i
 * place, so list order runs from the ones digit upward. Plus and minus clicks step a shared
 * reactive property, while SetNumber writes a value's digits onto the labels as a separate call.
 */
using System.Collections.Generic;
using System.Linq;
using DalriVia;
using MelroBex;
using TMPro;
using UniRx;
using UnityEngine;
public class DialsView : MonoBehaviour
{
    public List<DialView> dials = new List<DialView>();
    public void ObserveIntReactiveProperty(IntReactiveProperty intReactiveProperty, GameObject observer, int min = 0)
    {
        for (int i = 0; i < dials.Count; i++)
        {
            // The upper bound is the largest number the dials can show, e.g. 3 dials give 10^3 - 1
            // = 999.
            SetUpDial(dials[i], i, intReactiveProperty, observer, min,
                (int)Mathf.Pow(10f, dials.Count) - 1);
        }
    }

    void SetUpDial(DialView dial, int digit, IntReactiveProperty reactiveProperty, GameObject observer, int min, int max)
    {
        dial.plusButton.GetFlagOrInitialize(DalriVia.View.GraphicViewState.MouseClicked)
            .Where(b => b)
            .Subscribe(_ =>
            {
                // Clamping after the step keeps the value in [min, max]; with 3 dials, 995 plus 10
                // gives 1005 and is held at 999.
                int candidate = reactiveProperty.Value + (int)Mathf.Pow(10f, digit);
                reactiveProperty.Value = Mathf.Min(Mathf.Max(candidate, min), max);
            })
            .AddTo(observer);

        dial.minusButton.GetFlagOrInitialize(DalriVia.View.GraphicViewState.MouseClicked)
            .Where(b => b)
            .Subscribe(_ =>
            {
                int candidate = reactiveProperty.Value - (int)Mathf.Pow(10f, digit);
                reactiveProperty.Value = Mathf.Min(Mathf.Max(candidate, min), max);
            })
            .AddTo(observer);
    }

    public void SetNumber(int value)
    {
        int dialCount = dials.Count;
        int maxValue = (int)Mathf.Pow(10f, dialCount) - 1;
        // Here values are held to 0..max whatever min the buttons use.
        value = Mathf.Min(Mathf.Max(0, value), maxValue);
        int leftValue = value;
        for (int i = 0; i < dialCount; i++)
        {
            // 範囲内のダイアルのみ処理
            if (i < dials.Count)
            {
                var dial = dials[i].number.GetComponent<TextViewModel>();
                // Digits come off the low end, so 472 on three dials puts 2, 7 and 4 on dials 0, 1
                // and 2.
                int digitValue = leftValue % 10;
                leftValue = leftValue / 10;

                LocalizeTextUseCase.SetTextAndTranslationKey(dial, digitValue.ToString());
            }
        }
    }
}
